/*
 * Builds UltraTree views of one OLAP cube's schema and loads their deeper branches only when
 * asked. It reads schema rowsets through the base class's GetSchemaDataTable and runs MDX on the
 * shared mConn connection. The Rebuid* entry points clear a tree and add its first layer: measures
 * and named sets grouped into display folders, dimensions, hierarchies, levels or top members.
 * Each schema object's node carries its Md* object in Tag, so later steps can read cube, dimension
 * and hierarchy names back from the tree. Nodes whose children are not loaded yet get one dummy
 * child whose text starts with __CHILDREN_PLACEHOLDER_; ExpandNode finds that marker, removes it
 * and fills in hierarchies, levels or members. The member queries read MaxMemberCount and the two
 * set expression fields, and mServerVersion picks the visibility restrictions and sort columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.AnalysisServices.AdomdClient;
using OlapControls;

namespace MeldeTra.Web.Controls
{
    /// <summary>
    /// Schema builder that fills web tree controls.
    /// </summary>
    public class MdWebTreeBuilder : MdSchemaBuilder
    {
        /// <summary>
        /// Undoes AddFunctionNode for one function node. The member node above it gets back its
        /// placeholder, so the next ExpandNode call reloads the member's real children, which
        /// AddFunctionNode had cleared.
        /// </summary>
        internal void RemoveFunctionNodes(UltraTreeNode functionNode)
        {
            // The parent is read before the function node is detached on the next line.
            UltraTreeNode parentNode = functionNode.Parent;
            functionNode.Remove();
            MdMember mdMember = parentNode.Tag as MdMember;
            // The parent's Tag is expected to be the MdMember that AddFunctionNode bound the
            // function to. A placeholder is only re-added when that member reports children, which
            // matches how the member queries decide whether to add one.
            if (mdMember.HasChildren)
            {
                AddDummyNode(parentNode, "__CHILDREN_PLACEHOLDER_MEMB__");
            }
            // Collapsing and selecting leave the restored member closed and focused, so opening it
            // again goes through ExpandNode and the placeholder.
            parentNode.CollapseAll();
            parentNode.Selected = true;
        }

        /// <summary>
        /// Applies the same member function to every selected node. Each node gets its own function
        /// instance from AddFunctionNode.
        /// </summary>
        public void AddFunctionNodes(SelectedNodesCollection nodes, MdMemberFunction memberFunction)
        {
            foreach (UltraTreeNode node in nodes)
                AddFunctionNode(node, memberFunction);
        }

        /// <summary>
        /// Add MemberFunction node to a Member node.
        /// </summary>
        /// <param name="node">Member node</param>
        public void AddFunctionNode(UltraTreeNode node, MdMemberFunction memberFunction)
        {
            // Existing children, loaded members or a placeholder, are removed first, so the
            // function node ends up as the member's only child.
            node.Nodes.Clear();

            MdMemberFunction lMemberFunction = null;
            // Only descendants functions are shown. For any other function type the method returns
            // after the clear above, which leaves the node with no children.
            if (memberFunction is MdMemberFunctionDescendants)
            {
                // A new instance is built from the given one, so each node holds a separate
                // function object and setting Member below does not touch the object the caller
                // passed in.
                lMemberFunction = new MdMemberFunctionDescendants((MdMemberFunctionDescendants)memberFunction);
            }
            else
            {
                return;
            }

            // Binds the function to the member of the node it hangs under. The node must be tagged
            // with an MdMember for this to be non-null.
            lMemberFunction.Member = node.Tag as MdMember;
            // The function node is keyed by the function's UniqueName, shows its Caption, and
            // keeps the function object in Tag so RemoveFunctionNodes and later code can find it.
            UltraTreeNode node1 = node.Nodes.Add(lMemberFunction.UniqueName, lMemberFunction.Caption);
            string imgName = "MemberFunction.png";
            node1.Override.NodeAppearance.Image = imgName;
            node1.Override.ExpandedNodeAppearance.Image = imgName;
            node1.Tag = lMemberFunction;
        }

        /// <summary>
        /// Add Dimensions of a Cube node.
        /// </summary>
        /// <param name="pCubeNode">Cube node</param>
        private void AddDimensionsNodes(UltraTreeNode pCubeNode, bool addChildrenPlaceholder)
        {
            // Adds the cube's dimensions as children of a cube node. The cube name is taken from
            // the node's Tag, so the node must carry an MdCube, as the one made by RebuidOlapTree
            // does.
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", ((MdCube)pCubeNode.Tag).Name);
            // The DIMENSION_VISIBILITY restriction is only sent when mServerVersion is at least
            // KATMAI; older versions get the rowset without it.
            if(mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("DIMENSION_VISIBILITY", 3);

            // The view sorts rows by DIMENSION_CAPTION, and ToTable copies them out in that order,
            // so the nodes below are added alphabetically by caption.
            DataView dataView = new DataView(GetSchemaDataTable(AdomdSchemaGuid.Dimensions, restrictions), null, "DIMENSION_CAPTION", DataViewRowState.CurrentRows);
            DataTable dimensions = dataView.ToTable();
            foreach (DataRow row in dimensions.Rows)
            {
                MdDimension dim = new MdDimension(row);
                // Measure-type dimensions are skipped here because AddMeasuresNodes builds the
                // separate Measures branch for them.
                if (dim.DimensionType != MdDimension.eDimensionType.Measure)
                {
                    string imgName = "Dimension.png";
                    // The invisible variant is made by cutting the four-character ".png" suffix
                    // and appending "_Invisible.png", so "Dimension.png" becomes
                    // "Dimension_Invisible.png". The same rule is used for every icon in this
                    // class.
                    if (!dim.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                    // Dimension nodes are keyed by the dimension's unique name and show its
                    // caption.
                    UltraTreeNode dimNode = pCubeNode.Nodes.Add(dim.UniqueName, dim.Caption);

                    dimNode.Override.NodeAppearance.Image = imgName;
                    dimNode.Override.ExpandedNodeAppearance.Image = imgName;
                    dimNode.Tag = dim;

                    // With a placeholder, ExpandNode later decides whether this dimension shows
                    // hierarchies or levels. Without one, the node has no children and cannot be
                    // expanded.
                    if (addChildrenPlaceholder)
                    {
                        // add dummy hierarchy node
                        AddDummyNode(dimNode, "__CHILDREN_PLACEHOLDER_HIER__");
                    }
                }
            }
        }

        /// <summary>
        /// Add Dimensions of a Cube node.
        /// </summary>
        /// <param name="cube">Cube</param>
        /// <param name="treeView">TreeView</param>
        private void AddDimensionsNodes(MdCube cube, UltraTree treeView, bool addChildrenPlaceholder)
        {
            // Tree-level variant: the same caption-sorted dimensions become root nodes of the
            // control instead of children of a cube node.
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", cube.Name);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("DIMENSION_VISIBILITY", 3);

            DataView dataView = new DataView(GetSchemaDataTable(AdomdSchemaGuid.Dimensions, restrictions), null, "DIMENSION_CAPTION", DataViewRowState.CurrentRows);
            DataTable dimensions = dataView.ToTable();

            // Every dimension row becomes a root, measure-type dimensions included, because this
            // variant has no type check.
            foreach (DataRow row in dimensions.Rows)
            {
                MdDimension dim = new MdDimension(row);
                string imgName = "Dimension.png";
                if (!dim.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                UltraTreeNode dimNode = treeView.Nodes.Add(dim.UniqueName, dim.Caption);

                dimNode.Override.NodeAppearance.Image = imgName;
                dimNode.Override.ExpandedNodeAppearance.Image = imgName;
                dimNode.Tag = dim;
                
                if (addChildrenPlaceholder)
                {
                    // add dummy hierarchy node
                    AddDummyNode(dimNode, "__CHILDREN_PLACEHOLDER_HIER__");
                }
            }
        }

        /// <summary>
        /// Adds a keyless child whose Text is the placeholder marker. ExpandNode only inspects the
        /// first child, so this only works while the dummy is the node's only child.
        /// </summary>
        private void AddDummyNode(UltraTreeNode pNode, string pPlaceholder)
        {
            // add dummy node
            UltraTreeNode dummyChild = pNode.Nodes.Add();
            dummyChild.Text = pPlaceholder;
        }

        /// <summary>
        /// Counts a dimension's hierarchies with the same restrictions AddHierarchiesNodes uses, so
        /// the count matches the number of nodes that method would add. ExpandNode uses the count
        /// to choose between hierarchy nodes and level nodes.
        /// </summary>
        private int GetHierarchiesCount(UltraTreeNode pDimensionNode)
        {
            // The dimension node's Tag must be an MdDimension; its CubeName and UniqueName narrow
            // the rowset to that one dimension.
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            MdDimension dim = (MdDimension)pDimensionNode.Tag;
            restrictions.Add("CUBE_NAME", dim.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", dim.UniqueName);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("HIERARCHY_VISIBILITY", 3);

            // to avoid sorting issues we return datatable from dataview
            DataTable hierarchies = GetSchemaDataTable(AdomdSchemaGuid.Hierarchies, restrictions);
            DataView dataView = mServerVersion >= eServerVersion.KATMAI ? new DataView(hierarchies, null, "HIERARCHY_DISPLAY_FOLDER, HIERARCHY_CAPTION", DataViewRowState.CurrentRows) : new DataView(hierarchies, null, "HIERARCHY_CAPTION", DataViewRowState.CurrentRows);
            
            // Sorting does not change the row count; the view only mirrors the query in
            // AddHierarchiesNodes.
            return dataView.ToTable().Rows.Count;
        }

        /// <summary>
        /// Add Hierarchies of each Dimension node.
        /// </summary>
        /// <param name="treeView">TreeView</param>
        private void AddHierarchiesNodes(UltraTree treeView)
        {
            // Adds hierarchy nodes under each root that carries an MdDimension, without
            // placeholders. Roots with any other Tag are left as they are. Since the new hierarchy
            // nodes have no children, ExpandNode does nothing for them.
            foreach (UltraTreeNode x in treeView.Nodes)
            {
                if (x.Tag is MdDimension)
                {
                    AddHierarchiesNodes(x, false);
                }
            }
        }

        /// <summary>
        /// Add Hierarchies of a Dimension node.
        /// </summary>
        /// <param name="pDimensionNode">Dimension node</param>
        private void AddHierarchiesNodes(UltraTreeNode pDimensionNode, bool addChildrenPlaceholder)
        {
            // Lists the hierarchies of one dimension node under it, optionally marking each one so
            // its levels load later.
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            MdDimension dim = (MdDimension)pDimensionNode.Tag;
            restrictions.Add("CUBE_NAME", dim.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", dim.UniqueName);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("HIERARCHY_VISIBILITY", 3);

            // to avoid sorting issues we return datatable from dataview
            DataTable hierarchies = GetSchemaDataTable(AdomdSchemaGuid.Hierarchies, restrictions);
            // From KATMAI on, rows sort by display folder and then caption, so hierarchies that
            // share a folder come out next to each other. Before that, the sort is by caption
            // only.
            DataView dataView = mServerVersion >= eServerVersion.KATMAI ? new DataView(hierarchies, null, "HIERARCHY_DISPLAY_FOLDER, HIERARCHY_CAPTION", DataViewRowState.CurrentRows) : new DataView(hierarchies, null, "HIERARCHY_CAPTION", DataViewRowState.CurrentRows);

            foreach (DataRow row in dataView.ToTable().Rows)
            {
                MdHierarchy lHierarchy = new MdHierarchy(row);
                
                string imgName = "";
                // The icon depends on the hierarchy's origin. Any origin not listed in the first
                // three cases falls to "AttributeHierarchy.png".
                switch (lHierarchy.Origin)
                {
                    case MdHierarchy.eHierarchyOrigin.AttributeHierarchy: imgName = "Hierarchy.png"; break;
                    case MdHierarchy.eHierarchyOrigin.ParentChildHierarchy: imgName = "ParentChild.png"; break;
                    case MdHierarchy.eHierarchyOrigin.AttributeKeyHierarchy: imgName = "AttributeKey.png"; break;
                    default: imgName = "AttributeHierarchy.png"; break;
                }
                if(!lHierarchy.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";
                

                UltraTreeNode hierNode;
                // A hierarchy with a display folder is placed under a folder node that sits
                // directly under the dimension. The folder text is used whole, not split into a
                // path, unlike the display folders of measures and sets.
                if (!string.IsNullOrEmpty(lHierarchy.DisplayFolder))
                {
                    string lDisplayFolder = lHierarchy.DisplayFolder;
                    // Find only looks at the dimension's direct children, so a second hierarchy
                    // with the same folder text reuses the folder made for the first.
                    UltraTreeNode parentNode = Find(pDimensionNode.Nodes, lDisplayFolder);
                    UltraTreeNode displayFolderNode = null;
                    if (parentNode == null)
                    {
                        // Folder nodes get no key and no Tag, so ExpandNode and the Tag checks
                        // elsewhere treat them as plain containers.
                        displayFolderNode = pDimensionNode.Nodes.Add(null, lDisplayFolder);
                        displayFolderNode.Override.NodeAppearance.Image = "FolderClosed.png";
                        displayFolderNode.Override.ExpandedNodeAppearance.Image = "FolderOpen.png";
                    }
                    else
                    {
                        displayFolderNode = parentNode;
                    }
                    // Hierarchies inside a folder are keyed by their unique name.
                    hierNode = displayFolderNode.Nodes.Add(lHierarchy.UniqueName, lHierarchy.Caption);
                    hierNode.Override.NodeAppearance.Image = imgName;
                    hierNode.Override.ExpandedNodeAppearance.Image = imgName;
                }
                else
                {
                    // Hierarchies outside a folder are added with a null key and show the caption.
                    hierNode = pDimensionNode.Nodes.Add(null, lHierarchy.Caption);
                    hierNode.Override.NodeAppearance.Image = imgName;
                    hierNode.Override.ExpandedNodeAppearance.Image = imgName;
                }
                // The MdHierarchy in Tag is what AddLelvelsNodes later reads to build its level
                // restrictions.
                hierNode.Tag = lHierarchy;

                // The level placeholder makes ExpandNode call AddLelvelsNodes for this hierarchy
                // node.
                if (addChildrenPlaceholder)
                {
                    // add dummy hierarchy node
                    AddDummyNode(hierNode, "__CHILDREN_PLACEHOLDER_LVL__");
                }
            }
        }

        private void AddKpisNodes(UltraTreeNode pCubeNode)
        {

        }

        private void AddKpisNodes(string cubeName, UltraTree treeView)
        {

        }

        /// <summary>
        /// Add Levels of a Hierarchy node.
        /// </summary>
        /// <param name="pHierarchyNode">Hierarchy node</param>
        private void AddLelvelsNodes(UltraTreeNode pHierarchyNode, bool addChildrenPlaceholder)
        {
            // The node may be tagged with a hierarchy or with a dimension. The dimension case
            // comes from ExpandNode when a dimension has at most one hierarchy, and then levels
            // hang directly under the dimension node.
            MdHierarchy hierachy = pHierarchyNode.Tag as MdHierarchy;
            MdDimension dimension = pHierarchyNode.Tag as MdDimension;
            #region restrictions
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            // When the Tag is not an MdHierarchy, it is read as an MdDimension and the query is
            // restricted to that whole dimension. When it is a hierarchy, the query is also
            // restricted to that hierarchy.
            if (hierachy == null)
            {
                restrictions.Add("CUBE_NAME", dimension.CubeName);
                restrictions.Add("DIMENSION_UNIQUE_NAME", dimension.UniqueName);
            }
            else
            {
                restrictions.Add("CUBE_NAME", hierachy.CubeName);
                restrictions.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
                restrictions.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);
            }
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("LEVEL_VISIBILITY", 3);
            #endregion restrictions

            // Level rows are not re-sorted, so levels appear in the order the schema rowset
            // returns them.
            DataTable levels = GetSchemaDataTable(AdomdSchemaGuid.Levels, restrictions);
            foreach (DataRow row in levels.Rows)
            {
                MdLevel lLevel = new MdLevel(row);
                string imgName = "Level.png";
                if (!lLevel.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                // Level nodes are keyed by unique name and carry their MdLevel, which the level
                // branch of AddMembersNodes needs.
                UltraTreeNode levelNode = pHierarchyNode.Nodes.Add(lLevel.UniqueName, lLevel.Caption);
                levelNode.Override.NodeAppearance.Image = imgName;
                levelNode.Override.ExpandedNodeAppearance.Image = imgName;
                levelNode.Tag = lLevel;

                // A member placeholder makes ExpandNode load this level's members through
                // AddMembersNodes.
                if (addChildrenPlaceholder)
                {
                    // add dummy level node
                    AddDummyNode(levelNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
        }
        /// <summary>
        /// Tree-level variant for the member browser: the levels of one hierarchy become root
        /// nodes, with placeholders only on request.
        /// </summary>
        private void AddLelvelsNodes(MdHierarchy hierachy, UltraTree treeView, bool addChildrenPlaceholder)
        {
            #region restrictions
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", hierachy.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
            restrictions.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("LEVEL_VISIBILITY", 3);
            #endregion restrictions

            // Same level query as the node variant, restricted to cube, dimension and hierarchy.
            DataTable levels = GetSchemaDataTable(AdomdSchemaGuid.Levels, restrictions);
            foreach (DataRow row in levels.Rows)
            {
                MdLevel lLevel = new MdLevel(row);
                string imgName = "Level.png";
                if (!lLevel.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                UltraTreeNode levelNode = treeView.Nodes.Add(lLevel.UniqueName, lLevel.Caption);
                levelNode.Override.NodeAppearance.Image = imgName;
                levelNode.Override.ExpandedNodeAppearance.Image = imgName;
                levelNode.Tag = lLevel;

                if (addChildrenPlaceholder)
                {
                    // add dummy level node
                    AddDummyNode(levelNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
        }
        /// <summary>
        /// Two-argument variant that always gives each level node a member placeholder, the same as
        /// passing true to the three-argument variant.
        /// </summary>
        private void AddLelvelsNodes(MdHierarchy hierachy, UltraTree treeView)
        {
            #region restrictions
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", hierachy.CubeName);
            restrictions.Add("DIMENSION_UNIQUE_NAME", hierachy.DimensionUniqueName);
            restrictions.Add("HIERARCHY_UNIQUE_NAME", hierachy.UniqueName);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("LEVEL_VISIBILITY", 3);
            #endregion restrictions

            // Levels are taken in rowset order, unsorted, as in the other level methods.
            DataTable levels = GetSchemaDataTable(AdomdSchemaGuid.Levels, restrictions);
            foreach (DataRow row in levels.Rows)
            {
                MdLevel lLevel = new MdLevel(row);
                string imgName = "Level.png";
                if (!lLevel.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                UltraTreeNode levelNode = treeView.Nodes.Add(lLevel.UniqueName, lLevel.Caption);
                levelNode.Override.NodeAppearance.Image = imgName;
                levelNode.Override.ExpandedNodeAppearance.Image = imgName;
                levelNode.Tag = lLevel;

                // add dummy level node
                AddDummyNode(levelNode, "__CHILDREN_PLACEHOLDER_MEMB__");
            }
        }

        /// <summary>
        /// Add Measures of a Cube node.
        /// </summary>
        /// <param name="pCubeNode">Cube node</param>
        private void AddMeasuresNodes(UltraTreeNode pCubeNode, bool addChildrenPlaceholder)
        {
            // The Measures container, keyed "Measures", is added before any query runs, so it
            // exists even when the cube returns no measures.
            UltraTreeNode measuresNode = pCubeNode.Nodes.Add("Measures", "Measures");
            measuresNode.Override.NodeAppearance.Image = "MeasureDimension.png";
            measuresNode.Override.ExpandedNodeAppearance.Image = "MeasureDimension.png";

            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            // The cube name comes from the cube node's MdCube Tag.
            restrictions.Add("CUBE_NAME", ((MdCube)pCubeNode.Tag).Name);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("MEASURE_VISIBILITY", 3);

            // to avoid sorting issues we return datatable from dataview
            DataTable measures = GetSchemaDataTable(AdomdSchemaGuid.Measures, restrictions);
            // From KATMAI on, measures sort by measure group and then caption; otherwise by
            // caption only. ToTable keeps that order for the loop.
            DataView dataView = mServerVersion >= eServerVersion.KATMAI ? new DataView(measures, null, "MEASUREGROUP_NAME, MEASURE_CAPTION", DataViewRowState.CurrentRows) : 
                                new DataView(measures, null, "MEASURE_CAPTION", DataViewRowState.CurrentRows);

            foreach (DataRow row in dataView.ToTable().Rows)
            {
                MdMeasure measure = new MdMeasure(row);

                // A measure with a non-empty Expression gets the calculation icon, so
                // "MeasureCalculation.png" becomes "MeasureCalculation_Invisible.png" when the
                // measure is hidden.
                string imgName = string.IsNullOrEmpty(measure.Expression) ? "Measure.png" : "MeasureCalculation.png";
                if (!measure.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                // When a measure has no display folder, its measure group name serves as the
                // folder. A measure in group "Sales" with no folder therefore lands under a
                // "Sales" folder.
                string lDisplayFolder = measure.DisplayFolder;
                if (string.IsNullOrEmpty(lDisplayFolder))
                    lDisplayFolder = measure.MeasureGroupName;

                // Only when both the folder and the group name are empty is the measure placed
                // directly under the Measures node.
                if (!string.IsNullOrEmpty(lDisplayFolder))
                {
                    // BuildDisplayFolderNode returns one folder node for each ';'-separated path,
                    // and a node is added under each. A folder value "A\B;C" puts the same measure
                    // under A/B and under C.
                    foreach (UltraTreeNode x in BuildDisplayFolderNode(measuresNode, lDisplayFolder))
                    {
                        UltraTreeNode nextNode = x.Nodes.Add(measure.UniqueName, measure.Caption);
                        nextNode.Tag = measure;
                        nextNode.Override.NodeAppearance.Image = imgName;
                        nextNode.Override.ExpandedNodeAppearance.Image = imgName;
                    }
                }
                else
                {
                    // Measures without any folder are keyed by unique name directly under the
                    // Measures container.
                    UltraTreeNode measureNode = measuresNode.Nodes.Add(measure.UniqueName, measure.Caption);
                    measureNode.Tag = measure;
                    measureNode.Override.NodeAppearance.Image = imgName;
                    measureNode.Override.ExpandedNodeAppearance.Image = imgName;
                }
            }
        }
        /// <summary>
        /// Tree-level variant: measure folders and measures are built at the root of the control,
        /// with no Measures container.
        /// </summary>
        private void AddMeasuresNodes(string cubeName, UltraTree treeView)
        {
            AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
            restrictions.Add("CUBE_NAME", cubeName);
            if (mServerVersion >= eServerVersion.KATMAI)
                restrictions.Add("MEASURE_VISIBILITY", 3);

            // to avoid sorting issues we return datatable from dataview
            DataTable measures = GetSchemaDataTable(AdomdSchemaGuid.Measures, restrictions);
            // Same version-dependent sort as the node variant: measure group and caption from
            // KATMAI on, caption only before.
            DataView dataView = mServerVersion >= eServerVersion.KATMAI ? new DataView(measures, null, "MEASUREGROUP_NAME, MEASURE_CAPTION", DataViewRowState.CurrentRows) : 
                                new DataView(measures, null, "MEASURE_CAPTION", DataViewRowState.CurrentRows);

            foreach (DataRow row in dataView.ToTable().Rows)
            {
                MdMeasure measure = new MdMeasure(row);

                string imgName = string.IsNullOrEmpty(measure.Expression) ? "Measure.png" : "MeasureCalculation.png";
                if (!measure.IsVisible) imgName = imgName.Substring(0, imgName.Length - 4) + "_Invisible.png";

                string lDisplayFolder = measure.DisplayFolder;
                if (string.IsNullOrEmpty(lDisplayFolder))
                    lDisplayFolder = measure.MeasureGroupName;

                if (!string.IsNullOrEmpty(lDisplayFolder))
                {
                    // The tree overload of BuildDisplayFolderNode starts each folder path at the
                    // control's root nodes.
                    foreach (UltraTreeNode x in BuildDisplayFolderNode(treeView, lDisplayFolder))
                    {
                        UltraTreeNode nextNode = x.Nodes.Add(measure.UniqueName, measure.Caption);
                        nextNode.Tag = measure;
                        nextNode.Override.NodeAppearance.Image = imgName;
                        nextNode.Override.ExpandedNodeAppearance.Image = imgName;
                    }
                }
                else
                {
                    // A measure with neither folder nor group becomes a root node of its own.
                    UltraTreeNode measureNode = treeView.Nodes.Add(measure.UniqueName, measure.Caption);
                    measureNode.Tag = measure;
                    measureNode.Override.NodeAppearance.Image = imgName;
                    measureNode.Override.ExpandedNodeAppearance.Image = imgName;
                }
            }
        }

        /// <summary>
        /// Fills a tree with the top members of a hierarchy, optionally narrowed by the two set
        /// expression fields. Every member node that has children gets a placeholder for lazy
        /// loading.
        /// </summary>
        private void AddTopLevelMembersNodes(MdHierarchy hierachy, UltraTree treeView)
        {
            string setExpression;
            string cubeName = hierachy.CubeName;
            // With both expressions set, the hierarchy's members are intersected with each of
            // them. The Filter keeps only members whose ascendants inside the result are just
            // themselves, meaning the topmost members of the filtered set. For a set {Year2020,
            // Q1-2020, Q3-2021}: Year2020 counts 1 and is kept, Q1-2020 counts 2 (itself and
            // Year2020) and is dropped, and Q3-2021 counts 1 because its year is not in the set,
            // so it is kept.
            if ((m_mdxSetExpression != null && m_mdxSetExpression != "") && m_mdxSetExpression2 != null && m_mdxSetExpression2 != "")
            {
                setExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect(Intersect({0}.ALLMEMBERS,{1}),{2}))", hierachy.UniqueName, m_mdxSetExpression, m_mdxSetExpression2);
                string sFilterMemberSetIntersectAscendants2 = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=1))", hierachy.UniqueName, setExpression);
                setExpression = sFilterMemberSetIntersectAscendants2;
            }
            else if (m_mdxSetExpression2 != null && m_mdxSetExpression2 != "")
            {
                setExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.ALLMEMBERS,{1}))", hierachy.UniqueName, m_mdxSetExpression2);
                setExpression = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=1))", hierachy.UniqueName, setExpression);
            }
            else if (m_mdxSetExpression != null && m_mdxSetExpression != "")
            {
                setExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.ALLMEMBERS,{1}))", hierachy.UniqueName, m_mdxSetExpression);
                setExpression = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=1))", hierachy.UniqueName, setExpression);
            }
            else                
            {
                // Without any expression, the members of the hierarchy's first level are shown.
                setExpression = string.Format("ADDCALCULATEDMEMBERS({0}.LEVELS(0).MEMBERS)", hierachy.UniqueName);
            }
            // HEAD limits axis 0 to MaxMemberCount members, and ADDCALCULATEDMEMBERS keeps
            // calculated members in the result. The doubled braces in the format string produce
            // the literal "{}", an empty set on axis 1, so the query returns only member metadata
            // and no cell values. The cube name is wrapped in square brackets.
            AdomdCommand cmd = new AdomdCommand(string.Format("SELECT ADDCALCULATEDMEMBERS(HEAD({0}, {1})) \r\nPROPERTIES MEMBER_KEY, PARENT_UNIQUE_NAME, PARENT_LEVEL, DIMENSION_UNIQUE_NAME, HIERARCHY_UNIQUE_NAME, CUBE_NAME on 0, \r\n{{}} on 1 \r\nFROM [{2}]", setExpression, MaxMemberCount, cubeName), mConn);
            // Each position on axis 0 holds one member of the requested set.
            PositionCollection memberCollection = cmd.ExecuteCellSet().Axes[0].Positions;

            foreach (Position member in memberCollection)
            {
                MdMember lMember = MdMember.CreateFromMember(member.Members[0]);

                // Member nodes have no key and show the member's Name, not its caption.
                UltraTreeNode setNode = treeView.Nodes.Add(null, lMember.Name);
                setNode.Override.NodeAppearance.Image = "Member.png";
                setNode.Override.ExpandedNodeAppearance.Image = "Member.png";
                setNode.Tag = lMember;

                // Only members that report children get a placeholder, so leaves cannot be
                // expanded.
                if (lMember.HasChildren)
                {
                    // add dummy hierarchy node
                    AddDummyNode(setNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
            // When the result fills the cap, a "..." node with no Tag is appended. With
            // MaxMemberCount 50 and 50 members returned, the marker appears even if exactly 50
            // exist.
            if (memberCollection.Count >= base.MaxMemberCount)
            {
                UltraTreeNode setNode2 = treeView.Nodes.Add(null, "...");
                setNode2.Override.NodeAppearance.Image = "Member.png";
                setNode2.Override.ExpandedNodeAppearance.Image = "Member.png";
            }
        }

        /// <summary>
        /// Lists a level's members as root nodes, capped at MaxMemberCount. The set expression
        /// fields are not applied here.
        /// </summary>
        private void AddMembersNodes(UltraTree tree, MdLevel level)
        {
            string memberSetExpression = string.Format("{0}.Members", level.UniqueName);
            string cubeName = level.CubeName;
            // Same query shape as the other member queries: HEAD-limited members on axis 0 with
            // their properties, an empty axis 1, and the cube name in brackets.
            AdomdCommand cmd = new AdomdCommand(string.Format("SELECT ADDCALCULATEDMEMBERS(HEAD({0}, {1})) \r\nPROPERTIES MEMBER_KEY, PARENT_UNIQUE_NAME, PARENT_LEVEL, DIMENSION_UNIQUE_NAME, HIERARCHY_UNIQUE_NAME, CUBE_NAME on 0, \r\n{{}} on 1 \r\nFROM [{2}]", memberSetExpression, MaxMemberCount, cubeName), mConn);
            PositionCollection memberCollection = cmd.ExecuteCellSet().Axes[0].Positions;

            foreach (Position member in memberCollection)
            {
                MdMember lMember = MdMember.CreateFromMember(member.Members[0]);

                UltraTreeNode setNode = tree.Nodes.Add(null, lMember.Name);
                setNode.Override.NodeAppearance.Image =  "Member.png";
                setNode.Override.ExpandedNodeAppearance.Image = "Member.png";
                setNode.Tag = lMember;

                // A member placeholder lets ExpandNode load children beneath members that have
                // them.
                if (lMember.HasChildren)
                {
                    // add dummy hierarchy node
                    AddDummyNode(setNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
            // Marks a possibly cut-off list with a trailing "..." node that carries no Tag.
            if (memberCollection.Count >= base.MaxMemberCount)
            {
                UltraTreeNode setNode = tree.Nodes.Add(null, "...");
                setNode.Override.NodeAppearance.Image = "Member.png";
                setNode.Override.ExpandedNodeAppearance.Image = "Member.png";
            }
        }

        /// <summary>
        /// Loads members under a level node or a member node; ExpandNode calls it for member
        /// placeholders. Nodes with any other Tag get nothing.
        /// </summary>
        private void AddMembersNodes(UltraTreeNode pNode)
        {
            string memberSetExpression;
            string cubeName;
            // For a level, its members are intersected with whichever set expressions are set. No
            // ascendant filter is applied, so every matching member on that level is listed.
            if (pNode.Tag is MdLevel)
            {
                MdLevel level = (MdLevel)pNode.Tag;
                cubeName = level.CubeName;
                if ((m_mdxSetExpression != null && m_mdxSetExpression != "") && m_mdxSetExpression2 != null && m_mdxSetExpression2 != "")
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect(Intersect({0}.Members,{1}),{2}))", level.UniqueName, m_mdxSetExpression, m_mdxSetExpression2);
                }
                else if (m_mdxSetExpression2 != null && m_mdxSetExpression2 != "")
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.Members,{1}))", level.UniqueName, m_mdxSetExpression2);
                }
                else if (m_mdxSetExpression != null && m_mdxSetExpression != "")
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect({0}.Members,{1}))", level.UniqueName, m_mdxSetExpression);
                }
                else
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS({0}.Members)", level.UniqueName);
                }
            }
            else if (pNode.Tag is MdMember)
            {
                // For a member, the candidates come from the member's descendants, or from its
                // direct children when no expression is set.
                MdMember member = (MdMember)pNode.Tag;
                cubeName = member.CubeName;

                // With both expressions set, the Filter keeps descendants whose ascendants inside
                // the set number exactly two: the expanded member and themselves. These are its
                // nearest descendants in the set. Expanding Year2020 with the set {Year2020, Q1,
                // Jan under Q1, May under a Q2 that is not in the set}: Q1 counts 2 and is kept,
                // Jan counts 3 and is dropped, May counts 2 and is kept, and Year2020 counts 1 and
                // is dropped.
                if ((m_mdxSetExpression != null && m_mdxSetExpression != "") && m_mdxSetExpression2 != null && m_mdxSetExpression2 != "")
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect(Intersect(Descendants({0}),{1}),{2}))", member.UniqueName, m_mdxSetExpression, m_mdxSetExpression2);
                    // CurrentMember is taken on the member's hierarchy, so HierarchyUniqueName
                    // must name the hierarchy the set is built from.
                    string sFilterMemberSetIntersectAscendants2 = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=2))", member.HierarchyUniqueName, memberSetExpression);
                    memberSetExpression = sFilterMemberSetIntersectAscendants2;
                }
                else if (m_mdxSetExpression2 != null && m_mdxSetExpression2 != "")
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect(Descendants({0}),{1}))", member.UniqueName, m_mdxSetExpression2);
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=2))", member.HierarchyUniqueName, memberSetExpression);
                }
                else if (m_mdxSetExpression != null && m_mdxSetExpression != "")
                {
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Intersect(Descendants({0}),{1}))", member.UniqueName, m_mdxSetExpression);
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS(Filter({1},Count(Intersect(Ascendants({0}.CurrentMember),{1}))=2))", member.HierarchyUniqueName, memberSetExpression);
                }
                else
                {
                    // Without any expression, only the member's direct children are requested.
                    memberSetExpression = string.Format("ADDCALCULATEDMEMBERS({0}.Children)", member.UniqueName);
                }
            }
            else return;

            // The query runs on mConn with a HEAD cap of MaxMemberCount and an empty axis 1, as in
            // the other member queries.
            AdomdCommand cmd = new AdomdCommand(string.Format("SELECT ADDCALCULATEDMEMBERS(HEAD({0}, {1})) \r\nPROPERTIES MEMBER_KEY, PARENT_UNIQUE_NAME, PARENT_LEVEL, DIMENSION_UNIQUE_NAME, HIERARCHY_UNIQUE_NAME, CUBE_NAME on 0, \r\n{{}} on 1 \r\nFROM [{2}]", memberSetExpression, MaxMemberCount, cubeName), mConn);
            PositionCollection memberCollection = cmd.ExecuteCellSet().Axes[0].Positions;

            foreach (Position member in memberCollection)
            {
                MdMember lMember = MdMember.CreateFromMember(member.Members[0]);

                // Loaded members become keyless children of the expanded node, each tagged with
                // its MdMember so it can be expanded in turn.
                UltraTreeNode setNode = pNode.Nodes.Add(null, lMember.Name);
                setNode.Override.NodeAppearance.Image = "Member.png";
                setNode.Override.ExpandedNodeAppearance.Image = "Member.png";
                setNode.Tag = lMember;
                
                if (lMember.HasChildren)
                {
                    // add dummy hierarchy node
                    AddDummyNode(setNode, "__CHILDREN_PLACEHOLDER_MEMB__");
                }
            }
            // A full result gets a trailing "..." node with no Tag, so a later ExpandNode on it
            // returns at once.
            if (memberCollection.Count >= MaxMemberCount)
            {
                UltraTreeNode setNode = pNode.Nodes.Add(null, "...");
                setNode.Override.NodeAppearance.Image = "Member.png";
                setNode.Override.ExpandedNodeAppearance.Image = "Member.png";
            }
        }

        /// <summary>
        /// Add Sets of a Cube node.
        /// </summary>
        /// <param name="pCubeNode">Cube node</param>
        private void AddSetsNodes(UltraTreeNode pCubeNode)
        {
            // Any exception during the sets query or node building is swallowed. The Named Sets
            // branch may then be missing or partly filled, and the caller goes on with the
            // remaining branches.
            try
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", ((MdCube)pCubeNode.Tag).Name);
                // Only when mServerVersion equals YUKON are sets sorted by SET_NAME; every other
                // version sorts by SET_CAPTION.
                DataView dataView = mServerVersion == eServerVersion.YUKON ? new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_NAME", DataViewRowState.CurrentRows) : 
                                                                               new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_CAPTION", DataViewRowState.CurrentRows);

                // The "Named Sets" container, keyed "NamedSets", is added after the query returns
                // and is present even when the cube has no sets.
                UltraTreeNode setsNode = pCubeNode.Nodes.Add("NamedSets", "Named Sets");
                setsNode.Override.NodeAppearance.Image = "NamedSet.png";
                setsNode.Override.ExpandedNodeAppearance.Image = "NamedSet.png";

                foreach (DataRow row in dataView.ToTable().Rows)
                {
                    MdSet set = new MdSet(row);
                    string img = "NamedSet.png";

                    string lDisplayFolder = set.DisplayFolder;
                    // A set with a display folder is added under each ';'-separated folder path,
                    // in the same way as measures. Sets have no group fallback, so a set without a
                    // folder goes directly under the container.
                    if (!string.IsNullOrEmpty(lDisplayFolder))
                    {
                        foreach (UltraTreeNode x in BuildDisplayFolderNode(setsNode, lDisplayFolder))
                        {
                            UltraTreeNode nextNode = x.Nodes.Add(set.UniqueName, set.Caption);
                            nextNode.Tag = set;
                            nextNode.Override.NodeAppearance.Image = img;
                            nextNode.Override.ExpandedNodeAppearance.Image = img;
                        }
                    }
                    else
                    {
                        UltraTreeNode nextNode = setsNode.Nodes.Add(set.UniqueName, set.Caption);
                        nextNode.Tag = set;
                        nextNode.Override.NodeAppearance.Image = img;
                        nextNode.Override.ExpandedNodeAppearance.Image = img;
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Tree-level variant: the Named Sets container is a root node, and folders and sets are
        /// built beneath it through the node overload of BuildDisplayFolderNode.
        /// </summary>
        private void AddSetsNodes(string cubeName, UltraTree treeView)
        {
            try
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", cubeName);
                // Same rule as the node variant: sort by name only for YUKON, by caption
                // otherwise.
                DataView dataView = mServerVersion == eServerVersion.YUKON ? new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_NAME", DataViewRowState.CurrentRows) :
                                                                               new DataView(GetSchemaDataTable(AdomdSchemaGuid.Sets, restrictions), null, "SET_CAPTION", DataViewRowState.CurrentRows);

                UltraTreeNode setsNode = treeView.Nodes.Add("NamedSets", "Named Sets");
                setsNode.Override.NodeAppearance.Image = "NamedSet.png";
                setsNode.Override.ExpandedNodeAppearance.Image = "NamedSet.png";

                foreach (DataRow row in dataView.ToTable().Rows)
                {
                    MdSet set = new MdSet(row);
                    string img = "NamedSet.png";

                    string lDisplayFolder = set.DisplayFolder;
                    if (!string.IsNullOrEmpty(lDisplayFolder))
                    {
                        foreach (UltraTreeNode x in BuildDisplayFolderNode(setsNode, lDisplayFolder))
                        {
                            UltraTreeNode nextNode = x.Nodes.Add(set.UniqueName, set.Caption);
                            nextNode.Tag = set;
                            nextNode.Override.NodeAppearance.Image = img;
                            nextNode.Override.ExpandedNodeAppearance.Image = img;
                        }
                    }
                    else
                    {
                        UltraTreeNode nextNode = setsNode.Nodes.Add(set.UniqueName, set.Caption);
                        nextNode.Tag = set;
                        nextNode.Override.NodeAppearance.Image = img;
                        nextNode.Override.ExpandedNodeAppearance.Image = img;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Turns a display folder value into folder nodes under the tree root. The value is split
        /// on ';' into separate paths and each path on '\' into nested folders. The method returns
        /// the deepest folder of each path, in input order. "Finance\Costs;Reports" returns [Costs
        /// under Finance, Reports at root], and folders that already exist are reused.
        /// </summary>
        private UltraTreeNode[] BuildDisplayFolderNode(UltraTree treeView, string lDisplayFolder)
        {
            string[] pieceFolders = lDisplayFolder.Split(';');
            UltraTreeNode[] ret = new UltraTreeNode[pieceFolders.Length];
            int cnt = 0;
            foreach (string x in pieceFolders)
            {
                string[] itens = x.Split('\\');
                UltraTreeNode parentNode = null;

                foreach (string s in itens)
                {
                    // The first segment of a path is looked up among the control's root nodes;
                    // later segments are looked up under the folder just found or made.
                    TreeNodesCollection levelNodes = parentNode == null ? treeView.Nodes : parentNode.Nodes;
                    // Matching is by Text at one level only, so the same folder name under
                    // different parents gives different nodes.
                    UltraTreeNode displayFolderNode = Find(levelNodes, s);
                    if (displayFolderNode == null)
                    {
                        displayFolderNode = levelNodes.Add(null, s);
                        displayFolderNode.Override.NodeAppearance.Image = "FolderClosed.png";
                        displayFolderNode.Override.ExpandedNodeAppearance.Image = "FolderOpen.png";
                        parentNode = displayFolderNode;
                    }
                    else
                    {
                        parentNode = displayFolderNode;
                    }
                }
                // The returned array always has one entry per ';' piece, so callers add one copy
                // of the item per path.
                ret[cnt++] = parentNode;
            }
            return ret;
        }

        /// <summary>
        /// Same path building as the tree overload, except each path starts under the given parent
        /// node, such as the Measures or Named Sets container.
        /// </summary>
        private UltraTreeNode[] BuildDisplayFolderNode(UltraTreeNode lParentNode, string lDisplayFolder)
        {
            string[] pieceFolders = lDisplayFolder.Split(';');
            UltraTreeNode[] ret = new UltraTreeNode[pieceFolders.Length];
            int cnt = 0;
            foreach (string x in pieceFolders)
            {
                string[] itens = x.Split('\\');
                UltraTreeNode parentNode = lParentNode;

                foreach (string s in itens)
                {
                    UltraTreeNode displayFolderNode = Find(parentNode.Nodes, s);
                    if (displayFolderNode == null)
                    {
                        displayFolderNode = parentNode.Nodes.Add(null, s);
                        displayFolderNode.Override.NodeAppearance.Image = "FolderClosed.png";
                        displayFolderNode.Override.ExpandedNodeAppearance.Image = "FolderOpen.png";
                        parentNode = displayFolderNode;
                    }
                    else
                    {
                        parentNode = displayFolderNode;
                    }
                }
                ret[cnt++] = parentNode;
            }
            return ret;
        }

        /// <summary>
        /// Returns the first direct child whose Text equals searchText exactly, compared ordinally
        /// and case-sensitively, or null when none matches. Deeper descendants are not searched.
        /// </summary>
        private UltraTreeNode Find(TreeNodesCollection nodes, string searchText)
        {
            foreach (UltraTreeNode x in nodes)
            {
                if (x.Text == searchText)
                    return x;
            }
            return null;
        }

        /// <summary>
        /// Calls ExpandNode once for each root node with placeholders off. Only the roots' own
        /// children are loaded; nodes added on the way get no placeholders and are not expanded
        /// further.
        /// </summary>
        public void ExpandAllHierachyNodes(UltraTree tree, Type type)
        {
            foreach (UltraTreeNode node in tree.Nodes)
            {
                ExpandNode(node, false);
            }
        }

        /// <summary>
        /// Lazy-loading step: replaces a placeholder child with real children. A node whose
        /// children are already real is left untouched, so calling this again is harmless.
        /// </summary>
        public void ExpandNode(UltraTreeNode pNode, bool addChildrenPlaceholder)
        {
            // A node with no children, such as a leaf, a "..." marker or an already empty folder,
            // has nothing to load.
            if (pNode.Nodes.Count == 0)
                return;
            // check for dummy node
            string firstChildText = pNode.Nodes[0].Text;
            // Only the first child's text is checked, with an ordinal prefix comparison. Real
            // child nodes never start with the marker, so they pass through unchanged.
            if (firstChildText.StartsWith("__CHILDREN_PLACEHOLDER_", StringComparison.Ordinal))
            {
                // The placeholder is removed before the new children are added, so it does not
                // remain next to them.
                pNode.Nodes.Clear();
                switch (firstChildText)
                {
                    case "__CHILDREN_PLACEHOLDER_HIER__":
                        // A dimension with more than one hierarchy shows hierarchy nodes. With one
                        // hierarchy or none, that level is skipped and levels are listed directly
                        // under the dimension: a count of 1 gives level nodes, a count of 2 gives
                        // hierarchy nodes.
                        if (GetHierarchiesCount(pNode) > 1)
                        {
                            AddHierarchiesNodes(pNode, addChildrenPlaceholder);
                        }
                        else
                        {
                            AddLelvelsNodes(pNode, addChildrenPlaceholder);
                        }
                        break;
                    // Hierarchy placeholders load that hierarchy's levels, which get member
                    // placeholders when addChildrenPlaceholder is true.
                    case "__CHILDREN_PLACEHOLDER_LVL__":
                        {
                            AddLelvelsNodes(pNode, addChildrenPlaceholder);
                            break;
                        }
                    // Member placeholders, on levels or on members, load members through
                    // AddMembersNodes, which always adds placeholders to members that have
                    // children.
                    case "__CHILDREN_PLACEHOLDER_MEMB__":
                        {
                            AddMembersNodes(pNode);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Rebuild Tree from a Cube.
        /// </summary>
        /// <param name="treeView">TreeView</param>
        /// <param name="pCubeName">Cube name</param>
        public void RebuidOlapTree(UltraTree treeView, string pCubeName)
        {
            // Rebuilds the tree as a single cube root with Measures, Named Sets and dimensions
            // below it, each branch loaded lazily. The tree is cleared even when the connection is
            // not open, in which case it stays empty.
            TreeNodesCollection childNodes = treeView.Nodes;
            childNodes.Clear();
            if (mConn != null && mConn.State == System.Data.ConnectionState.Open)
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", pCubeName);
                // The cube must exist on the server; an empty cubes rowset makes Rows[0] throw.
                MdCube cube = new MdCube(GetSchemaDataTable(AdomdSchemaGuid.Cubes, restrictions).Rows[0]);

                // The cube node's key is its unique name wrapped in square brackets, and its
                // MdCube Tag feeds the cube name to every branch method below.
                UltraTreeNode cubeNode = childNodes.Add("[" + cube.UniqueName + "]", cube.Caption);
                cubeNode.Override.NodeAppearance.Image = "Cube.png";
                cubeNode.Override.ExpandedNodeAppearance.Image = "Cube.png";
                cubeNode.Tag = cube;

                // Branch order sets the visible order: Measures first, then Named Sets, then the
                // caption-sorted dimensions with hierarchy placeholders.
                AddMeasuresNodes(cubeNode, true);
                AddSetsNodes(cubeNode);
                AddKpisNodes(cubeNode);
                AddDimensionsNodes(cubeNode, true);
                // The cube root is opened so its branches show straight away.
                cubeNode.Expanded = true;
            }
        }

        /// <summary>
        /// Builds a flat cube browser: measure folders, the Named Sets container and dimensions all
        /// become root nodes, with no cube node above them. Dimensions get hierarchy placeholders
        /// for lazy loading.
        /// </summary>
        public void RebuidOLAPCubeBrowserTree(UltraTree treeView, string cubeName)
        {
            TreeNodesCollection childNodes = treeView.Nodes;
            childNodes.Clear();
            if (mConn != null && mConn.State == System.Data.ConnectionState.Open)
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", cubeName);
                // As in RebuidOlapTree, a cube name that matches no row makes Rows[0] throw.
                MdCube cube = new MdCube(GetSchemaDataTable(AdomdSchemaGuid.Cubes, restrictions).Rows[0]);

                AddMeasuresNodes(cube.Name, treeView);
                AddSetsNodes(cube.Name, treeView);
                AddKpisNodes(cube.Name, treeView);
                AddDimensionsNodes(cube, treeView, true);
            }
        }

        /// <summary>
        /// Builds a dimension-and-hierarchy browser: dimension roots without placeholders, each
        /// with its hierarchies added at once.
        /// </summary>
        public void RebuidHierachyBrowserTree(string cubeName, UltraTree treeView)
        {
            TreeNodesCollection childNodes = treeView.Nodes;
            childNodes.Clear();
            if (mConn != null && mConn.State == System.Data.ConnectionState.Open)
            {
                AdomdRestrictionCollection restrictions = new AdomdRestrictionCollection();
                restrictions.Add("CUBE_NAME", cubeName);
                MdCube cube = new MdCube(GetSchemaDataTable(AdomdSchemaGuid.Cubes, restrictions).Rows[0]);

                // No placeholders are added, because the hierarchies are filled right after this
                // by AddHierarchiesNodes.
                AddDimensionsNodes(cube, treeView, false);
            }
            // This runs whether or not the connection is open; with a closed connection the tree
            // is empty and the loop adds nothing.
            AddHierarchiesNodes(treeView);
        }

        /// <summary>
        /// Fills a member browser for one hierarchy. A measure-type hierarchy shows the cube's
        /// measures; any other shows either its levels or its top members, depending on ShowLevels.
        /// </summary>
        public void RebuidMemberBrowserTree(MdHierarchy hier, UltraTree treeView, string cubeName)
        {
            treeView.Nodes.Clear();
            if (mConn != null && mConn.State == System.Data.ConnectionState.Open)
            {
                // The hierarchy's Type uses the dimension type enum, so a measure-type hierarchy
                // is recognized through its dimension type.
                if (hier.Type == MdDimension.eDimensionType.Measure)
                {
                    AddMeasuresNodes(cubeName, treeView);
                    AddKpisNodes(cubeName, treeView);
                }
                else
                {
                    // With ShowLevels true, level roots are added without placeholders and cannot
                    // be expanded. Otherwise the top members are loaded, filtered by the set
                    // expressions, and can be expanded.
                    if (base.ShowLevels == true)
                        AddLelvelsNodes(hier, treeView, false);
                    else
                        AddTopLevelMembersNodes(hier, treeView);
                }
            }
        }
    }
}
