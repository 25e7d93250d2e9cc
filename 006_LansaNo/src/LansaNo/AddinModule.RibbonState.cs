/*
 * Keeps the add-in's ribbon in step with the active workbook, and adds OLAP report filters and
 * connections to the sheet. UpdateRibbonCommands first enables or disables every control in the
 * ribbon's groups as a block. It then narrows each command according to the license, the cube
 * project, the connection and pivot-table lists, the clipboard and the active pivot table's
 * settings. InsertFilter asks for a hierarchy and a target cell and checks the target against
 * existing report ranges. It then builds an Excel pivot table on the workbook connection that
 * GetWorkbookConnectionFromName returns, with that hierarchy as a page field, and formats the
 * filter cells with FormatTextSettings. AddConnectionToConnectionList keeps m_mdConnectionList
 * keyed by name by refreshing an existing entry rather than adding a second one.
 */
using System;
using System.Reflection;

using AddinExpress.MSO;
using AddinExpress.XL;
using CubeBuilder;
using System.Data.SqlClient;
using OlapControls;
using Microsoft.AnalysisServices.AdomdClient;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using System.Xml.Serialization;
using Licensing;

namespace LansaNo
{
  public partial class AddinModule : ADXAddinModule
  {
    /// <summary>
    /// Recomputes every ribbon control's enabled, pressed and visible state; passing true forces
    /// the disabled layout whatever the workbook state.
    /// </summary>
    private void UpdateRibbonCommands(bool disableTheWhohleRibbon_)
    {
      Excel.Workbook excelWorkbook = ExcelApp.ActiveWorkbook;
      bool disableTheWholeRibbon = disableTheWhohleRibbon_;
      bool isInExcl8CompatibilityMode = false;

      // The flag is held while controls change and is cleared again before both returns; an
      // exception in between would leave it set.
      m_disableEvents = true;

      // Short-circuiting means the compatibility property is read only when a workbook is open, so
      // with no workbook the flag stays false and the error group is not shown. The license is
      // checked last, so a compatibility-mode workbook still takes the error-group path without a
      // license.
      bool isEnabled = excelWorkbook != null && !(isInExcl8CompatibilityMode = IsInExcl8CompatibilityMode(excelWorkbook)) && m_hasValidLicense;
      if (!isEnabled)
      {
        disableTheWholeRibbon = true;
      }

      if (disableTheWholeRibbon)
      {
        foreach (ADXRibbonGroup group in adxRibbonJaldeRix.Controls)
          foreach (ADXRibbonCustomControl control in group.Controls)
          {

            // Types are compared by full name, so only exact separator and button-group types
            // match, not subclasses. Separators are skipped, and button groups are opened one
            // level so their child buttons are switched instead of the container.
            if (control.GetType().ToString() != typeof(ADXRibbonSeparator).ToString())
            {
              if (control.GetType().ToString() == typeof(ADXRibbonButtonGroup).ToString())
              {
                foreach (ADXRibbonCustomControl subControl in ((ADXRibbonButtonGroup)control).Controls)
                {
                  // Enabled is set through reflection, so one call serves each concrete control
                  // type reached through the common base type.
                  subControl.GetType().InvokeMember("Enabled", BindingFlags.SetProperty, null, subControl, new Object[] { false });
                }
              }
              else
              {
                control.GetType().InvokeMember("Enabled", BindingFlags.SetProperty, null, control, new Object[] { false });
              }
            }

          }
        m_disableEvents = false;
        // After the blanket disable, compatibility mode swaps the options group for the error
        // group and turns the warning button back on, since the loop above disabled it too.
        if (isInExcl8CompatibilityMode)
        {
          adxRibbonGroupPivotTableOptions.Visible = false;
          adxRibbonGroupError.Visible = true;
          adxRibbonButtonWarning.Enabled = true;
        }

        return;
      }

      // Everything is enabled first and the code below disables selectively; a later assignment
      // overrides an earlier one, so moving lines changes the result.
      foreach (ADXRibbonGroup group in adxRibbonJaldeRix.Controls)
        foreach (ADXRibbonCustomControl control in group.Controls)
        {
          if (control.GetType().ToString() != typeof(ADXRibbonSeparator).ToString())
          {
            if (control.GetType().ToString() == typeof(ADXRibbonButtonGroup).ToString())
            {
              foreach (ADXRibbonCustomControl subControl in ((ADXRibbonButtonGroup)control).Controls)
              {
                subControl.GetType().InvokeMember("Enabled", BindingFlags.SetProperty, null, subControl, new Object[] { true });
              }
            }
            else
            {
              control.GetType().InvokeMember("Enabled", BindingFlags.SetProperty, null, control, new Object[] { true });
            }
          }
        }
      adxRibbonGroupError.Visible = false;
      adxRibbonGroupPivotTableOptions.Visible = true;
      // Both flags are false when no pivot table is active, so with no selection the empty-query
      // branch is not taken and the chart branch disables chart formatting.
      bool pivotTableQueryIsEmpty = m_activePivotTableSettings != null && m_activePivotTableSettings != null && m_activePivotTableSettings.QueryIsEmpty;
      bool pivotTableQueryHasCharts = m_activePivotTableSettings != null && m_activePivotTableSettings != null && m_activePivotTableSettings.QueryHasCharts;

      bool commandsEnabled = true;


      // Every cube-project control is enabled here; edit and build are then narrowed to whether a
      // current cube project exists.
      foreach (ADXRibbonCustomControl control in adxRibbonGroupCubeProject.Controls)
      {
        control.GetType().InvokeMember("Enabled", BindingFlags.SetProperty, null, control, new Object[] { commandsEnabled });
      }
      CubeProject cubeProject = null;
      GetCurrentCubeProject(ref cubeProject);
      commandsEnabled = cubeProject != null;
      adxRibbonSplitButtonEditCube.Enabled = commandsEnabled;
      adxRibbonButtonEditCube.Enabled = commandsEnabled;
      adxRibbonButtonBuildCube.Enabled = commandsEnabled;
      int selectedProjectIndex = GetSelectedProjectIndex();

      // The index check guards the lookup below, which reads the parallel unique-name list at that
      // position. For example, index 0 with a stored name Sales gives the caption "From Embedded
      // Cube Project 'Sales'".
      commandsEnabled = m_embeddedCubeProjectList != null && m_embeddedCubeProjectList.Count > 0 && selectedProjectIndex >= 0;
      adxRibbonButtonFromEmbeddedCubeProject.Enabled = commandsEnabled;
      if (adxRibbonButtonFromEmbeddedCubeProject.Enabled)
      {
        adxRibbonButtonFromEmbeddedCubeProject.Caption = "From Embedded Cube Project '" + m_embeddedCubeProjectListUniqueNames[selectedProjectIndex] + "'";
      }
      commandsEnabled = m_mdConnectionList.Count > 0;
      adxRibbonButtonFromExistingConnection.Enabled = commandsEnabled;
      adxRibbonSplitButtonEditPivotTable.Enabled = commandsEnabled;

      commandsEnabled = m_pivotTableList.Count > 0;
      adxRibbonButtonRefreshAll.Enabled = commandsEnabled;
      adxRibbonSplitButtonRefresh.Enabled = commandsEnabled;

      // Requires both the active settings and a live browser control. The undo and redo branch
      // below dereferences the browser control only when this flag is true.
      bool activePivotTableIsSelected = m_activePivotTableSettings != null && m_pivotTableRenderer.OlapBrowserControl != null;
      commandsEnabled = activePivotTableIsSelected;
      adxRibbonEditBoxPivotTableName.Enabled = commandsEnabled;
      adxRibbonLabelPivotTableName.Enabled = commandsEnabled;

      adxRibbonMenuOptions.Enabled = commandsEnabled;
      adxRibbonButtonReportPane.Enabled = commandsEnabled;
      adxRibbonRefresh.Enabled = commandsEnabled;
      adxRibbonButtonSelectPivotTable.Enabled = commandsEnabled;
      adxRibbonButtonShowDrillDownIndicators.Enabled = commandsEnabled;
      adxRibbonButtonPivotTableOptions.Enabled = commandsEnabled;
      adxRibbonButtonFormatTable.Enabled = commandsEnabled;
      adxRibbonSplitButtonChangeDatasource.Enabled = commandsEnabled;
      adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.Enabled = commandsEnabled;
      // Pressed toggles are copied from the active settings only when settings exist, because
      // reading them otherwise would dereference null.
      if (commandsEnabled)
      {
        adxRibbonButtonFreezePanes.Pressed = m_activePivotTableSettings.FreezePanes;
        adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.Pressed = m_activePivotTableSettings.UpdateReportOnLayoutChange;
        adxRibbonButtonShowDrillDownIndicators.Pressed = m_activePivotTableSettings.ShowDrillDownIndicators;
      }

      // Connections whose names start with the embedded-project prefix get no
      // connection-properties command. The selection check comes first, so ConnectionName is read
      // only when settings exist.
      if (activePivotTableIsSelected && (!m_activePivotTableSettings.ConnectionName.StartsWith("(Embedded Cube Project")))
      {
        adxRibbonButtonConnectionProperties.Enabled = true;
      }
      else
      {
        adxRibbonButtonConnectionProperties.Enabled = false;
      }
      // At this point commandsEnabled still equals activePivotTableIsSelected. Chart formatting
      // and convert-to-formulas are mutually exclusive: charted queries get chart controls, others
      // get convert.
      if (!pivotTableQueryHasCharts)
      {
        adxRibbonSplitButtonAxes.Enabled = false;
        adxRibbonSplitButtonDataLabels.Enabled = false;
        adxRibbonSplitButtonGridlines.Enabled = false;
        adxRibbonDialogBoxLauncherFormatChartSeries.Enabled = false;
        adxRibbonButtonConvertToFormulas.Enabled = commandsEnabled;
      }
      else
      {
        // With a chart present the report-pane toggle is shown released, although it stays enabled
        // whenever a table is active.
        adxRibbonButtonReportPane.Pressed = false;

        adxRibbonSplitButtonAxes.Enabled = commandsEnabled;
        adxRibbonSplitButtonDataLabels.Enabled = commandsEnabled;
        adxRibbonSplitButtonGridlines.Enabled = commandsEnabled;
        adxRibbonDialogBoxLauncherFormatChartSeries.Enabled = commandsEnabled;
        if (commandsEnabled)
        {
          
          adxRibbonButtonShowHorizontalGridlines.Pressed = m_activePivotTableSettings.ShowHorizontalGridlines;
          adxRibbonButtonShowVerticalGridlines.Pressed = m_activePivotTableSettings.ShowVerticalGridlines;
        }
        adxRibbonButtonConvertToFormulas.Enabled = false;
      }

      // An empty query disables table-editing commands even when a table is active. Chart type
      // also needs the query to have charts.
      if (pivotTableQueryIsEmpty)
      {
        adxRibbonSplitButtonVisualTotals.Enabled = false;
        adxRibbonButtonSwapAxis.Enabled = false;
        adxRibbonButtonSortDescending.Enabled = false;
        adxRibbonButtonSortAscending.Enabled = false;
        adxRibbonButtonClearTable.Enabled = false;
        adxRibbonSplitButtonChartType.Enabled = false;
      }
      else
      {
        adxRibbonSplitButtonVisualTotals.Enabled = commandsEnabled;
        adxRibbonButtonSwapAxis.Enabled = commandsEnabled;
        adxRibbonButtonSortDescending.Enabled = commandsEnabled;
        adxRibbonButtonSortAscending.Enabled = commandsEnabled;
        adxRibbonButtonClearTable.Enabled = commandsEnabled;
        if (pivotTableQueryHasCharts)
        {
          adxRibbonSplitButtonChartType.Enabled = commandsEnabled;
        }
        else
        {
          adxRibbonSplitButtonChartType.Enabled = false;
        }
      }

      if (!commandsEnabled)
      {
        adxRibbonButtonUndo.Enabled = commandsEnabled;
        adxRibbonButtonRedo.Enabled = commandsEnabled;
      }
      else
      {
        adxRibbonButtonUndo.Enabled = m_pivotTableRenderer.OlapBrowserControl.UndoEnabled;
        adxRibbonButtonRedo.Enabled = m_pivotTableRenderer.OlapBrowserControl.RedoEnabled;
      }

      // Copy and delete follow the ActivePivotTableIsSelected method rather than the local flag
      // computed above.
      commandsEnabled = ActivePivotTableIsSelected();
      adxRibbonButtonCopyPivotTable.Enabled = commandsEnabled;
      adxRibbonButtonDeletePivotTable.Enabled = commandsEnabled;


      // Paste needs stored clipboard settings and no active table. Paste-as-linked-picture further
      // requires Excel to be in copy mode; cut mode leaves it disabled.
      commandsEnabled = null != m_clipboardPivotTableSettings && !activePivotTableIsSelected;
      adxRibbonButtonPastePivotTable.Enabled = commandsEnabled;

      commandsEnabled = commandsEnabled && ExcelApp.CutCopyMode == Excel.XlCutCopyMode.xlCopy;
      adxRibbonButtonPastePivotTableAsLinkedPicture.Enabled = commandsEnabled;

      // Runs after the general enabling, so the Tester license overrides earlier states for these
      // data-source buttons.
      if (m_licenseType == LicenceType.Tester)
      {
        adxRibbonButtonFromFromMicrosoftSQLServer.Enabled = false;
        adxRibbonButtonFromOracle.Enabled = false;
        adxRibbonButtonFromCSVStream.Enabled = false;
        adxRibbonButtonFromOthers.Enabled = false;
        adxRibbonButtonTableFromAnalysisServicesCube.Enabled = false;
      }

      // Cleared only on this normal path and the early return above.
      m_disableEvents = false;
    }

    private bool IsInExcl8CompatibilityMode(Excel.Workbook workbook)
    {
      // The property is read by late binding, so the cast to bool throws if the property returns
      // anything else.
      object result = workbook.GetType().InvokeMember("Excel8CompatibilityMode", System.Reflection.BindingFlags.GetProperty, null, workbook, null);
      return (bool)(result);
    }

    /// <summary>
    /// Looks up a connection by exact name. A match gets the new connection string, reconnects and
    /// resets its cube to the first cube, so an earlier cube choice is replaced. Otherwise a new
    /// connection is built and appended only after Connect succeeds. A failing Connect propagates,
    /// but an existing entry has by then already taken the new string.
    /// </summary>
    private OlapControls.MDConnection AddConnectionToConnectionList(string name, string connectionStr)
    {
      OlapControls.MDConnection connection = null;
      bool found = false;
      foreach (OlapControls.MDConnection c in m_mdConnectionList)
      {
        if (c.Name == name)
        {
          connection = c;
          connection.ConnectionString = connectionStr;
          connection.Connect();
          connection.CubeName = OlapControls.MdSchemaBuilder.GetFirstCube(connection.Connection.Cubes);
          found = true;
          break;
        }
      }
      if (!found)
      {
        connection = new OlapControls.MDConnection(connectionStr);
        connection.Name = name;
        connection.Connect();
        connection.CubeName = OlapControls.MdSchemaBuilder.GetFirstCube(connection.Connection.Cubes);
        m_mdConnectionList.Add(connection);
      }
      return connection;
    }

    /// <summary>
    /// Insert a filter control into Excel
    /// </summary>
    private void InsertFilter(string connectionName)
    {
      try
      {
        string CubeBrowserWorkbookName = ((Excel._Workbook)ExcelApp.ActiveWorkbook).Name;
        string mdDataSetGUIDName = "";

        mdDataSetGUIDName = GenerateNewPivotTableGuidName();

        // The hierarchy dialog browses this ADOMD connection, while the pivot table below uses the
        // workbook connection of the same name.
        AdomdConnection connection = PivotTableRenderer.GetConnectionFromName(connectionName, m_mdConnectionList);

        MdHierarchy selectedHierarchy = null;

        // Invoke the SelectHierachyDialog to select a hierarchy
        SelectHierachyDialog selectHierachyDialog = new SelectHierachyDialog();
        selectHierachyDialog.Connection = connection;
        if (selectHierachyDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
        {
          return;
        }

        selectedHierarchy = selectHierachyDialog.SelectedHierarchy;

        // The current selection, as an absolute external A1 address, is offered as the default
        // answer; a non-range selection leaves it blank.
        string defaultRange = "";
        if (ExcelApp.Selection is Excel.Range)
        {
          Excel.Range sel = ExcelApp.Selection as Excel.Range;
          defaultRange = sel.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, false);
        }

        // Type 8 makes the input box return a range. Cancel returns a non-range value, which fails
        // the check below, so the method then does nothing.
        object rng = ExcelApp.InputBox("Where do you want to locate the report filter?",
                                            "Select Filter Location",
                                            defaultRange,
                                            Missing.Value, Missing.Value, Missing.Value, Missing.Value, 8);
        // The filter area is a fixed 20-row by 3-column block from the chosen top-left cell;
        // choosing C5 gives C5:E24.
        if (rng is Excel.Range && rng != null)
        {
          // The first cell of the filter range
          Excel.Range cell1 = (Excel.Range)((Excel.Range)rng).Cells[1, 1];
          // The range were we will insert the filter
          Excel.Range filterRange = cell1.Worksheet.get_Range(cell1.Worksheet.Cells[cell1.Row, cell1.Column],
                                              cell1.Worksheet.Cells[cell1.Row + 20 - 1, cell1.Column + 3 - 1]);

          // Get the number of blank cells in the filter range
          int blankCells = (int)ExcelApp.WorksheetFunction.CountBlank(filterRange);

          // Loop through all pivot tables
          foreach (OlapControls.PivotTableControlSettings pt in m_pivotTableList)
          {
            // Check if the pivot tables are in the same worksheet
            if (pt.WorksheetName == cell1.Worksheet.Name)
            {
              // Get the range of the pivot table control in Excel
              Excel.Range cRange = cell1.Worksheet.get_Range(cell1.Worksheet.Cells[pt.TopLeftCellRow + 1, pt.TopLeftCellColumn + 1],
                                      cell1.Worksheet.Cells[pt.TopLeftCellRow + pt.RowsCount, pt.TopLeftCellColumn + pt.ColumnsCount]);

              // Check if the filter range overlaps the pivot table control
              Excel.Range overlapRange = ExcelApp.Intersect(cRange, filterRange);
              // Pivot-table origins are stored zero-based, hence the +1. For example, origin row
              // 4, column 2, with 10 rows and 3 columns, covers C5:E14, which overlaps the C5:E24
              // filter block and blocks the insert.
              if (null != overlapRange && overlapRange.Cells.Count > 0)
              {
                MessageBox.Show("You cannot insert a filter in the report range of an existing VisualTable.", "VisualTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }
            }
          }

          // Check if the worksheet has valid type
          if (((Excel._Worksheet)((Excel.Range)rng).Worksheet).Type != Excel.XlSheetType.xlWorksheet)
          {
            // Checks run in order: overlap, sheet type, protection, measures hierarchy, then blank
            // cells. The first failure ends the method after the message.
            MessageBox.Show("You only can insert filters into regular worksheets.", "PivotTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }

          // Check if the worksheet is protected
          if (((Excel._Worksheet)((Excel.Range)rng).Worksheet).ProtectContents)
          {
            MessageBox.Show("You cannot insert a filter into a protected worksheet.", "PivotTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }

          if (selectedHierarchy.Type == OlapControls.MdDimension.eDimensionType.Measures)
          {
            MessageBox.Show("You cannot insert a filter for a measures dimension.", "PivotTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }

          // Check if the filter range is empty
          if (blankCells != filterRange.Cells.Count)
          {
            // CountBlank matching the cell count (60 for the full block) means the block is empty.
            // Otherwise the user must confirm, and any error from clearing is ignored.
            string rangeAsString = filterRange.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true);
            if (MessageBox.Show(String.Format("Do you want to overwrite the contents of {0}?", rangeAsString), "PivotTable", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
              return;
            try
            {
              filterRange.ClearContents();
            }
            catch { }
          }

          // Turn screen updates off
          ExcelApp.ScreenUpdating = false;
          // Screen updating and events stay off only until the finally block below, which restores
          // both on every exit, including early returns and errors.
          ExcelApp.EnableEvents = false;

          Excel.PivotCache pivotCache = null;
          Excel.PivotTable pivotTable = null;
          Excel.Worksheet cubeBrowserWorksheet = ((Excel.Range)rng).Worksheet;
          Excel.Workbook workbook = (Excel.Workbook)((Excel._Worksheet)((Excel.Range)rng).Worksheet).Parent;

          // Activate the cube browser window first
          ((Excel._Worksheet)cubeBrowserWorksheet).Activate();

          // Get connection to XL workbook
          object connectionObj = GetWorkbookConnectionFromName(connectionName);

          // Add the pivot table control
          object pivotCachesObj = ((Excel._Workbook)workbook).PivotCaches();
          // PivotCaches.Create is called by late binding with an external source and the workbook
          // connection object; a missing connection surfaces as an exception caught below.
          pivotCache = (Excel.PivotCache)pivotCachesObj.GetType().InvokeMember("Create", BindingFlags.InvokeMethod, null, pivotCachesObj, new Object[] { Excel.XlPivotTableSourceType.xlExternal, connectionObj });
          // The pivot table starts two rows below the chosen cell (C5 gives C7), leaving the
          // filter label row above it.
          Excel.Range celTargetRange = ((Excel.Range)rng).get_Offset(2, 0);
          pivotTable = pivotCache.CreatePivotTable(celTargetRange, Missing.Value, false);

          pivotTable.HasAutoFormat = false;
          pivotTable.PreserveFormatting = true;
          pivotTable.GetType().InvokeMember("ViewCalculatedMembers", BindingFlags.SetProperty, null, pivotTable, new object[] { true });
          pivotTable.PageFieldOrder = 2;
          Excel.CubeField field = pivotTable.CubeFields[selectedHierarchy.UniqueName];
          // The chosen hierarchy becomes the page field, which is what the filter cells display;
          // its unique name must exist in the pivot table's CubeFields.
          field.Orientation = Excel.XlPivotFieldOrientation.xlPageField;
          workbook.GetType().InvokeMember("ShowPivotTableFieldList", BindingFlags.SetProperty, null, workbook, new object[] { false });

          // Build the report filter cell range
          Excel.Range cell2 = ((Excel.Range)rng).get_Offset(0, 1);

          // The border cell start range
          Excel.Range rngCellStart = (Excel.Range)rng;

          PivotTableControlSettings settings = new PivotTableControlSettings();

          PivotTableRendererExcel.LoadColors(workbook);

          // Add the Border
          cell2.Borders[Excel.XlBordersIndex.xlEdgeBottom].ColorIndex = 15;
          rngCellStart.Borders[Excel.XlBordersIndex.xlEdgeBottom].ColorIndex = 15;

          FormatTextSettings(cell2, settings.TableFormatSetttings.TextSettingsDimensionCaptions);
          FormatTextSettings(rngCellStart, settings.TableFormatSetttings.TextSettingsFilters);

          // Format the report filter cell range
          cell2.Interior.ColorIndex = 55;
          rngCellStart.Interior.ColorIndex = 55;
        }
      }
      catch (Exception ex)
      {
        // Any failure after screen updating was turned off is shown as a message, and the finally
        // block still restores Excel's state.
        MessageBox.Show(ex.Message, "PivotTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        // Turn screen updates back on
        ExcelApp.ScreenUpdating = true;
        ExcelApp.EnableEvents = true;
      }
    }

    /// <summary>
    /// Set the font properties for the text cells
    /// </summary>
    private void FormatTextSettings(Excel.Range rngFilter, TextSettings textSettings)
    {
      rngFilter.Font.Name = textSettings.FontName;
      rngFilter.Font.Size = textSettings.FontSize;
      rngFilter.Font.Bold = textSettings.FontBold;
      rngFilter.Font.Italic = textSettings.FontItalic;
      rngFilter.Font.Underline = textSettings.FontUnderlined;
      rngFilter.Font.Color = ColorTranslator.ToOle(ColorPalette.Instance.GetColorAtIndex(textSettings.FontColor, Color.Black));
    }

    /// <summary>
    /// Reads the active workbook's Connections collection by late binding and fetches the entry by
    /// name. A null collection yields null, and a failing name lookup surfaces as an exception from
    /// InvokeMember.
    /// </summary>
    public object GetWorkbookConnectionFromName(string connectionName)
    {
      Excel.Workbook workbookObject = ExcelApp.ActiveWorkbook;
      object connectionsObj = workbookObject.GetType().InvokeMember("Connections", BindingFlags.GetProperty, null, workbookObject, null);
      object connectionObj = null;
      if (connectionsObj != null)
      {
        connectionObj = connectionsObj.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, connectionsObj, new Object[] { connectionName });
      }
      return connectionObj;
    }


  }
}
