/*
 * Drives the cube builder form's feedback, closing and helper events. Status text and progress
 * callbacks repaint their controls at once. On closing, embedded projects prompt to save and build
 * and set DialogResult for the host, while standalone projects prompt to save to a file. Query
 * builder handlers hide certain Excel tables and select every field of an added object. A one-shot
 * timer gathers column nodes from the selected-fields tree into cube objects, and the help buttons
 * open topics in a compiled help file stored beside the assembly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.AnalysisServices;
using System.IO;
using ActiveDatabaseSoftware.MSSQLMetadataProvider;
using ActiveDatabaseSoftware.ODBCMetadataProvider;
using ActiveDatabaseSoftware.OracleMetadataProvider;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using CubeBuilder;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.OracleClient;
using Licensing;

namespace JaldeRix
{
    public partial class CubeBuilderForm : Form
    {
        private void StatusBarUpdateEvent(string statusText)
        {
            // Refresh repaints the label right away instead of waiting for the next paint message,
            // so the text appears while a long step is still running.
            this.labelStatusText.Text = statusText;
            this.labelStatusText.Refresh();
        }

        /// <summary>
        /// A progress of -1 hides the bar, and values up to 100 set its position. A value such as
        /// 150 shows a hidden bar but leaves the old position in place. The cancel flag is never
        /// written here, so the caller's value stays as passed.
        /// </summary>
        private void ProgressUpdateEvent(int progress, ref bool cancel)
        {
            try
            {
                if (progress == -1)
                    this.ultraProgressBar.Visible = false;
                else
                {
                    if (this.ultraProgressBar.Visible == false)
                    {
                        this.ultraProgressBar.Visible = true;
                        this.ultraProgressBar.Refresh();
                    }
                    if (progress <= 100)
                    {
                        this.ultraProgressBar.Value = progress;
                        this.ultraProgressBar.Refresh();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void formCubeBuilder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Embedded branch. An existing Abort result skips the prompt so a form the host has
            // already aborted closes without asking.
            if (m_isEmbeddedCubeProject && m_embeddedCubeProjectMustBeSavedOnExit && this.DialogResult != System.Windows.Forms.DialogResult.Abort)
            {
                if (m_cubeProject.PropertyChanged)
                {
                    DialogResult d = System.Windows.Forms.MessageBox.Show(@"Do you want to save changes and build the cube?", Global.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (d == System.Windows.Forms.DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else if (d == System.Windows.Forms.DialogResult.Yes)
                    {
                        // If the build fails, closing is cancelled so the user can keep working in
                        // the form.
                        if (BuildCube() == false)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Ignore is left unchanged because, like OK, it is a result on which the
                        // host saves.
                        if (this.DialogResult != System.Windows.Forms.DialogResult.Ignore)
                            this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // the host saves on OK and Ignore only
                        this.DialogResult = DialogResult.Abort;
                    }
                }
                else
                {
                    // No unsaved changes still closes with OK, so the host treats it as accepted
                    // unless Ignore was already set.
                    if (this.DialogResult != System.Windows.Forms.DialogResult.Ignore)
                        this.DialogResult = DialogResult.OK;
                }

                // Returning here keeps the standalone save prompt below from running for embedded
                // projects.
                return;

            }

            if(m_isEmbeddedCubeProject == false && m_cubeProject.PropertyChanged)
            {
                DialogResult d = System.Windows.Forms.MessageBox.Show(@"Do you want to save the changes?", Global.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (d == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (d == System.Windows.Forms.DialogResult.Yes)
                {
                    // An empty path means the project has never been saved, so Save As asks for a
                    // file. If the user backs out of it, closing is cancelled. SaveProject's
                    // outcome is not checked.
                    if (m_currectProjectFile != "")
                    {
                        SaveProject();
                    }
                    else
                    {
                        if (SaveProjectAs() == false)
                            e.Cancel = true;
                    }
                }
            }

        }
        

/// <summary>
/// Only Excel connections are filtered. Names ending in "$_]" are hidden, and every other object
/// keeps the visibility it came in with.
/// </summary>
private void queryBuilder_FilterTable(ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder sender, string objectName, ref bool visible)
{
  // Filtering ExcelQueryName$_ tables
  if (m_cubeProject.ConnectionInfo.ConnectionType == ConnectionTypes.Excel)
  {
    if (objectName.EndsWith("$_]"))
      visible = false;
  }
}
 
        private void toolStripButtonNext1_Click(object sender, EventArgs e)
        {
            this.ultraTabDesigner.Tabs[1].Selected = true;


            // The point (100, 200) is relative to the form and is converted to screen coordinates
            // for the tooltip.
            this.ultraToolTipManager1.ShowToolTip(this.treeViewSelectedFields, false, this.PointToScreen(new Point(100, 200)));
        }

        private void cubePropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditCubeProperties();
        }
        private void toolStripButtonHelpDataSource_Click(object sender, EventArgs e)
        {
            // The Help folder is found from the executing assembly's CodeBase URI turned into a
            // local path, and the other help handlers build the same path.
            string helpFile = Path.Combine(Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath), @"Help\MeldeTra Dimensions.chm");
            Help.ShowHelp(null, helpFile, "IDH_DATASOURCE_WINDOW.htm");
        }

        private void toolStripButtonHelpCubeStructur_Click(object sender, EventArgs e)
        {
            string helpFile = Path.Combine(Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath), @"Help\MeldeTra Dimensions.chm");
            Help.ShowHelp(null, helpFile, "IDH_CUBE_WINDOW.htm");
        }

        private void toolStripButtonHelpCalculations_Click(object sender, EventArgs e)
        {
            string helpFile = Path.Combine(Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath), @"Help\MeldeTra Dimensions.chm");
            Help.ShowHelp(null, helpFile, "IDH_CALCULATIONS_WINOW.htm");
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string helpFile = Path.Combine(Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath), @"Help\MeldeTra Dimensions.chm");
            Help.ShowHelp(null, helpFile, HelpNavigator.TableOfContents);
        }

        private void timerCreateCube_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce exactly one run of this work.
            this.timerCreateCube.Stop();

            List<Infragistics.Win.UltraWinTree.UltraTreeNode> nodesList = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
            // Only the children and grandchildren of each top-level node are checked for a
            // DataColumn tag. The top-level nodes themselves and anything deeper are skipped.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode cubeObject in this.treeViewSelectedFields.Nodes)
            {
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in cubeObject.Nodes)
                {
                    if (node.Tag is System.Data.DataColumn)
                        nodesList.Add(node);

                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node2 in node.Nodes)
                    {
                        if (node2.Tag is System.Data.DataColumn)
                            nodesList.Add(node2);
                    }
                }
            }

            // The project is marked as changed before the new cube objects are added from the
            // collected nodes.
            CubeProjectChanged();

            AddCubeObjectsFromNodesList(nodesList);

            UpdateCubeStructureCommands();

            if (m_isEmbeddedCubeProject)
            {
                Point p = this.toolStripEmbeddedCubeProject.Location;
                p.Offset(20, 0);
                // The embedded toolbar's tooltip is shown 20 pixels to the right of the toolbar's
                // location.
                this.ultraToolTipManager1.ShowToolTip(this.toolStripEmbeddedCubeProject, false, this.PointToScreen(p));
            }

            return;
        }

        /// <summary>
        /// When an object is added to the diagram, all of its fields are selected. FindField reuses
        /// existing criteria items, so a field that is already present is not added a second time.
        /// </summary>
        private void queryBuilder_DiagramObjectAdded(ActiveDatabaseSoftware.ActiveQueryBuilder.UnionSubQuery query, ActiveDatabaseSoftware.ActiveQueryBuilder.DataSource addedObject)
        {
            CriteriaList criteriaList = query.CriteriaList;

            criteriaList.BeginUpdate();
            try
            {
                // add other fields to the query
                for (int i = 0; i < addedObject.Fields.Count; i++)
                {
                    // find a field in the list
                    CriteriaItem criteriaItem = criteriaList.FindField(addedObject, addedObject.Fields[i].Name);
                    if (criteriaItem == null)
                        // if field is not found, create it
                        criteriaItem = criteriaList.AddField(addedObject, addedObject.Fields[i].Name);

                    // select the field
                    criteriaItem.Select = true;
                }
            }
            finally
            {
                // EndUpdate sits in finally so the list always leaves update mode, even if adding
                // a field throws.
                criteriaList.EndUpdate();
            }
        }

        /// <summary>
        /// Stores the verification result in the static field for later checks and returns nothing.
        /// </summary>
        public static void ReadLicenseType()
        {
            Licensing.License license = new Licensing.License(LicenseProductType.BVD);
            m_licenseType = license.verifyLicense2();
        }


        /// <summary>
        /// Stores the result the same way as ReadLicenseType and returns true whatever that result
        /// is.
        /// </summary>
        public static bool CheckLicense()
        {
            Licensing.License license = new Licensing.License(LicenseProductType.BVD);
            m_licenseType = license.verifyLicense2();

            return (true);
        }

        public bool DPISettingsAre96()
        {
            // A temporary form supplies a Graphics object for reading the screen DPI, and it is
            // disposed right after.
            Form form = new Form();
            float dpiX = 96, dpiY = 96;
            using (Graphics graphics = form.CreateGraphics())
            {
                dpiX = graphics.DpiX;
                dpiY = graphics.DpiY;
            }
            form.Dispose();
            // Exact comparison: 120 DPI on either axis, as at 125% scaling, returns false.
            return (dpiX == 96 && dpiY == 96);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
