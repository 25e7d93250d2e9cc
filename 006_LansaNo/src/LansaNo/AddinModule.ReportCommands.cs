/*
 * Runs the ribbon and menu commands that edit, format, convert and refresh the OLAP reports
 * rendered in Excel sheets, plus the tutorial start-up timer and the cleanup of linked pictures.
 * Most commands take the OlapBrowserControl from the CubeBrowserTaskPane held in the first task
 * pane item, open a dialog or call m_pivotTableRenderer, and call CmdRefreshReport only when
 * something changed. State shared across commands includes m_pivotTableRenderer,
 * m_activePivotTableSettings, m_pivotTableList, m_mdConnectionList and the m_disableExcelEvents
 * flag, which is raised around workbook writes. Cell-based commands first check for a Range
 * selection and valid settings and connection, then bring the renderer's metrics up to date before
 * acting. Formula conversion chains these steps: write connections, render as formulas, drop the
 * report from the list, unlink picture formulas, save, then restore HTML rendering.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using System.Windows.Forms;


using AddinExpress.MSO;
using AddinExpress.XL;

using ButtonControls;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

using Microsoft.AnalysisServices.AdomdClient;

using MeldeTra.Tools;
using OlapControls;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace LansaNo
{
	/// <summary>
	///   Add-in Express Add-in Module
	/// </summary>
	public partial class AddinModule : AddinExpress.MSO.ADXAddinModule 
	{
		////*****************************************************************************
		private bool RemoveCameraReferences(ErrorList errorList)
		{
			// Emptied first so the map holds only pictures found in this scan, across every open
			// workbook.
			m_camaraReferences.Clear();
			// result turns true as soon as any error is recorded; the method returns its negation,
			// so true means no errors.
			bool result = false;

			// First pass only reads: it records the formula of each picture that has one and
			// checks for duplicate keys, changing nothing in the workbooks.
			foreach (Workbook workbook in this.ExcelApp.Workbooks)
			{
				foreach (Worksheet worksheet in workbook.Worksheets)
				{
					foreach (Shape shape in worksheet.Shapes)
					{
						// Only picture shapes are examined; a picture without a formula is skipped
						// further down.
						if (shape.Type == Office.MsoShapeType.msoPicture)
						{
							Picture p = null;
							string formula = "";
							string name = "";
							try
							{
								// Failures while reading the picture are swallowed here; p stays
								// null or formula stays empty, so the shape is simply skipped
								// instead of being reported.
								try
								{
									p = (Picture)worksheet.Pictures(shape.Name);
									formula = p.Formula;
									// Drops a single trailing space, e.g. "=Sheet1!$A$1 " becomes
									// "=Sheet1!$A$1"; only one space is removed.
									if ( formula.EndsWith(" ") )
										formula = formula.Substring(0,formula.Length-1);											
									name = p.Name;
								}
								catch
								{
								}
								
								if ( p != null && formula != "" )
								{
									// Camera' name are unique.So, if there are two cameras named by the same name in the same spreadsheet validation fails
									string key = workbook.Name + "/" + worksheet.Name + "/" + name;
									// Key example: workbook "Book1.xlsx", sheet "Sheet1", picture
									// "Picture 3" gives "Book1.xlsx/Sheet1/Picture 3"; the first
									// picture with a key keeps its formula in the map.
									if ( !m_camaraReferences.ContainsKey(key) )
									{
										m_camaraReferences.Add(key, formula);
									}
									else
									{
										// The message carries the sheet name and -1 separated by
										// '|', the same shape used for the other errors here;
										// setting result also cancels the second pass.
										errorList.AddError( String.Format("Duplicated picture name '{0}' in '{1}'.|{1}|-1",name, worksheet.Name), "To avoid slow workbook calculations remove or rename the picture object." );
										result = true;
									}
								}
							}
							catch(Exception ex)
							{
								// Any other failure for this shape is recorded against the sheet,
								// and the scan goes on with the next shape.
								errorList.AddError(ex.Message + "|" + worksheet.Name + "|-1","Edit the workbook to correct the problem.");

								result = true;
							}
						}
					}					
				}
			}

			// Second pass runs only when the first found no error at all, so pictures are either
			// all unlinked or none are.
			if ( !result )
			{
				foreach (Workbook workbook in this.ExcelApp.Workbooks)
				{
					foreach (Worksheet worksheet in workbook.Worksheets)
					{
						foreach (Shape shape in worksheet.Shapes)
						{
							if (shape.Type == Office.MsoShapeType.msoPicture)
							{
								try
								{
									Picture p = null;
									string formula = "";
									string name = "";
									try
									{
										p = (Picture)worksheet.Pictures(shape.Name);
										formula = p.Formula;
										if ( formula.EndsWith(" ") )
											formula = formula.Substring(0,formula.Length-1);											
										name = p.Name;
									}
									catch
									{
									}
									
									if ( p != null && formula != "" )
									{
										// Blanking the formula unlinks the picture from its source
										// cells; the old formula survives only in
										// m_camaraReferences.
										p.Formula = "";
									}
								}
								catch(Exception ex)
								{
									errorList.AddError(ex.Message + "|" + worksheet.Name + "|-1","Edit the workbook to correct the problem.");

									result = true;
								}
							}
						}					
					}
				}
			}
			// Set whether or not the second pass ran, so it marks that the scan happened rather
			// than that formulas were cleared.
			m_camaraReferencesAreDeleted = true;
			
			// True only when neither pass recorded an error.
			return !result;
		}		

		/// <summary>
		/// Timer handler that finishes tutorial pane set-up once: the timer is stopped first so it
		/// fires a single time per Start.
		/// </summary>
		private void timerExecuteTotorialCommand_Tick(object sender, System.EventArgs e)
		{
			using ( ExcelUILanguageHelper excelHelper = new ExcelUILanguageHelper() )
			{
				this.timerExecuteTotorialCommand.Stop();

				if ( this.m_tutorialTaskPane != null )
				{
					// Hooks the pane's command event and tells it the Excel version before it is
					// shown; both are skipped when no pane exists, but the show or hide below
					// still runs.
					this.m_tutorialTaskPane.ExecuteTutorialCommandEvent += new TutorialTaskPane.ExecuteTutorialCommandDelegate(m_tutorialTaskPane_ExecuteTutorialCommandEvent);
					this.m_tutorialTaskPane.ExcelVersion = this.GetExcelVersion();
				}
				
				// The user setting alone decides whether the tutorial pane opens on this tick.
				if ( LansaNo.Properties.Settings.Default.ShowTutorialScreen )
					this.ShowTutorialPane();
				else
					this.HideTutorialPane();
			}
		}
		
		#region Commands

		///////////////////////////////////////////////////////////////////////////////
		private void CmdSelectMembers()
		{
			// The cast assumes the first task pane item holds a CubeBrowserTaskPane; any other
			// instance makes it throw.
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;

			Member member = null;
			MemberBrowserSettings browserSettings = null;

			// A filter cell edits the filter's settings; otherwise an active member on an axis is
			// required and the command quietly does nothing without one.
			if ( m_pivotTableRenderer.IsInFilter() )
			{
				browserSettings = m_pivotTableRenderer.GetActiveSettingsOnFilter();
			}
			else
			{
				if ( !m_pivotTableRenderer.GetActiveMemberOnAxis(out member, out browserSettings) )
					return;
			}
			
			// The dialog may replace browserSettings through ref; the report is refreshed only
			// when it reports a change.
			if ( pivotTableControl.ShowMemberBrowserDialog(ref browserSettings, null) )
			{
				CmdRefreshReport();
			}
		}
		
		////////////////////////////////////////////////////
		private void CmdSelectCategoriesMembers()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;

			MemberBrowserSettings browserSettings = null;
			
			// Edits the first ColorSettings entry, anchored to the color list box button; nothing
			// happens when ColorSettings is empty.
			if ( pivotTableControl.Settings.ColorSettings.Count > 0 )
			{
				browserSettings = (MemberBrowserSettings)pivotTableControl.Settings.ColorSettings[0];
			
				if ( pivotTableControl.ShowMemberBrowserDialog(ref browserSettings, pivotTableControl.buttonListBoxColor) )
				{
					CmdRefreshReport();
				}
			}
		}

		/////////////////////////////////////////////////
		private void CmdSelectSeriesMembers()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			
			MemberBrowserSettings browserSettings = null;
			
			// Edits the first CategoriesSettings entry, anchored to the categories list box
			// button; nothing happens when that list is empty.
			if ( pivotTableControl.Settings.CategoriesSettings.Count > 0 )
			{
				browserSettings = (MemberBrowserSettings)pivotTableControl.Settings.CategoriesSettings[0];
			
				if ( pivotTableControl.ShowMemberBrowserDialog(ref browserSettings, pivotTableControl.buttonListBoxCategories) )
				{
					CmdRefreshReport();
				}
			}
		}

		////////////////////////////////////////////////////////
		private void CmdSetAsMeasureAxis()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			
			Member member = null;
			MemberBrowserSettings browserSettings = null;
			
			// Needs an active axis member to know which hierarchy the cell belongs to; returns
			// without change otherwise.
			if ( !m_pivotTableRenderer.GetActiveMemberOnAxis(out member, out browserSettings) )
				return;

			// With the menu item checked and the current value not "[Measures]", the value becomes
			// "[Measures]"; in every other case, including checked while already "[Measures]", it
			// becomes the active hierarchy's unique name, e.g. "[Date].[Year]".
			if ( this.setAsMeasureAxisToolStripMenuItem.Checked && pivotTableControl.Settings.HierachyWithoutCommonScale != "[Measures]" )
			{
				pivotTableControl.Settings.HierachyWithoutCommonScale = "[Measures]";
			}
			else
			{
				pivotTableControl.Settings.HierachyWithoutCommonScale = browserSettings.Hierarchy.UniqueName;
			}

			CmdRefreshReport();
		}	

		///////////////////////////////////////
		private void CmdExcludeMembers()
		{
			// Only a cell range selection can name members; shapes or charts selected end the
			// command silently.
			if ( !(ExcelApp.Selection is Excel.Range) )
				return;

			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;
			
			// Run before reading the selection so the renderer works from a current cellset when
			// positions are mapped to members.
			this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

			List<OlapControls.PivotTableRenderer.CellPos> positions = new List<OlapControls.PivotTableRenderer.CellPos>();

			int i = 0;
			bool exceed = false;
			foreach ( Range range in (Excel.Range)ExcelApp.Selection )
			{
				OlapControls.PivotTableRenderer.CellPos pos = new OlapControls.PivotTableRenderer.CellPos();

				// Excel rows and columns start at 1 while CellPos starts at 0: cell B3 becomes Row
				// 2, Column 1.
				pos.Row		= range.Row-1;
				pos.Column	= range.Column-1;

				positions.Add(pos);

				i++;
				// The count is checked after adding, so 100 cells pass and the 101st sets exceed;
				// the whole command is then abandoned and nothing is excluded.
				if ( i > 100 )
				{
					exceed = true;
					break;
				}
			}

			if ( exceed )
			{
				this.ShowErrorMessageBox("<span style='font-weight:bold;'>Exclude Members Error</span><br/>Too many members selected.<br/>You can only exclude up to 100 members.","Exclude Members Error");
				return;
			}

			// Positions go to the renderer in one call, then the report is redrawn to show the
			// result.
			this.m_pivotTableRenderer.ExcludeMembers(positions);

			this.CmdRefreshReport();
		}


		///////////////////////////////////////////////////////////////////////////////
		private void CmdInsertFilter()
		{
			SheetConnectionsDialog dlg = new SheetConnectionsDialog();

			dlg.EmbeddedCubeProjectListUniqueNames	= this.m_embeddedCubeProjectListUniqueNames;
			dlg.MdConnectionList					= this.m_mdConnectionList;
			dlg.PivotTableList						= this.m_pivotTableList;

			if ( dlg.ShowDialog() == DialogResult.OK && dlg.SelectedConnectionIndex != -1 )
			{				
				this.FixCubeFilesPathsForEmbeddedCubeProjects();
				this.RenameConnections(dlg.RenameLists);
				
				// Looked up after RenameConnections, so the connection's Name already reflects any
				// rename made in the dialog.
				MDConnection mdConnection = (MDConnection)this.m_mdConnectionList[dlg.SelectedConnectionIndex];
				
				// The flag stays raised only while the connections are written to the active
				// workbook.
				this.m_disableExcelEvents = true;				
				this.WriteWorkbookConnectionsToWorkbook(this.ExcelApp.ActiveWorkbook);
				this.m_disableExcelEvents = false;

				// The filter is inserted only after the connection list has been saved into the
				// workbook.
				this.InsertFilter(mdConnection.Name);			
			}
		}

		///////////////////////////////////
		private void CmdKeepMembers()
		{
			if ( !(ExcelApp.Selection is Excel.Range) )
				return;

			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;
			
			this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();

			List<OlapControls.PivotTableRenderer.CellPos> positions = new List<OlapControls.PivotTableRenderer.CellPos>();

			int i = 0;
			bool exceed = false;
			foreach ( Range range in (Excel.Range)ExcelApp.Selection )
			{
				OlapControls.PivotTableRenderer.CellPos pos = new OlapControls.PivotTableRenderer.CellPos();

				pos.Row		= range.Row-1;
				pos.Column	= range.Column-1;

				positions.Add(pos);

				i++;
				// Same limit as excluding: 100 cells are accepted and a 101st aborts the command
				// before any member is kept.
				if ( i > 100 )
				{
					exceed = true;
					break;
				}
			}

			if ( exceed )
			{
				this.ShowErrorMessageBox("<span style='font-weight:bold;'>Keep Members Error</span><br/>Too many members selected.<br/>You can only keep up to 100 members.","Keep Members Error");
				return;
			}

			this.m_pivotTableRenderer.KeepMembers(positions);

			this.CmdRefreshReport();
		}

		/////////////////////////////////////
		private void CmdSortAscending()
		{
			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;
			
			this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();
			// true sorts ascending; CmdSortDescending passes false.
			this.m_pivotTableRenderer.Sort(true);
			CmdRefreshReport();
		}

		/////////////////////////////////////////
		private void CmdSortDescending()
		{
			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;
			
			this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();
			this.m_pivotTableRenderer.Sort(false);
			CmdRefreshReport();
		}

		//////////////////////////////////////////////////////////////////////////////////////
		private void CmdShowMemberCaptionWithFullPath(bool enabled)
		{			
			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;
			
			this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();
			// enabled switches caption display between the full member path and the plain caption
			// before the report is redrawn.
			this.m_pivotTableRenderer.ShowMemberCaptionWithFullPath(enabled);
			CmdRefreshReport();
		}

		///////////////////////////////////////
		private void CmdClearSort()
		{
			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;

			this.RecalculateMetricsIfCellsetIsEmptyOrPositionhasChanged();
			this.m_pivotTableRenderer.ClearSort();
			CmdRefreshReport();
		}

		///////////////////////////////////
		private void CmdChartDefaults()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			// The dialog's result is not checked and no refresh follows, so chart defaults do not
			// affect the current report here.
			OlapControls.ChartDefaultsDialog chartDefaultsDialog = new OlapControls.ChartDefaultsDialog();
			
			chartDefaultsDialog.ShowDialog();
		}

		/////////////////////////////////////////////
		private void CmdFormatFormatHorizontalAxis()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;

			AxisSettings axisSettings = null;
			AxisScaleSettings axisScaleSettings = null;
			
			// Both settings objects are filled through ref; the scale settings are chosen for the
			// measure of the active cell.
			pivotTableControl.Settings.GetHorizontalAxisSettings(ref axisSettings);
			pivotTableControl.Settings.GetHorizontalAxisScaleSettings(ref axisScaleSettings,this.m_pivotTableRenderer.GetAxisMeasureOfActiveCell());

			using ( FormatAxisDialog formatAxisDialog = new FormatAxisDialog() )
			{
				// Grid line settings are copied into the axis settings before the dialog opens so
				// it shows them, and copied back on OK.
				pivotTableControl.Settings.WriteGridLineSettingsToAxisSettings();
			
				formatAxisDialog.AxisSettings		 = axisSettings;
				formatAxisDialog.AxisScaleSettings	 = axisScaleSettings;

				if ( formatAxisDialog.ShowDialog() == DialogResult.OK )
				{
					axisSettings		= formatAxisDialog.AxisSettings;
					axisScaleSettings	= formatAxisDialog.AxisScaleSettings;

					// Copies grid line choices made in the dialog back from the axis settings
					// before redrawing.
					pivotTableControl.Settings.ReadGridLineSettingsFromAxisSettings();
					CmdRefreshReport();
				}
			}
		}

		///////////////////////////////////////////////
		private void CmdFormatCategoryMembers()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;

			using ( FormatCategoryMembersDialog formatCategoryMembersDialog = new FormatCategoryMembersDialog() )
			{
				// The dialog starts from the current category axis settings, which are replaced
				// only on OK.
				formatCategoryMembersDialog.AxisSettings = pivotTableControl.Settings.CategoryAxisSettings;
		
				if ( formatCategoryMembersDialog.ShowDialog() == DialogResult.OK )
				{
					pivotTableControl.Settings.CategoryAxisSettings = formatCategoryMembersDialog.AxisSettings;
					CmdRefreshReport();
				}
			}
		}

		/////////////////////////////////////////////
		private void CmdFormatFormatVerticalAxis()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;

			AxisSettings axisSettings = null;
			AxisScaleSettings axisScaleSettings = null;
			
			// Same flow as the horizontal axis command, but against the vertical axis settings.
			pivotTableControl.Settings.GetVerticalAxisSettings(ref axisSettings);
			pivotTableControl.Settings.GetVerticalAxisScaleSettings(ref axisScaleSettings,this.m_pivotTableRenderer.GetAxisMeasureOfActiveCell());

			using ( FormatAxisDialog formatAxisDialog = new FormatAxisDialog() )
			{
				pivotTableControl.Settings.WriteGridLineSettingsToAxisSettings();
			
				formatAxisDialog.AxisSettings		 = axisSettings;
				formatAxisDialog.AxisScaleSettings	 = axisScaleSettings;

				if ( formatAxisDialog.ShowDialog() == DialogResult.OK )
				{
					axisSettings		= formatAxisDialog.AxisSettings;
					axisScaleSettings	= formatAxisDialog.AxisScaleSettings;

					pivotTableControl.Settings.ReadGridLineSettingsFromAxisSettings();
					CmdRefreshReport();
				}
			}
		}

		////////////////////////////////////
		private void CmdFormatDataSeries()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			
			int HWND = (int)ExcelApp.GetType().InvokeMember("Hwnd", BindingFlags.GetProperty, null, ExcelApp, null);
			WindowWrapper winWrapper = new WindowWrapper((IntPtr)HWND);
			using ( FormatSeriesDialog formatSerieDialog = new FormatSeriesDialog() )
			{
				// Both series formats and chart format are handed to the dialog and taken back
				// together on OK.
				formatSerieDialog.SeriesFormatSettingsList = pivotTableControl.Settings.ChartSeriesFormatSettings;
				formatSerieDialog.ChartFormatSetttings		= pivotTableControl.Settings.ChartFormatSetttings;

				if ( formatSerieDialog.ShowDialog() == DialogResult.OK )
				{
					pivotTableControl.Settings.ChartSeriesFormatSettings	= formatSerieDialog.SeriesFormatSettingsList;
					pivotTableControl.Settings.ChartFormatSetttings			= formatSerieDialog.ChartFormatSetttings;
					CmdRefreshReport();
				}
			}
		}

		/////////////////////////////////
		private void CmdFormatChart()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			
			using ( FormatChartAndPlotAreaDialog formatChartAndPlotAreaDialog = new FormatChartAndPlotAreaDialog() )
			{
				formatChartAndPlotAreaDialog.ChartFormatSetttings = pivotTableControl.Settings.ChartFormatSetttings;
			
				if ( formatChartAndPlotAreaDialog.ShowDialog() == DialogResult.OK )
				{
					pivotTableControl.Settings.ChartFormatSetttings = formatChartAndPlotAreaDialog.ChartFormatSetttings;
					CmdRefreshReport();
				}
			}
		}

		////////////////////////////////
		private void CmdFormatTable()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
						
			using ( FormatTableDialog formatTableDialog = new FormatTableDialog() )
			{
				// The dialog receives the whole settings object and, on OK, its result replaces
				// the control's settings entirely.
				formatTableDialog.PivotTableControlSettings = pivotTableControl.Settings;
			
				if ( formatTableDialog.ShowDialog() == DialogResult.OK )
				{
					pivotTableControl.Settings = formatTableDialog.PivotTableControlSettings;
					CmdRefreshReport();
				}
			}
		}

		///////////////////////////////
		private void CmdFormatLegend()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			
			using ( FormatLegend formatLegend = new FormatLegend() )
			{
				formatLegend.ChartFormatSetttings = pivotTableControl.Settings.ChartFormatSetttings;
			
				if ( formatLegend.ShowDialog() == DialogResult.OK )
				{
					pivotTableControl.Settings.ChartFormatSetttings = formatLegend.ChartFormatSetttings;
					CmdRefreshReport();
				}
			}
		}
		
		#region Pivot Table Options And Settings By Workbook
		/////////////////////////////////////////
		private void CmdPivotTableOptions()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			

			using ( PivotTableOptionsDialog pivotTableOptionsDialog = new PivotTableOptionsDialog() )
			{
				pivotTableOptionsDialog.OlapBrowserControlSettings	= pivotTableControl.Settings;
				// The options dialog edits report settings and workbook-wide settings together.
				pivotTableOptionsDialog.WorkbookSettings				= this.m_workbookSettings;
			
				if ( pivotTableOptionsDialog.ShowDialog() == DialogResult.OK )
				{
					pivotTableControl.Settings		= pivotTableOptionsDialog.OlapBrowserControlSettings;
					this.m_workbookSettings			= pivotTableOptionsDialog.WorkbookSettings;
					
					// Workbook settings are saved into the active workbook before the redraw.
					this.SaveWorkbookSettings(ExcelApp.ActiveWorkbook);

					CmdRefreshReport();

					// The ribbon's name box is updated from the long name the dialog returned.
					adxRibbonEditBoxPivotTableName.Text = pivotTableOptionsDialog.OlapBrowserControlSettings.LongName;
				}
			}
		}
		#endregion Pivot Table Options And Settings By Workbook

		/////////////////////////
		private void CmdEditReport()
		{
			// Reports without settings or without charts open the report pane; reports with charts
			// open the chart table dialog instead.
			if ( this.m_activePivotTableSettings == null || !m_activePivotTableSettings.QueryHasCharts )
			{
				CmdShowReportPane();
			}
			else
			{
				CmdEditChartTable();
			}
		}
		/////////////////////////////////////
		private bool CmdEditChartTable()
		{
			return CmdEditChartTable(false);
		}
		/// <summary>
		/// Returns true only when a connection was found and the dialog closed with OK;
		/// showOnlyCloseButton turns the dialog into a view with a single Close button.
		/// </summary>
		private bool CmdEditChartTable(bool showOnlyCloseButton)
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;
			
			AdomdConnection conn = null;
			try
			{
				// Lookup errors are shown to the user; conn then stays null and the method returns
				// false.
				conn = OlapControls.PivotTableRenderer.GetConnectionFromName(this.m_activePivotTableSettings.ConnectionName,this.m_mdConnectionList);
			}
			catch(Exception ex)
			{
				this.ShowErrorMessageBox("<span style='font-weight:bold;'>Edit Report Error</span><br/>" + ex.Message, "Edit Report Error");
			}

			if ( conn == null )
				return false;

			using ( EditChartTableDialog editChartTableDialog = new EditChartTableDialog() )
			{

			editChartTableDialog.Connection		 = OlapControls.MdSchemaBuilder.GetSaveConnection(conn);
			editChartTableDialog.Settings		 = m_activePivotTableSettings;
			editChartTableDialog.CubeName		 = m_activePivotTableSettings.CubeName;
			// The undo and redo stacks are lent to the dialog and taken back on OK, so edits made
			// there join the same history.
			editChartTableDialog.pivotTableControl.UndoStack	= pivotTableControl.UndoStack;
			editChartTableDialog.pivotTableControl.RedoStack	= pivotTableControl.RedoStack;

			if ( showOnlyCloseButton )
			{
				editChartTableDialog.buttonCancel.Visible	= false;
				editChartTableDialog.buttonOK.Text			= "Close";
			}
			else
			{
				editChartTableDialog.buttonCancel.Visible	= true;
				editChartTableDialog.buttonOK.Text			= "OK";
			}

			if ( conn != null && editChartTableDialog.ShowDialog() == DialogResult.OK )
			{
				// Settings are rebuilt from the dialog's settings string, so the active settings
				// become a new object that the control also receives.
				m_activePivotTableSettings	= PivotTableControlSettings.GetSettigsFromString(editChartTableDialog.SettingsString);
				pivotTableControl.Settings	= m_activePivotTableSettings;
				pivotTableControl.CubeName	= m_activePivotTableSettings.CubeName;
				pivotTableControl.UndoStack	= editChartTableDialog.pivotTableControl.UndoStack;
				pivotTableControl.RedoStack	= editChartTableDialog.pivotTableControl.RedoStack;
				
				// The control's UI is refreshed before the worksheet report is redrawn.
				pivotTableControl.RefreshUI();

				CmdRefreshReport();

				return true;
			}
			else
				return false;
			}
			
		}

		/// <summary>
		/// Turns the active report into sheet formulas and removes it from the managed report list;
		/// any failure is reported and rendering is put back to HTML.
		/// </summary>
		private void CmdConvertToFormulas()
		{
			CubeBrowserTaskPane cubeBrowserTaskPane	= (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
			OlapControls.PivotTableControl  pivotTableControl		= cubeBrowserTaskPane.OlapBrowserControl;

			try
			{
				// Reports holding MicroCharts cannot be converted; the user is told and nothing
				// changes.
				if ( m_activePivotTableSettings.QueryHasMicroCharts )
				{
					this.ShowErrorMessageBox("<span style='font-weight:bold;'>Formula Conversion Error</span><br/>Cannot convert a VisualTable that contains MicroCharts.<br/>To convert the report remove all MicroCharts from the report.", "Formula Conversion Error");
					return;
				}

				// Filters are dropped by default; only when the report has filters is the user
				// asked, and Cancel ends the command.
				PivotTableRenderer.eRenderType rendertype = PivotTableRenderer.eRenderType.FormulasWithoutFilters;
				
				if ( m_activePivotTableSettings.FilterSettings.Count > 0 )
				{
					ConversionDialog dlg = new ConversionDialog();
					if ( dlg.ShowDialog() == DialogResult.Cancel )
					{
						return;
					}

					if ( dlg.ConvertReportFilters )
					{
						rendertype = PivotTableRenderer.eRenderType.Formulas;
					}
				}

				// Connections are written to the workbook before the formula render, so the
				// formulas can refer to them.
				WriteWorkbookConnectionsToWorkbook(ExcelApp.ActiveWorkbook);
				SetActivePivotTable();
				m_pivotTableRenderer.RenderType = rendertype;
				// Renders the report once with the formula render type set just above.
				RefreshReport(true);
				// Finds the list index whose Name matches the control's report; if nothing
				// matches, the index equals the list count and RemoveAt throws, which the catch
				// below reports.
				int pivotTableToDelete = 0;
				foreach (OlapControls.PivotTableControlSettings settings in m_pivotTableList ) 
				{
					if ( pivotTableControl.Settings.Name == settings.Name && 
						ExcelApp.ActiveWorkbook.Name == pivotTableControl.WorkbookName )
						break;

					pivotTableToDelete++;
				}
				m_pivotTableList.RemoveAt(pivotTableToDelete);
				// Clearing the settings detaches the control from the report that has just been
				// removed from the list.
				pivotTableControl.Settings = null;
				ErrorList errors = new ErrorList();
				// Picture unlinking errors are listed for the user but do not stop the conversion.
				bool ok = RemoveCameraReferences(errors);
				if ( !ok )
				{
					ShowErrorList(errors);
				}
				
				// The flag is raised only around saving the workbook data.
				m_disableExcelEvents = true;
				SaveWorkbookData();
				m_disableExcelEvents = false;

				ResetCameraReferences();

				SetActivePivotTable();

				// Renders go back to HTML so later refreshes of other reports are not written as
				// formulas.
				m_pivotTableRenderer.RenderType = PivotTableRenderer.eRenderType.HTML;

				// Screen updating and Excel events are switched back on here and again in the
				// catch, so both paths end with them enabled.
				this.ExcelApp.ScreenUpdating = true;
		
				this.ExcelApp.EnableEvents	= true;
			}
			catch (Exception ex)
			{
				// Resets the flag, render type and Excel's screen and event state so a failed
				// conversion does not leave later commands in formula mode.
				m_disableExcelEvents = false;
				m_pivotTableRenderer.RenderType = PivotTableRenderer.eRenderType.HTML;
				this.ExcelApp.ScreenUpdating = true;
				this.ExcelApp.EnableEvents	= true;
				this.ShowErrorMessageBox("<span style='font-weight:bold;'>Formula Conversion Error</span><br/>" + ex.Message, "Formula Conversion Error");
			}
		}
		
		///////////////////////////////////////
		private void CmdInsertMicroChart()
		{
			if ( !(ExcelApp.Selection is Excel.Range) )
				return;

			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;

			// The renderer runs the dialog itself; true means the report changed and must be
			// redrawn.
			if ( this.m_pivotTableRenderer.InsertMicroChartDialog() )
			{
				CmdRefreshReport();
			}
		}

		private void CmdEditMicroChartDataSource()
		{
			if ( !(ExcelApp.Selection is Excel.Range) )
				return;

			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;

			// Same guards as inserting a MicroChart; the redraw happens only when the data source
			// dialog reports a change.
			if ( this.m_pivotTableRenderer.EditMicroChartDataSourceDialog() )
			{
				CmdRefreshReport();
			}
		}

		private void CmdSelectMicroChartChartType()
		{
			if ( !(ExcelApp.Selection is Excel.Range) )
				return;

			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;

			// The renderer's chart type dialog decides whether a redraw is needed.
			if ( this.m_pivotTableRenderer.SelectMicroChartChartTypeDialog() )
			{
				CmdRefreshReport();
			}
		}

		private void CmdFormatMicroChart()
		{
			if ( !(ExcelApp.Selection is Excel.Range) )
				return;

			if ( !this.PivotTableSettigsAnConnectionAreValid() )
				return;

			// The renderer's format dialog decides whether a redraw is needed.
			if ( this.m_pivotTableRenderer.FormatMicroChartDialog() )
			{
				CmdRefreshReport();
			}
		}


		////////////////////////////////////////////////////////
		private void CmdCreateTableFromEmbeddedCubeProject()
		{
			// -1 means no embedded cube project is selected, and the command does nothing.
			int selectedIndex = GetSelectedProjectIndex();
			if ( selectedIndex != -1 )
			{				
				// The connection name is built by placing the project's unique name into the
				// EMBEDDED_CUBE_PROJECT_CONN_NAME format string.
				string connectionName = string.Format(EMBEDDED_CUBE_PROJECT_CONN_NAME,this.m_embeddedCubeProjectListUniqueNames[selectedIndex]);

				this.InsertPivotTableWizard(connectionName);				
			}
		}

		#endregion // Commands
	}
}
