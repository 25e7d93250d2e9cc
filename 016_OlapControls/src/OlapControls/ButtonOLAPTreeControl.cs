/*
 * A user control that shows a cube's metadata in a ButtonTreeView, with an MdTreeBuilder filling
 * the nodes. Setting CubeName to a non-null value rebuilds the tree at once with whatever
 * connection is set then, so Connection must be assigned first. RebuildTree clears the view, hands
 * the connection to the builder and has it build the top of the tree. It then hooks BeforeExpand
 * so each node gets its metadata children only when it is opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using Infragistics.Win.UltraWinTree;

using ButtonControls;
namespace OlapControls
{
	public class ButtonOLAPTreeControl : System.Windows.Forms.UserControl , ICubeControl
	{
		private MdTreeBuilder m_treeBuilder;
		private AdomdConnection m_connection;
		private string m_cubeName = null;		
		private ButtonTreeView treeOlapObjects;
		private ImageList imageList;
		private System.ComponentModel.IContainer components = null;

		public ButtonOLAPTreeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            m_treeBuilder = new MdTreeBuilder();
			// These are the defaults until callers change them through MaxMemberCount and
			// ShowHiddenObjects, which pass values straight to the builder.
			m_treeBuilder.MaxMemberCount = 10000;
			m_treeBuilder.ShowHiddenObjects = true;
        }


        public ButtonTreeView TreeView
        {
            get
            {
                return treeOlapObjects;
            }
            // Replacing the tree only changes which view RebuildTree and the expand handler use;
            // the view added to Controls in InitializeComponent stays there.
            set
            {
                treeOlapObjects = value;
            }
        }

		public int MaxMemberCount
		{
			get { return m_treeBuilder.MaxMemberCount; }
			set { m_treeBuilder.MaxMemberCount = value; }
		}

		public bool ShowHiddenObjects
		{
			get { return m_treeBuilder.ShowHiddenObjects; }
			set { m_treeBuilder.ShowHiddenObjects = value; }
		}

		public AdomdConnection Connection
		{
			get{return m_connection;}
			set{m_connection=value;}
		}

		public string CubeName
		{
			get{return m_cubeName;}
			set
			{
				m_cubeName = value;
				// Assigning null stores the name without rebuilding, so the nodes already shown
				// remain.
				if (value != null)
					RebuildTree();

			}
		}

        public void RebuildTree()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                treeOlapObjects.SuspendLayout();
                treeOlapObjects.Nodes.Clear();

                m_treeBuilder.Connection = m_connection;
				m_treeBuilder.ShowHiddenObjects = ShowHiddenObjects;
                m_treeBuilder.RebuidOLAPCubeBrowserTree(treeOlapObjects,m_cubeName);
                // Removing the handler before adding it keeps exactly one subscription however
                // often RebuildTree runs, so a single expand does not load metadata twice.
                treeOlapObjects.BeforeExpand -= new TreeViewCancelEventHandler(treeOlapObjects_BeforeExpand);
                treeOlapObjects.BeforeExpand += new TreeViewCancelEventHandler(treeOlapObjects_BeforeExpand); 
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even when building throws and the exception is discarded, so layout and
                // cursor are always restored, though the tree may be left empty or partly built.
                treeOlapObjects.ResumeLayout();
                this.Cursor = Cursors.Default;
            }
        }

		/// <summary>
		/// Fills the node about to open with its metadata children through the builder, with layout
		/// suspended while the nodes are added.
		/// </summary>
		private void treeOlapObjects_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
            treeOlapObjects.SuspendLayout();
			m_treeBuilder.ExpandNodeMetadata(e.Node);
            treeOlapObjects.ResumeLayout();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonOLAPTreeControl));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.treeOlapObjects = new ButtonControls.ButtonTreeView();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.White;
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
			this.imageList.Images.SetKeyName(41, "BinDimension_Invisible.png");
			this.imageList.Images.SetKeyName(42, "BinDimension.png");
			this.imageList.Images.SetKeyName(43, "BinHierarchy.png");
			this.imageList.Images.SetKeyName(44, "BinHierarchy_Invisible.png");
			this.imageList.Images.SetKeyName(45, "ParentChildHierarchy_Invisible.png");
			// 
			// treeOlapObjects
			// 
			this.treeOlapObjects.AllowDrop = true;
			this.treeOlapObjects.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeOlapObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeOlapObjects.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.treeOlapObjects.ImageIndex = 0;
			this.treeOlapObjects.ImageList = this.imageList;
			this.treeOlapObjects.ItemHeight = 20;
			this.treeOlapObjects.Location = new System.Drawing.Point(0, 0);
			this.treeOlapObjects.Name = "treeOlapObjects";
			this.treeOlapObjects.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(212)), ((System.Byte)(229)));
			this.treeOlapObjects.SelectedBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(81)), ((System.Byte)(122)));
			this.treeOlapObjects.SelectedImageIndex = 0;
			this.treeOlapObjects.Size = new System.Drawing.Size(150, 150);
			this.treeOlapObjects.TabIndex = 0;
			this.treeOlapObjects.UnelsectedBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(126)), ((System.Byte)(148)), ((System.Byte)(188)));
			this.treeOlapObjects.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(233)), ((System.Byte)(242)));
			// 
			// ButtonOLAPTreeControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.treeOlapObjects);
			this.Name = "ButtonOLAPTreeControl";
			this.ResumeLayout(false);

		}
		#endregion



	}
}
