namespace LansaNo
{
    public class ErrorListTaskPane : AddinExpress.XL.ADXExcelTaskPane
    {
        /// <summary>
        /// Gets the error list view.
        /// </summary>
        /// <value>The error list view.</value>
        public System.Windows.Forms.ListView ErrorListView
        {
            get
            {
                return this.listViewErrorList;
            }
        }
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorListTaskPane"/> class.
        /// </summary>
        public ErrorListTaskPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorListTaskPane));
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Error ",
            "Level 1"}, "warning.png");
            this.imageListErrorList = new System.Windows.Forms.ImageList(this.components);
            this.listViewErrorList = new System.Windows.Forms.ListView();
            this.columnHeaderErrorIcon = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderErrorDesc = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderErrorObject = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderErrorSolution = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // imageListErrorList
            // 
            this.imageListErrorList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListErrorList.ImageStream")));
            this.imageListErrorList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListErrorList.Images.SetKeyName(0, "error.png");
            this.imageListErrorList.Images.SetKeyName(1, "warning.png");
            this.imageListErrorList.Images.SetKeyName(2, "lightbulb_on.png");
            // 
            // listViewErrorList
            // 
            this.listViewErrorList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewErrorList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderErrorIcon,
            this.columnHeaderErrorDesc,
            this.columnHeaderErrorObject,
            this.columnHeaderErrorSolution});
            this.listViewErrorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewErrorList.FullRowSelect = true;
            this.listViewErrorList.GridLines = true;
            this.listViewErrorList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem18});
            this.listViewErrorList.LargeImageList = this.imageListErrorList;
            this.listViewErrorList.Location = new System.Drawing.Point(0, 0);
            this.listViewErrorList.Name = "listViewErrorList";
            this.listViewErrorList.Size = new System.Drawing.Size(986, 300);
            this.listViewErrorList.SmallImageList = this.imageListErrorList;
            this.listViewErrorList.TabIndex = 1;
            this.listViewErrorList.UseCompatibleStateImageBehavior = false;
            this.listViewErrorList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderErrorIcon
            // 
            this.columnHeaderErrorIcon.Text = "";
            this.columnHeaderErrorIcon.Width = 24;
            // 
            // columnHeaderErrorDesc
            // 
            this.columnHeaderErrorDesc.Text = "Description";
            this.columnHeaderErrorDesc.Width = 400;
            // 
            // columnHeaderErrorObject
            // 
            this.columnHeaderErrorObject.Text = "Location";
            this.columnHeaderErrorObject.Width = 160;
            // 
            // columnHeaderErrorSolution
            // 
            this.columnHeaderErrorSolution.Text = "Solution";
            this.columnHeaderErrorSolution.Width = 509;
            // 
            // ErrorListTaskPane
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(986, 300);
            this.Controls.Add(this.listViewErrorList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ErrorListTaskPane";
            this.Text = "Error List";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListErrorList;
        private System.Windows.Forms.ListView listViewErrorList;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorIcon;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorDesc;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorObject;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorSolution;
    }
}
