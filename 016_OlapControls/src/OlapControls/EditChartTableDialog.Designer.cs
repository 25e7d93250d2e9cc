using Microsoft.AnalysisServices.AdomdClient;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Panels;

namespace OlapControls
{
    partial class EditChartTableDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelWithRoundCorners1 = new Panels.PanelWithRoundCorners();
            this.buttonSelectChartType = new System.Windows.Forms.Button();
            this.labelChartType = new System.Windows.Forms.Label();
            this.chartPicker = new OlapControls.GraphicalPicker();
            this.pivotTableControl = new OlapControls.PivotTableControl();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelWithRoundCorners1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK 
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(639, 6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(60, 24);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(639, 37);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(60, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // panelWithRoundCorners1
            // 
            this.panelWithRoundCorners1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelWithRoundCorners1.BackColor = System.Drawing.Color.White;
            this.panelWithRoundCorners1.Controls.Add(this.buttonSelectChartType);
            this.panelWithRoundCorners1.Controls.Add(this.labelChartType);
            this.panelWithRoundCorners1.Controls.Add(this.chartPicker);
            this.panelWithRoundCorners1.Location = new System.Drawing.Point(10, 12);
            this.panelWithRoundCorners1.Name = "panelWithRoundCorners1";
            this.panelWithRoundCorners1.Size = new System.Drawing.Size(124, 424);
            this.panelWithRoundCorners1.TabIndex = 3;
            // 
            // buttonSelectChartType
            // 
            this.buttonSelectChartType.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSelectChartType.Location = new System.Drawing.Point(111, 5);
            this.buttonSelectChartType.Name = "buttonSelectChartType";
            this.buttonSelectChartType.Size = new System.Drawing.Size(10, 10);
            this.buttonSelectChartType.TabIndex = 16;
            this.buttonSelectChartType.UseVisualStyleBackColor = false;
            this.buttonSelectChartType.Click += new System.EventHandler(this.buttonSelectChartType_Click);
            // 
            // labelChartType
            // 
            this.labelChartType.AutoSize = true;
            this.labelChartType.BackColor = System.Drawing.Color.Transparent;
            this.labelChartType.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelChartType.Location = new System.Drawing.Point(3, 2);
            this.labelChartType.Name = "labelChartType";
            this.labelChartType.Size = new System.Drawing.Size(87, 13);
            this.labelChartType.TabIndex = 15;
            this.labelChartType.Text = "Select chart type";
            // 
            // chartPicker
            // 
            this.chartPicker.CellMouseHoverColor = System.Drawing.Color.Empty;
            this.chartPicker.CellMouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.chartPicker.Location = new System.Drawing.Point(3, 25);
            this.chartPicker.MultiCheck = false;
            this.chartPicker.Name = "chartPicker";
            this.chartPicker.Size = new System.Drawing.Size(105, 119);
            this.chartPicker.TabIndex = 14;
            this.chartPicker.CellCheckedChanged += new OlapControls.GraphicalPickerCellCheckedChangedEventHandler(this.chartPicker_CellCheckedChanged);
            // 
            // pivotTableControl
            // 
            this.pivotTableControl.AllowDrop = true;
            this.pivotTableControl.AllowMicroCharts = true;
            this.pivotTableControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pivotTableControl.ExcelNames = null;
            this.pivotTableControl.Location = new System.Drawing.Point(145, 6);
            this.pivotTableControl.MaxMemberCount = 10000;
            this.pivotTableControl.Name = "pivotTableControl";
            this.pivotTableControl.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.pivotTableControl.ShowHiddenObjects = false;
            this.pivotTableControl.Size = new System.Drawing.Size(493, 435);
            this.pivotTableControl.TabIndex = 0;
            this.pivotTableControl.WorkbookName = "";
            this.pivotTableControl.QueryUpdateButtonPressedEvent += new OlapControls.PivotTableControl.QueryUpdateButtonPressedDelegate(this.pivotTableControl1_QueryUpdateButtonPressedEvent);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // EditChartTableDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(194)))), ((int)(((byte)(198)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(705, 445);
            this.Controls.Add(this.panelWithRoundCorners1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pivotTableControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditChartTableDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Chart Table";
            this.Load += new System.EventHandler(this.EditChartTableDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditChartTableDialog_FormClosing);
            this.Resize += new System.EventHandler(this.EditChartTableDialog_Resize);
            this.panelWithRoundCorners1.ResumeLayout(false);
            this.panelWithRoundCorners1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public  System.Windows.Forms.Button buttonOK;
        public  System.Windows.Forms.Button buttonCancel;
        public PivotTableControl pivotTableControl;
        private PanelWithRoundCorners panelWithRoundCorners1;
        private GraphicalPicker chartPicker;
        private System.Windows.Forms.Label labelChartType;
        private System.Windows.Forms.Button buttonSelectChartType;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
