/*
 * Fills a drop-down menu item with one entry per level of a member's hierarchy, followed by a
 * separator and two fixed descendant entries. Level rows come from the inherited schema query,
 * restricted to the member's cube, dimension and hierarchy. All entries share the caller's click
 * handler, which can tell them apart by their Tag.
 */
using System;
using System.Data;
using Microsoft.AnalysisServices.AdomdClient;
using System.Windows.Forms;

namespace OlapControls
{
	class CommandBuilder : MdSchemaBuilder
	{
		public void CreateDescendantsCommands(ToolStripDropDownItem toolStripMenuItem, MdMember member, EventHandler eventHander)
		{
            AdomdRestrictionCollection adomdRestrictionCollection = new AdomdRestrictionCollection();
            adomdRestrictionCollection.Add("CUBE_NAME", member.CubeName);
            adomdRestrictionCollection.Add("DIMENSION_UNIQUE_NAME", member.DimensionUniqueName);
            adomdRestrictionCollection.Add("HIERARCHY_UNIQUE_NAME", member.HierarchyUniqueName);
            // Older servers get no visibility restriction, so hidden levels are filtered by the
            // IsVisible check below, unless ShowHiddenObjects is set.
            if (mServerVersion >= eServerVersion.AS2005)
            {
                adomdRestrictionCollection.Add("LEVEL_VISIBILITY", 3);
            }

            // Clear out the dropdown.
            toolStripMenuItem.DropDownItems.Clear();

            // Add the items.
            ToolStripItem newToolStripMenuItem;
            // Clearing above first means repeated calls rebuild the list instead of appending
            // duplicate level entries.
            foreach (DataRow row in this.GetSchemaDataTable(AdomdSchemaGuid.Levels, adomdRestrictionCollection).Rows)
            {
                MdLevel level = new MdLevel(row);

                // For SQL 2000 all levels are always visible, as visibility information is missing.
                if (level.IsVisible || ShowHiddenObjects)
                {
                    newToolStripMenuItem = toolStripMenuItem.DropDownItems.Add(level.Name);
                    newToolStripMenuItem.Tag = level;
                    newToolStripMenuItem.Click += eventHander;
                }
            }

            // The separator and the two fixed entries are added even when no level passes the
            // filter.
            ToolStripSeparator newToolStripSeparator = new ToolStripSeparator();
            toolStripMenuItem.DropDownItems.Add(newToolStripSeparator);

            newToolStripMenuItem = toolStripMenuItem.DropDownItems.Add("Leaf Descendants");
            // The Tag here is a string marker rather than an MdLevel, so the shared handler must
            // check the Tag's type.
            newToolStripMenuItem.Tag = "{Leaf Descendants}";
            newToolStripMenuItem.Click += eventHander;

            newToolStripMenuItem = toolStripMenuItem.DropDownItems.Add("All Descendants (Subtree)");
            newToolStripMenuItem.Tag = "{All Descendants}";
            newToolStripMenuItem.Click += eventHander;
		}

	}
}
