/*
 * Builds a task pane with one link label per tutorial command. A click hands that link's command
 * to whatever handler is subscribed to ExecuteTutorialCommandEvent; the pane runs nothing itself.
 * The check box shows a saved user setting and writes it back each time it is toggled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo
{
    /// <summary>
    /// The "Getting Started" task pane: links that create a first cube, open the samples and tutorials; the
    /// add-in executes the chosen command. Whether it is shown at start-up is a user setting.
    /// </summary>
    public class TutorialTaskPane : AddinExpress.XL.ADXExcelTaskPane
    {
        public enum eTutorialCommands
        {
            CreateNewCubeFromAccess,
            CreateNewCubeFromSQLServer,
            CreateNewCubeFromText,
            OpenBicycleSalesSample,
            OpenSalesDashboard,
            OpenQuickStartGuide,
            OpenCubesTutorial,
            OpenChartsTutorial,
            URLOnlineTraining
        }

        public delegate void ExecuteTutorialCommandDelegate(eTutorialCommands cmd);
        public event ExecuteTutorialCommandDelegate ExecuteTutorialCommandEvent;

        private int m_excelVersion = 12;
        private FlowLayoutPanel panelLinks;
        private CheckBox checkBoxShowAtStartup;

        public TutorialTaskPane()
        {
            InitializeComponent();
        }

        public int ExcelVersion
        {
            get { return m_excelVersion; }
            set { m_excelVersion = value; }
        }

        private void AddLink(string text, eTutorialCommands cmd)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Text = text;
            // The command is stored in Tag so that the one shared click handler can tell the links
            // apart by casting Tag back to eTutorialCommands.
            link.Tag = cmd;
            link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            this.panelLinks.Controls.Add(link);
        }

        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscriber, a click is ignored.
            if (ExecuteTutorialCommandEvent != null)
            {
                ExecuteTutorialCommandEvent((eTutorialCommands)((LinkLabel)sender).Tag);
            }
        }

        private void checkBoxShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.ShowTutorialScreen = checkBoxShowAtStartup.Checked;
            // Saving at once keeps the choice even if nothing else saves the settings later.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// panelLinks must be created before the AddLink calls, because they add into it. Checked
        /// is loaded from the setting before the handler is attached, so loading the value does not
        /// trigger a save.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLinks = new FlowLayoutPanel();
            this.checkBoxShowAtStartup = new CheckBox();
            this.SuspendLayout();
            this.panelLinks.Dock = DockStyle.Fill;
            this.panelLinks.FlowDirection = FlowDirection.TopDown;
            this.panelLinks.Padding = new Padding(6);
            AddLink("Create a cube from Microsoft Access", eTutorialCommands.CreateNewCubeFromAccess);
            AddLink("Create a cube from Microsoft SQL Server", eTutorialCommands.CreateNewCubeFromSQLServer);
            AddLink("Create a cube from a text file", eTutorialCommands.CreateNewCubeFromText);
            AddLink("Open the Bicycle Store sample", eTutorialCommands.OpenBicycleSalesSample);
            AddLink("Open the Sales Dashboard sample", eTutorialCommands.OpenSalesDashboard);
            AddLink("Quick Start Guide", eTutorialCommands.OpenQuickStartGuide);
            AddLink("Cubes Tutorial", eTutorialCommands.OpenCubesTutorial);
            AddLink("Charts Tutorial", eTutorialCommands.OpenChartsTutorial);
            AddLink("Online Training", eTutorialCommands.URLOnlineTraining);
            this.checkBoxShowAtStartup.Dock = DockStyle.Bottom;
            this.checkBoxShowAtStartup.Text = "&Show this pane at start-up";
            this.checkBoxShowAtStartup.Checked = Properties.Settings.Default.ShowTutorialScreen;
            this.checkBoxShowAtStartup.CheckedChanged += new EventHandler(this.checkBoxShowAtStartup_CheckedChanged);
            this.ClientSize = new Size(220, 165);
            this.Controls.Add(this.panelLinks);
            this.Controls.Add(this.checkBoxShowAtStartup);
            this.Name = "TutorialTaskPane";
            this.Text = "Getting Started";
            this.ResumeLayout(false);
        }
    }
}
