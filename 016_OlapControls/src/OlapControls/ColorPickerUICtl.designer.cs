namespace OlapControls
{
    partial class ColorPickerUICtl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerUICtl));
            this._colorPickerList = new ColorPickerList();
            this._rootColorPicker = new ColorPicker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripFont = new System.Windows.Forms.ToolStripButton();
            this.toolStripFill = new System.Windows.Forms.ToolStripButton();
            this.toolStripLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripBorder = new System.Windows.Forms.ToolStripButton();
            this.toolStripCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripLineAndTickmarks = new System.Windows.Forms.ToolStripButton();
            this.toolStripPointFill = new System.Windows.Forms.ToolStripButton();
            this.toolStripPointBorder = new System.Windows.Forms.ToolStripButton();
            this.toolStripBubbleFill = new System.Windows.Forms.ToolStripButton();
            this.toolStripBubbleBorder = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _colorPickerList
            // 
            this._colorPickerList.HorizontalSeparatorColor = System.Drawing.Color.DarkGray;
            this._colorPickerList.Location = new System.Drawing.Point(22, 82);
            this._colorPickerList.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerList.Name = "_colorPickerList";
            this._colorPickerList.Size = new System.Drawing.Size(120, 0);
            this._colorPickerList.SpaceBetweenPickers = 0;
            this._colorPickerList.TabIndex = 1;
            this._colorPickerList.ColorMouseClick += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this._colorPickerList_ColorMouseClick);
            this._colorPickerList.ColorClick += new System.EventHandler<ColorPickerEventArgs>(this._colorPickerList_ColorClick);
            // 
            // _rootColorPicker
            // 
            this._rootColorPicker.AutoHeight = false;
            this._rootColorPicker.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._rootColorPicker.AutoInitialize = false;
            this._rootColorPicker.AutoWidth = false;
            this._rootColorPicker.ButtonText = "";
            this._rootColorPicker.ButtonTextFont = new System.Drawing.Font("Tahoma", 8.25F);
            this._rootColorPicker.ColorControlSize = new System.Drawing.Size(15, 15);
            this._rootColorPicker.ColorControlSpaceBetweenColumns = 2;
            this._rootColorPicker.ColorControlSpaceBetweenRows = 2;
            this._rootColorPicker.ColorControlsPadding = new System.Windows.Forms.Padding(5, 5, 50, 5);
            this._rootColorPicker.Columns = 8;
            this._rootColorPicker.DrawStyle = OlapControls.DrawStyle.Rectangle;
            this._rootColorPicker.InnerSelectionColor = System.Drawing.Color.White;
            this._rootColorPicker.Label2Row = 1;
            this._rootColorPicker.LabelPaddingLeft = 0;
            this._rootColorPicker.LabelPaddingLeft2 = 0;
            this._rootColorPicker.LabelPaddingTop = 0;
            this._rootColorPicker.LabelPaddingTop2 = 0;
            this._rootColorPicker.Location = new System.Drawing.Point(175, 71);
            this._rootColorPicker.Margin = new System.Windows.Forms.Padding(4);
            this._rootColorPicker.Name = "_rootColorPicker";
            this._rootColorPicker.Rows = 2;
            this._rootColorPicker.Size = new System.Drawing.Size(149, 43);
            this._rootColorPicker.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripFont,
            this.toolStripFill,
            this.toolStripLine,
            this.toolStripBorder,
            this.toolStripCenter,
            this.toolStripLineAndTickmarks,
            this.toolStripPointFill,
            this.toolStripPointBorder,
            this.toolStripBubbleFill,
            this.toolStripBubbleBorder,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(731, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripFont
            // 
            this.toolStripFont.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripFont.Image = ((System.Drawing.Image)(resources.GetObject("toolStripFont.Image")));
            this.toolStripFont.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripFont.Name = "toolStripFont";
            this.toolStripFont.Size = new System.Drawing.Size(49, 22);
            this.toolStripFont.Text = "Font";
            // 
            // toolStripFill
            // 
            this.toolStripFill.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripFill.Image = ((System.Drawing.Image)(resources.GetObject("toolStripFill.Image")));
            this.toolStripFill.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripFill.Name = "toolStripFill";
            this.toolStripFill.Size = new System.Drawing.Size(39, 22);
            this.toolStripFill.Text = "Fill";
            this.toolStripFill.Visible = false;
            // 
            // toolStripLine
            // 
            this.toolStripLine.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLine.Image")));
            this.toolStripLine.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripLine.Name = "toolStripLine";
            this.toolStripLine.Size = new System.Drawing.Size(46, 22);
            this.toolStripLine.Text = "Line";
            this.toolStripLine.Visible = false;
            // 
            // toolStripBorder
            // 
            this.toolStripBorder.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripBorder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBorder.Image")));
            this.toolStripBorder.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripBorder.Name = "toolStripBorder";
            this.toolStripBorder.Size = new System.Drawing.Size(59, 22);
            this.toolStripBorder.Text = "Border";
            this.toolStripBorder.Visible = false;
            // 
            // toolStripCenter
            // 
            this.toolStripCenter.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripCenter.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripCenter.Name = "toolStripCenter";
            this.toolStripCenter.Size = new System.Drawing.Size(60, 22);
            this.toolStripCenter.Text = "Center";
            this.toolStripCenter.Visible = false;
            // 
            // toolStripLineAndTickmarks
            // 
            this.toolStripLineAndTickmarks.Checked = true;
            this.toolStripLineAndTickmarks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripLineAndTickmarks.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripLineAndTickmarks.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLineAndTickmarks.Image")));
            this.toolStripLineAndTickmarks.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripLineAndTickmarks.Name = "toolStripLineAndTickmarks";
            this.toolStripLineAndTickmarks.Size = new System.Drawing.Size(117, 22);
            this.toolStripLineAndTickmarks.Text = "Line and tick marks";
            this.toolStripLineAndTickmarks.Visible = false;
            // 
            // toolStripPointFill
            // 
            this.toolStripPointFill.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripPointFill.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPointFill.Image")));
            this.toolStripPointFill.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripPointFill.Name = "toolStripPointFill";
            this.toolStripPointFill.Size = new System.Drawing.Size(66, 22);
            this.toolStripPointFill.Text = "Point Fill";
            this.toolStripPointFill.Visible = false;
            // 
            // toolStripPointBorder
            // 
            this.toolStripPointBorder.Checked = true;
            this.toolStripPointBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripPointBorder.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripPointBorder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPointBorder.Image")));
            this.toolStripPointBorder.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripPointBorder.Name = "toolStripPointBorder";
            this.toolStripPointBorder.Size = new System.Drawing.Size(86, 22);
            this.toolStripPointBorder.Text = "Point Border";
            this.toolStripPointBorder.Visible = false;
            // 
            // toolStripBubbleFill
            // 
            this.toolStripBubbleFill.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripBubbleFill.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBubbleFill.Image")));
            this.toolStripBubbleFill.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripBubbleFill.Name = "toolStripBubbleFill";
            this.toolStripBubbleFill.Size = new System.Drawing.Size(66, 22);
            this.toolStripBubbleFill.Text = "Point Fill";
            this.toolStripBubbleFill.Visible = false;
            // 
            // toolStripBubbleBorder
            // 
            this.toolStripBubbleBorder.Checked = true;
            this.toolStripBubbleBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripBubbleBorder.ForeColor = System.Drawing.Color.DimGray;
            this.toolStripBubbleBorder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBubbleBorder.Image")));
            this.toolStripBubbleBorder.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripBubbleBorder.Name = "toolStripBubbleBorder";
            this.toolStripBubbleBorder.Size = new System.Drawing.Size(86, 22);
            this.toolStripBubbleBorder.Text = "Point Border";
            this.toolStripBubbleBorder.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // ColorPickerUICtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._colorPickerList);
            this.Controls.Add(this._rootColorPicker);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "ColorPickerUICtl";
            this.Size = new System.Drawing.Size(880, 287);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripFont;
        private System.Windows.Forms.ToolStripButton toolStripFill;
        private System.Windows.Forms.ToolStripButton toolStripLine;
        private System.Windows.Forms.ToolStripButton toolStripBorder;
        private System.Windows.Forms.ToolStripButton toolStripCenter;
        private System.Windows.Forms.ToolStripButton toolStripLineAndTickmarks;
        private System.Windows.Forms.ToolStripButton toolStripPointFill;
        private System.Windows.Forms.ToolStripButton toolStripPointBorder;
        private System.Windows.Forms.ToolStripButton toolStripBubbleFill;
        private System.Windows.Forms.ToolStripButton toolStripBubbleBorder;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
