using System;
using System.Collections.Concurrent;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CubeBuilder;
using JaldeRix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaldeRix.Tests
{
    /// <summary>Runs every test body on one UI thread, as the designer runs on its main thread.</summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            if (!done.Wait(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the designer did not finish (a dialog left open?)");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>The cube designer's main window as Program starts it, with a user answering its dialogs.</summary>
    internal sealed class Designer : IDisposable
    {
        public readonly CubeBuilderForm Form;

        public Designer(params string[] args)
        {
            Form = Program.CreateMainForm(args);
            Form.Show();
            // the designer's start-up timer opens the project named on the command line and sets the title
            Pump(() => Form.Text.StartsWith(Global.AppName + " - "));
        }

        public T Get<T>(string field)
        {
            return (T)Member(Form, field);
        }

        public void Click(string item)
        {
            ToolStripItem toolStripItem = Get<ToolStripItem>(item);
            Assert.True(toolStripItem.Enabled, item + " is disabled");
            toolStripItem.PerformClick();
        }

        public static object Member(object owner, string field)
        {
            return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void Pump(Func<bool> done, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out waiting for the designer");
        }

        /// <summary>Answers the next dialog of type T (and of the kind named, if any) once it is shown.</summary>
        public static void Answer<T>(Action<T> answer, string typeName = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name.Contains(typeName)));
                if (dialog == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        public static void Ok(Form dialog)
        {
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>Clicks the button with this text anywhere in the dialog.</summary>
        public static bool Press(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Button && control.Text.Replace("&", "") == text)
                {
                    ((Button)control).PerformClick();
                    return true;
                }
                if (Press(control, text))
                    return true;
            }
            return false;
        }

        /// <summary>Saves the project under this name through File > Save As and the file dialog.</summary>
        public void SaveAs(string file)
        {
            Get<SaveFileDialog>("saveFileDialog").FileName = file;
            Answer<Form>(dialog => Press(dialog, "Save"), "FileDialog");
            Click("saveCubeProjectAsToolStripMenuItem");
            Pump(() => File.Exists(file));
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    /// <summary>An ODBC (SQLite) source with a small sales table, saved as the user's connection "Sales".</summary>
    internal static class SalesSource
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "jaldrix-tests-" + Process.GetCurrentProcess().Id);

        public static ConnectionInfo Connection()
        {
            string database = Path.Combine(Folder, "sales.db");
            if (!File.Exists(database))
            {
                Directory.CreateDirectory(Folder);
                using (OdbcConnection connection = new OdbcConnection("Driver=SQLite3;Database=" + database))
                {
                    connection.Open();
                    Execute(connection, "CREATE TABLE Sales (Region TEXT, Product TEXT, SaleDate DATE, Amount DOUBLE, Qty INTEGER)");
                    string[] regions = { "North", "South", "East" };
                    string[] products = { "Tea", "Coffee" };
                    for (int i = 0; i < 24; i++)
                        Execute(connection, string.Format("INSERT INTO Sales VALUES ('{0}', '{1}', '2023-{2:00}-{3:00}', {4}, {5})",
                            regions[i % 3], products[i % 2], i % 12 + 1, i + 1, 10 * (i + 1), i % 5 + 1));
                }
            }
            Global.Load();
            ConnectionInfo info = Global.Connections.Connections.FirstOrDefault(c => c.ConnectionName == "Sales");
            if (info == null)
            {
                info = new ConnectionInfo();
                info.ConnectionName = "Sales";
                info.ConnectionType = ConnectionTypes.ODBC;
                info.ConnectionString = "Driver=SQLite3;Database=" + database;
                Global.Connections.Add(info);
                Global.Save();
            }
            return info;
        }

        private static void Execute(OdbcConnection connection, string sql)
        {
            using (OdbcCommand command = new OdbcCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }
}
