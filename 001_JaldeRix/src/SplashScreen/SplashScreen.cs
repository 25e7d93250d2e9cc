/*
 * Shows one borderless splash window with the application name and assembly version:
 * ShowSplashScreen creates and paints it once, and CloseForm closes, disposes and forgets it, so a
 * later ShowSplashScreen creates a fresh one.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SplashScreen
{
    /// <summary>
    /// The start-up window shown while the cube designer loads; the designer closes it once it is ready.
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// The single shown instance, or null when none is open; both static methods check it, so
        /// repeated calls do nothing.
        /// </summary>
        private static SplashScreen m_splashScreen;

        public SplashScreen()
        {
            Label labelProduct = new Label();
            labelProduct.Text = CubeBuilder.Global.AppName;
            labelProduct.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            labelProduct.Dock = DockStyle.Fill;
            labelProduct.TextAlign = ContentAlignment.MiddleCenter;
            Label labelLoading = new Label();
            labelLoading.Text = "Loading... Version " + Assembly.GetExecutingAssembly().GetName().Version;
            labelLoading.Dock = DockStyle.Bottom;
            labelLoading.TextAlign = ContentAlignment.MiddleCenter;
            // The Fill label is added first so that the Bottom label, later in the collection, is
            // docked first and keeps its strip.
            Controls.Add(labelProduct);
            Controls.Add(labelLoading);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(400, 200);
        }

        public static void ShowSplashScreen()
        {
            if (m_splashScreen != null)
                return;
            m_splashScreen = new SplashScreen();
            m_splashScreen.Show();
            // Paints at once, because Show alone would wait for a running message loop to draw the
            // window.
            m_splashScreen.Refresh();
        }

        public static void CloseForm()
        {
            if (m_splashScreen == null)
                return;
            m_splashScreen.Close();
            m_splashScreen.Dispose();
            m_splashScreen = null;
        }
    }
}
