/*
 * Moves a cube project between its object model and the form's designer.
 * ReadMetadataFromCubeProject builds the structure tree and the calculations list from
 * m_cubeProject. SaveMetadataToCubeProject rebuilds the project's dimension, measure and
 * calculation lists from those controls, so tree order and node Tag objects become the project's
 * content. The open, new, save and close routines share m_cubeProject and m_currectProjectFile,
 * and CloseProject resets both, along with the query builder, the query connection and the
 * browser, before a project is opened or created. Projects are written and read as XML through
 * XmlSerializer, and a startup timer runs once to open a file, a passed-in project or the
 * new-project wizard.
 */
#region Using

using CubeBuilder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

using ActiveDatabaseSoftware.ActiveQueryBuilder;

using Microsoft.AnalysisServices.AdomdClient;

#endregion

namespace JaldeRix
{
	public partial class CubeBuilderForm : Form
	{
#region Business Methods

		/// <summary>
		/// The tree must have the project at Nodes[0], with the dimension and measure folders as
		/// its children at the eCubeNodeType indexes. Each model object is stored in its node's
		/// Tag, where the save and reset methods read it back. Every list ends with a grey
		/// placeholder node whose text is a DRAG_NEW_* constant, and the other methods skip
		/// placeholders by comparing against that text.
		/// </summary>
		private void ReadMetadataFromCubeProject()
		{
			// These references are taken before ClearCubeTree(false), so they stay usable only
			// while that call leaves the root and folder nodes in place.
			TreeNodeCollection dimensionNodes = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.DimensionNode].Nodes;
			TreeNodeCollection measureNodes = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.MeasuresNode].Nodes;
			TreeNode dimensionsRootNode = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.DimensionNode];
			TreeNode measuresRootNode = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.MeasuresNode];
			TreeNode cubeProjectNode = this.treeViewCubeStructure.Nodes[0];

			ClearCubeTree(false);

			cubeProjectNode.Text = m_cubeProject.CubeName;
			cubeProjectNode.Tag = m_cubeProject;

			// Only one message goes into a tooltip: an error string takes precedence over a
			// warning string, here and at every level below.
			if (!String.IsNullOrEmpty(m_cubeProject.getErrorString()))
			{
				cubeProjectNode.ToolTipText = m_cubeProject.getErrorString();
			}
			else if (!String.IsNullOrEmpty(m_cubeProject.getWarningString()))
			{
				cubeProjectNode.ToolTipText = m_cubeProject.getWarningString();
			}

			// The expansion flags work at four depths. This one opens the Dimensions folder,
			// nodePathHasErrorOrWarning opens a dimension, hasErorOrWarning opens a hierarchy and
			// nodeHasErrorOrWarning opens a level. For example, a property with an error sets all
			// four, so the path down to that property is expanded.
			bool rootCubeDimensionErrorOrWarning = false;

			foreach (CubeDimension aCubeDimension in m_cubeProject.CubeDimensionList)
			{
				TreeNode aDimensionNode = dimensionNodes.Add(aCubeDimension.Name);
				// A dimension's own error does not set this flag. Only the Dimensions folder
				// expands, which is enough to show the dimension node itself.
				bool nodePathHasErrorOrWarning = false;

				aDimensionNode.Tag = aCubeDimension;

				if (!String.IsNullOrEmpty(aCubeDimension.getErrorString()))
				{
					aDimensionNode.ToolTipText = aCubeDimension.getErrorString();
					rootCubeDimensionErrorOrWarning = true;
				}
				else if (!String.IsNullOrEmpty(aCubeDimension.getWarningString()))
				{
					aDimensionNode.ToolTipText = aCubeDimension.getWarningString();
					rootCubeDimensionErrorOrWarning = true;
				}

				if (aCubeDimension.DimensionType == CubeDimension.eDimensionType.Time)
				{
					aDimensionNode.ImageKey = "TimeDimension.png";
					aDimensionNode.SelectedImageKey = "TimeDimension.png";
				}
				else if (aCubeDimension.DimensionType == CubeDimension.eDimensionType.Bin)
				{
					aDimensionNode.ImageKey = "BinDimension.png";
					aDimensionNode.SelectedImageKey = "BinDimension.png";
				}
				else
				{
					aDimensionNode.ImageKey = "Dimension.png";
					aDimensionNode.SelectedImageKey = "Dimension.png";
				}

				// When a dimension has no hierarchies, a synthetic hierarchy named after the
				// dimension wraps its Levels so that one loop handles both shapes. That wrapper
				// never gets a node; its levels hang directly off the dimension node.
				List<CubeHierarchy> hierachyList = new List<CubeHierarchy>();

				if (aCubeDimension.Hierachies.Count == 0)
				{
					CubeHierarchy newHierarchy = new CubeHierarchy(aCubeDimension.Name);
					newHierarchy.Levels = aCubeDimension.Levels;
					hierachyList.Add(newHierarchy);
				}
				else
				{
					hierachyList = aCubeDimension.Hierachies;
				}

				foreach (CubeHierarchy aCubeHierarchy in hierachyList)
				{
					//Adjust CubeHierarchy treenode 
					//If there are no hierarcheis in this dimension, then add the levels to the dimension
					TreeNode hierachyNode = new TreeNode();
					bool hasErorOrWarning = false;

					// The test uses the dimension's real Hierachies count, not hierachyList, and
					// this is what keeps the synthetic wrapper out of the tree.
					// SaveMetadataToCubeProject relies on the resulting shape: a first child
					// tagged CubeHierarchy means the dimension has hierarchies.
					if (aCubeDimension.Hierachies.Count > 0)
					{
						hierachyNode = aDimensionNode.Nodes.Add(aCubeHierarchy.Name);
						hierachyNode.Tag = aCubeHierarchy;

						if (!String.IsNullOrEmpty(aCubeHierarchy.getErrorString()))
						{
							hierachyNode.ToolTipText = aCubeHierarchy.getErrorString();
							nodePathHasErrorOrWarning = true;
							rootCubeDimensionErrorOrWarning = true;
						}
						else if (!String.IsNullOrEmpty(aCubeHierarchy.getWarningString()))
						{
							hierachyNode.ToolTipText = aCubeHierarchy.getWarningString();
							nodePathHasErrorOrWarning = true;
							rootCubeDimensionErrorOrWarning = true;
						}

						hierachyNode.ImageKey = "Hierarchy.png";
						hierachyNode.SelectedImageKey = "Hierarchy.png";
					}
					else
					{
						hierachyNode = aDimensionNode;
					}

					// Each level gets a trailing property placeholder. Each hierarchy node, or the
					// dimension node itself when there are no hierarchies, gets a trailing level
					// placeholder. A dimension that has hierarchies therefore has only hierarchy
					// nodes as its direct children.
					foreach (CubeLevel aCubeLevel in aCubeHierarchy.Levels)
					{
						TreeNode levelNode = hierachyNode.Nodes.Add(aCubeLevel.Name);
						bool nodeHasErrorOrWarning = false;

						levelNode.Tag = aCubeLevel;

						if (!String.IsNullOrEmpty(aCubeLevel.getErrorString()))
						{
							levelNode.ToolTipText = aCubeLevel.getErrorString();
							rootCubeDimensionErrorOrWarning = true;
							nodePathHasErrorOrWarning = true;
							hasErorOrWarning = true;
						}
						else if (!String.IsNullOrEmpty(aCubeLevel.getWarningString()))
						{
							levelNode.ToolTipText = aCubeLevel.getWarningString();
							rootCubeDimensionErrorOrWarning = true;
							nodePathHasErrorOrWarning = true;
							hasErorOrWarning = true;
						}

						levelNode.ImageKey = "Level.png";
						levelNode.SelectedImageKey = "Level.png";

						foreach (CubeProperty aCubeProperty in aCubeLevel.Properties)
						{
							TreeNode propertyNode = levelNode.Nodes.Add(aCubeProperty.Name);

							propertyNode.Tag = aCubeProperty;

							if (!String.IsNullOrEmpty(aCubeProperty.getErrorString()))
							{
								propertyNode.ToolTipText = aCubeProperty.getErrorString();
								rootCubeDimensionErrorOrWarning = true;
								nodePathHasErrorOrWarning = true;
								nodeHasErrorOrWarning = true;
								hasErorOrWarning = true;
							}
							else if (!String.IsNullOrEmpty(aCubeProperty.getWarningString()))
							{
								propertyNode.ToolTipText = aCubeProperty.getWarningString();
								rootCubeDimensionErrorOrWarning = true;
								nodePathHasErrorOrWarning = true;
								nodeHasErrorOrWarning = true;
								hasErorOrWarning = true;

							}

							if (aCubeProperty.PropertyType == CubeProperty.ePropertyType.Key)
							{
								propertyNode.ImageKey = "PropertyKey.png";
								propertyNode.SelectedImageKey = "PropertyKey.png";
							}
							else if (aCubeProperty.PropertyType == CubeProperty.ePropertyType.Parent)
							{
								propertyNode.ImageKey = "PropertyParent.png";
								propertyNode.SelectedImageKey = "PropertyParent.png";
							}
							else
							{
								propertyNode.ImageKey = "Property.png";
								propertyNode.SelectedImageKey = "Property.png";
							}
						}

						TreeNode newPropertyNode = new TreeNode();

						newPropertyNode.Text = DRAG_NEW_PROPERTY_TEXT;
						newPropertyNode.ForeColor = System.Drawing.Color.Silver;
						newPropertyNode.ImageKey = "Property_New.png";
						newPropertyNode.SelectedImageKey = "Property_New.png";
						levelNode.Nodes.Add(newPropertyNode);

						if (nodeHasErrorOrWarning == true)
						{
							levelNode.Expand();
						}
					}

					TreeNode newLevelNode = new TreeNode();

					newLevelNode.Text = DRAG_NEW_LEVEL_TEXT;
					newLevelNode.ForeColor = System.Drawing.Color.Silver;
					newLevelNode.ImageKey = "Level_New.png";
					newLevelNode.SelectedImageKey = "Level_New.png";
					hierachyNode.Nodes.Add(newLevelNode);

					if (hasErorOrWarning == true)
					{
						hierachyNode.Expand();
					}
				}

				if (nodePathHasErrorOrWarning == true)
				{
					aDimensionNode.Expand();
				}
			}

			if (rootCubeDimensionErrorOrWarning == true)
			{
				dimensionsRootNode.Expand();
			}

			// The new-dimension placeholder is added after all real dimensions, so it is always
			// the last child.
			TreeNode aNewDimensionNode = new TreeNode();

			aNewDimensionNode.Text = DRAG_NEW_DIMENSION_TEXT;
			aNewDimensionNode.ForeColor = System.Drawing.Color.Silver;
			aNewDimensionNode.ImageKey = "dimension_New.png";
			aNewDimensionNode.SelectedImageKey = "dimension_New.png";
			dimensionNodes.Add(aNewDimensionNode);

			bool rootCubeMeasureErrorOrWarning = false;

			foreach (CubeMeasure aCubeMeasure in m_cubeProject.CubeMeasuresList)
			{
				TreeNode aMeasureNode = measureNodes.Add(aCubeMeasure.Name);

				aMeasureNode.Tag = aCubeMeasure;

				if (!String.IsNullOrEmpty(aCubeMeasure.getErrorString()))
				{
					aMeasureNode.ToolTipText = aCubeMeasure.getErrorString();
					rootCubeMeasureErrorOrWarning = true;
				}
				else if (!String.IsNullOrEmpty(aCubeMeasure.getWarningString()))
				{
					aMeasureNode.ToolTipText = aCubeMeasure.getWarningString();
					rootCubeMeasureErrorOrWarning = true;
				}

				aMeasureNode.ImageKey = "Measure.png";
				aMeasureNode.SelectedImageKey = "Measure.png";
			}

			TreeNode aNewMeasureNode = new TreeNode();

			aNewMeasureNode.Text = DRAG_NEW_MEASURE_TEXT;
			aNewMeasureNode.ForeColor = System.Drawing.Color.Silver;
			aNewMeasureNode.ImageKey = "Measure_New.png";
			aNewMeasureNode.SelectedImageKey = "Measure_New.png";
			measureNodes.Add(aNewMeasureNode);

			if (rootCubeMeasureErrorOrWarning == true)
			{
				measuresRootNode.Expand();
			}

			// Re-select current item
			int oldSelectedCalculationIndex = -1;
			if (!(listViewCalculations.SelectedIndices.Count < 1))
			{
				oldSelectedCalculationIndex = listViewCalculations.SelectedIndices[0];
			}

			// Load Calculations
			listViewCalculations.Items.Clear();

			// CubeCalculations mixes calculated members and other cube objects. Any item that is
			// not a CubeCalculatedMember gets the named-set icon. Only error strings become
			// tooltips here, and warnings are not shown; the tooltip is reset to "" otherwise.
			foreach (CubeObject item in m_cubeProject.CubeCalculations)
			{
				listViewCalculations.Items.Add(item.Name);
				listViewCalculations.Items[listViewCalculations.Items.Count - 1].Tag = item;

				if (item is CubeCalculatedMember)
				{
				    listViewCalculations.Items[listViewCalculations.Items.Count - 1].ImageKey = "Calculation.png";
				}
				else
				{
					listViewCalculations.Items[listViewCalculations.Items.Count - 1].ImageKey = "NamedSet.png";
				}

				if (!String.IsNullOrEmpty(item.getErrorString()))
				{
					listViewCalculations.Items[listViewCalculations.Items.Count - 1].ToolTipText = item.getErrorString();
				}
				else
				{
					listViewCalculations.Items[listViewCalculations.Items.Count - 1].ToolTipText = "";
				}
			}

			if (oldSelectedCalculationIndex != -1)
			{
				listViewCalculations.SelectedIndices.Add(oldSelectedCalculationIndex);
			}
		}

		/// <summary>
		/// Clears the project's three top-level lists and refills them in tree and list order,
		/// taking the objects from node Tags and skipping placeholder rows by their text. The
		/// Hierachies, Levels and Properties collections of the reused objects are also cleared and
		/// refilled, so moving a node in the tree moves or reorders the matching object in the
		/// model.
		/// </summary>
		private void SaveMetadataToCubeProject()
		{
			m_cubeProject.CubeMeasuresList.Clear();
			m_cubeProject.CubeDimensionList.Clear();
			m_cubeProject.CubeCalculations.Clear();
			
			TreeNodeCollection dataminingNodes = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.DimensionNode].Nodes;
			TreeNodeCollection measuresNodes = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.MeasuresNode].Nodes;

			foreach (TreeNode aTreeNode in dataminingNodes)
			{
				if (aTreeNode.Text != DRAG_NEW_DIMENSION_TEXT)
				{
					CubeDimension cubeDimension = aTreeNode.Tag as CubeDimension;
					m_cubeProject.CubeDimensionList.Add(cubeDimension);

					// This branch reads the dimension's shape from its first child. When that
					// child is tagged with a CubeHierarchy, every child is treated as a hierarchy,
					// and the dimension's own Levels list is left as it was. Otherwise Hierachies
					// is emptied and Levels is rebuilt from the child nodes.
					if (aTreeNode.Nodes.Count >= 1 && aTreeNode.Nodes[0].Tag is CubeHierarchy)
					{
						cubeDimension.Hierachies.Clear();

						// No placeholder check is needed at this depth, because
						// ReadMetadataFromCubeProject adds the level placeholder under each
						// hierarchy node, not under the dimension node.
						foreach (TreeNode aHierachyNode in aTreeNode.Nodes)
						{
							CubeHierarchy hierachy = aHierachyNode.Tag as CubeHierarchy;
							cubeDimension.Hierachies.Add(hierachy);
							hierachy.Levels.Clear();

							foreach (TreeNode tn in aHierachyNode.Nodes)
							{
								TreeNode aLevelNode = (TreeNode)tn;

								if (aLevelNode.Text != DRAG_NEW_LEVEL_TEXT)
								{
									CubeLevel cubeLevel = aLevelNode.Tag as CubeLevel;
									hierachy.Levels.Add(cubeLevel);
									cubeLevel.Properties.Clear();

									foreach (TreeNode t in aLevelNode.Nodes)
									{
										TreeNode aPropertyNode = (TreeNode)t;

										if (aPropertyNode.Text != DRAG_NEW_PROPERTY_TEXT)
										{
											CubeProperty cubeProperty = aPropertyNode.Tag as CubeProperty;
											cubeLevel.Properties.Add(cubeProperty); 
										}
									}
								}
							}
						}
					}
					else
					{
						cubeDimension.Hierachies.Clear();
						cubeDimension.Levels.Clear();

						foreach (object o in aTreeNode.Nodes)
						{
							TreeNode aLevelNode = (TreeNode)o;

							if (aLevelNode.Text != DRAG_NEW_LEVEL_TEXT)
							{
								CubeLevel cubeLevel = aLevelNode.Tag as CubeLevel;
								cubeDimension.Levels.Add(cubeLevel);
								cubeLevel.Properties.Clear();

								foreach (object o1 in aLevelNode.Nodes)
								{
									TreeNode aPropertyNode = (TreeNode)o1;

									if (aPropertyNode.Text != DRAG_NEW_PROPERTY_TEXT)
									{
										CubeProperty cubeProperty = aPropertyNode.Tag as CubeProperty;
										cubeLevel.Properties.Add(cubeProperty); 
									}
								}
							}
						}
					}
				}
			}

			foreach (TreeNode aTreeNode in measuresNodes)
			{
				if (aTreeNode.Text != DRAG_NEW_MEASURE_TEXT)
				{
					CubeMeasure cubeMeasure = aTreeNode.Tag as CubeMeasure;
					m_cubeProject.CubeMeasuresList.Add(cubeMeasure);
				}
			}

			// Items whose Tag is not a CubeCalculatedMember are cast with "as" to CubeSet and
			// added in list order.
			foreach (ListViewItem item in listViewCalculations.Items)
			{
				if (item.Tag is CubeCalculatedMember)
				{
					CubeCalculatedMember calculation = item.Tag as CubeCalculatedMember;
					m_cubeProject.CubeCalculations.Add(calculation);
				}
				else
				{
					CubeSet namedSet = item.Tag as CubeSet;
					m_cubeProject.CubeCalculations.Add(namedSet);
				}
			}
		}

		/// <summary>
		/// Resets the error string, the warning string and the error number (to -1) on every model
		/// object reachable through the structure tree's Tags. Only the model is changed, and tree
		/// tooltips stay as they are. The calculations list is not visited. If the root Tag is not
		/// a CubeProject, nothing is reset.
		/// </summary>
		private void RemoveAllCubeErrorsAndWarnings()
		{
			CubeProject cubeProject = this.treeViewCubeStructure.Nodes[0].Tag as CubeProject;
			
			if (cubeProject == null)
				return;

			cubeProject.setErrorString("");
			cubeProject.setWarningString("");
			cubeProject.setErrorNr(-1);

			TreeNodeCollection dataminingNodes = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.DimensionNode].Nodes;
			TreeNodeCollection measuresNodes = this.treeViewCubeStructure.Nodes[0].Nodes[(int)eCubeNodeType.MeasuresNode].Nodes;

			foreach (TreeNode aTreeNode in dataminingNodes)
			{
				if (aTreeNode.Text != DRAG_NEW_DIMENSION_TEXT)
				{
					CubeDimension aCubeDimension = aTreeNode.Tag as CubeDimension;
					aCubeDimension.setErrorString("");
					aCubeDimension.setWarningString("");
					aCubeDimension.setErrorNr(-1);

					// The children are told apart the same way as when saving: a child tagged
					// CubeHierarchy is walked as a hierarchy with levels below it, and any other
					// child that is not the level placeholder is a level hanging directly off the
					// dimension.
					foreach (TreeNode aHierachyNode in aTreeNode.Nodes)
					{
						if (aHierachyNode.Tag is CubeHierarchy)
						{
							CubeHierarchy aCubeHierachy = aHierachyNode.Tag as CubeHierarchy;
							aCubeHierachy.setErrorString("");
							aCubeHierachy.setWarningString("");
							aCubeHierachy.setErrorNr(-1);

							foreach (TreeNode aLevelNode in aHierachyNode.Nodes)
							{
								if (aLevelNode.Text != DRAG_NEW_LEVEL_TEXT)
								{
									CubeLevel aCubeLevel = aLevelNode.Tag as CubeLevel;
									aCubeLevel.setErrorString("");
									aCubeLevel.setWarningString("");
									aCubeLevel.setErrorNr(-1);

									foreach (object o in aLevelNode.Nodes)
									{
										TreeNode aPropertyNode = (TreeNode)o;

										if (aPropertyNode.Text != DRAG_NEW_PROPERTY_TEXT)
										{
											CubeProperty aCubeProperty = aPropertyNode.Tag as CubeProperty;
											aCubeProperty.setErrorString("");
											aCubeProperty.setWarningString("");
											aCubeProperty.setErrorNr(-1);
										}
									}
								}
							}
						}
						else
						{
							if (aHierachyNode.Text != DRAG_NEW_LEVEL_TEXT)
							{
								CubeLevel aCubeLevel = aHierachyNode.Tag as CubeLevel;
								aCubeLevel.setErrorString("");
								aCubeLevel.setWarningString("");
								aCubeLevel.setErrorNr(-1);

								foreach (object o in aHierachyNode.Nodes)
								{
									TreeNode aPropertyNode = (TreeNode)o;

									if (aPropertyNode.Text != DRAG_NEW_PROPERTY_TEXT)
									{
										CubeProperty aCubeProperty = aPropertyNode.Tag as CubeProperty;
										aCubeProperty.setErrorString("");
										aCubeProperty.setWarningString("");
										aCubeProperty.setErrorNr(-1);
									}
								}
							}
						}
					}
				}
			}

			foreach (TreeNode aTreeNode in measuresNodes)
			{
				if (aTreeNode.Text != DRAG_NEW_MEASURE_TEXT)
				{
					CubeMeasure aCubeMeasure = aTreeNode.Tag as CubeMeasure;
					aCubeMeasure.setErrorString("");
					aCubeMeasure.setWarningString("");
					aCubeMeasure.setErrorNr(-1);
				}
			}
		}

		/// <summary>
		/// Runs once at startup, because it stops its own timer. It closes the splash screen, warns
		/// when the display is not at 96 DPI, and resets the form through CloseProject. It then
		/// opens the startup file path if one was set, and otherwise the passed-in project, so the
		/// file wins when both are given.
		/// </summary>
		private void timerInitCubeDesigner_Tick(object sender, EventArgs e)
		{
			SplashScreen.SplashScreen.CloseForm();

			timerInitCubeDesigner.Stop();
			this.Activate();

			if (!DPISettingsAre96())
			{
				MessageBox.Show(
					"MeldeTra Dimensions requires a font DPI scale of 96 DPI to work properly. Go to the Control Panel > Display Settings and change the DPI settings to 96 DPI.",
					"MeldeTra Dimensions");
			}

			this.treeViewCubeStructure.Nodes[0].ExpandAll();

			CloseProject();

			if (!String.IsNullOrEmpty(m_setOpenFileOnInit))
			{
				OpenProject(m_setOpenFileOnInit);
			}
			else if (m_setOpenCubeProjectOnInit != null)
			{
				OpenProject(m_setOpenCubeProjectOnInit);
			}

			if (m_showNewProjectWizardOnStartup)
			{
				NewProject(m_newProjectWizardConnectionType);
			}
			else
			{
				// The project that was just loaded, or the empty one, starts as unmodified. The
				// title prefers the embedded-project label over the file name, and falls back to
				// "New Project".
				m_cubeProject.PropertyChanged = false;

				if (m_isEmbeddedCubeProject)
				{
					this.SetApplicationTitle(String.Format("(Embedded Cube Project '{0}')", m_cubeProject.CubeName));
				}
				else if (!String.IsNullOrEmpty(m_setOpenFileOnInit))
				{
					this.SetApplicationTitle(m_setOpenFileOnInit);
				}
				else
				{
					this.SetApplicationTitle("New Project");
				}
			}

			// A passed-in project that carries SQL selects the second designer tab, the same tab
			// NewProject selects when the wizard returns SQL.
			if (m_setOpenCubeProjectOnInit != null && !String.IsNullOrEmpty(m_setOpenCubeProjectOnInit.SQL))
			{
				this.ultraTabDesigner.Tabs[1].Selected = true;
			}
		}

		/// <summary>
		/// The empty "New Cube" project replaces the old one before the UI reset calls below. Any
		/// of those calls that read m_cubeProject therefore see the empty project, not the one
		/// being closed.
		/// </summary>
		private void CloseProject()
		{
			//In meldetra only one cube can be open at a time. When successull open cube, make sure the current cube and the old one is closed
			//This fixes the issue if a cube cannot be opened. When you try and open the selected cube, it doesnt open, but stays in the old cube tree.
			//Has been changed to just create a new empty cube project.
			m_cubeProject = new CubeProject("New Cube");

			m_currectProjectFile = "";

			this.queryBuilder.Clear();
			this.queryBuilder.MetadataContainer.Clear();
			this.queryBuilder.SQL = "";
			this.queryBuilder.LayoutSQL = "";
			this.queryBuilder.MetadataProvider = null;
			m_QueryTable = null;
			this.dataGridView1.DataSource = null;
			// The connection is closed only if it is open, but the reference is dropped in every
			// case, so the next project starts without a query connection.
			if (m_QueryConnection != null)
				if (m_QueryConnection.State == ConnectionState.Open)
					m_QueryConnection.Close(true);
			m_QueryConnection = null;

			this.cubeBrowserControl1.OLAPBrowserControl.ClearReport();
			this.cubeBrowserControl1.UpdateCubeBowserTools();

			this.tabControlMDXCalculations.SelectedTab = this.tabPageNoCalculations;
			this.listViewCalculations.Items.Clear();

			DisconnectControls();
			UpdateSelectedFieldsTree();
			ClearCubeTree(true);

			m_pivotTableSettingsString = "";
		}

		/// <summary>
		/// The parameterless overload defaults the wizard to an MSSQL connection.
		/// </summary>
		public void NewProject()
		{
			NewProject(ConnectionTypes.MSSQL);
		}

		/// <summary>
		/// ConnectionTypes.None returns without showing the wizard. The current project is closed
		/// and replaced only when the wizard returns OK, so cancelling leaves the open project
		/// untouched.
		/// </summary>
		public void NewProject(ConnectionTypes connectionType)
		{
			if (connectionType == ConnectionTypes.None)
				return;

			using (CreateNewProjectForm form = new CreateNewProjectForm())
			{
				form.IsPersonalEdition = m_licenseType == Licensing.LicenceType.PersonalEdition;

				form.InitialConnectionType = connectionType;
				if (form.ShowDialog() == DialogResult.OK)
				{
					CloseProject();
					m_cubeProject = new CubeProject();

					try
					{
						Cursor.Current = Cursors.WaitCursor;

						m_cubeProject.ConnectionInfo = form.SelectedConnection;
						m_cubeProject.CubeName = form.CubeName;
						m_cubeProject.CultureName = form.CultureName;

						// The tree is built from the new, empty project before ConnectToDatabase
						// runs. If the connection throws, the tree already shows the new cube
						// name, and the project keeps the connection chosen in the wizard so the
						// user can edit it.
						ReadMetadataFromCubeProject();

						ConnectToDatabase();

						if (!string.IsNullOrEmpty(form.SQL))
						{
							this.ultraTabDesigner.Tabs[1].Selected = true;

							queryBuilder.SQL = form.SQL;
							RunSQLQuery();

							// With SQL supplied, the query is run first and timerCreateCube is
							// started afterwards. With no SQL, the first tab is selected and a
							// tooltip is shown over the query builder at client point (200, 200),
							// converted to screen coordinates.
							timerCreateCube.Start();
						}
						else
						{
							this.ultraTabDesigner.Tabs[0].Selected = true;

							ultraToolTipManager1.ShowToolTip(
								queryBuilder,
								false,
								this.PointToScreen(new Point(200, 200)));
						}
					}
					catch (Exception ex)
					{
						Infragistics.Win.UltraMessageBox.UltraMessageBoxInfo msgBoxInfo = new Infragistics.Win.UltraMessageBox.UltraMessageBoxInfo(
							Infragistics.Win.UltraMessageBox.MessageBoxStyle.Standard,
							(IWin32Window)this,
							string.Empty,
							" <span style='font-weight:bold;'>Connection Error</span> <br/>" + ex.Message + ".<br/>To correct the connection error edit the connection settings.",
							null,
							null,
							null,
							null,
							"Connection Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1,
							Infragistics.Win.DefaultableBoolean.False,
							new Infragistics.Win.UltraMessageBox.HelpInfo(string.Empty));
						this.ultraMessageBoxManager1.ShowMessageBox(msgBoxInfo);
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}
				}
			}
		}

		/// <summary>
		/// Returns true whenever the user confirms the dialog and false on cancel. A failure to
		/// write the file is reported in a message box rather than through the return value.
		/// StreamWriter creates the chosen file or overwrites it, and it is closed in the finally
		/// block.
		/// </summary>
		private bool SaveProjectAs()
		{
			if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				CubeProject.PropertyChanged = false;

				//Get Rid Of *
				SetApplicationTitle(m_currectProjectFile);

				m_currectProjectFile = saveFileDialog.FileName;

				SetApplicationTitle(m_currectProjectFile);

				// The title is set first with the old path and then with the new path. The new
				// path is then passed to OnMRUExecCommand, before the file is written.
				OnMRUExecCommand(m_currectProjectFile);

				//Create XmlSerializer.
				XmlSerializer serializer = null;
				StreamWriter sr = null;

				try
				{
					serializer = new XmlSerializer(typeof(CubeProject));
					sr = new StreamWriter(m_currectProjectFile);
					serializer.Serialize(sr, this.CubeProject);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message, Global.AppName);
				}
				finally
				{
					if (sr != null)
						sr.Close();
				}

				return true;
			}

			return false;
		}

		private void SaveProject()
		{
			// An empty path means the project has never been saved, so the user is sent to the
			// Save As dialog; otherwise the existing file is overwritten in place.
			if (m_currectProjectFile == "")
			{
				SaveProjectAs();
			}
			else
			{
				CubeProject.PropertyChanged = false;

				//Get Rid Of *
				SetApplicationTitle(m_currectProjectFile);

				//Create XmlSerializer.
				XmlSerializer serializer = new XmlSerializer(typeof(CubeProject));
				StreamWriter sr = null;

				try
				{
					sr = new StreamWriter(m_currectProjectFile);
					serializer.Serialize(sr, this.CubeProject);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message, Global.AppName);
				}
				finally
				{
					if (sr != null)
						sr.Close();
				}
			}
		}

		/// <summary>
		/// The returned bool from OpenProject(CubeProject) is true on success, so
		/// returnFileNameUsed ends up true on any failure. In that case the title shows "New
		/// Project" instead of the file name.
		/// </summary>
		public void OpenProject(string fileName)
		{
			bool returnFileNameUsed = false;

			//Create XmlSerializer.
			XmlSerializer serializer = null;
			StreamReader sr = null;

			try
			{
				serializer = new XmlSerializer(typeof(CubeProject));
				sr = new StreamReader(fileName);
				CubeProject cubeProjectNew = (CubeProject)serializer.Deserialize(sr);
				returnFileNameUsed = !OpenProject(cubeProjectNew);

				// The path is stored after the object overload has run, because that overload
				// calls CloseProject, which clears m_currectProjectFile.
				m_currectProjectFile = fileName;
				m_embeddedCubeProjectMustBeSavedOnExit = true;
			}
			catch (Exception e)
			{
				returnFileNameUsed = true;
				ShowErrorMessageBox("<span style='font-weight:bold;'>Cannot open cube project.</span> <br/>" + e.Message, "File Error");
				
				// A file that cannot be read or deserialized leaves the form with a fresh empty
				// project.
				CloseProject();
			}
			finally
			{
				if (sr != null)
					sr.Close();
			}

			if (!returnFileNameUsed)
			{
				SetApplicationTitle(fileName);
			}
			else
			{
				this.SetApplicationTitle("New Project");
			}
		}

		/// <summary>
		/// Replaces the current project with cubeProject_, connects to its database, runs its SQL
		/// and connects the UI controls. Any exception shows an error and makes the method return
		/// false; it returns true when every step succeeds.
		/// </summary>
		public bool OpenProject(CubeProject cubeProject_)
		{
			CloseProject();

			bool oldAutoRefreshSQL = true;
			bool returnValue = false;

			try
			{
				// AutoRefreshSQL is switched off on the empty project left by CloseProject. The
				// value that finally restores is read from the new project only after
				// ConnectToDatabase succeeds. For example, if the connect throws,
				// oldAutoRefreshSQL is still true, and that is the value written back.
				m_cubeProject.AutoRefreshSQL = false;
				this.CubeProject = cubeProject_;
				UpdateQueryWindowUI();

				ConnectToDatabase();

				oldAutoRefreshSQL = m_cubeProject.AutoRefreshSQL;
				RunSQLQuery();

				// If embedded cube project we want to make sure that the connection
				// is always available. So we add the connection to the global connections
				if (this.CubeProject.ConnectionInfo != null)
				{
					// A connection counts as already present when any non-null global entry has
					// the same ConnectionName. Matching is by name only.
					bool exists = false;
					foreach (ConnectionInfo c in Global.Connections.Connections)
					{
						if (c != null)
							if (c.ConnectionName == this.CubeProject.ConnectionInfo.ConnectionName)
							{
								exists = true;
								break;
							}
					}

					if (exists == false)
					{
						Global.Connections.Add(this.CubeProject.ConnectionInfo);
					}
				}

				// Copy Cube file
				if (!String.IsNullOrEmpty(m_cubeProject.CubeFile))
				{
					String newTempCubeFolder = FileHelpers.GetNewTempFolder();
					Directory.CreateDirectory(newTempCubeFolder);
					String cubeFilename = Path.Combine(newTempCubeFolder, "TargetCube.cub");
					File.Copy(m_cubeProject.CubeFile, cubeFilename, true);

					m_QueryConnection = new AdomdConnection(
						"Provider=MSOLAP.2;Data Source=" + cubeFilename + ";ConnectTo=8.0");

					m_QueryConnection.Open();
				}

				// Connect UI controls

				ConnectControls();
			}
			catch (Exception e)
			{
				ShowErrorMessageBox("<span style='font-weight:bold;'>Cannot open cube project.</span> <br/>" + e.Message, "File Error");
				returnValue = true;
			}
			finally
			{
				m_cubeProject.AutoRefreshSQL = oldAutoRefreshSQL;
				// PropertyChanged is cleared on the passed project whether or not opening
				// succeeded.
				cubeProject_.PropertyChanged = false;
			}

			return !returnValue;
		}

		private void OpenProject()
		{
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = this.openFileDialog.FileName;

				// The chosen path goes to OnMRUExecCommand before the open is attempted, so this
				// happens even if opening then fails.
				OnMRUExecCommand(fileName);

				OpenProject(fileName);
			}
		}

		/// <summary>
		/// Set the Application Title with the project file name
		/// </summary>
		/// <param name="m_currectProjectFile"></param>
		public void SetApplicationTitle(string m_currectProjectFile)
		{
			// The parameter shadows the field of the same name, so the title uses the argument
			// passed in, not the stored project path.
			this.Text = Global.AppName + " - " + m_currectProjectFile;
		}

		private void saveCubeProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveProject();
		}

		private void openCubeProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenProject();
		}

		private void saveCubeProjectAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveProjectAs();
		}

		private void newCubeProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewProject();
		}

		private void closeCubeProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// This resets to an empty "New Cube" project through CloseProject; the window title is
			// not changed here.
			CloseProject();
		}		 
		
#endregion
	}
}
