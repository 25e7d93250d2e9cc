using System;
using System.IO;
using System.Windows.Forms;
using CubeBuilder;

namespace JaldeRix
{
    /// <summary>
    /// The start of the cube designer: JaldeRix.exe [file.CubeProject]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashScreen.SplashScreen.ShowSplashScreen();

            Application.Run(CreateMainForm(args));

            // keep the recent files, connections and settings for the next start
            Global.Save();
        }

        /// <summary>
        /// The main window, with the per-user state loaded and the project named on the command line
        /// opened once the window is up.
        /// </summary>
        public static CubeBuilderForm CreateMainForm(string[] args)
        {
            Global.Load();

            CubeBuilderForm form = new CubeBuilderForm();
            if (args != null && args.Length > 0)
            {
                string file = Path.GetFullPath(args[0]);
                form.SetOpenFileOnInit(file);
                form.CurrentPath = Path.GetDirectoryName(file);
            }
            return form;
        }
    }
}
