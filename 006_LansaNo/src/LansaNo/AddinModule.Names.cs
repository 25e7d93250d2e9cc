/*
 * Keeps the add-in's report settings in step with the workbook's defined names and the page fields
 * of Excel pivot tables, and re-renders only the reports whose inputs changed.
 * UpdateDependentPivotTables compares each report's stored variables and name values with the
 * current ones and collects the reports that changed. It then rebuilds every report's variable
 * list and hands the changed reports to RefreshReportList. RefreshReportList suspends events,
 * recalculation and screen updates, reconciles the report list with the workbook names, and
 * renders each report through the shared multiple-table renderer. m_workbookNamesCount caches how
 * many marker names were seen, and the camera picture formulas in m_camaraReferences are written
 * back after rendering.
 */
using System;
using AddinExpress.XL;
using Microsoft.Win32;
using OlapControls;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.AnalysisServices.AdomdClient;
using AddinExpress.MSO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LansaNo
{
	public partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// Maps each visible defined name to its current value text from GetNameValueString; hidden
		/// names are left out.
		/// </summary>
		private Dictionary<string, string> GetExcelNameList(Excel.Workbook workbook)
		{
			Dictionary<string, string> nameList = new Dictionary<string, string>();

			foreach (Excel.Name excelName in workbook.Names)
				if (excelName.Visible)
				{
					nameList.Add(excelName.Name, GetNameValueString(excelName.Name));
				}

			return nameList;
		}

		/// <summary>
		/// Finds the reports that must be re-rendered because a page-field selection or a
		/// referenced name value differs from what the report last recorded. Only when there are no
		/// connection errors, the variable rebuild succeeds and at least one report changed does it
		/// refresh those reports.
		/// </summary>
		private void UpdateDependentPivotTables(Microsoft.Office.Interop.Excel.Workbook workbook)
		{
			CubeBrowserTaskPane taskPane = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl pivotControl = taskPane.OlapBrowserControl;

			// Snapshot of the current name values; its keys drive the name-change check further
			// down.
			Dictionary<string, string> metaDataList = this.GetExcelNameList(workbook);

			ErrorList errorList = new ErrorList();
			List<PivotTableControlSettings> updatedPivotTablesList = new List<PivotTableControlSettings>();
			try
			{
				// Page fields are checked first; the name-value check runs only when no page field
				// already marked this report.
				foreach (PivotTableControlSettings setting in this.m_pivotTableList)
				{
					AdomdConnection connection=null;
					try
					{
						// A failed lookup is recorded in errorList and leaves connection null, so
						// the report is skipped.
						connection = PivotTableRenderer.GetConnectionFromName(setting.ConnectionName, this.m_mdConnectionList);
					}
					catch (Exception ex)
					{
						HandleConnectionError(ex, errorList, setting);
					}
					if (connection != null)
					{


						bool pivotTableAdded = false;
						foreach (Excel.Worksheet worksheet in workbook.Worksheets)
						{
							// Excel's PivotTables and PivotFields collections are 1-based, hence
							// the i + 1 and j + 1 indexes.
							for (int i = 0; i < worksheet.PivotTables(Type.Missing).Count; i++)
							{
								Excel.PivotTable ExcelPivotTable = (Excel.PivotTable)worksheet.PivotTables(i + 1);
								// Only Excel pivot tables sharing this report's connection name
								// can feed its page variables.
								if (PivotTableHelper.GetConnectionName(ExcelPivotTable) != setting.ConnectionName)
									continue;

								for (int j = 0; j < ExcelPivotTable.PivotFields(Type.Missing).Count; j++)
								{
									Excel.PivotField ExcelPivotField = (Excel.PivotField)ExcelPivotTable.PivotFields(j + 1);
									if (ExcelPivotField.Orientation == Excel.XlPivotFieldOrientation.xlPageField)
									{
										string currentPageName = "";
										try
										{
											// Reading CurrentPageName can throw; the empty result
											// then falls back to the field's default member.
											currentPageName = ExcelPivotField.CurrentPageName;
										}
										catch { }
										if (currentPageName == "")
										{
											ListBuilder listBuilder = new ListBuilder();
											listBuilder.Connection = connection;
											currentPageName = listBuilder.GetDefaultMember(setting.CubeName, ExcelPivotField.CubeField.Name);
										}

										MdMember pageMember = MdxHelper.CreateMdMemberFromName(connection, setting.CubeName, currentPageName);

										// Variable key built from the hierarchy, sheet and pivot
										// table, e.g. "[Date].[Year]" on Sheet1 with PivotTable1
										// gives "[Date].[Year].[Sheet1].[PivotTable1]".
										string substVar = pageMember.HierarchyUniqueName + ".[" + worksheet.Name + "].[" + ExcelPivotTable.Name + "]";
										string mdxPagetMember = setting.PivotTableVariables.GetSubstVariableMemberUniqueName(substVar);

										// A change is detected only when the variable was recorded
										// earlier and its stored member differs from the page
										// member now shown.
										if (setting.PivotTableVariables.FindVariableMember(substVar) && mdxPagetMember != pageMember.UniqueName)
										{
											bool alreadySelected = false;
											foreach (PivotTableControlSettings updatedSetting in updatedPivotTablesList)
											{
												if (updatedSetting.Name == setting.Name)
												{
													alreadySelected = true;
													break;
												}
											}

											bool pageMemberFound = false;
											// The report depends on the variable only if some axis
											// uses it as its first selected member, its first
											// member function, or inside a filter, sort or
											// top-count expression.
											List<MemberBrowserSettings>[] settingsList = { setting.FilterSettings, setting.ColumnSettings, setting.RowSettings, setting.ColorSettings, setting.CategoriesSettings };
											foreach (List<MemberBrowserSettings> settings in settingsList)
												foreach (MemberBrowserSettings memberSetting in settings)
												{
													if ((memberSetting.SelectedMembers.Count > 0 && memberSetting.SelectedMembers[0].UniqueName == substVar)
														|| (memberSetting.SelectedMemberFunctions.Count > 0 && memberSetting.SelectedMemberFunctions[0].Member.UniqueName == substVar)
														|| (memberSetting.FilterByExpression.Contains(substVar) || memberSetting.SortByExpression.Contains(substVar) || memberSetting.TopCountByExpression.Contains(substVar))
														)

													{
														pageMemberFound = true;
														break;
													}
												}
											// The report is added at most once; the break and the
											// pivotTableAdded checks below leave the field, table
											// and sheet loops.
											if (!alreadySelected && pageMemberFound)
											{
												updatedPivotTablesList.Add(setting);
												pivotTableAdded = true;
												break;
											}
										}
									}
								}
								if (pivotTableAdded)
									break;
							}
							if (pivotTableAdded)
								break;
						}
						// Example: name Region was recorded as "\"North\"" and now evaluates to
						// "\"South\""; the report is added only if its MDX contains "<Region>".
						if (!pivotTableAdded)
						{
							string mdx = setting.GenerateMDX();
							foreach (string excelname in metaDataList.Keys)
							{
								string value = GetNameValueString(excelname);


								if ((setting.PivotTableVariables.ExcelNameList.ContainsKey(excelname) && setting.PivotTableVariables.ExcelNameList[excelname] != value)
									&& mdx.Contains("<" + excelname + ">"))
								{
									updatedPivotTablesList.Add(setting);
									break;
								}

							}
						}
					}

				}
			}
			catch (Exception ex)
			{
				 
			}

			if(errorList.ErrorCount>0)
			{
				ShowErrorList(errorList);
			}

			// Because of short-circuiting, the variable lists are rebuilt only when no connection
			// error occurred, and they are rebuilt even when no report changed.
			if (errorList.ErrorCount > 0 || !SetVariableListOfAllPivotTables(workbook) || updatedPivotTablesList.Count == 0)
			{
				return;
			}

			

			// Clearing WorkbookName makes the next SetActivePivotTable rebind the browser control.
			this.ResetActivePivottable();
			this.SaveCurrentPivotTableSettings(pivotControl);
			RefreshReportList(updatedPivotTablesList);

		}






		/// <summary>
		/// Renders the given reports one after another with events, calculation and screen updates
		/// suspended, then restores the application state and re-selects the active report.
		/// </summary>
		private void RefreshReportList(List<PivotTableControlSettings> updatetPivotTablesList)
		{

			// The report pane is hidden during rendering; the user's pane preference is restored
			// in the finally block.
			bool oldShowReportPane = this.m_workbookSettings.ShowReportPane;
			this.m_workbookSettings.ShowReportPane = false;
			this.HideReportPane();

			this.ExcelApp.EnableEvents = false;
			// The calculation mode is saved so the finally block can restore exactly what the user
			// had.
			Excel.XlCalculation calculationMode = ExcelApp.Calculation;
			ExcelApp.Calculation = Excel.XlCalculation.xlCalculationManual;

			ErrorList errorList = new ErrorList();

			try
			{
				// Camera errors are shown but do not stop the refresh.
				if (!RemoveCameraReferences(errorList))
				{
					ShowErrorList(errorList);
				}

				ExcelApp.ScreenUpdating = false;
				ExcelApp.EnableEvents = false;
				this.m_pivotMultipleTableRenderer.RemeberCellAddress();
				// Reconciles the report list with the workbook names before rendering, so copied
				// or deleted sheets are accounted for.
				ValidateAndUpdatePivotTablesList();

				foreach(PivotTableControlSettings setting in updatetPivotTablesList)
				{
					AdomdConnection connection=null;
					try
					{
						connection = PivotTableRenderer.GetConnectionFromName(setting.ConnectionName, this.m_mdConnectionList);
					}
					catch (Exception ex)
					{
						this.HandleConnectionError(ex, errorList, setting);
					}

					// Connection errors are collected and shown only after the application state
					// is restored.
					if (connection == null)
							continue;

					this.m_pivotMultipleTableRenderer.Settings = setting;
					this.m_activePivotTableSettings = setting;
					// Each report's generated MDX has its variables substituted before execution.
					this.m_pivotMultipleTableRenderer.QueryExecutor.MDX = m_pivotMultipleTableRenderer.Settings.PivotTableVariables.SubstVariables(m_pivotMultipleTableRenderer.Settings.GenerateMDX());
					this.m_pivotMultipleTableRenderer.QueryExecutor.Connection = MdSchemaBuilder.GetSaveConnection(connection);
					this.m_pivotMultipleTableRenderer.Workbook = this.ExcelApp.ActiveWorkbook;
					this.m_pivotMultipleTableRenderer.ResetInternalMetrics();
					this.m_pivotMultipleTableRenderer.QueryExecutor.RunAndDisplay();
				}
			
			

				// Workbook data is saved only when every render completed without an exception;
				// the finally block runs either way.
				SaveWorkbookData();
			}
			finally
			{
				this.ResetCameraReferences();
			

				ExcelApp.ScreenUpdating = true;
				ExcelApp.EnableEvents = true;
				ExcelApp.Calculation = calculationMode;
				this.m_workbookSettings.ShowReportPane = oldShowReportPane;
			}

			if (errorList.ErrorCount > 0)
			{
				ShowErrorList(errorList);
			}
			SetActivePivotTable();
			UpdateRibbonCommands();
		}

		

		/// <summary>
		/// Returns true when the report list changed. Invalid reports are dropped, and reports
		/// whose anchor name was moved to another sheet get that sheet recorded. When an anchor
		/// name appears again as sheet-scoped names, for example after a worksheet copy, each of
		/// those names gets its own copied settings and is then deleted.
		/// </summary>
		private bool ValidateAndUpdatePivotTablesList()
		{
			bool invalidPivotTableListDetected = false;
			int pivotTableNamesCount = GetPivotTableNamesCount();

			if (DeleteInvalidPivotTablesNamesAndItsSettings())
			{
				invalidPivotTableListDetected = true;
			}

			// An unchanged count of marker names means no sheet was copied, so the duplicate scan
			// is skipped and the cached count stays as it is.
			if (pivotTableNamesCount == this.m_workbookNamesCount)
				return invalidPivotTableListDetected; // There are no new Pivot tables.

			List<PivotTableControlSettings> newSettings = null;

			List<Excel.Name> pivotTableNamesFound = new List<Excel.Name>();

			// Despite its name, this holds the last generated report name. For example, the first
			// copy gets the next number after the last report, say 00004, and a second copy gets
			// 00005.
			string currentWorksheetName = "";
			foreach (PivotTableControlSettings setting in this.m_pivotTableList)
			{
				List<Excel.Name> namesFound = FindNames(ExcelApp.ActiveWorkbook, setting.TopLeftCellName);
				Excel.Range r = GetPivotTableRange(setting);

				if (namesFound.Count == 1)
				{
					if (r.Worksheet.Name != setting.WorksheetName)
					{
						setting.WorksheetName = r.Worksheet.Name;
						invalidPivotTableListDetected = true;
					}
				}
				else
				{
					if (namesFound.Count > 1)
					{
						invalidPivotTableListDetected = true;

						foreach (Excel.Name name in namesFound)
						{
							// Only sheet-scoped names carry "Sheet!" in Name; quotes are trimmed,
							// so "'My Sheet'!X" yields "My Sheet".
							if (name.Name.Contains("!"))
							{
								string[] streetAddress = name.Name.Split('!');
								string worksheetName = streetAddress[0].Trim('\'');
								currentWorksheetName = CopyPivotTableSettingsForNewSheet(currentWorksheetName, setting, worksheetName, ref newSettings);
								pivotTableNamesFound.Add(name);
							}
						}
					}
				}
			}

			// Additions are deferred because m_pivotTableList is being enumerated above.
			if (newSettings != null)
			{
				foreach (PivotTableControlSettings setting in newSettings)
				{
					this.m_pivotTableList.Add(setting);
				}
			}
			// Deleting the sheet-scoped copies leaves only the workbook-level name for the
			// original report.
			foreach (Excel.Name name in pivotTableNamesFound)
			{
				name.Delete();
			}

			this.m_workbookNamesCount = pivotTableNamesCount;
			
			return invalidPivotTableListDetected;
		}



		/// <summary>
		/// Removes settings whose anchor name is missing or no longer evaluates to a range,
		/// deleting any such name too. Removal is deferred until after enumeration, and the method
		/// returns true if anything was removed.
		/// </summary>
		private bool DeleteInvalidPivotTablesNamesAndItsSettings()
		{


			bool nameDeleted = false;
			List<PivotTableControlSettings> deletedSettings = new List<PivotTableControlSettings>();
			List<Excel.Name> deletedNames = new List<Excel.Name>();
			foreach (PivotTableControlSettings setting in this.m_pivotTableList)
			{
				Excel.Name nameFound;
				if (!PivotTableNameIsValid(setting, out nameFound))
				{
					if(nameFound!=null)
						deletedNames.Add(nameFound);
					deletedSettings.Add(setting);
				}
			}
			foreach (PivotTableControlSettings setting in deletedSettings)
			{
				nameDeleted = true;
				this.m_pivotTableList.Remove(setting);
			}
			foreach (Excel.Name name in deletedNames)
			{
				nameDeleted = true;
				name.Delete();
			}

			return nameDeleted;
		}

		/// <summary>
		/// Counts the workbook names that contain the pivot-table name marker; this count is
		/// compared with m_workbookNamesCount.
		/// </summary>
		private int GetPivotTableNamesCount()
		{
			int pivotTableNamesCount = 0;
			foreach (Excel.Name xlName in this.ExcelApp.ActiveWorkbook.Names)
			{
				if (xlName.Name.Contains(GUID_PIVOTTABLE_NAMES))
				{
					pivotTableNamesCount++;
				}
			}
			return pivotTableNamesCount;
		}

		/// <summary>
		/// Valid only when a name equal to TopLeftCellName exists and Evaluate turns it into a
		/// range; any exception leaves r null, which yields false.
		/// </summary>
		private bool PivotTableNameIsValid(PivotTableControlSettings setting, out Excel.Name nameFound)
		{
			Excel.Range r = null;
			nameFound = null;

			try
			{
				foreach (Excel.Name xlName in this.ExcelApp.ActiveWorkbook.Names)
				{
					if (xlName.Name == setting.TopLeftCellName)
					{
						nameFound = xlName;
						break;
					}
				}
				if (nameFound != null)
				{
					r = (Excel.Range)this.ExcelApp.Evaluate(setting.TopLeftCellName);
				}
			}
			catch { }

			if (nameFound == null || r == null)
				return false;
			else
				return true;

		}

		/// <summary>
		/// Matches either the whole name or the part after "!", so "X" and "Sheet2!X" both match
		/// "X". Returns null if enumerating the names throws.
		/// </summary>
		private List<Excel.Name> FindNames(Excel.Workbook workbook, string nameName)
		{
			List<Excel.Name> namesFound = new List<Excel.Name>();
			try
			{
				foreach (Excel.Name xlName in workbook.Names)
				{
					string[] streetAddress = xlName.Name.Split('!');
					if (streetAddress.Length > 1)
					{
						if (streetAddress[1] == nameName)
						{
							namesFound.Add(xlName);
						}
					}
					else
					{
						if (xlName.Name == nameName)
						{
							namesFound.Add(xlName);
						}
					}
				}
			}
			catch
			{
				return null;
			}

			return namesFound;
		}

		private void DumpAllPivotTables()
		{
			foreach (PivotTableControlSettings setting in this.m_pivotTableList)
			{


				System.Diagnostics.Debug.Print("[{0}]\t[{1}]\t[{2}]\t[{3}]\tRow[{4}]\tCol[{5}]", setting.Name, setting.LongName, setting.WorksheetName, setting.TopLeftCellName,
					setting.TopLeftCellRow, setting.TopLeftCellColumn);
			}
		}

		/// <summary>
		/// Rebuilds every report's variables from scratch. All lists are cleared first; then each
		/// name whose text appears anywhere in the report's MDX is recorded with its current value,
		/// and a variable member is added for each page field of Excel pivot tables on the same
		/// connection. Returns true when no connection error occurred.
		/// </summary>
		private bool SetVariableListOfAllPivotTables(Excel.Workbook workbook)
		{

			CubeBrowserTaskPane taskPane = (CubeBrowserTaskPane)this.adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			PivotTableControl pivotControl = taskPane.OlapBrowserControl;

			Dictionary<string, string> metaDataList = this.GetExcelNameList(workbook);

			ErrorList errorList = new ErrorList();

			foreach (PivotTableControlSettings setting in this.m_pivotTableList)
			{
				setting.PivotTableVariables.ClearVariableMembers();
				setting.PivotTableVariables.ClearExcelNameList();
			}

			foreach (PivotTableControlSettings setting in this.m_pivotTableList)
			{
				string mdx = setting.GenerateMDX();
				foreach (string name in metaDataList.Keys)
				{
					if (mdx.Contains(name))
					{
						setting.PivotTableVariables.AddExcelName(name, metaDataList[name]);
					}
				}

				AdomdConnection connection=null;
				try
				{
					connection = PivotTableRenderer.GetConnectionFromName(setting.ConnectionName, this.m_mdConnectionList);
				}
				catch (Exception ex)
				{
					HandleConnectionError(ex, errorList, setting);
				}
				if (connection != null)
				{
					foreach (Excel.Worksheet worksheet in workbook.Worksheets)
					{
						for (int i = 0; i < worksheet.PivotTables(Type.Missing).Count; i++)
						{
							Excel.PivotTable ExcelPivotTable = (Excel.PivotTable)worksheet.PivotTables(i + 1);
							if (PivotTableHelper.GetConnectionName(ExcelPivotTable) != setting.ConnectionName)
								continue;

							for (int j = 0; j < ExcelPivotTable.PivotFields(Type.Missing).Count; j++)
							{
								Excel.PivotField ExcelPivotField = (Excel.PivotField)ExcelPivotTable.PivotFields(j + 1);
								if (ExcelPivotField.Orientation == Excel.XlPivotFieldOrientation.xlPageField)
								{
									string currentPageName = "";
									try
									{
										currentPageName = ExcelPivotField.CurrentPageName;
									}
									catch { }

									MdMember pageMember = null;
									if (connection != null)
									{
										pageMember = MdxHelper.CreateMdMemberFromName(PivotTableRenderer.GetConnectionFromName(setting.ConnectionName, this.m_mdConnectionList), setting.CubeName, currentPageName);
									}
									// Unlike UpdateDependentPivotTables, there is no
									// default-member fallback: page fields with an unreadable or
									// empty selection add no variable.
									if (pageMember != null && ExcelPivotField.Orientation == Excel.XlPivotFieldOrientation.xlPageField && currentPageName != "")
									{
										string substVar = pageMember.HierarchyUniqueName + ".[" + worksheet.Name + "].[" + ExcelPivotTable.Name + "]";
										// Caption of the variable member, e.g. "Sheet1!PivotTable1
										// [2020]".
										string postfix = worksheet.Name + "!" + ExcelPivotTable.Name + " [" + pageMember.Caption + "]";

										MdMember mdMember = new MdMember(setting.CubeName, pageMember.DimensionUniqueName, pageMember.HierarchyUniqueName, "", 0, substVar,
											postfix, "", 0, "", false, postfix);


										setting.PivotTableVariables.AddVariableMember(mdMember, pageMember);
									}
								}
							}
						}
					}
				}
			}

			if (errorList.ErrorCount > 0)
			{
				ShowErrorList(errorList);
			}

			return errorList.ErrorCount == 0;
		}


		/// <summary>
		/// Embedded connections report a missing cube and open the build pane; otherwise the
		/// exception message, or a generic text when ex is null, is recorded. The fields are joined
		/// with "|".
		/// </summary>
		private void HandleConnectionError(Exception ex, ErrorList errorList, PivotTableControlSettings pivotTableSetting)
		{
			if (ConnectionIsEmbedded(pivotTableSetting.ConnectionName))
			{
				errorList.AddError("Cube file does not exist.|" + pivotTableSetting.LongName + "|-1", "You have to build the cube. To build the cube select Cube > Build in the MeldeTra Dimensions Ribbon tab.");
				ShowBuildCubePane();
			}
			else
			{
				if (ex == null)
				{
					errorList.AddError("Connection Error|" + pivotTableSetting.LongName + "|-1", "To correct the error edit the VisualTable settings.");
				}
				else
				{
					errorList.AddError(ex.Message + "|" + pivotTableSetting.LongName + "|-1", "To correct the error edit the VisualTable settings.");
				}
			}
		}

		/// <summary>
		/// Writes the names whose "&lt;name&gt;" placeholder is missing from a report's MDX as
		/// "=name" formulas into column A of a very hidden sheet, starting at row 1. A name is
		/// listed once for each report that lacks it, so repeats are possible.
		/// </summary>
		private void UpdateNamesTracker()
		{
			ExcelApp.ScreenUpdating = false;
			ExcelApp.EnableEvents = false;
			Excel.XlCalculation calculationMode = ExcelApp.Calculation;
			ExcelApp.Calculation = Excel.XlCalculation.xlCalculationManual;

			// Compose the List with outdated Names.
			List<string> removedNameList = new List<string>();
			Dictionary<string, string> metaDataList = this.GetExcelNameList(ExcelApp.ActiveWorkbook);
			foreach (PivotTableControlSettings setting in this.m_pivotTableList)
			{
				string mdx = setting.GenerateMDX();
				foreach (string excelname in metaDataList.Keys)
				{
					if (!mdx.Contains("<" + excelname + ">"))
					{
						removedNameList.Add(excelname);
					}
				}
			}

			// Update the List if there are any outdated Names.
			if (removedNameList.Count > 0)
			{
				Excel.Workbook workbook = this.ExcelApp.ActiveWorkbook;
				Excel.Worksheet sheet = null;
				try
				{
					// The Sheets indexer throws when the sheet is absent; the sheet is then
					// created and made very hidden.
					sheet = (Excel.Worksheet)workbook.Sheets["E0A1F9647C914BDC8ABE999B6CD30A4"];
				}
				catch  { }
				if (sheet == null)
				{
					sheet = (Excel.Worksheet)workbook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
					sheet.Name = "E0A1F9647C914BDC8ABE999B6CD30A4";
					sheet.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
				}
				
				// If exist remove old data.
				sheet.Range[sheet.Cells[1, 1], sheet.Cells[65536, 1]].Clear();
				int i = 1;
				foreach(string excelName in removedNameList)
				{
					((Excel.Range)sheet.Cells[i, 1]).Formula = "=" + excelName;
					i++;
				}
			}

			ExcelApp.ScreenUpdating = true;
			ExcelApp.EnableEvents = true;
			ExcelApp.Calculation = calculationMode;
		}

		/// <summary>
		/// Turns a name's value into comparable text: a string "North" becomes "\"North\"" and a
		/// number 42 becomes "42". Multi-cell ranges, errors, other types and failed evaluation
		/// yield "".
		/// </summary>
		private string GetNameValueString(string excelName)
		{
			object value = null;
			try
			{
				value = this.ExcelApp.Evaluate(excelName);
			}
			catch { }

			if (value == null)
				return "";
			
			if(value is Excel.Range)
			{
				value = (value as Excel.Range).Value;
			}

			if (value is string)
			{
				return "\"" + (value as string) + "\"";
			}
			else
			{
				if (value is double)
				{
					return ((double)(value)).ToString();
				}
				else
					return "";
			}
		}

		/// <summary>
		/// Writes the saved formula back to each camera picture, using keys of the form
		/// "workbook/sheet/picture". A failing entry is skipped, and the dictionary and its flag
		/// are cleared afterwards.
		/// </summary>
		private void ResetCameraReferences()
		{
			foreach (KeyValuePair<string, string> cameraString in this.m_camaraReferences)
			{
				try
				{
					string[] temp = cameraString.Key.Split('/');

					Excel.Workbook workbook = this.ExcelApp.Workbooks[temp[0]];
					Excel.Worksheet workSheet = (Excel.Worksheet)workbook.Worksheets[temp[1]];
					Excel.Picture picture = (Excel.Picture)workSheet.Pictures(temp[2]);
					picture.Formula = cameraString.Value;
				}
				catch (Exception) { }
			}
			this.m_camaraReferencesAreDeleted = false;
			this.m_camaraReferences.Clear();
		}
	}
}
