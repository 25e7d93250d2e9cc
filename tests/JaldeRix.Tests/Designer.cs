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
            Work.Add(() =>
            {
                // a dialog nobody answers is closed after a minute, so the next test still gets the UI thread
                System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();
                watchdog.Interval = 60000;
                watchdog.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        Failure = Failure ?? new TimeoutException("dialog left open: " + open.GetType().Name + " '" + open.Text + "'");
                        open.Close();
                    }
                };
                watchdog.Start();
                Failure = null;
                try { body(); } catch (Exception e) { error = e; }
                finally
                {
                    watchdog.Dispose();
                    // answers for dialogs that never came must not answer the next test's dialogs
                    foreach (System.Windows.Forms.Timer pending in Pending)
                        pending.Dispose();
                    Pending.Clear();
                    error = Failure ?? error;
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromMinutes(5)))
                throw new TimeoutException("the designer did not finish");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>The first failure inside a dialog's answer (it is reported after the dialog is closed).</summary>
        public static Exception Failure;

        public static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> Pending = new System.Collections.Generic.List<System.Windows.Forms.Timer>();
    }

    /// <summary>The cube designer's main window as Program starts it, with a user answering its dialogs.</summary>
    internal sealed class Designer : IDisposable
    {
        public readonly CubeBuilderForm Form;

        public Designer(params string[] args) : this(null, args)
        {
        }

        /// <summary>The window as Program creates it; setup runs before it is shown (as a host sets it up).</summary>
        public Designer(Action<CubeBuilderForm> setup, params string[] args)
        {
            Form = Program.CreateMainForm(args);
            if (setup != null)
                setup(Form);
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

        /// <summary>Answers the next dialog of type T (that matches, if a test is given) once it is shown.</summary>
        public static void Answer<T>(Action<T> answer, Func<T, bool> matches = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && (matches == null || matches(f)));
                if (dialog == null)
                    return;
                timer.Stop();
                timer.Dispose();
                try
                {
                    answer(dialog);
                }
                catch (Exception e)
                {
                    Ui.Failure = Ui.Failure ?? e;
                    dialog.Close();
                }
            };
            Ui.Pending.Add(timer);
            timer.Start();
        }

        /// <summary>Answers the next message box with this button; returns whether one was shown.</summary>
        public static Func<bool> AnswerMessageBox(string button)
        {
            bool shown = false;
            Answer<Form>(box => { shown = true; Press(box, button); }, box => box.GetType().Name == "MessageBoxForm");
            return () => shown;
        }

        public static void Ok(Form dialog)
        {
            ((Button)dialog.AcceptButton).PerformClick();
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Controls(control))
                    yield return child;
            }
        }

        /// <summary>Clicks the button with this text anywhere in the dialog.</summary>
        public static void Press(Control parent, string text)
        {
            Controls(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>Selects fields of the first table in the Selected Fields tree, as a user does before dragging.</summary>
        public void SelectFields(params string[] names)
        {
            Infragistics.Win.UltraWinTree.UltraTree fields = Get<Infragistics.Win.UltraWinTree.UltraTree>("treeViewSelectedFields");
            fields.SelectedNodes.AddRange(fields.Nodes[0].Nodes.Where(n => names.Contains(n.Text)), true);
        }

        /// <summary>Drops the selected fields on a node of the cube tree.</summary>
        public void Drop(TreeNode target)
        {
            TreeView tree = Get<TreeView>("treeViewCubeStructure");
            tree.ExpandAll();
            System.Drawing.Point point = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 4, target.Bounds.Y + target.Bounds.Height / 2));
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new DragEventArgs(new DataObject("field"), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.Move) });
        }

        /// <summary>Saves the project under this name through File > Save As and the file dialog.</summary>
        public void SaveAs(string file)
        {
            Get<SaveFileDialog>("saveFileDialog").FileName = file;
            File.Delete(file);
            Answer<Form>(dialog =>
            {
                // the file name box takes a full path, whichever folder the dialog shows
                Controls(dialog).OfType<ComboBox>().First(c => c.Text == Path.GetFileName(file)).Text = file;
                Press(dialog, "Save");
            }, dialog => dialog.GetType().Name == "DialogForm");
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
                Global.Connections.Add(info);
            }
            // the per-user file outlives a run: point the connection at this run's database
            info.ConnectionString = "Driver=SQLite3;Database=" + database;
            Global.Save();
            return info;
        }

        private static void Execute(OdbcConnection connection, string sql)
        {
            using (OdbcCommand command = new OdbcCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }
}
