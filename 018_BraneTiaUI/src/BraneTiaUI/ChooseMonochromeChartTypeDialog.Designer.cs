using OlapControls;

namespace BraneTiaUI {
    partial class ChooseMonochromeChartTypeDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Pabo.MozBar.MozPane mozPaneCategory;
        private System.Windows.Forms.ImageList imageListCategories;
        private Pabo.MozBar.MozItem mozItemColumns;
        private Pabo.MozBar.MozItem mozItemLine;
        private Pabo.MozBar.MozItem mozItemWinLose;
        private Pabo.MozBar.MozItem mozItemPie;
        private Pabo.MozBar.MozItem mozItemBar;
        private System.Windows.Forms.ToolTip toolTip1;
        private PictureCheckBox pictureCheckBox1;
        private PictureCheckBox pictureCheckBox4;
        private PictureCheckBox pictureCheckBox6;
        private PictureCheckBox pictureCheckBox7;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseMonochromeChartTypeDialog));
            this.imageListCategories = new System.Windows.Forms.ImageList(this.components);
            this.mozPaneCategory = new Pabo.MozBar.MozPane();
            this.mozItemLine = new Pabo.MozBar.MozItem();
            this.mozItemColumns = new Pabo.MozBar.MozItem();
            this.mozItemWinLose = new Pabo.MozBar.MozItem();
            this.mozItemBar = new Pabo.MozBar.MozItem();
            this.mozItemPie = new Pabo.MozBar.MozItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureCheckBox1 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox4 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox6 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox7 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox8 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox9 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox10 = new OlapControls.PictureCheckBox();
            this.pictureCheckBox11 = new OlapControls.PictureCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mozPaneCategory)).BeginInit();
            this.mozPaneCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListCategories
            // 
            this.imageListCategories.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCategories.ImageStream")));
            this.imageListCategories.TransparentColor = System.Drawing.Color.White;
            this.imageListCategories.Images.SetKeyName(0, "Category Colored Pies.bmp");
            this.imageListCategories.Images.SetKeyName(1, "Category Line.PNG");
            this.imageListCategories.Images.SetKeyName(2, "Category Monochrome Columns.bmp");
            this.imageListCategories.Images.SetKeyName(3, "Category Colored Win Lose.PNG");
            this.imageListCategories.Images.SetKeyName(4, "Category Bars.bmp");
            this.imageListCategories.Images.SetKeyName(5, "Category Bullet Graph.bmp");
            this.imageListCategories.Images.SetKeyName(6, "Category Area.PNG");
            // 
            // mozPaneCategory
            // 
            this.mozPaneCategory.ImageList = this.imageListCategories;
            this.mozPaneCategory.ItemColors.FocusBackground = System.Drawing.Color.White;
            this.mozPaneCategory.ItemColors.FocusBorder = System.Drawing.SystemColors.Control;
            this.mozPaneCategory.ItemColors.SelectedBackground = System.Drawing.Color.WhiteSmoke;
            this.mozPaneCategory.ItemColors.SelectedBorder = System.Drawing.Color.Black;
            this.mozPaneCategory.Items.AddRange(new Pabo.MozBar.MozItem[] {
            this.mozItemLine,
            this.mozItemColumns,
            this.mozItemWinLose,
            this.mozItemBar,
            this.mozItemPie});
            this.mozPaneCategory.Location = new System.Drawing.Point(12, 12);
            this.mozPaneCategory.Name = "mozPaneCategory";
            this.mozPaneCategory.Size = new System.Drawing.Size(146, 135);
            this.mozPaneCategory.TabIndex = 6;
            this.mozPaneCategory.ItemSelected += new Pabo.MozBar.MozItemEventHandler(this.mozPaneCategory_ItemSelected);
            this.mozPaneCategory.ItemDoubleClick += new Pabo.MozBar.MozItemClickEventHandler(this.mozPaneCategory_ItemDoubleClick);
            // 
            // mozItemLine
            // 
            this.mozItemLine.Images.Focus = 1;
            this.mozItemLine.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage")));
            this.mozItemLine.Images.Normal = 1;
            this.mozItemLine.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage")));
            this.mozItemLine.Images.Selected = 1;
            this.mozItemLine.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage")));
            this.mozItemLine.Location = new System.Drawing.Point(2, 2);
            this.mozItemLine.Name = "mozItemLine";
            this.mozItemLine.Size = new System.Drawing.Size(142, 24);
            this.mozItemLine.TabIndex = 3;
            this.mozItemLine.Tag = "SparkLine";
            this.mozItemLine.Text = "Line";
            this.mozItemLine.TextAlign = Pabo.MozBar.MozTextAlign.Center;
            // 
            // mozItemColumns
            // 
            this.mozItemColumns.Images.Focus = 2;
            this.mozItemColumns.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage1")));
            this.mozItemColumns.Images.Normal = 2;
            this.mozItemColumns.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage1")));
            this.mozItemColumns.Images.Selected = 2;
            this.mozItemColumns.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage1")));
            this.mozItemColumns.Location = new System.Drawing.Point(2, 28);
            this.mozItemColumns.Name = "mozItemColumns";
            this.mozItemColumns.Size = new System.Drawing.Size(142, 24);
            this.mozItemColumns.TabIndex = 1;
            this.mozItemColumns.Tag = "SparkColumns";
            this.mozItemColumns.Text = "Columns";
            this.mozItemColumns.TextAlign = Pabo.MozBar.MozTextAlign.Center;
            // 
            // mozItemWinLose
            // 
            this.mozItemWinLose.Images.Focus = 3;
            this.mozItemWinLose.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage2")));
            this.mozItemWinLose.Images.Normal = 3;
            this.mozItemWinLose.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage2")));
            this.mozItemWinLose.Images.Selected = 3;
            this.mozItemWinLose.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage2")));
            this.mozItemWinLose.Location = new System.Drawing.Point(2, 54);
            this.mozItemWinLose.Name = "mozItemWinLose";
            this.mozItemWinLose.Size = new System.Drawing.Size(142, 24);
            this.mozItemWinLose.TabIndex = 5;
            this.mozItemWinLose.Tag = "SparkWinLose";
            this.mozItemWinLose.Text = "Win Lose";
            this.mozItemWinLose.TextAlign = Pabo.MozBar.MozTextAlign.Center;
            // 
            // mozItemBar
            // 
            this.mozItemBar.Images.Focus = 4;
            this.mozItemBar.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage3")));
            this.mozItemBar.Images.Normal = 4;
            this.mozItemBar.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage3")));
            this.mozItemBar.Images.Selected = 4;
            this.mozItemBar.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage3")));
            this.mozItemBar.Location = new System.Drawing.Point(2, 80);
            this.mozItemBar.Name = "mozItemBar";
            this.mozItemBar.Size = new System.Drawing.Size(142, 24);
            this.mozItemBar.TabIndex = 7;
            this.mozItemBar.Tag = "SparkBar";
            this.mozItemBar.Text = "Bar";
            this.mozItemBar.TextAlign = Pabo.MozBar.MozTextAlign.Center;
            // 
            // mozItemPie
            // 
            this.mozItemPie.Images.Focus = 0;
            this.mozItemPie.Images.FocusImage = ((System.Drawing.Image)(resources.GetObject("resource.FocusImage4")));
            this.mozItemPie.Images.Normal = 0;
            this.mozItemPie.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage4")));
            this.mozItemPie.Images.Selected = 0;
            this.mozItemPie.Images.SelectedImage = ((System.Drawing.Image)(resources.GetObject("resource.SelectedImage4")));
            this.mozItemPie.Location = new System.Drawing.Point(2, 106);
            this.mozItemPie.Name = "mozItemPie";
            this.mozItemPie.Size = new System.Drawing.Size(142, 24);
            this.mozItemPie.TabIndex = 6;
            this.mozItemPie.Tag = "SparkPie";
            this.mozItemPie.Text = "Pie";
            this.mozItemPie.TextAlign = Pabo.MozBar.MozTextAlign.Center;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(88, 163);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 22);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 163);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(70, 22);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureCheckBox1
            // 
            this.pictureCheckBox1.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox1.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_PosAndNeg;
            this.pictureCheckBox1.Location = new System.Drawing.Point(100, 6);
            this.pictureCheckBox1.Name = "pictureCheckBox1";
            this.pictureCheckBox1.RadioButton = true;
            this.pictureCheckBox1.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox1.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox1.TabIndex = 6;
            this.pictureCheckBox1.TabStop = false;
            this.pictureCheckBox1.Value = false;
            // 
            // pictureCheckBox4
            // 
            this.pictureCheckBox4.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox4.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Reference;
            this.pictureCheckBox4.Location = new System.Drawing.Point(100, 48);
            this.pictureCheckBox4.Name = "pictureCheckBox4";
            this.pictureCheckBox4.RadioButton = true;
            this.pictureCheckBox4.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox4.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox4.TabIndex = 5;
            this.pictureCheckBox4.TabStop = false;
            this.pictureCheckBox4.Value = false;
            // 
            // pictureCheckBox6
            // 
            this.pictureCheckBox6.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox6.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Periods;
            this.pictureCheckBox6.Location = new System.Drawing.Point(6, 48);
            this.pictureCheckBox6.Name = "pictureCheckBox6";
            this.pictureCheckBox6.RadioButton = true;
            this.pictureCheckBox6.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox6.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox6.TabIndex = 2;
            this.pictureCheckBox6.TabStop = false;
            this.pictureCheckBox6.Value = false;
            // 
            // pictureCheckBox7
            // 
            this.pictureCheckBox7.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox7.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Standard;
            this.pictureCheckBox7.Location = new System.Drawing.Point(6, 6);
            this.pictureCheckBox7.Name = "pictureCheckBox7";
            this.pictureCheckBox7.RadioButton = true;
            this.pictureCheckBox7.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox7.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox7.TabIndex = 3;
            this.pictureCheckBox7.TabStop = false;
            this.pictureCheckBox7.Value = true;
            // 
            // pictureCheckBox8
            // 
            this.pictureCheckBox8.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox8.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_PosAndNeg;
            this.pictureCheckBox8.Location = new System.Drawing.Point(100, 6);
            this.pictureCheckBox8.Name = "pictureCheckBox8";
            this.pictureCheckBox8.RadioButton = true;
            this.pictureCheckBox8.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox8.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox8.TabIndex = 6;
            this.pictureCheckBox8.TabStop = false;
            this.pictureCheckBox8.Value = false;
            // 
            // pictureCheckBox9
            // 
            this.pictureCheckBox9.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox9.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Reference;
            this.pictureCheckBox9.Location = new System.Drawing.Point(100, 48);
            this.pictureCheckBox9.Name = "pictureCheckBox9";
            this.pictureCheckBox9.RadioButton = true;
            this.pictureCheckBox9.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox9.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox9.TabIndex = 5;
            this.pictureCheckBox9.TabStop = false;
            this.pictureCheckBox9.Value = false;
            // 
            // pictureCheckBox10
            // 
            this.pictureCheckBox10.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox10.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Periods;
            this.pictureCheckBox10.Location = new System.Drawing.Point(6, 48);
            this.pictureCheckBox10.Name = "pictureCheckBox10";
            this.pictureCheckBox10.RadioButton = true;
            this.pictureCheckBox10.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox10.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox10.TabIndex = 2;
            this.pictureCheckBox10.TabStop = false;
            this.pictureCheckBox10.Value = false;
            // 
            // pictureCheckBox11
            // 
            this.pictureCheckBox11.BackColor = System.Drawing.Color.White;
            this.pictureCheckBox11.Image = global::BraneTiaUI.Properties.Resources.wizardGalleryColumns_Standard;
            this.pictureCheckBox11.Location = new System.Drawing.Point(6, 6);
            this.pictureCheckBox11.Name = "pictureCheckBox11";
            this.pictureCheckBox11.RadioButton = true;
            this.pictureCheckBox11.SelectedItemRectangleColor = System.Drawing.SystemColors.HotTrack;
            this.pictureCheckBox11.Size = new System.Drawing.Size(90, 36);
            this.pictureCheckBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBox11.TabIndex = 3;
            this.pictureCheckBox11.TabStop = false;
            this.pictureCheckBox11.Value = true;
            // 
            // ChooseMonochromeChartTypeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(172, 199);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.mozPaneCategory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseMonochromeChartTypeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Type";
            this.Load += new System.EventHandler(this.ChooseChartTypeDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mozPaneCategory)).EndInit();
            this.mozPaneCategory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).EndInit();
            this.ResumeLayout(false);

        }

        PictureCheckBox pictureCheckBox8;
        PictureCheckBox pictureCheckBox9;
        PictureCheckBox pictureCheckBox10;
        PictureCheckBox pictureCheckBox11;
        System.Windows.Forms.Button buttonCancel;
        System.Windows.Forms.Button buttonOK;

        #endregion
    }
}
