/*
 * Hosts a PivotTableControl inside an Excel task pane, docked to fill it. The designer code builds
 * the layout. Each time the pane is resized, the pivot control of the registered pane is forced to
 * repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using OlapControls;

namespace LansaNo
{
	public class CubeBrowserTaskPane : AddinExpress.XL.ADXExcelTaskPane
	{
        private PivotTableControl olapBrowserControl1;
        /// <summary>
        /// Exposes the pane's pivot control so the resize handler can reach it through another pane
        /// reference.
        /// </summary>
        public PivotTableControl OlapBrowserControl
        {
            get { return olapBrowserControl1; }
            set { olapBrowserControl1 = value; }
        }
        
        private System.ComponentModel.IContainer components = null;
        
        #region Constructors and destructors
        public CubeBrowserTaskPane()
        {
			InitializeComponent();
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        
        #region Designer code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeBrowserTaskPane));
            this.olapBrowserControl1 = new PivotTableControl();
            this.SuspendLayout();
            // 
            // olapBrowserControl1
            // 
            this.olapBrowserControl1.AllowDrop = true;
            this.olapBrowserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.olapBrowserControl1.Location = new System.Drawing.Point(0, 0);
            this.olapBrowserControl1.MaxMemberCount = 10000;
            this.olapBrowserControl1.Name = "olapBrowserControl1";
            this.olapBrowserControl1.ShowHiddenObjects = false;
            this.olapBrowserControl1.Size = new System.Drawing.Size(300, 300);
            this.olapBrowserControl1.TabIndex = 0;
            // 
            // CubeBrowserTaskPane
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.olapBrowserControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CubeBrowserTaskPane";
            this.Text = "Report Pane";
            this.Resize += new System.EventHandler(this.CubeBrowserTaskPane_Resize);
            this.ResumeLayout(false);
        }
        #endregion
        
        private void CubeBrowserTaskPane_Resize(object sender, EventArgs e)
        {
        	// Takes the pane from the first item of the task pane manager rather than using this,
        	// so the repaint targets that instance.
        	CubeBrowserTaskPane obj = (CubeBrowserTaskPane)this.ExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl obj2 = obj.OlapBrowserControl;
			// Passing true also repaints the child controls.
			obj2.Invalidate(true);
        }
        
        
	}
}
