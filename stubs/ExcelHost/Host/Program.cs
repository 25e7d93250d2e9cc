// Stand-in for the Excel host program (plain): loads an Add-in Express add-in assembly the way the Office host
// does (creates its module, hands it the Excel application, raises AddinInitialize, OnRibbonLoaded,
// AddinStartupComplete and, on exit, AddinFinalize) and shows one window: the add-in's ribbon controls and
// command bars as toolbar buttons and menus, its task panes, and the active sheet in a grid whose selection,
// double-click and right-click reach the add-in as Excel's events.
// Start: ExcelHost.exe <add-in assembly> [workbook.xlsx]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LansaNo.Tests")]

namespace ExcelHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ExcelHost.exe <add-in assembly> [workbook.xlsx]");
                return 2;
            }
            string addinPath = Path.GetFullPath(args[0]);
            string addinDir = Path.GetDirectoryName(addinPath);
            MouseHooks.Folder = addinDir;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(addinDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Assembly addin = Assembly.LoadFrom(addinPath);
            Type moduleType = addin.GetTypes().FirstOrDefault(t => typeof(ADXAddinModule).IsAssignableFrom(t) && !t.IsAbstract);
            if (moduleType == null)
            {
                Console.Error.WriteLine("No Add-in Express module (ADXAddinModule) in " + addinPath);
                return 1;
            }

            ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(moduleType);
            Excel.Application excel = new Excel.ApplicationClass();
            using (HostForm form = new HostForm(excel, module, args.Length > 1 ? Path.GetFullPath(args[1]) : null))
            {
                Application.ThreadException += (s, e) => form.ShowError(e.Exception);   // what an add-in's form event lets out
                Application.Run(form);
            }
            return 0;
        }
    }
}
