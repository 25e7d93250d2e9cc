namespace OlapControls
{
    partial class DataObjects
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioBordersColor = new OlapControls.ExtendedRadioButton();
            this.radioBordersNone = new OlapControls.ExtendedRadioButton();
            this.colorPickerBordersColor = new OlapControls.ColorPicker();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioPointsSameAsLine = new OlapControls.ExtendedRadioButton();
            this.radioPointsColor = new OlapControls.ExtendedRadioButton();
            this.colorPickerPointsColor = new OlapControls.ColorPicker();
            this.label7 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioPointFillNotVisible = new OlapControls.ExtendedRadioButton();
            this.radioPointFillVisible = new OlapControls.ExtendedRadioButton();
            this.colorPickerBars = new OlapControls.ColorPicker();
            this.colorPickerLines = new OlapControls.ColorPicker();
            this.colorPickerPoints = new OlapControls.ColorPicker();
            this.label8 = new System.Windows.Forms.Label();
            this.line3 = new OlapControls.Line();
            this.line2 = new OlapControls.Line();
            this.line1 = new OlapControls.Line();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 167);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 11);
            this.label2.TabIndex = 12;
            this.label2.Text = "Points";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 105);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 11);
            this.label3.TabIndex = 13;
            this.label3.Text = "Lines";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 44);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 11);
            this.label4.TabIndex = 14;
            this.label4.Text = "Bars";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 145);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 11);
            this.label1.TabIndex = 18;
            this.label1.Text = "Scatter and Bubble Charts";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(193, 44);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 11);
            this.label12.TabIndex = 32;
            this.label12.Text = "Borders";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(4, 23);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 11);
            this.label5.TabIndex = 36;
            this.label5.Text = "Bar and Column Charts";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(4, 84);
            this.label14.Margin = new System.Windows.Forms.Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 11);
            this.label14.TabIndex = 37;
            this.label14.Text = "Line Charts";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioBordersColor);
            this.panel1.Controls.Add(this.radioBordersNone);
            this.panel1.Controls.Add(this.colorPickerBordersColor);
            this.panel1.Location = new System.Drawing.Point(230, 39);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(75, 40);
            this.panel1.TabIndex = 43;
            // 
            // radioBordersColor
            // 
            this.radioBordersColor.AutoSize = true;
            this.radioBordersColor.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioBordersColor.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioBordersColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioBordersColor.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBordersColor.ForeColor = System.Drawing.Color.Black;
            this.radioBordersColor.Location = new System.Drawing.Point(3, 19);
            this.radioBordersColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioBordersColor.Name = "radioBordersColor";
            this.radioBordersColor.Size = new System.Drawing.Size(47, 15);
            this.radioBordersColor.TabIndex = 1;
            this.radioBordersColor.Text = "&Color:";
            this.radioBordersColor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioBordersColor.UseVisualStyleBackColor = true;
            this.radioBordersColor.CheckedChanged += new System.EventHandler(this.radioBordersNone_CheckedChanged);
            // 
            // radioBordersNone
            // 
            this.radioBordersNone.AutoSize = true;
            this.radioBordersNone.Checked = true;
            this.radioBordersNone.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioBordersNone.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioBordersNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioBordersNone.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBordersNone.ForeColor = System.Drawing.Color.Black;
            this.radioBordersNone.Location = new System.Drawing.Point(3, 3);
            this.radioBordersNone.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioBordersNone.Name = "radioBordersNone";
            this.radioBordersNone.Size = new System.Drawing.Size(44, 15);
            this.radioBordersNone.TabIndex = 0;
            this.radioBordersNone.TabStop = true;
            this.radioBordersNone.Text = "&None";
            this.radioBordersNone.UseVisualStyleBackColor = true;
            this.radioBordersNone.CheckedChanged += new System.EventHandler(this.radioBordersNone_CheckedChanged);
            // 
            // colorPickerBordersColor
            // 
            this.colorPickerBordersColor.AutoHeight = false;
            this.colorPickerBordersColor.AutoInitialize = true;
            this.colorPickerBordersColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBordersColor.AutoWidth = true;
            this.colorPickerBordersColor.ButtonText = "";
            this.colorPickerBordersColor.ButtonText2 = "";
            this.colorPickerBordersColor.ButtonText2Color = System.Drawing.Color.Transparent;
            this.colorPickerBordersColor.ButtonTextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBordersColor.ColorControlSize = new System.Drawing.Size(15, 20);
            this.colorPickerBordersColor.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerBordersColor.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBordersColor.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBordersColor.Columns = 1;
            this.colorPickerBordersColor.DpiX = 96F;
            this.colorPickerBordersColor.DrawStyle = OlapControls.DrawStyle.Rectangle;
            this.colorPickerBordersColor.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBordersColor.Label2Row = 1;
            this.colorPickerBordersColor.LabelPaddingLeft = 0;
            this.colorPickerBordersColor.LabelPaddingLeft2 = 0;
            this.colorPickerBordersColor.LabelPaddingTop = 0;
            this.colorPickerBordersColor.LabelPaddingTop2 = 0;
            this.colorPickerBordersColor.Location = new System.Drawing.Point(50, 17);
            this.colorPickerBordersColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBordersColor.Name = "colorPickerBordersColor";
            this.colorPickerBordersColor.Rows = 1;
            this.colorPickerBordersColor.Size = new System.Drawing.Size(15, 22);
            this.colorPickerBordersColor.TabIndex = 32;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioPointsSameAsLine);
            this.panel2.Controls.Add(this.radioPointsColor);
            this.panel2.Controls.Add(this.colorPickerPointsColor);
            this.panel2.Location = new System.Drawing.Point(228, 100);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(75, 41);
            this.panel2.TabIndex = 44;
            // 
            // radioPointsSameAsLine
            // 
            this.radioPointsSameAsLine.AutoSize = true;
            this.radioPointsSameAsLine.Checked = true;
            this.radioPointsSameAsLine.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointsSameAsLine.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointsSameAsLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointsSameAsLine.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointsSameAsLine.ForeColor = System.Drawing.Color.Black;
            this.radioPointsSameAsLine.Location = new System.Drawing.Point(3, 3);
            this.radioPointsSameAsLine.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointsSameAsLine.Name = "radioPointsSameAsLine";
            this.radioPointsSameAsLine.Size = new System.Drawing.Size(77, 15);
            this.radioPointsSameAsLine.TabIndex = 0;
            this.radioPointsSameAsLine.TabStop = true;
            this.radioPointsSameAsLine.Text = "Same as &Line";
            this.radioPointsSameAsLine.UseVisualStyleBackColor = true;
            this.radioPointsSameAsLine.CheckedChanged += new System.EventHandler(this.radioPointsSameAsLine_CheckedChanged);
            // 
            // radioPointsColor
            // 
            this.radioPointsColor.AutoSize = true;
            this.radioPointsColor.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointsColor.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointsColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointsColor.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointsColor.ForeColor = System.Drawing.Color.Black;
            this.radioPointsColor.Location = new System.Drawing.Point(3, 19);
            this.radioPointsColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointsColor.Name = "radioPointsColor";
            this.radioPointsColor.Size = new System.Drawing.Size(47, 15);
            this.radioPointsColor.TabIndex = 1;
            this.radioPointsColor.Text = "C&olor:";
            this.radioPointsColor.UseVisualStyleBackColor = true;
            this.radioPointsColor.CheckedChanged += new System.EventHandler(this.radioPointsSameAsLine_CheckedChanged);
            // 
            // colorPickerPointsColor
            // 
            this.colorPickerPointsColor.AutoHeight = false;
            this.colorPickerPointsColor.AutoInitialize = true;
            this.colorPickerPointsColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerPointsColor.AutoWidth = true;
            this.colorPickerPointsColor.ButtonText = "";
            this.colorPickerPointsColor.ButtonText2 = "";
            this.colorPickerPointsColor.ButtonText2Color = System.Drawing.Color.Transparent;
            this.colorPickerPointsColor.ButtonTextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerPointsColor.ColorControlSize = new System.Drawing.Size(17, 17);
            this.colorPickerPointsColor.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerPointsColor.ColorControlSpaceBetweenRows = 3;
            this.colorPickerPointsColor.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerPointsColor.Columns = 1;
            this.colorPickerPointsColor.DpiX = 96F;
            this.colorPickerPointsColor.DrawStyle = OlapControls.DrawStyle.Ellipse;
            this.colorPickerPointsColor.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerPointsColor.Label2Row = 1;
            this.colorPickerPointsColor.LabelPaddingLeft = 0;
            this.colorPickerPointsColor.LabelPaddingLeft2 = 0;
            this.colorPickerPointsColor.LabelPaddingTop = 0;
            this.colorPickerPointsColor.LabelPaddingTop2 = 0;
            this.colorPickerPointsColor.Location = new System.Drawing.Point(51, 19);
            this.colorPickerPointsColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerPointsColor.Name = "colorPickerPointsColor";
            this.colorPickerPointsColor.Rows = 1;
            this.colorPickerPointsColor.Size = new System.Drawing.Size(20, 20);
            this.colorPickerPointsColor.TabIndex = 32;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(199, 105);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 11);
            this.label7.TabIndex = 45;
            this.label7.Text = "Points";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioPointFillNotVisible);
            this.panel3.Controls.Add(this.radioPointFillVisible);
            this.panel3.Location = new System.Drawing.Point(228, 161);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(75, 37);
            this.panel3.TabIndex = 46;
            // 
            // radioPointFillNotVisible
            // 
            this.radioPointFillNotVisible.AutoSize = true;
            this.radioPointFillNotVisible.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointFillNotVisible.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointFillNotVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointFillNotVisible.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointFillNotVisible.ForeColor = System.Drawing.Color.Black;
            this.radioPointFillNotVisible.Location = new System.Drawing.Point(3, 19);
            this.radioPointFillNotVisible.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointFillNotVisible.Name = "radioPointFillNotVisible";
            this.radioPointFillNotVisible.Size = new System.Drawing.Size(74, 15);
            this.radioPointFillNotVisible.TabIndex = 1;
            this.radioPointFillNotVisible.Text = "&Borders only";
            this.radioPointFillNotVisible.UseVisualStyleBackColor = true;
            this.radioPointFillNotVisible.CheckedChanged += new System.EventHandler(this.radioPointFillVisible_CheckedChanged);
            // 
            // radioPointFillVisible
            // 
            this.radioPointFillVisible.AutoSize = true;
            this.radioPointFillVisible.Checked = true;
            this.radioPointFillVisible.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointFillVisible.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointFillVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointFillVisible.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointFillVisible.ForeColor = System.Drawing.Color.Black;
            this.radioPointFillVisible.Location = new System.Drawing.Point(3, 3);
            this.radioPointFillVisible.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointFillVisible.Name = "radioPointFillVisible";
            this.radioPointFillVisible.Size = new System.Drawing.Size(59, 15);
            this.radioPointFillVisible.TabIndex = 0;
            this.radioPointFillVisible.TabStop = true;
            this.radioPointFillVisible.Text = "&Fills only";
            this.radioPointFillVisible.UseVisualStyleBackColor = true;
            this.radioPointFillVisible.CheckedChanged += new System.EventHandler(this.radioPointFillVisible_CheckedChanged);
            // 
            // colorPickerBars
            // 
            this.colorPickerBars.AutoHeight = false;
            this.colorPickerBars.AutoInitialize = true;
            this.colorPickerBars.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBars.AutoWidth = true;
            this.colorPickerBars.ButtonText = "";
            this.colorPickerBars.ButtonText2 = "";
            this.colorPickerBars.ButtonText2Color = System.Drawing.Color.Black;
            this.colorPickerBars.ButtonTextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBars.ColorControlSize = new System.Drawing.Size(13, 20);
            this.colorPickerBars.ColorControlSpaceBetweenColumns = 12;
            this.colorPickerBars.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBars.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBars.Columns = 6;
            this.colorPickerBars.DpiX = 96F;
            this.colorPickerBars.DrawStyle = OlapControls.DrawStyle.Rectangle;
            this.colorPickerBars.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBars.Label2Row = 1;
            this.colorPickerBars.LabelPaddingLeft = 0;
            this.colorPickerBars.LabelPaddingLeft2 = 0;
            this.colorPickerBars.LabelPaddingTop = 0;
            this.colorPickerBars.LabelPaddingTop2 = 0;
            this.colorPickerBars.Location = new System.Drawing.Point(43, 38);
            this.colorPickerBars.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBars.Name = "colorPickerBars";
            this.colorPickerBars.Rows = 1;
            this.colorPickerBars.Size = new System.Drawing.Size(138, 22);
            this.colorPickerBars.TabIndex = 16;
            // 
            // colorPickerLines
            // 
            this.colorPickerLines.AutoHeight = false;
            this.colorPickerLines.AutoInitialize = true;
            this.colorPickerLines.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerLines.AutoWidth = true;
            this.colorPickerLines.ButtonText = "";
            this.colorPickerLines.ButtonText2 = "";
            this.colorPickerLines.ButtonText2Color = System.Drawing.Color.Black;
            this.colorPickerLines.ButtonTextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerLines.ColorControlSize = new System.Drawing.Size(22, 9);
            this.colorPickerLines.ColorControlSpaceBetweenColumns = 3;
            this.colorPickerLines.ColorControlSpaceBetweenRows = 3;
            this.colorPickerLines.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerLines.Columns = 6;
            this.colorPickerLines.DpiX = 96F;
            this.colorPickerLines.DrawStyle = OlapControls.DrawStyle.Rectangle;
            this.colorPickerLines.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerLines.Label2Row = 1;
            this.colorPickerLines.LabelPaddingLeft = 0;
            this.colorPickerLines.LabelPaddingLeft2 = 0;
            this.colorPickerLines.LabelPaddingTop = 0;
            this.colorPickerLines.LabelPaddingTop2 = 0;
            this.colorPickerLines.Location = new System.Drawing.Point(38, 106);
            this.colorPickerLines.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerLines.Name = "colorPickerLines";
            this.colorPickerLines.Rows = 1;
            this.colorPickerLines.Size = new System.Drawing.Size(147, 14);
            this.colorPickerLines.TabIndex = 15;
            // 
            // colorPickerPoints
            // 
            this.colorPickerPoints.AutoHeight = false;
            this.colorPickerPoints.AutoInitialize = true;
            this.colorPickerPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerPoints.AutoWidth = true;
            this.colorPickerPoints.ButtonText = "";
            this.colorPickerPoints.ButtonText2 = "";
            this.colorPickerPoints.ButtonText2Color = System.Drawing.Color.Black;
            this.colorPickerPoints.ButtonTextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerPoints.ColorControlSize = new System.Drawing.Size(18, 18);
            this.colorPickerPoints.ColorControlSpaceBetweenColumns = 7;
            this.colorPickerPoints.ColorControlSpaceBetweenRows = 3;
            this.colorPickerPoints.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerPoints.Columns = 6;
            this.colorPickerPoints.DpiX = 96F;
            this.colorPickerPoints.DrawStyle = OlapControls.DrawStyle.Ellipse;
            this.colorPickerPoints.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerPoints.Label2Row = 1;
            this.colorPickerPoints.LabelPaddingLeft = 0;
            this.colorPickerPoints.LabelPaddingLeft2 = 0;
            this.colorPickerPoints.LabelPaddingTop = 0;
            this.colorPickerPoints.LabelPaddingTop2 = 0;
            this.colorPickerPoints.Location = new System.Drawing.Point(41, 163);
            this.colorPickerPoints.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerPoints.Name = "colorPickerPoints";
            this.colorPickerPoints.Rows = 1;
            this.colorPickerPoints.Size = new System.Drawing.Size(143, 22);
            this.colorPickerPoints.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(187, 166);
            this.label8.Margin = new System.Windows.Forms.Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 11);
            this.label8.TabIndex = 47;
            this.label8.Text = "Point fills";
            // 
            // line3
            // 
            this.line3.Color = System.Drawing.Color.Gray;
            this.line3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line3.Location = new System.Drawing.Point(9, 90);
            this.line3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(295, 1);
            this.line3.TabIndex = 38;
            // 
            // line2
            // 
            this.line2.Color = System.Drawing.Color.Gray;
            this.line2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line2.Location = new System.Drawing.Point(9, 151);
            this.line2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(295, 1);
            this.line2.TabIndex = 35;
            // 
            // line1
            // 
            this.line1.Color = System.Drawing.Color.Gray;
            this.line1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line1.Location = new System.Drawing.Point(9, 29);
            this.line1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(295, 1);
            this.line1.TabIndex = 0;
            // 
            // DataObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.colorPickerBars);
            this.Controls.Add(this.colorPickerLines);
            this.Controls.Add(this.colorPickerPoints);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "DataObjects";
            this.Size = new System.Drawing.Size(307, 229);
            this.Load += new System.EventHandler(this.DataObjects_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Line line1;
        public ColorPicker colorPickerPoints;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public ColorPicker colorPickerBars;
        public ColorPicker colorPickerLines;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label12;
        private Line line2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private Line line3;
        private System.Windows.Forms.Panel panel1;
        public ColorPicker colorPickerBordersColor;
        public ExtendedRadioButton radioBordersColor;
        public ExtendedRadioButton radioBordersNone;
        private System.Windows.Forms.Panel panel2;
        public ColorPicker colorPickerPointsColor;
        public ExtendedRadioButton radioPointsColor;
        public ExtendedRadioButton radioPointsSameAsLine;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        public ExtendedRadioButton radioPointFillNotVisible;
        public ExtendedRadioButton radioPointFillVisible;
        private System.Windows.Forms.Label label8;
        public ColorPickerUICtl DataObjectsPicker;
    }
}
