using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.XL;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraMessageBox;
using Excel = Microsoft.Office.Interop.Excel;
using OlapControls;
using MeldeTra.Tools.WindowsHooks;
using Microsoft.Office.Interop.Excel;

namespace LansaNo
 {
	/// <summary> 
	/// Represents the add-in module for the current project.
	/// </summary>
	public partial class AddinModule : ADXAddinModule
	{
		#region InsertPivotTableWizard

		/// <summary>
		/// Creates a new empty VisualTable in "Select Visual Table Location"
		/// </summary>
		private void InsertPivotTableWizard(string connectionName)
		{
			try
			{
				// Show "Insert Visual Table" Form
				InsertVisualTableDialog.eInsertVisualTableType type = new InsertVisualTableDialog.eInsertVisualTableType();
				InsertVisualTableDialog frmSize = new InsertVisualTableDialog();
				if (frmSize.ShowDialog() == DialogResult.Cancel) return;
				type = frmSize.InsertVisualType;

				// get current selection as a range
				string address = "";
				if (ExcelApp.Selection is Excel.Range)
				{
					Excel.Range rg = ExcelApp.Selection as Excel.Range;
					address = rg.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, false);
				}
				// Specify the location and the range for the pivot table
				object oLoc = ExcelApp.InputBox("Where do you want to locate the report?",
					"Select VisualTable Location",
					address, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
				if ((oLoc is Excel.Range) && (oLoc != null))
				{
					Excel.Range rg = (Excel.Range)((Excel.Range)oLoc).Cells[1, 1];
					Excel.Range rgOutput = ((Excel._Worksheet)rg.Worksheet).get_Range(
						((Excel._Worksheet)rg.Worksheet).Cells[rg.Row, rg.Column],
						((Excel._Worksheet)rg.Worksheet).Cells[rg.Row + 20 - 1,
						rg.Column + 3 - 1]);
					int emptyCellCount = (int)ExcelApp.WorksheetFunction.CountBlank(rgOutput);
					foreach (PivotTableControlSettings setting in m_pivotTableList)
					{
						if (setting.WorksheetName == ((Excel._Worksheet)rg.Worksheet).Name)
						{
							Excel.Range rgTest = ((Excel._Worksheet)rg.Worksheet).get_Range
								(((Excel._Worksheet)rg.Worksheet).Cells[setting.TopLeftCellRow + 1, setting.TopLeftCellColumn + 1],
								((Excel._Worksheet)rg.Worksheet).Cells[setting.TopLeftCellRow + setting.RowsCount,
								setting.TopLeftCellColumn + setting.ColumnsCount]) as Excel.Range;

							Excel.Range rgIntersect = ExcelApp.Intersect(
								rgTest, rgOutput, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
								Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
							if ((rgIntersect != null) && (rgIntersect.Cells.Count > 0))
							{
								MessageBox.Show("You cannot insert a VisualTable in the report range of an existing VisualTable.",
									"VisualTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}
						}
					}
					// Check if the user wants to overwrite the range if it contains existing data
					if (emptyCellCount != rgOutput.Cells.Count)
					{
						string add = rgOutput.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, Type.Missing);
						if (
							MessageBox.Show(string.Format("Do you want to overwrite the contents of {0}?", add), "PivotTable",
							MessageBoxButtons.YesNo) == DialogResult.No) return;
					}
					// only allow adding pivot tables to a normal worksheet
					if ((int)((Excel._Worksheet)((Excel.Range)oLoc).Worksheet).Type != (int)Excel.XlSheetType.xlWorksheet)
					{
						MessageBox.Show("You only can insert VisualTables into regular worksheets.", "PivotTable",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					// only allow adding pivot tables to a unprotected worksheet
					if (((Excel._Worksheet)((Excel.Range)oLoc).Worksheet).ProtectContents)
					{
						MessageBox.Show("You cannot insert a VisualTable into a protected worksheet.", "PivotTable",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// save old active sheet
					Excel.Worksheet worksheetOld = ((Excel.Range)oLoc).Worksheet;
					Excel.Workbook workbook = (Excel.Workbook)((Excel._Worksheet)((Excel.Range)oLoc).Worksheet).Parent;
				
					((Excel._Worksheet)worksheetOld).Activate();
					((Excel.Range)oLoc).Select();
					// Create a new pivot table on the newly created sheet
					bool ret = CreateNewPivotTableReport((Excel.Range)oLoc, connectionName, type);
					if (!ret)
					{
						MessageBox.Show("The connection does not contain a cube.", "PivotTable",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;

					}

					ResetActivePivottable();
					// Set the variable list
					SetVariableListOfAllPivotTables(workbook);
					// Check the camera references
					ErrorList errorList = new ErrorList();
					bool noErrors = RemoveCameraReferences(errorList);
					if (!noErrors) ShowErrorList(errorList);
					// Disable events before saving to prevent recursive saving calls
					m_disableExcelEvents = true;
					SaveWorkbookData();
					m_disableExcelEvents = false;
					// Reset the camera references behind the current pivot table
					ResetCameraReferences();
					// Edit Chart
					if (type == InsertVisualTableDialog.eInsertVisualTableType.InsertChartTable)
					{
						SetActivePivotTable();
						HideReportPane();
						RefreshReport(true);
						if (!CmdEditChartTable())
						{
							CmdDeletePivotTable();
						}
					}
					else
					{
						SetActivePivotTable();
						RefreshReport(true);

					}
					
				}
			}
			catch (Exception ex)
			{
				// Report the error to the user
				m_disableExcelEvents = false;
				ShowErrorMessageBox(ex.Message, "PivotTable");
			}
		}

		/// <summary>
		/// Creates a new empty VisualTable from Clip Board!
		/// </summary>
		private bool InsertPivotTableWizardFromClipBoard()
		{
			try
			{
				if (m_clipboardPivotTableSettings == null) return false;
				// get selected range
				string address = "";
				if (ExcelApp.Selection is Excel.Range)
				{
					Excel.Range rg = ExcelApp.Selection as Excel.Range;
					address = rg.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, false);
				}
				// Specify the location and the range for the pivot table
				object oLoc = ExcelApp.InputBox("Where do you want to locate the report?",
					"Select VisualTable Location",
					address, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
				if (!((oLoc is Excel.Range) && (oLoc != null))) return false;
				Excel.Range rg1 = (Excel.Range)((Excel.Range)oLoc).Cells[1, 1];
				Excel.Range rgOutput = ((Excel._Worksheet)rg1.Worksheet).get_Range(
					((Excel._Worksheet)rg1.Worksheet).Cells[rg1.Row, rg1.Column],
					((Excel._Worksheet)rg1.Worksheet).Cells[rg1.Row + 18 - 1,
					rg1.Column + 3 - 1]);
				int emptyCellCount = (int)ExcelApp.WorksheetFunction.CountBlank(rgOutput);
				foreach (PivotTableControlSettings setting in m_pivotTableList)
				{
					if (setting.WorksheetName == ((Excel._Worksheet)rg1.Worksheet).Name)
					{
						Excel.Range rgTest = ((Excel._Worksheet)rg1.Worksheet).get_Range
							(((Excel._Worksheet)rg1.Worksheet).Cells[setting.TopLeftCellRow + 1, setting.TopLeftCellColumn + 1],
							((Excel._Worksheet)rg1.Worksheet).Cells[setting.TopLeftCellRow + setting.RowsCount,
							setting.TopLeftCellColumn + setting.ColumnsCount]) as Excel.Range;

						Excel.Range rgIntersect = ExcelApp.Intersect(
							rgTest, rgOutput, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
							Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
						if ((rgIntersect != null) && (rgIntersect.Cells.Count > 0))
						{
							MessageBox.Show("You cannot insert a VisualTable in the report range of an existing VisualTable.",
								"PivotTable", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}
				// Check if the user wants to overwrite the range if it contains existing data
				if (emptyCellCount != rgOutput.Cells.Count)
				{
					string add = rgOutput.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, Type.Missing);
					if (
						MessageBox.Show(string.Format("Do you want to overwrite the contents of {0}?", add), "PivotTable",
						MessageBoxButtons.YesNo) == DialogResult.No) return false;
				}
				// only allow adding pivot tables to a normal worksheet
				if ((int)((Excel._Worksheet)((Excel.Range)oLoc).Worksheet).Type != (int)Excel.XlSheetType.xlWorksheet)
				{
					MessageBox.Show("You only can insert VisualTables into regular worksheets.", "PivotTable",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
                }

				// only allow adding pivot tables to a unprotected worksheet
				if (((Excel._Worksheet)((Excel.Range)oLoc).Worksheet).ProtectContents)
				{
					MessageBox.Show("You cannot insert a VisualTable into a protected worksheet.", "PivotTable",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// save old active sheet
				Excel.Worksheet worksheetOld = ((Excel.Range)oLoc).Worksheet;
				Excel.Workbook workbook = (Excel.Workbook)((Excel._Worksheet)((Excel.Range)oLoc).Worksheet).Parent;

				((Excel._Worksheet)worksheetOld).Activate();
				((Excel.Range)oLoc).Select();
				// Create a new pivot table on the newly created sheet
				bool ret = CreateNewPivotTableReport((Excel.Range)oLoc, m_clipboardPivotTableSettings);
				if (!ret)
				{
					MessageBox.Show("The connection does not contain a cube.", "PivotTable",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;

				}

				ResetActivePivottable();
				// Set the variable list
				SetVariableListOfAllPivotTables(workbook);
				// Check the camera references
				ErrorList errorList = new ErrorList();
				bool noErrors = RemoveCameraReferences(errorList);
				if (!noErrors) ShowErrorList(errorList);
				// Disable events before saving to prevent recursive saving calls
				m_disableExcelEvents = true;
				SaveWorkbookData();
				m_disableExcelEvents = false;
				// Reset the camera references behind the current pivot table
				ResetCameraReferences();

				((Excel._Worksheet)worksheetOld).Activate();
				((Excel.Range)oLoc).Select();

				SetActivePivotTable();
				RefreshReport(true);
				return true;
			}
			catch (Exception ex)
			{
				// Report the error to the user
				m_disableExcelEvents = false;
				ShowErrorMessageBox(ex.Message, "PivotTable");
				return false;
			}
		}
		#endregion
		#region Helpers
		private void ResetActivePivottable()
		{
			CubeBrowserTaskPane _adxTaskPaneAnalysis = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl pivotTableControl = _adxTaskPaneAnalysis.OlapBrowserControl;
			pivotTableControl.WorkbookName = "";
		}
		private void ShowErrorMessageBox(string errString, string title)
		{
			UltraMessageBoxInfo uinfo = new UltraMessageBoxInfo(
									MessageBoxStyle.Standard,
									null,
									"",
									errString,
									null,
									null,
									null,
									null,
									title,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error,
									MessageBoxDefaultButton.Button1,
									Infragistics.Win.DefaultableBoolean.False,
									new HelpInfo("")
									);
			ultraMessageBoxManager1.ShowMessageBox(uinfo);
		}
		private void ValidateAndUpdatePivotTablesList2()
		{
			// Start save of current PivotTableControl settings to a PivotTableSettings object (very important)
			// get active pivot table bowser
			CubeBrowserTaskPane _adxTaskPaneAnalysis = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl olapBrowserControl = _adxTaskPaneAnalysis.OlapBrowserControl;
			if (ExcelApp.ActiveWorkbook == null)
			{
				HideReportPane();
				return;
			}
			SaveCurrentPivotTableSettings(olapBrowserControl);

			if (ValidateAndUpdatePivotTablesList())
			{
				olapBrowserControl.Settings = null;
			}
			SetActivePivotTable();
		}
		private void SetActivePivotTable()
		{
			CubeBrowserTaskPane _adxTaskPaneAnalysis = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl olapBrowserControl = _adxTaskPaneAnalysis.OlapBrowserControl;

			if (ExcelApp.ActiveWorkbook == null)
			{
				HideReportPane();
				return;
			}
			// Save the changed control settings
			SaveCurrentPivotTableSettings(olapBrowserControl);

			// If there is no report in the list of all reports, empty the pivot table browser
			if (m_pivotTableList.Count == 0)
			{
				m_pivotTableRenderer.OlapBrowserControl = null;
				olapBrowserControl.Connection = null;
				olapBrowserControl.SettingsString = "";
			}

			// Find the pivot table on the active worksheet
			m_activePivotTableSettings = FindActivePivotTable();

			// Get the right connection
			Microsoft.AnalysisServices.AdomdClient.AdomdConnection connection = null;
			if (m_activePivotTableSettings != null)
			{
				try
				{
					connection =
						PivotTableRenderer.GetConnectionFromName(m_activePivotTableSettings.ConnectionName, m_mdConnectionList);
				}
				catch (Exception ex)
				{
					ErrorList errorList = new ErrorList();
					HandleConnectionError(ex, errorList, m_activePivotTableSettings);
					m_activePivotTableSettings = null;
					ShowErrorList(errorList);
				}
			}
			// No report found on the active worksheet
			if (m_activePivotTableSettings == null || connection == null)
			{
				// Remove the mouse hook
				UninstallMouseHook();
				// Hide the report pane
				HideReportPane();
				// Reset controls
				adxRibbonEditBoxPivotTableName.Text = "";
				// Remember the active cell's address (important for line charts)
				m_pivotTableRenderer.RemeberCellAddress();
			}
			else
			{
				//Show ReportPane
				if (m_activePivotTableSettings != null)
				{
					InstallMouseHook();

					_adxTaskPaneAnalysis.Visible = m_workbookSettings.ShowReportPane && !m_activePivotTableSettings.QueryHasCharts;
				}
				// Set the properties of the pivot table control if it is not already set to the same cube

				m_pivotTableRenderer.Workbook = ExcelApp.ActiveWorkbook;
				if ((olapBrowserControl.WorkbookName != ExcelApp.ActiveWorkbook.Name) || (olapBrowserControl.Settings == null) ||
					(m_activePivotTableSettings.Name != olapBrowserControl.Settings.Name))
				{
					// Open new connection and set the pivot table to it
					if (connection != null)
					{
						olapBrowserControl.Connection = MdSchemaBuilder.GetSaveConnection(connection);
						// Set other parameters
						olapBrowserControl.Settings = m_activePivotTableSettings;
						olapBrowserControl.InitUndoRedoBuffer();
						olapBrowserControl.CubeName = m_activePivotTableSettings.CubeName;
						olapBrowserControl.WorkbookName = ExcelApp.ActiveWorkbook.Name;
						olapBrowserControl.CategoriesReportAreaVisible = m_activePivotTableSettings.QueryHasCharts;
						// update control
						olapBrowserControl.RefreshUI();
						// Put the pivot table into the renderer
						m_pivotTableRenderer.OlapBrowserControl = olapBrowserControl;
						m_pivotTableRenderer.Settings = m_activePivotTableSettings;
						m_pivotTableRenderer.CellSet = null;
						// Reset internal metrics
						m_pivotTableRenderer.ResetInternalMetrics();
					}

				}

				// Update the defined names combobox
				_adxTaskPaneAnalysis.OlapBrowserControl.ExcelNames = GetExcelNameList(ExcelApp.ActiveWorkbook);
				// Update the pivot table combobox
				if (m_activePivotTableSettings != null)
				{
					adxRibbonEditBoxPivotTableName.Text = m_activePivotTableSettings.LongName;
				}
				// Update the Cube Projects combobox
				if (ConnectionIsEmbedded(m_activePivotTableSettings.ConnectionName))
				{
					string str = m_activePivotTableSettings.ConnectionName.Substring(24,
						m_activePivotTableSettings.ConnectionName.Length - 26);
					adxRibbonComboBoxCubeProjects.Text = str;
				}
			}
			// Set the chart handlers for all embedded charts
			SetChartHandlers(ExcelApp.ActiveWorkbook);
			
			UpdateRibbonCommands();
		}
		private bool WorksheetDoesExistInWorkBook(string name, Excel.Workbook workbook)
		{
			foreach (Excel.Worksheet worksheet in workbook.Worksheets)
			{
				if (worksheet.Name == name) return true;
			}
			return false;
		}
		private string CopyPivotTableSettingsForNewSheet(string guidPivotTable, PivotTableControlSettings settingToCopy,
				string newSheetName, ref List<PivotTableControlSettings> toAddList)
		{
			if (guidPivotTable == "") guidPivotTable = GenerateNewPivotTableGuidName();
			string xml = PivotTableControlSettings.GetSettigsAsString(settingToCopy);
			PivotTableControlSettings newSetting = PivotTableControlSettings.GetSettigsFromString(xml);
			newSetting.WorksheetName = newSheetName;
			newSetting.LongName = GetUniquePivotTableLongName(settingToCopy.LongName);
			newSetting.Name = GenerateNextPivotTableGuidName(guidPivotTable);
			Excel.Range rgOldTopLeft = (Excel.Range)((Excel.Worksheet)ExcelApp.ActiveSheet).Cells[settingToCopy.TopLeftCellRow + 1,
				settingToCopy.TopLeftCellColumn + 1];
			newSetting.TopLeftCellName = newSetting.Name;
			newSetting.TopLeftCellRow = rgOldTopLeft.Row - 1; // 0-based Arrays
			newSetting.TopLeftCellColumn = rgOldTopLeft.Column - 1; // 0-based Arrays	
			ExcelApp.ActiveWorkbook.Names.Add(newSetting.Name,
				"=" + rgOldTopLeft.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, false),
				false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
				Type.Missing);
			if (toAddList == null) toAddList = new List<PivotTableControlSettings>();
			toAddList.Add(newSetting);
			return newSetting.Name;
		}
		#endregion
		#region Mouse Hook
		private void InstallMouseHook()
		{
			if (!m_mouseHookInstalled)
			{
				m_mouseHook.Install();
				m_mouseHookInstalled = true;
			}
		}
		private void UninstallMouseHook()
		{
			if (m_mouseHookInstalled)
			{
				m_mouseHook.Uninstall();
				m_mouseHookInstalled = false;
			}
		}

		#endregion

		#region PivotTables

		/// <summary>
		/// Finds the pivot table that contains the active cell
		/// </summary>
		/// <returns>PivotTableControlSettings of the pivot table, or null if there is none</returns>
		private PivotTableControlSettings FindActivePivotTable()
		{
			PivotTableControlSettings aPivotTableSettings = null;
			// Get active row, column from excel
			int currentRow = ExcelApp.ActiveCell.Row;
			int currentColumn = ExcelApp.ActiveCell.Column;
			foreach (PivotTableControlSettings setting in m_pivotTableList)
			{
				if (CellIsInPivotTableRange(setting, currentRow, currentColumn)) aPivotTableSettings = setting;
			}
			return aPivotTableSettings;
		}

		/// <summary>
		/// Locates the pivot table in a certain cell
		/// </summary>
		/// <param name="setting">PivotTableControlSettings of the pivot table</param>
		/// <param name="currentRow">Current row</param>
		/// <param name="currentColumn">Current column</param>
		/// <returns>true if the pivot table lies on the specified cell</returns>
		private bool CellIsInPivotTableRange(PivotTableControlSettings setting, int currentRow, int currentColumn)
		{
			string worksheet = ((Excel._Worksheet)ExcelApp.ActiveSheet).Name;
			Excel.Range rg = null;
			Excel.Name nm = null;
			try
			{
				foreach (Excel.Name name in ((Excel._Workbook)ExcelApp.ActiveWorkbook).Names)
				{
					if (name.Name == setting.TopLeftCellName)
					{
						nm = name;
						break;
					}
				}
				if (nm != null)
				{
					rg = GetPivotTableRange(setting);
				}
			}
			catch
			{
			}
			if (rg == null) return false;

			if (setting.RowsCount == 0 && setting.ColumnsCount == 0)
			{
				if ((currentRow >= rg.Row && currentRow <= rg.Row + 18 - 1 &&
					currentColumn >= rg.Column && currentColumn <= rg.Column + 3 - 1) &&
					(((Excel._Worksheet)rg.Worksheet).Name == worksheet))
				{
					return true;
				}
			}
			else
			{
				if ((currentRow >= rg.Row && currentRow <= rg.Row + setting.RowsCount - 1 &&
					currentColumn >= rg.Column && currentColumn <= rg.Column + setting.ColumnsCount - 1) &&
					(((Excel._Worksheet)rg.Worksheet).Name == worksheet))
				{
					return true;
				}
			}
			return false;
		}

		private void SaveCurrentPivotTableSettings(PivotTableControl olapBrowserControl)
		{
			if (olapBrowserControl.Settings == null) return;
			int i = 0;
			foreach (PivotTableControlSettings setting in m_pivotTableList)
			{
				if ((olapBrowserControl.Settings.Name == setting.Name) &&
					(ExcelApp.ActiveWorkbook.Name == olapBrowserControl.WorkbookName))
				{
					PivotTableControlSettings aSetting = new PivotTableControlSettings();
					aSetting = PivotTableControlSettings.GetSettigsFromString(olapBrowserControl.SettingsString);
					m_pivotTableList[i] = aSetting;
					m_activePivotTableSettings = aSetting;
					break;
				}
				i++;
			}
		}

		#endregion

		
		#region Tasks Panes

		private void HideAllPanes()
		{
			HideReportPane();
			HideBuildCubePane();
			HideErrorList();
		}

		private void HideTutorialPane()
		{
			if (m_tutorialTaskPane != null)
			{
				m_tutorialTaskPane.Visible = false;
			}
		}

		private void ShowTutorialPane()
		{
			if (m_tutorialTaskPane != null)
			{
				m_tutorialTaskPane.Visible = true;
				m_tutorialTaskPane.Height = 165;
			}
		}

		private void HideBuildCubePane()
		{
			if (m_buildCubeTaskPane != null)
			{
				m_buildCubeTaskPane.Visible = false;
			}
		}

		private void HideReportPane()
		{
		
			CubeBrowserTaskPane _adxTaskPaneAnalysis = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl pivotTableControl = _adxTaskPaneAnalysis.OlapBrowserControl;
			if ((pivotTableControl != null) && _adxTaskPaneAnalysis.Visible)
			{
				_adxTaskPaneAnalysis.Visible = false;
			}
		}


		#endregion
		#region AddinModule
		#region New "CreateNewPivotTableReport" from PastePivotTableWizard

		private bool CreateNewPivotTableReport(Excel.Range inputRange, string connectionName, 
			InsertVisualTableDialog.eInsertVisualTableType insertVisualTableType)
		{
			CubeBrowserTaskPane _adxTaskPaneAnalysis = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl pivotControl = _adxTaskPaneAnalysis.OlapBrowserControl;
			string workbook = ExcelApp.ActiveWorkbook.Name;
			string guid = "";
			// Generate the new guid for the pivot table
			guid = GenerateNewPivotTableGuidName();
			// Get connection and default cube
			Microsoft.AnalysisServices.AdomdClient.AdomdConnection connection = 
				PivotTableRenderer.GetConnectionFromName(connectionName, m_mdConnectionList);
			string cube = "";
			if (connection.Cubes.Count == 0)
			{
				return false;
			}
			else
			{
				cube = MdSchemaBuilder.GetFirstCube(connection.Cubes);
			}
			// Create the settings object for the new report
			PivotTableControlSettings newSettings = new PivotTableControlSettings();
			ExcelApp.ActiveWorkbook.Names.Add(guid, "=" + inputRange.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, false), false,
				Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			// Set top left corner
			newSettings.TopLeftCellName = guid;
			newSettings.TopLeftCellRow = inputRange.Row - 1; // 0 based Arrays
			newSettings.TopLeftCellColumn = inputRange.Column - 1; // 0 based Arrays
			// Set the connection name
			newSettings.ConnectionName = connectionName;
			// Set the cube's name
			newSettings.CubeName = cube;
			// Set the report's name
			newSettings.Name = guid;
			// Set the report's long name (with friendly name)
			newSettings.LongName = GenerateNewPivotTableLongName();
			// Set the worksheet name
			newSettings.WorksheetName = ((Excel._Worksheet)inputRange.Worksheet).Name;
			// PTFrmular
			if (insertVisualTableType == InsertVisualTableDialog.eInsertVisualTableType.InsertPivotTable)
			{
				newSettings.ShowFilters = true;
				newSettings.ShowDrillDownIndicators = true;
			}
			// Create the xml string for the settings
			string propertysettingsString = PivotTableControlSettings.GetSettigsAsString(newSettings);
			// Add to the internal report list
			m_pivotTableList.Add(newSettings);
			// Put the settings string into the pivot table control
			pivotControl.SettingsString = propertysettingsString;
			pivotControl.Connection = MdSchemaBuilder.GetSaveConnection(connection);
			pivotControl.CubeName = cube;

			// Put the pivot table into the renderer
			m_pivotTableRenderer.OlapBrowserControl = pivotControl;
			m_pivotTableRenderer.Workbook = ExcelApp.ActiveWorkbook;
			
			return true;
		}
		private string GenerateNewPivotTableGuidName()
		{
			if (m_pivotTableList.Count == 0)
			{
				return GUID_PIVOTTABLE_NAMES + string.Format("___PivotTable{0:00000}",1);
			}
			else
			{
				string lastName = m_pivotTableList[m_pivotTableList.Count - 1].Name;
				int lastNum;
				int.TryParse(lastName.Substring(lastName.Length - 5), out lastNum);
				return GUID_PIVOTTABLE_NAMES + string.Format("___PivotTable{0:00000}", lastNum + 1);
			}
		}

		private string GenerateNextPivotTableGuidName(string lastName)
		{
			int lastNum;
			int.TryParse(lastName.Substring(lastName.Length - 5), out lastNum);
			return GUID_PIVOTTABLE_NAMES + string.Format("___PivotTable{0:00000}", lastNum + 1);
		}
		#endregion
		#endregion
	}
}
