/*
 * Shows a message and a single button. Clicking the button raises BuildCubesDelegateEvent for any
 * subscriber and then hides the pane.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo
{
    /// <summary>
    /// Task pane shown when a report's embedded cube has not been built yet: tells the user so and builds
    /// the cube of the current cube project on request (the add-in runs CmdBuildCubeProject).
    /// </summary>
    public class BuildCubesTaskPane : AddinExpress.XL.ADXExcelTaskPane
    {
        public delegate void BuildCubesDelegate();
        public event BuildCubesDelegate BuildCubesDelegateEvent;

        private Label labelMessage;
        private Button buttonBuildCubes;

        public BuildCubesTaskPane()
        {
            InitializeComponent();
        }

        private void buttonBuildCubes_Click(object sender, EventArgs e)
        {
            if (BuildCubesDelegateEvent != null)
            {
                BuildCubesDelegateEvent();
            }
            // The pane is hidden even when no handler is attached, so a click dismisses it in
            // every case.
            this.Visible = false;
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.buttonBuildCubes = new Button();
            this.SuspendLayout();
            this.labelMessage.Dock = DockStyle.Top;
            this.labelMessage.Height = 60;
            this.labelMessage.Text = "The cube of the embedded cube project has not been built yet. Build it to see the VisualTables of this workbook.";
            this.buttonBuildCubes.Location = new Point(8, 68);
            this.buttonBuildCubes.Size = new Size(120, 24);
            this.buttonBuildCubes.Text = "&Build Cube";
            this.buttonBuildCubes.Click += new EventHandler(this.buttonBuildCubes_Click);
            this.ClientSize = new Size(200, 110);
            this.Controls.Add(this.buttonBuildCubes);
            this.Controls.Add(this.labelMessage);
            this.Name = "BuildCubesTaskPane";
            this.Text = "Build Cube";
            this.ResumeLayout(false);
        }
    }
}
