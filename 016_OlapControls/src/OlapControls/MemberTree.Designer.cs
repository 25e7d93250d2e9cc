namespace OlapControls
{
    partial class MemberTree
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberTree));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.treeView = new Infragistics.Win.UltraWinTree.UltraTree();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "AttributeHierarchy.png");
            this.imageList.Images.SetKeyName(1, "AttributeHierarchy_Invisible.png");
            this.imageList.Images.SetKeyName(2, "AttributeKey.png");
            this.imageList.Images.SetKeyName(3, "AttributeKey_Invisible.png");
            this.imageList.Images.SetKeyName(4, "Calculation.png");
            this.imageList.Images.SetKeyName(5, "Calculation_Invisible.png");
            this.imageList.Images.SetKeyName(6, "cube.png");
            this.imageList.Images.SetKeyName(7, "dimension.png");
            this.imageList.Images.SetKeyName(8, "dimension_Invisible.png");
            this.imageList.Images.SetKeyName(9, "dimension_new.png");
            this.imageList.Images.SetKeyName(10, "element_stop.png");
            this.imageList.Images.SetKeyName(11, "ExcelName.png");
            this.imageList.Images.SetKeyName(12, "Field.png");
            this.imageList.Images.SetKeyName(13, "Function.png");
            this.imageList.Images.SetKeyName(14, "Hierarchy.png");
            this.imageList.Images.SetKeyName(15, "Hierarchy_Invisible.png");
            this.imageList.Images.SetKeyName(16, "keyword.png");
            this.imageList.Images.SetKeyName(17, "Kpi.png");
            this.imageList.Images.SetKeyName(18, "Level.png");
            this.imageList.Images.SetKeyName(19, "Level_Invisible.png");
            this.imageList.Images.SetKeyName(20, "Level_New.png");
            this.imageList.Images.SetKeyName(21, "Measure.png");
            this.imageList.Images.SetKeyName(22, "Measure_Invisible.png");
            this.imageList.Images.SetKeyName(23, "Measure_new.png");
            this.imageList.Images.SetKeyName(24, "MeasureCalculation.png");
            this.imageList.Images.SetKeyName(25, "MeasureDimension.png");
            this.imageList.Images.SetKeyName(26, "MeasureDimension_Invisible.png");
            this.imageList.Images.SetKeyName(27, "Member.png");
            this.imageList.Images.SetKeyName(28, "MemberFunction.png");
            this.imageList.Images.SetKeyName(29, "NamedSet.png");
            this.imageList.Images.SetKeyName(30, "Number.png");
            this.imageList.Images.SetKeyName(31, "ParentChildDimension.png");
            this.imageList.Images.SetKeyName(32, "ParentChildDimension_Invisible.png");
            this.imageList.Images.SetKeyName(33, "ParentChildHierarchy.png");
            this.imageList.Images.SetKeyName(34, "Property.png");
            this.imageList.Images.SetKeyName(35, "Property_New.png");
            this.imageList.Images.SetKeyName(36, "RemoveMemberFunction.png");
            this.imageList.Images.SetKeyName(37, "String.png");
            this.imageList.Images.SetKeyName(38, "TimeDimension.png");
            this.imageList.Images.SetKeyName(39, "TimeDimension_Invisible.png");
            this.imageList.Images.SetKeyName(40, "Folder4.png");
            this.imageList.Images.SetKeyName(41, "Filter2.png");
            this.imageList.Images.SetKeyName(42, "BinDimension_Invisible.png");
            this.imageList.Images.SetKeyName(43, "BinDimension.png");
            this.imageList.Images.SetKeyName(44, "BinHierarchy.png");
            this.imageList.Images.SetKeyName(45, "BinHierarchy_Invisible.png");
            // 
            // treeView
            // 
            this.treeView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.ImageList = this.imageList;
            this.treeView.IncludeCollapsedDescendantsOnRangeSelection = Infragistics.Win.DefaultableBoolean.False;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            _override1.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.treeView.Override = _override1;
            this.treeView.SelectionBehavior = Infragistics.Win.UltraWinTree.SelectionBehavior.ExtendedAcrossCollections;
            this.treeView.Size = new System.Drawing.Size(150, 150);
            this.treeView.TabIndex = 0;
            this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
            // 
            // MemberTree
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.treeView);
            this.Name = "MemberTree";
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinTree.UltraTree treeView;
        private System.Windows.Forms.ImageList imageList;
    }
}
