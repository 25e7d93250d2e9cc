/*
 * Builds Infragistics UltraTree views of an Analysis Services cube's metadata: measures, named
 * sets, dimensions, hierarchies, levels and members. Metadata comes from schema rowsets through
 * GetSchemaDataTable, and members come from MDX run over mConn. Children are loaded on demand: a
 * node that may have children gets one placeholder child whose text starts with
 * "__CHILDREN_PLACEHOLDER_" and names what to load, and ExpandNode later swaps it for real nodes.
 * Each node's Tag holds the Md object it shows, and later steps read it back to build restrictions
 * and queries. The Rebuid methods each clear a tree and fill one layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Web.UI;
using System.Data;



using Microsoft.AnalysisServices.AdomdClient;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace OlapControls
{
    /// <summary>
    /// Tree builder that lays schema objects out as UltraTreeNodes. It reads connection, server
    /// version, hidden-object, image-list, member-cap and MDX filter settings that are not declared
    /// in this class, so those must be set before any build or expand call.
    /// </summary>
    public class MdUltraTreeBuilder : MdSchemaBuilder
    {
        /// <summary>
        /// Holds the variable members that AddVariables lists under hierarchies. When it is null,
        /// no variable nodes are added.
        /// </summary>
        private PivotTableVariables m_pivotTableVariables;

        /// <summary>
        /// When false, no icons are assigned to any node. The image names used below are then never
        /// looked up in ImageList.
        /// </summary>
        private bool m_showImage = true;
        public bool ShowImage
        {
            get { return m_showImage; }
            set { m_showImage = value; }
        }

        /// <summary>
        /// Applied to every real node this builder creates. Placeholder nodes made by AddDummyNode
        /// do not get it.
        /// </summary>
        private Infragistics.Win.UltraWinTree.NodeStyle m_nodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Default;
        public Infragistics.Win.UltraWinTree.NodeStyle NodeStyle
        {
            get { return m_nodeStyle; }
            set { m_nodeStyle = value; }
        }

        public PivotTableVariables PivotTableVariables
        {
            get { return m_pivotTableVariables; }
            set { m_pivotTableVariables = value; }
        }


        #region Remove Function Nodes
        /// <summary>
        /// Undoes AddFunctionNode. It drops the function node and, if the parent member can have
        /// children, puts back a member placeholder so a later ExpandNode reloads them. Then it
        /// collapses and selects the parent. The parent's Tag is read as an MdMember, as
        /// AddFunctionNode expects.
        /// </summary>
        internal void RemoveFunctionNodes(Infragistics.Win.UltraWinTree.UltraTreeNode functionNode)
        {
            UltraTreeNode parentNode = functionNode.Parent;
            functionNode.Remove();
            MdMember member = parentNode.Tag as MdMember;
            // ExpandNode only checks the first child's text. The placeholder therefore triggers
            // reloading only when it ends up as the parent's first child, which is the case when
            // AddFunctionNode cleared the other children.
            if (member.HasChildren)
                this.AddDummyNode(parentNode, "__CHILDREN_PLACEHOLDER_MEMB__");
            // The parent is collapsed so that reopening it goes through the expand path again,
            // which sees the new placeholder.
            parentNode.CollapseAll();
            parentNode.Selected = true;
        }
        #endregion

        #region Build Function Nodes
        /// <summary>
        /// Adds the same function under each selected node, using the three-argument
        /// AddFunctionNode, which clears each node's children first.
        /// </summary>
        public void AddFunctionNodes(Infragistics.Win.UltraWinTree.SelectedNodesCollection nodes, MdMemberFunction memberFunction)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
            {
                AddFunctionNode(node, memberFunction);
            }
        }

        /// <summary>
        /// Same as the overload above, but clearNodes decides whether each selected node keeps its
        /// existing children.
        /// </summary>
        public void AddFunctionNodes(Infragistics.Win.UltraWinTree.SelectedNodesCollection nodes, MdMemberFunction memberFunction, bool clearNodes)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
            {
                AddFunctionNode(node, memberFunction, clearNodes);
            }
        }
        public void AddFunctionNode(Infragistics.Win.UltraWinTree.UltraTreeNode node, MdMemberFunction memberFunction)
        {
            AddFunctionNode(node, memberFunction, true);
        }


        /// <summary>
        /// Attaches a function node under a member node. The passed function is copied through the
        /// copy constructor of its concrete type, so each node owns a separate instance bound to
        /// its own member. The copy is stored in the new node's Tag, and its Caption becomes the
        /// node text.
        /// </summary>
        public void AddFunctionNode(Infragistics.Win.UltraWinTree.UltraTreeNode node, MdMemberFunction memberFunction, bool clearNodes)
        {
            // Clearing runs before the type check. With clearNodes true and an unsupported
            // function type, the node ends up with no children and no function node.
            if (clearNodes)
                node.Nodes.Clear();


            MdMemberFunction fcn = null;

            // Only Descendants, LastPeriods and MicroChart functions are handled. Any other
            // subclass returns here without adding anything.
            if (memberFunction is MdMemberFunctionDescendants)
                fcn = new MdMemberFunctionDescendants((MdMemberFunctionDescendants)memberFunction);
            else if (memberFunction is MdMemberFunctionLastPeriods)
                fcn = new MdMemberFunctionLastPeriods((MdMemberFunctionLastPeriods)memberFunction);
            else if (memberFunction is MdMemberFunctionMicroChart)
                fcn = new MdMemberFunctionMicroChart((MdMemberFunctionMicroChart)memberFunction);
            else
                return;

            // The `as` cast yields null when the target node's Tag is not an MdMember, for example
            // a level node. The copy is then bound to no member.
            fcn.Member = node.Tag as MdMember;

            Infragistics.Win.UltraWinTree.UltraTreeNode fcnNode = node.Nodes.Add();
            fcnNode.Text = fcn.Caption;
            string sImageName = "MemberFunction.png";
            if (this.m_showImage)
            {
                fcnNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                fcnNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
            }
            fcnNode.Override.NodeStyle = this.m_nodeStyle;
            fcnNode.Tag = fcn;
        }
        #endregion

        #region Add Dimensions nodes to UltraTreeView
        /// <summary>
        /// Adds one node per dimension of the cube held in pCubeNode.Tag, sorted by caption.
        /// Measure-type dimensions are skipped because AddMeasuresNodes shows measures under their
        /// own node. With addChildrenPlaceholder set, each dimension gets a hierarchy placeholder,
        /// which ExpandNode resolves.
        /// </summary>
        private void AddDimensionsNodes(UltraTreeNode pCubeNode, bool addChildrenPlaceholder)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", ((MdCube)pCubeNode.Tag).Name);
            // Visibility restrictions exist only from AS2005 on. The value 3 asks for both visible
            // (1) and hidden (2) objects. The IsVisible/mShowHiddenObjects test below then decides
            // which are shown.
            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("DIMENSION_VISIBILITY", 3);
            // ToTable copies the rows in the view's sort order, so nodes are added alphabetically
            // by DIMENSION_CAPTION.
            DataView dataView = new DataView(GetSchemaDataTable(AdomdSchemaGuid.Dimensions, restrictions),null,"DIMENSION_CAPTION",DataViewRowState.CurrentRows);
            foreach (DataRow row in dataView.ToTable().Rows)            
            {
                MdDimension dimension = new MdDimension(row);
                if (dimension.IsVisible || this.mShowHiddenObjects)
                {
                    // Unlike the UltraTree overload below, this one leaves out the measure
                    // dimension.
                    if (dimension.DimensionType != MdDimension.eDimensionType.Measure)
                    {
                        string sImageName = "Dimension.png";
                        // The last four characters (".png") are cut off and the suffix is
                        // appended. For example, "Dimension.png" becomes "Dimension" and then
                        // "Dimension_Invisible.png". The same rewrite is used for every object
                        // kind below.
                        if (!dimension.IsVisible)
                            sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                        UltraTreeNode dimNode = pCubeNode.Nodes.Add(dimension.UniqueName, dimension.Caption);
                        if (m_showImage)
                        {
                            dimNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            dimNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        dimNode.Override.NodeStyle = this.m_nodeStyle;
                        dimNode.Tag = dimension;
                        // The "_HIER__" placeholder makes ExpandNode choose between listing
                        // hierarchies and listing levels directly.
                        if (addChildrenPlaceholder)
                            this.AddDummyNode(dimNode, "__CHILDREN_PLACEHOLDER_HIER__");
                    }
                }
            }
        }

        /// <summary>
        /// Same as the cube-node overload, but dimension nodes go at the tree root and measure-type
        /// dimensions are kept.
        /// </summary>
        private void AddDimensionsNodes(MdCube cube, UltraTree treeView, bool addChildrenPlaceholder)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", cube.Name);
            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("DIMENSION_VISIBILITY", 3);
            DataView dataView = new DataView(GetSchemaDataTable(AdomdSchemaGuid.Dimensions, restrictions), null, "DIMENSION_CAPTION", DataViewRowState.CurrentRows);
            foreach (DataRow row in dataView.ToTable().Rows)
            {
                MdDimension dimension = new MdDimension(row);
                if (dimension.IsVisible || this.mShowHiddenObjects)
                {
                    string sImageName = "Dimension.png";
                    if (!dimension.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    UltraTreeNode dimNode = treeView.Nodes.Add(dimension.UniqueName, dimension.Caption);
                    if (m_showImage)
                    {
                        dimNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        dimNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                    }
                    dimNode.Override.NodeStyle = this.m_nodeStyle;
                    dimNode.Tag = dimension;
                    if (addChildrenPlaceholder)
                        this.AddDummyNode(dimNode, "__CHILDREN_PLACEHOLDER_HIER__");
                }
            }
        }
        #endregion

        #region Add dummy node to UltraTreeView
        private void AddDummyNode(UltraTreeNode pNode, string pPlaceholder)
        {
            UltraTreeNode tmpNode = pNode.Nodes.Add();
            tmpNode.Text = pPlaceholder;
        }
        #endregion

        #region Retrieve Hierachies count in a given Dimension View
        /// <summary>
        /// Runs the same hierarchy query as AddHierarchiesNodes and returns the row count.
        /// ExpandNode uses it to decide whether a dimension shows hierarchy nodes or goes straight
        /// to levels. The rows are not filtered by IsVisible. On AS2005+, hidden hierarchies
        /// returned by visibility 3 are therefore counted even when mShowHiddenObjects is false.
        /// </summary>
        private int GetHierarchiesCount(UltraTreeNode pDimensionNode)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();

            MdDimension dimension = (MdDimension)pDimensionNode.Tag;

            restrictions.Add("CUBE_NAME", dimension.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", dimension.UniqueName);

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("HIERARCHY_VISIBILITY", 3);

            DataTable dtable = GetSchemaDataTable(AdomdSchemaGuid.Hierarchies, restrictions);
            // Sorting has no effect on the count. It mirrors the view built in
            // AddHierarchiesNodes.
            DataView dataView = (mServerVersion >= eServerVersion.AS2005 ? new DataView(dtable, null, "HIERARCHY_DISPLAY_FOLDER, HIERARCHY_CAPTION", DataViewRowState.CurrentRows) : new DataView(dtable, null, "HIERARCHY_CAPTION", DataViewRowState.CurrentRows));
            return dataView.ToTable().Rows.Count;
        }
        #endregion

        #region Add Hierarchies nodes to UltraTreeView
        /// <summary>
        /// Loads hierarchies at once, without placeholders, under every root node tagged as a
        /// dimension. Nodes with other tags are left alone.
        /// </summary>
        private void AddHierarchiesNodes(UltraTree treeView)
        {
            foreach (UltraTreeNode node in treeView.Nodes)
            {
                if (node.Tag is MdDimension)
                    AddHierarchiesNodes(node, false);
            }
        }

        /// <summary>
        /// Adds the hierarchies of the dimension in pDimensionNode.Tag. On AS2005+ they are sorted
        /// by display folder and then caption; otherwise by caption only. Hierarchies with a
        /// display folder go under a folder node, and the others go directly under the dimension.
        /// Each hierarchy node is tagged with its MdHierarchy and can get a level placeholder.
        /// </summary>
        private void AddHierarchiesNodes(Infragistics.Win.UltraWinTree.UltraTreeNode pDimensionNode, bool addChildrenPlaceholder)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();

            MdDimension dimension = (MdDimension)pDimensionNode.Tag;

            restrictions.Add("CUBE_NAME", dimension.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", dimension.UniqueName);

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("HIERARCHY_VISIBILITY", 3);

            DataTable dtable = GetSchemaDataTable(AdomdSchemaGuid.Hierarchies, restrictions);
            DataView dataView = (mServerVersion >= eServerVersion.AS2005 ? new DataView(dtable, null, "HIERARCHY_DISPLAY_FOLDER, HIERARCHY_CAPTION", DataViewRowState.CurrentRows) : new DataView(dtable, null, "HIERARCHY_CAPTION", DataViewRowState.CurrentRows));
              
            foreach (DataRow row in dataView.ToTable().Rows)
            {
                MdHierarchy hierachy = new MdHierarchy(row);
                if (hierachy.IsVisible || this.mShowHiddenObjects)
                {
                    string sImageName;
                    // The icon depends on how the hierarchy was created. Unknown origins fall back
                    // to the attribute-hierarchy icon.
                    switch (hierachy.Origin)
                    {
                        case MdHierarchy.eHierarchyOrigin.UserDefined:
                            sImageName = "Hierarchy.png";
                            break;
                        case MdHierarchy.eHierarchyOrigin.SystemEnabled:
                            sImageName = "AttributeHierarchy.png";
                            break;
                        case MdHierarchy.eHierarchyOrigin.ParentChild:
                            sImageName = "ParentChildHierarchy.png";
                            break;
                        case MdHierarchy.eHierarchyOrigin.Key:
                            sImageName = "AttributeKey.png";
                            break;
                        default:
                            sImageName = "AttributeHierarchy.png";
                            break;
                    }
                    if (!hierachy.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    UltraTreeNode hierNode;
                    // The whole DisplayFolder string is used as one folder caption. It is not
                    // split on ';' or '\' the way BuildDisplayFolderNode splits measure and set
                    // folders.
                    if (!string.IsNullOrEmpty(hierachy.DisplayFolder))
                    {
                        // create folder
                        string sDisplayFolder = hierachy.DisplayFolder;
                        // Folders are matched by exact text among the dimension's direct children,
                        // so hierarchies sharing a folder reuse one untagged folder node.
                        UltraTreeNode tmpFolder = Find(pDimensionNode.Nodes, sDisplayFolder);
                        UltraTreeNode folder = null;
                        if (tmpFolder == null)
                        {
                            folder = pDimensionNode.Nodes.Add(null, sDisplayFolder);

                            if (this.m_showImage)
                            {
                                folder.Override.NodeAppearance.Image = (object)this.ImageList.Images["Folder4.png"];
                                folder.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Folder4.png"];
                            }
                            folder.Override.NodeStyle = this.m_nodeStyle;
                        }
                        else
                            folder = tmpFolder;
                        // Hierarchies inside a folder use their unique name as node key. Those
                        // outside a folder are added with a null key.
                        hierNode = folder.Nodes.Add(hierachy.UniqueName, hierachy.Caption);
                        if (m_showImage)
                        {
                            hierNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            hierNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        hierNode.Override.NodeStyle = this.m_nodeStyle;
                    }
                    else
                    {
                        hierNode = pDimensionNode.Nodes.Add(null, hierachy.Caption);
                        if (this.m_showImage)
                        {
                            hierNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            hierNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        hierNode.Override.NodeStyle = this.m_nodeStyle;
                    }
                    
                    hierNode.Tag = hierachy;
                    // The "_LVL__" placeholder makes ExpandNode load this hierarchy's levels and
                    // any matching variables.
                    if (addChildrenPlaceholder)
                        this.AddDummyNode(hierNode, "__CHILDREN_PLACEHOLDER_LVL__");
                }
            }
        }

        #endregion

        #region Add KPIs nodes to UltraTreeView
        private void AddKpisNodes(UltraTreeNode pCubeNode)
        {
            try
            {
            }
            catch (Exception e)
            {

            }
        }
        private void AddKpisNodes(string cubeName, UltraTree treeView)
        {
            try
            {
            }
            catch (Exception e)
            {

            }
        }
        #endregion

        #region Add Lelvels nodes to UltraTreeView
        /// <summary>
        /// Adds level nodes under a node tagged either with an MdHierarchy or with an MdDimension.
        /// A dimension tag comes from ExpandNode when the dimension has at most one hierarchy; the
        /// query is then restricted only by cube and dimension. Levels are added in the order the
        /// server returns them, with member placeholders when requested.
        /// </summary>
        private void AddLelvelsNodes(UltraTreeNode pHierarchyNode, bool addChildrenPlaceholder)
        {
            MdHierarchy hierachy = pHierarchyNode.Tag as MdHierarchy;
            MdDimension dimension = pHierarchyNode.Tag as MdDimension;
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            // Without a hierarchy restriction, the levels of every hierarchy in the dimension
            // match.
            if (hierachy == null) // dimension tag
            {
                restrictions.Add("CUBE_NAME", dimension.CubeName);

                restrictions.Add("DIMENSION_UNIQUE_NAME", dimension.UniqueName);

            }
            else   // tag hierarchy
            {
                restrictions.Add("CUBE_NAME", hierachy.CubeName);
                restrictions.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
                restrictions.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);
            }

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("LEVEL_VISIBILITY", 3);

            // No DataView sort is applied here, so levels stay in rowset order.
            DataTable dataTable = GetSchemaDataTable(AdomdSchemaGuid.Levels, restrictions);
            foreach (DataRow row in dataTable.Rows)
            {
                MdLevel level = new MdLevel(row);
                if (level.IsVisible || this.mShowHiddenObjects)
                {
                    string sImageName = "Level.png";
                    if (!level.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    // The text shows the caption with the cardinality in brackets. For example,
                    // caption "Year" with cardinality 5 gives "Year (5)".
                    UltraTreeNode levelNode = pHierarchyNode.Nodes.Add(level.UniqueName, string.Format("{0} ({1})", level.Caption, level.Cardinality));
                    if (m_showImage)
                    {
                        levelNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        levelNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                    }
                    levelNode.Override.NodeStyle = this.m_nodeStyle;
                    levelNode.Tag = level;
                    if (addChildrenPlaceholder)
                        this.AddDummyNode(levelNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
        }

        /// <summary>
        /// Same level listing for one hierarchy, but the nodes go at the tree root. The member
        /// placeholder is added only when addChildrenPlaceholder is true.
        /// </summary>
        private void AddLelvelsNodes(MdHierarchy hierachy, UltraTree treeView, bool addChildrenPlaceholder)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();

            restrictions.Add("CUBE_NAME", hierachy.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
            restrictions.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("LEVEL_VISIBILITY", 3);

            DataTable dataTable = GetSchemaDataTable(AdomdSchemaGuid.Levels, restrictions);
            foreach (DataRow row in dataTable.Rows)
            {
                MdLevel level = new MdLevel(row);
                if (level.IsVisible || this.mShowHiddenObjects)
                {
                    string sImageName = "Level.png";
                    if (!level.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    UltraTreeNode levelNode = treeView.Nodes.Add(level.UniqueName, string.Format("{0} ({1})", level.Caption, level.Cardinality));
                    if (m_showImage)
                    {
                        levelNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        levelNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                    }
                    levelNode.Override.NodeStyle = this.m_nodeStyle;
                    levelNode.Tag = level;
                    if (addChildrenPlaceholder)
                        this.AddDummyNode(levelNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
        }

        /// <summary>
        /// Root-level variant that always adds the member placeholder to each level.
        /// </summary>
        private void AddLelvelsNodes(MdHierarchy hierachy, UltraTree treeView)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();

            restrictions.Add("CUBE_NAME", hierachy.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
            restrictions.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("LEVEL_VISIBILITY", 3);

            DataTable dataTable = GetSchemaDataTable(AdomdSchemaGuid.Levels, restrictions);
            foreach (DataRow row in dataTable.Rows)
            {
                MdLevel level = new MdLevel(row);
                if (level.IsVisible || this.mShowHiddenObjects)
                {
                    string sImageName = "Level.png";
                    if (!level.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    UltraTreeNode levelNode = treeView.Nodes.Add(level.UniqueName, string.Format("{0} ({1})", level.Caption, level.Cardinality));
                    if (m_showImage)
                    {
                        levelNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        levelNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                    }
                    levelNode.Override.NodeStyle = this.m_nodeStyle;
                    levelNode.Tag = level;
                    this.AddDummyNode(levelNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
        }

        #endregion

        #region Add Measures nodes to UltraTreeView
        /// <summary>
        /// Adds a "Measures" node under the cube node and fills it with the cube's measures. Each
        /// measure goes into its display folder, or into a folder named after its measure group
        /// when it has none. A measure is placed directly under "Measures" only when both are
        /// empty. The addChildrenPlaceholder argument is not read here, so measure nodes get no
        /// placeholder.
        /// </summary>
        private void AddMeasuresNodes(UltraTreeNode pCubeNode, bool addChildrenPlaceholder)
        {
            // The key "Measures" is fixed, so this node can be found by key under the cube node.
            UltraTreeNode measuresNode = pCubeNode.Nodes.Add("Measures", "Measures");
            if (m_showImage)
            {
                measuresNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["MeasureDimension.png"];
                measuresNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["MeasureDimension.png"];
            }
            measuresNode.Override.NodeStyle = this.m_nodeStyle;

            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();

            restrictions.Add("CUBE_NAME", ((MdCube)pCubeNode.Tag).Name);

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("MEASURE_VISIBILITY", 3);

            DataTable dtable = GetSchemaDataTable(AdomdSchemaGuid.Measures, restrictions);
            // On AS2005+, measures come grouped by measure group and then by caption. Older
            // servers sort by caption only.
            DataView dataView = (mServerVersion >= eServerVersion.AS2005 ? new DataView(dtable, null, "MEASUREGROUP_NAME, MEASURE_CAPTION", DataViewRowState.CurrentRows) : new DataView(dtable, null, "MEASURE_CAPTION", DataViewRowState.CurrentRows));
            

            foreach (DataRow row in dataView.ToTable().Rows)
            {
              MdMeasure measure = new MdMeasure(row);
              if (measure.IsVisible || this.mShowHiddenObjects)
                {
                    // A measure with a non-empty Expression gets the calculated-measure icon.
                    string sImageName = string.IsNullOrEmpty(measure.Expression)? "Measure.png": "MeasureCalculation.png";
                    if (!measure.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    // The measure group name stands in as the folder when no display folder is
                    // set.
                    string displayFolder = measure.DisplayFolder;
                    if (string.IsNullOrEmpty(displayFolder))
                        displayFolder = measure.MeasureGroupName;
                    if (!string.IsNullOrEmpty(displayFolder))
                    {
                        // One folder string may list several folders separated by ';'. The measure
                        // is added once under each returned folder, each copy with its own
                        // MdMember tag.
                        UltraTreeNode[] lMeasureGroups = BuildDisplayFolderNode(measuresNode, displayFolder);
                        foreach (UltraTreeNode lMeasureGroupNode in lMeasureGroups)
                        {
                            UltraTreeNode measureNode = lMeasureGroupNode.Nodes.Add(measure.UniqueName, measure.Caption);
                            // Measures are tagged as MdMember, so they can take function nodes and
                            // be handled by member-based code.
                            measureNode.Tag = new MdMember(measure);
                            if (m_showImage)
                            {
                                measureNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                                measureNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            }
                            measureNode.Override.NodeStyle = this.m_nodeStyle;
                        }
                    }
                    else
                    {
                        // Reached only when both the display folder and the measure group name are
                        // empty.
                        UltraTreeNode measureNode = measuresNode.Nodes.Add(measure.UniqueName, measure.Caption);
                        measureNode.Tag = new MdMember(measure);
                        if (m_showImage)
                        {
                            measureNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            measureNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        measureNode.Override.NodeStyle = this.m_nodeStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Same measure listing, but there is no "Measures" parent. Folders and unfoldered measures
        /// go at the tree root.
        /// </summary>
        private void AddMeasuresNodes(string cubeName, UltraTree treeView)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();

            restrictions.Add("CUBE_NAME", cubeName);

            if (mServerVersion >= eServerVersion.AS2005)
                restrictions.Add("MEASURE_VISIBILITY", 3);

            DataTable dtable = GetSchemaDataTable(AdomdSchemaGuid.Measures, restrictions);
            DataView dataView = (mServerVersion >= eServerVersion.AS2005 ? new DataView(dtable, null, "MEASUREGROUP_NAME, MEASURE_CAPTION", DataViewRowState.CurrentRows) : new DataView(dtable, null, "MEASURE_CAPTION", DataViewRowState.CurrentRows));


            foreach (DataRow row in dataView.ToTable().Rows)
            {
                MdMeasure measure = new MdMeasure(row);
                if (measure.IsVisible || this.mShowHiddenObjects)
                {
                    string sImageName = string.IsNullOrEmpty(measure.Expression) ? "Measure.png" : "MeasureCalculation.png";
                    if (!measure.IsVisible)
                        sImageName = sImageName.Substring(0, sImageName.Length - 4) + "_Invisible.png";
                    string displayFolder = measure.DisplayFolder;
                    if (string.IsNullOrEmpty(displayFolder))
                        displayFolder = measure.MeasureGroupName;
                    if (!string.IsNullOrEmpty(displayFolder))
                    {
                        // The tree-root overload of BuildDisplayFolderNode starts the folder path
                        // at the root instead of under a node.
                        UltraTreeNode[] lMeasureGroups = BuildDisplayFolderNode(treeView, displayFolder);
                        foreach (UltraTreeNode lMeasureGroupNode in lMeasureGroups)
                        {
                            UltraTreeNode measureNode = lMeasureGroupNode.Nodes.Add(measure.UniqueName, measure.Caption);
                            measureNode.Tag = new MdMember(measure);
                            if (m_showImage)
                            {
                                measureNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                                measureNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            }
                            measureNode.Override.NodeStyle = this.m_nodeStyle;
                        }
                    }
                    else
                    {
                        UltraTreeNode measureNode = treeView.Nodes.Add(measure.UniqueName, measure.Caption);
                        measureNode.Tag = new MdMember(measure);
                        if (m_showImage)
                        {
                            measureNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            measureNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        measureNode.Override.NodeStyle = this.m_nodeStyle;
                    }
                }
            }
        }
        #endregion

        #region Add Top Level Members Node to UltraTreeView
        /// <summary>
        /// Lists the top members of a hierarchy at the tree root, using at most MaxMemberCount
        /// members. Without filter expressions, these are the members of level 0. With one or both
        /// of m_mdxSetExpression and m_mdxSetExpression2 set, the hierarchy is intersected with
        /// them and only the topmost members of the result are shown.
        /// </summary>
        private void AddTopLevelMembersNodes(MdHierarchy hierachy, UltraTree treeView)
        {
            string sSetDef;
            string sPriorFilter;
            string sCubeName = hierachy.CubeName;

            // A filter expression counts as absent when it is null or empty.
            if ((m_mdxSetExpression == null || m_mdxSetExpression == "") && (m_mdxSetExpression2 == null || m_mdxSetExpression2 == ""))
            {
                // LEVELS(0) is the top level, and ADDCALCULATEDMEMBERS brings in calculated
                // members defined on it.
                sSetDef = string.Format("ADDCALCULATEDMEMBERS({0}.LEVELS(0).MEMBERS)", hierachy.UniqueName);
                
            }
            else
            {
                // Each non-empty expression is intersected with all members of the hierarchy. When
                // both are set, the result is intersected with both.
                string sIntersectMdxExpr;
                if (m_mdxSetExpression2 == null || m_mdxSetExpression2 == "")
                {
                    sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.ALLMEMBERS,{1}))", hierachy.UniqueName, m_mdxSetExpression);
                }
                else if (m_mdxSetExpression == null || m_mdxSetExpression == "")
                {
                    sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.ALLMEMBERS,{1}))", hierachy.UniqueName, m_mdxSetExpression2);
                }
                else
                {
                    sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect(Intersect({0}.ALLMEMBERS,{1}),{2}))", hierachy.UniqueName, m_mdxSetExpression, m_mdxSetExpression2);

                }
                // A member is kept when it is the only member of the set among its own ascendants,
                // which include itself. Example: for the set {2023, 2023.Q1, 2024.Q2}, 2023 gives
                // {2023} with count 1 and is kept. 2023.Q1 gives {Q1, 2023} with count 2 and is
                // dropped. 2024.Q2 gives {Q2} with count 1 and is kept, because 2024 is not in the
                // set.
                sPriorFilter = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=1))", hierachy.UniqueName, sIntersectMdxExpr, m_mdxSetExpression);

                sSetDef = sPriorFilter;
            }

            // The set goes on axis 0 with the member properties MdMember.CreateFromMember reads,
            // and an empty set "{}" goes on axis 1. HEAD caps the row count at MaxMemberCount. A
            // ']' in the cube name is doubled so the bracketed name stays intact; for example,
            // "A]B" becomes "[A]]B]".
            AdomdCommand cmd =
                new AdomdCommand(string.Format("SELECT ADDCALCULATEDMEMBERS(HEAD({0}, {1})) \r\n" +
                    "PROPERTIES MEMBER_KEY, PARENT_UNIQUE_NAME, PARENT_LEVEL, DIMENSION_UNIQUE_NAME, HIERARCHY_UNIQUE_NAME, CUBE_NAME on 0, \r\n" +
                    "{{}} on 1 \r\n" +
                    "FROM [{2}]",
                    sSetDef, MaxMemberCount, sCubeName == null ? null : sCubeName.Replace("]", "]]")), mConn);

            // Only the column axis positions are used. Each position holds one member of the
            // hierarchy.
            PositionCollection positions = new QueryExecutor().ExecuteCellsetWithReconnect(cmd).Axes[0].Positions;

            PositionCollection.Enumerator enumerator = positions.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Position position = enumerator.Current;
                MdMember member = MdMember.CreateFromMember(position.Members[0]);
                UltraTreeNode memberNode = treeView.Nodes.Add(null, member.Caption);
                if (m_showImage)
                {
                    memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                    memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                }
                memberNode.Override.NodeStyle = this.m_nodeStyle;
                memberNode.Tag = member;
                // Members with children get a member placeholder, so ExpandNode can later list
                // their children.
                if (member.HasChildren)
                    this.AddDummyNode(memberNode, "__CHILDREN_PLACEHOLDER_MEMB__");
            }

            // An untagged "..." node marks that the cap was reached. It appears whenever the count
            // equals MaxMemberCount, including when exactly that many members exist.
            if (positions.Count >= MaxMemberCount)
            {
                UltraTreeNode memberNode = treeView.Nodes.Add(null, "...");
                if (m_showImage)
                {
                    memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                    memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                }
                memberNode.Override.NodeStyle = this.m_nodeStyle;
            }
        }
        #endregion

        #region Add Members nodes to UltraTreeView
        /// <summary>
        /// Lists all members of a level at the tree root, capped at MaxMemberCount. Unlike the
        /// node-based overload, it ignores the filter expressions.
        /// </summary>
        private void AddMembersNodes(UltraTree tree, MdLevel level)
        {
            string sSetDef;
            
            string sCubeName = level.CubeName;
            sSetDef = string.Format("{0}.Members", level.UniqueName);
       
            AdomdCommand cmd =
               new AdomdCommand(string.Format("SELECT ADDCALCULATEDMEMBERS(HEAD({0}, {1})) \r\n" +
                   "PROPERTIES MEMBER_KEY, PARENT_UNIQUE_NAME, PARENT_LEVEL, DIMENSION_UNIQUE_NAME, HIERARCHY_UNIQUE_NAME, CUBE_NAME on 0, \r\n" +
                   "{{}} on 1 \r\n" +
                   "FROM [{2}]",
                   sSetDef, MaxMemberCount, sCubeName == null ? null : sCubeName.Replace("]", "]]")), mConn);

            PositionCollection positions = new QueryExecutor().ExecuteCellsetWithReconnect(cmd).Axes[0].Positions;

            PositionCollection.Enumerator enumerator = positions.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Position position = enumerator.Current;
                MdMember member = MdMember.CreateFromMember(position.Members[0]);
                UltraTreeNode memberNode = tree.Nodes.Add(null, member.Caption);
                if (m_showImage)
                {
                    memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                    memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                }
                memberNode.Override.NodeStyle = this.m_nodeStyle;
                memberNode.Tag = member;
                if (member.HasChildren)
                    this.AddDummyNode(memberNode, "__CHILDREN_PLACEHOLDER_MEMB__");
            }

            if (positions.Count >= MaxMemberCount)
            {
                UltraTreeNode memberNode = tree.Nodes.Add(null, "...");
                if (m_showImage)
                {
                    memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                    memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                }
                memberNode.Override.NodeStyle = this.m_nodeStyle;
            }
        }
        #endregion

        #region Add Members nodes to UltraTreeView
        /// <summary>
        /// Fills a level or member node with members when its member placeholder is expanded. A
        /// level node gets the level's members; a member node gets its children. When filter
        /// expressions are set, the set is narrowed by them first. Nodes tagged with anything else
        /// are left unchanged.
        /// </summary>
        private void AddMembersNodes(UltraTreeNode pNode)
        {
            string sSetDef;
            string sPriorFilter;
            int iParentLevel;
            string sCubeName;

            // For a level, the filtered set is simply the intersection of the level's members with
            // the expressions. No ascendant filter is applied.
            if (pNode.Tag is MdLevel)
            {
                MdLevel lLevel = (MdLevel)pNode.Tag;
                sCubeName = lLevel.CubeName;
                iParentLevel = lLevel.Number;
                if ((m_mdxSetExpression == null || m_mdxSetExpression == "") && (m_mdxSetExpression2 == null || m_mdxSetExpression2 == ""))                
                {
                    sSetDef = string.Format("ADDCALCULATEDMEMBERS({0}.Members)", lLevel.UniqueName);
                }
                else
                {
                    string sIntersectMdxExpr;
                    if (m_mdxSetExpression2 == null || m_mdxSetExpression2 == "")
                    {
                        sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.Members,{1}))", lLevel.UniqueName, m_mdxSetExpression);
                    }
                    else if (m_mdxSetExpression == null || m_mdxSetExpression == "")
                    {
                        sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.Members,{1}))", lLevel.UniqueName, m_mdxSetExpression2);
                    }
                    else
                    {
                        sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect(Intersect({0}.Members,{1}),{2}))", lLevel.UniqueName, m_mdxSetExpression, m_mdxSetExpression2);
                    }
                    sSetDef = sIntersectMdxExpr;
                }
            }
            else if (pNode.Tag is MdMember)
            {
                // For a member, the unfiltered case lists its direct children only.
                MdMember lMember = (MdMember)pNode.Tag;
                sCubeName = lMember.CubeName;
                iParentLevel = lMember.LevelNumber;
                if ((m_mdxSetExpression == null || m_mdxSetExpression == "") && (m_mdxSetExpression2 == null || m_mdxSetExpression2 == ""))
                {
                    sSetDef = string.Format("ADDCALCULATEDMEMBERS({0}.Children)", lMember.UniqueName);
                }
                else
                {
                    string sIntersectMdxExpr;
                    if (m_mdxSetExpression2 == null || m_mdxSetExpression2 == "")
                    {
                        sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect(Descendants({0}),{1}))", lMember.UniqueName, m_mdxSetExpression);
                    }
                    else if (m_mdxSetExpression == null || m_mdxSetExpression == "")
                    {
                        sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect(Descendants({0}),{1}))", lMember.UniqueName, m_mdxSetExpression2);
                    }
                    else
                    {
                        sIntersectMdxExpr = string.Format("ADDCALCULATEDMEMBERS(Intersect(Intersect(Descendants({0}),{1}),{2}))", lMember.UniqueName, m_mdxSetExpression, m_mdxSetExpression2);
                    }
                    // A member is kept when exactly two set members are among its ascendants:
                    // itself and one ancestor. Example: if the set holds P, P.C1, P.C1.G1 and
                    // P.C2.G2, but not P.C2, then C1 gives {C1, P} and is kept. G1 gives {G1, C1,
                    // P} and is dropped. G2 gives {G2, P} and is kept, so it appears directly
                    // under P.
                    sPriorFilter = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=2))", lMember.HierarchyUniqueName, sIntersectMdxExpr);
                    sSetDef = sPriorFilter;
                }

            }
            else return;

            // This is the same capped query shape as in AddTopLevelMembersNodes, built for
            // whichever set the branches above chose.
            AdomdCommand cmd =
                new AdomdCommand(string.Format("SELECT ADDCALCULATEDMEMBERS(HEAD({0}, {1})) \r\n" +
                    "PROPERTIES MEMBER_KEY, PARENT_UNIQUE_NAME, PARENT_LEVEL, DIMENSION_UNIQUE_NAME, HIERARCHY_UNIQUE_NAME, CUBE_NAME on 0, \r\n" +
                    "{{}} on 1 \r\n" +
                    "FROM [{2}]", 
                    sSetDef, MaxMemberCount, sCubeName == null ? null : sCubeName.Replace("]", "]]")), mConn);

            PositionCollection positions = new QueryExecutor().ExecuteCellsetWithReconnect(cmd).Axes[0].Positions;

            PositionCollection.Enumerator enumerator = positions.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Position position = enumerator.Current;
                MdMember member = MdMember.CreateFromMember(position.Members[0]);
                UltraTreeNode memberNode = pNode.Nodes.Add(null, member.Caption);
                if (m_showImage)
                {
                    memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                    memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                }
                memberNode.Override.NodeStyle = this.m_nodeStyle;
                memberNode.Tag = member;
                if (member.HasChildren)
                    this.AddDummyNode(memberNode, "__CHILDREN_PLACEHOLDER_MEMB__");
            }

            // The "..." marker signals truncation to the user. It carries no tag, so ExpandNode
            // and other Tag-based code do nothing with it.
            if (positions.Count >= MaxMemberCount)
            {
                UltraTreeNode memberNode = pNode.Nodes.Add(null, "...");
                if (m_showImage)
                {
                    memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                    memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                }
                memberNode.Override.NodeStyle = this.m_nodeStyle;
            }
        }
        #endregion

        #region Add Sets Nodes to UltraTreeView
        /// <summary>
        /// Adds a "Named Sets" node under the cube node, with one child per named set of the cube
        /// tagged with its MdSet. Sets with a display folder go into the nested folders from
        /// BuildDisplayFolderNode. Any exception in the body is caught and dropped, so a failure
        /// leaves whatever nodes were added up to that point.
        /// </summary>
        private void AddSetsNodes(UltraTreeNode pCubeNode)
        {
            try
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", ((MdCube)pCubeNode.Tag).Name);
                // AS2000 rowsets are sorted by SET_NAME, and newer servers by SET_CAPTION. No
                // visibility restriction or IsVisible test is applied to sets.
                DataView dataView = mServerVersion == eServerVersion.AS2000 ? new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_NAME", DataViewRowState.CurrentRows): new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_CAPTION", DataViewRowState.CurrentRows);

                // The "Named Sets" node is created only after the schema query succeeded, but it
                // is kept even when the cube has no sets.
                UltraTreeNode setsNode = pCubeNode.Nodes.Add("NamedSets", "Named Sets");
                if (m_showImage)
                {
                    setsNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["NamedSet.png"];
                    setsNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["NamedSet.png"];
                }
                setsNode.Override.NodeStyle = this.m_nodeStyle;

                foreach (DataRow row in dataView.ToTable().Rows)
                {
                    MdSet set = new MdSet(row);
                    // Every set uses the same icon, and there is no invisible variant.
                    string sImageName = "NamedSet.png";
                    string displayFolder =set.DisplayFolder;
                    // A set whose folder string lists several folders is added once under each of
                    // them.
                    if (!string.IsNullOrEmpty(displayFolder))
                    {
                        UltraTreeNode[] setFolders = BuildDisplayFolderNode(setsNode, displayFolder);
                        foreach (UltraTreeNode lsetFolderNode in setFolders)
                        {
                            UltraTreeNode setNode = lsetFolderNode.Nodes.Add(set.UniqueName, set.Caption);
                            setNode.Tag = set;
                            if (m_showImage)
                            {
                                setNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                                setNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            }
                            setNode.Override.NodeStyle = this.m_nodeStyle;
                        }
                    }
                    else
                    {
                        UltraTreeNode setNode = setsNode.Nodes.Add(set.UniqueName, set.Caption);
                        setNode.Tag = set;
                        if (m_showImage)
                        {
                            setNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            setNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        setNode.Override.NodeStyle = this.m_nodeStyle;
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Same as the cube-node overload, but the "Named Sets" node is added at the tree root.
        /// </summary>
        private void AddSetsNodes(string cubeName, UltraTree treeView)
        {
            try
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", cubeName);
                DataView dataView = mServerVersion == eServerVersion.AS2000 ? new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_NAME", DataViewRowState.CurrentRows) : new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_CAPTION", DataViewRowState.CurrentRows);

                UltraTreeNode setsNode = treeView.Nodes.Add("NamedSets", "Named Sets");
                if (m_showImage)
                {
                    setsNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["NamedSet.png"];
                    setsNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["NamedSet.png"];
                }
                setsNode.Override.NodeStyle = this.m_nodeStyle;

                foreach (DataRow row in dataView.ToTable().Rows)
                {
                    MdSet set = new MdSet(row);
                    string sImageName = "NamedSet.png";
                    string displayFolder = set.DisplayFolder;
                    if (!string.IsNullOrEmpty(displayFolder))
                    {
                        UltraTreeNode[] setFolders = BuildDisplayFolderNode(setsNode, displayFolder);
                        foreach (UltraTreeNode lsetFolderNode in setFolders)
                        {
                            UltraTreeNode setNode = lsetFolderNode.Nodes.Add(set.UniqueName, set.Caption);
                            setNode.Tag = set;
                            if (m_showImage)
                            {
                                setNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                                setNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            }
                            setNode.Override.NodeStyle = this.m_nodeStyle;
                        }
                    }
                    else
                    {
                        UltraTreeNode setNode = setsNode.Nodes.Add(set.UniqueName, set.Caption);
                        setNode.Tag = set;
                        if (m_showImage)
                        {
                            setNode.Override.NodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                            setNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images[sImageName];
                        }
                        setNode.Override.NodeStyle = this.m_nodeStyle;
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
        #endregion

        #region Add List of Parameters nodes to UltraTreeView
        /// <summary>
        /// Appends leaf nodes for the variable members that belong to the expanded hierarchy. When
        /// the node is tagged with a dimension, the first hierarchy from
        /// ListBuilder.GetHierarchiesList on the same connection is used. Nothing is added when
        /// m_pivotTableVariables is null.
        /// </summary>
        private void AddVariables( UltraTreeNode pHierarchyNode)
        {
            MdHierarchy hierachy = pHierarchyNode.Tag as MdHierarchy;
            // This path is taken when ExpandNode loaded levels straight under a dimension node
            // because it has at most one hierarchy.
            if (hierachy == null)
            {
                ListBuilder lBuilder = new ListBuilder();
                lBuilder.Connection = this.Connection;
                MdObjectList<MdHierarchy> hierachies = lBuilder.GetHierarchiesList((MdDimension)pHierarchyNode.Tag);
                hierachy = hierachies[0];
            }

            if (m_pivotTableVariables != null)
            {
                foreach (MdMember var in m_pivotTableVariables.VariableMembersList)
                {
                    // Variables are matched by an exact string comparison of hierarchy unique
                    // names.
                    if(var.HierarchyUniqueName== hierachy.UniqueName)
                    {
                    UltraTreeNode varNode = pHierarchyNode.Nodes.Add(null, var.Name);
                    if (m_showImage)
                    {
                        varNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Filter2.png"];
                        varNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Filter2.png"];
                    }
                    varNode.Override.NodeStyle = this.m_nodeStyle;
                    varNode.Tag = var;
                    }
                }
           }
        }
        /// <summary>
        /// Same variable listing for a given hierarchy, with the nodes placed at the tree root.
        /// </summary>
        private void AddVariables( MdHierarchy hier, UltraTree treeView)
        {
            if (m_pivotTableVariables != null)
            {
                foreach (MdMember var in m_pivotTableVariables.VariableMembersList)
                {
                    if (var.HierarchyUniqueName == hier.UniqueName)
                    {
                        UltraTreeNode varNode = treeView.Nodes.Add(null, var.Name);
                        if (m_showImage)
                        {
                            varNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Filter2.png"];
                            varNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Filter2.png"];
                        }
                        varNode.Override.NodeStyle = this.m_nodeStyle;
                        varNode.Tag = var;
                    }
                }
            }
        }


        #endregion

            /// <summary>
        /// Build compound node
        /// </summary>
        private UltraTreeNode[] BuildDisplayFolderNode(UltraTree treeView, string lDisplayFolder)
        {
            // Turns a folder specification into folder nodes starting at the tree root, and
            // returns the deepest folder for each ';'-separated entry in order. Each entry is a
            // '\'-separated path, and existing folders with matching text are reused. For example,
            // "Sales\Net;Finance" returns two nodes: Net, inside Sales, and Finance.
            string cp = lDisplayFolder;
            // The returned array has one slot per entry, so a string without ';' yields a single
            // folder.
            string[] lDF = cp.Split(new char[] { ';' });
            UltraTreeNode[] lDFNodes = new UltraTreeNode[lDF.Length];
            int tmp = 0;
            foreach (string Df in lDF)
            {
                string[] lDFs = Df.Split(new char[] { '\\' });
                UltraTreeNode lParentNode = null;
                foreach (string lDFSas in lDFs)
                {
                    // The first path part is searched among root nodes, and each later part among
                    // the children of the folder just found or created.
                    TreeNodesCollection lNodes = lParentNode == null ? treeView.Nodes : lParentNode.Nodes;
                    UltraTreeNode lfFolder = Find(lNodes, lDFSas);
                    UltraTreeNode lFolder = null;
                    if (lfFolder == null)
                    {
                        lFolder = lNodes.Add(null, lDFSas);

                        if (this.m_showImage)
                        {
                            lFolder.Override.NodeAppearance.Image = (object)this.ImageList.Images["Folder4.png"];
                            lFolder.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Folder4.png"];
                        }
                        lFolder.Override.NodeStyle = this.m_nodeStyle;
                    }
                    else
                        lFolder = lfFolder;

                    lParentNode = lFolder;
                }
                // After the inner loop, lParentNode is the innermost folder of this path.
                lDFNodes[tmp++] = lParentNode;
            }
            return lDFNodes;
        }

        /// <summary>
        /// Build compound node
        /// </summary>
        private UltraTreeNode[] BuildDisplayFolderNode(UltraTreeNode lParentNode, string lDisplayFolder)
        {
            // Same folder building, but each path starts under lParentNode instead of at the tree
            // root.
            string cp = lDisplayFolder;
            string[] lDF = cp.Split(new char[] { ';' });
            UltraTreeNode[] lDFNodes = new UltraTreeNode[lDF.Length];
            int tmp = 0;
            foreach (string Df in lDF)
            {
                string[] lDFs = Df.Split(new char[] { '\\' });
                // Each ';' entry starts again from the given parent, so separate entries form
                // sibling paths.
                UltraTreeNode lParentNodeLocal = lParentNode;
                
                foreach (string lDFSas in lDFs)
                {
                    UltraTreeNode lfFolder = Find(lParentNodeLocal.Nodes, lDFSas);
                    UltraTreeNode lFolder = null;
                    if (lfFolder == null)
                    {
                        lFolder = lParentNodeLocal.Nodes.Add(null, lDFSas);

                        if (this.m_showImage)
                        {
                            lFolder.Override.NodeAppearance.Image = (object)this.ImageList.Images["Folder4.png"];
                            lFolder.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Folder4.png"];
                        }
                        lFolder.Override.NodeStyle = this.m_nodeStyle;
                    }
                    else
                        lFolder = lfFolder;

                    lParentNodeLocal = lFolder;
                }
                lDFNodes[tmp++] = lParentNodeLocal;
            }
            return lDFNodes;
        }

        /// <summary>
        /// Returns the first direct child whose Text matches exactly, using a case-sensitive
        /// ordinal comparison, or null if there is none. It does not search deeper levels.
        /// </summary>
        private UltraTreeNode Find(TreeNodesCollection nodes, string searchText)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (node.Text == searchText)
                    return node;
            }
            return null;
        }

        #region Expand the hierachy node
        /// <summary>
        /// Resolves placeholders one level below each root node, without adding new placeholders.
        /// It does not recurse, and the type argument is not read.
        /// </summary>
        public void ExpandAllHierachyNodes(UltraTree tree, Type type)
        {
            foreach (UltraTreeNode node in tree.Nodes)
            {
                ExpandNode(node, false);
            }
        }


        /// <summary>
        /// Replaces a node's placeholder child with real children, chosen by the placeholder's
        /// text. A node whose first child is not a placeholder, or that has no children, is left
        /// unchanged, so calling this again after loading does nothing. addChildrenPlaceholder
        /// decides whether new hierarchy and level nodes get placeholders of their own.
        /// </summary>
        public void ExpandNode(UltraTreeNode pNode, bool addChildrenPlaceholder)
        {
            if (pNode.Nodes.Count != 0)
            {
                // Only the first child is examined, since placeholders are added as the sole child
                // of a fresh node.
                string sText = pNode.Nodes[0].Text;

                if (sText.StartsWith("__CHILDREN_PLACEHOLDER_", StringComparison.Ordinal))
                {
                    // All children are removed before loading, so the placeholder never remains
                    // next to the real nodes.
                    pNode.Nodes.Clear();
                    switch (sText)
                    {
                        case "__CHILDREN_PLACEHOLDER_HIER__":
                            // A dimension with several hierarchies shows them as nodes. With one
                            // or none, its levels and variables are listed directly under the
                            // dimension.
                            if (GetHierarchiesCount(pNode) > 1)
                            {
                                AddHierarchiesNodes(pNode, addChildrenPlaceholder);
                            }
                            else
                            {
                                // The node here is still tagged with its MdDimension, which
                                // AddLelvelsNodes and AddVariables both handle.
                                AddLelvelsNodes(pNode, addChildrenPlaceholder);
                                AddVariables(pNode);
                            }
                            break;
                        case "__CHILDREN_PLACEHOLDER_LVL__":

                            AddLelvelsNodes(pNode, addChildrenPlaceholder);
                            AddVariables(pNode);
                            break;
                        case "__CHILDREN_PLACEHOLDER_MEMB__":
                            // Member placeholders sit under level nodes and member nodes.
                            // AddMembersNodes branches on that tag.
                            AddMembersNodes(pNode);
                            break;
                    }
                }
            }
           
        }
        #endregion

        #region Refesh Olap TreeView
        /// <summary>
        /// Clears the tree and, when the connection is open, adds one cube node holding, in order,
        /// Measures, Named Sets, KPIs and the dimensions, then expands it. Dimensions get hierarchy
        /// placeholders for lazy loading. With no open connection, the tree is left empty.
        /// </summary>
        public void RebuidOlapTree(UltraTree treeView, string pCubeName)
        {
            TreeNodesCollection nodes = treeView.Nodes;
            nodes.Clear();

            // The state is checked only here. Later expansions query through the same connection
            // without checking again.
            if (this.mConn != null && this.mConn.State == System.Data.ConnectionState.Open)
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", pCubeName);                                            
                // The cube is built from the first row of the Cubes rowset. If no cube matches the
                // name, indexing Rows[0] throws.
                MdCube cube = new MdCube(GetSchemaDataTable(AdomdSchemaGuid.Cubes, restrictions).Rows[0]);
                // The node key is the cube's unique name in square brackets.
                UltraTreeNode cubeNode = nodes.Add("[" + cube.UniqueName + "]", cube.Caption);
                if (m_showImage)
                {
                    cubeNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Cube.png"];
                    cubeNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Cube.png"];
                }
                cubeNode.Override.NodeStyle = this.m_nodeStyle;
                cubeNode.Tag = cube;
                // The call order fixes the display order of the cube's child nodes.
                this.AddMeasuresNodes(cubeNode, true);
                this.AddSetsNodes(cubeNode);
                this.AddKpisNodes(cubeNode);
                this.AddDimensionsNodes(cubeNode, true);
                // The cube node is expanded so its child groups show at once. Dimension
                // placeholders stay unresolved until those nodes are expanded.
                cubeNode.Expanded = true;
            }
        }

        // Build tree for OLAP cube browser
        public void RebuidOLAPCubeBrowserTree(UltraTree treeView, string cubeName)
        {
            // Fills the tree with a flat cube layout: measure folders and measures, Named Sets,
            // KPIs and all dimensions at the root. Dimensions get hierarchy placeholders.
            TreeNodesCollection nodes = treeView.Nodes;
            nodes.Clear();

            if (this.mConn != null && this.mConn.State == System.Data.ConnectionState.Open)
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", cubeName);
                MdCube cube = new MdCube(GetSchemaDataTable(AdomdSchemaGuid.Cubes, restrictions).Rows[0]);

                // The cube name used from here on comes from the schema row, not from the
                // argument.
                this.AddMeasuresNodes(cube.Name, treeView);
                this.AddSetsNodes(cube.Name, treeView);
                this.AddKpisNodes(cube.Name, treeView);
                this.AddDimensionsNodes(cube, treeView, true);

            }
        }

        // Build tree for OLAP hierachy browser
        public void RebuidHierachyBrowserTree(string cubeName, UltraTree treeView)
        {
            // Fills the tree with the cube's dimensions at the root, each with its hierarchies
            // loaded right away. Levels are not loaded.
            TreeNodesCollection nodes = treeView.Nodes;
            nodes.Clear();

            if (this.mConn != null && this.mConn.State == System.Data.ConnectionState.Open)
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", cubeName);
                MdCube cube = new MdCube(GetSchemaDataTable(AdomdSchemaGuid.Cubes, restrictions).Rows[0]);

                AddDimensionsNodes(cube, treeView, false);
          
            }
            // This runs outside the connection check. When the connection is not open, the tree is
            // already empty and the loop finds no dimension nodes.
            AddHierarchiesNodes(treeView);
        }

        /// <summary>
        /// Fills the tree with what can be picked from one hierarchy. For the measures hierarchy,
        /// that is the measures and KPIs. With ShowLevels, it is the hierarchy's levels. Otherwise
        /// it is either a single "Current Member" node or the top members, followed by matching
        /// variables.
        /// </summary>
        public void RebuidMemberBrowserTree(MdHierarchy hier, UltraTree treeView, string cubeName, bool showCurrentMember)
        {
            treeView.Nodes.Clear();

            if (this.mConn != null && this.mConn.State == System.Data.ConnectionState.Open)
            {

                // The measures hierarchy is listed through the measure rowset, not through member
                // queries.
                if (hier.Type == MdDimension.eDimensionType.Measure)
                {
                    AddMeasuresNodes(cubeName, treeView);
                    AddKpisNodes(cubeName, treeView);
                }
                else
                {
                    // The level listing adds no member placeholders and no variable nodes.
                    if (this.ShowLevels)
                    {
                        AddLelvelsNodes(hier, treeView, false);
                    }
                    else
                    {
                        // The synthetic member is built from the hierarchy's names instead of from
                        // a query. It is tagged like a real member but gets no placeholder, so it
                        // cannot be expanded.
                        if (showCurrentMember)
                        {
                            MdMember member = new MdMember(hier.CubeName, hier.DimensionUniqueName, hier.UniqueName,  "Current Member", true);
                            UltraTreeNode memberNode = treeView.Nodes.Add(null, member.Name);
                            if (m_showImage)
                            {
                                memberNode.Override.NodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                                memberNode.Override.ExpandedNodeAppearance.Image = (object)this.ImageList.Images["Member.png"];
                            }
                            memberNode.Override.NodeStyle = this.m_nodeStyle;
                            memberNode.Tag = member;
                        }
                        else
                        {
                            AddTopLevelMembersNodes(hier, treeView);
                        }
                        // Variables come after the member nodes in both cases, so they appear last
                        // in the list.
                        AddVariables(hier, treeView);
                    }
                }

            }
        }
        #endregion
    }
}
