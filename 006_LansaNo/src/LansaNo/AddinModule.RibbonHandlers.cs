/*
 * Connects the Excel add-in's ribbon buttons and context-menu items to AddinModule's Cmd* command
 * methods, and handles Excel application events (workbook open, new, activate, before save, sheet
 * activate, sheet double-click) and embedded chart events. Most command handlers run their work
 * inside a using block of ExcelUILanguageHelper, so the helper is disposed whether the command
 * returns or throws. The workbook and sheet handlers share flags. m_disableExcelEvents makes them
 * return while another handler is working, and m_isWorkbookOpening lets WorkbookActivate skip
 * reinitialising a workbook that WorkbookOpen has just loaded. m_chartHandersEnabled keeps chart
 * selection from re-entering itself. Chart event subscriptions are attached per embedded chart on
 * open and activate, or later through a timer, and InitWorkbookData clears per-workbook state
 * before reloading it.
 */
namespace LansaNo {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Collections.Generic;
    using AddinExpress.XL;
    using AddinExpress.MSO;
    using Excel = Microsoft.Office.Interop.Excel;
    

    /// <summary>
    ///   Represents the Add-in Express module class.
    /// </summary>
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule {
        
        #region Designer Generated

        /// <summary>
        /// Ribbon handlers receive the control and the pressed state but ignore both, because the
        /// command each one runs is fixed per button.
        /// </summary>
        private void adxRibbonButtonShowVerticalGridlines_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdShowVerticalGridlines();
			}
        }
        
        private void adxRibbonButtonShowHorizontalGridlines_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdShowHorizontalGridlines();
			}
        }
        
        private void adxRibbonButtonTableFromAnalysisServicesCube_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdConnectToCubeServer();
			}
        }
        
        private void adxRibbonButtonFormatVerticalAxis_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdFormatFormatVerticalAxis();
			}
        }
        
        private void adxRibbonButtonFormatHorizontalAxis_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdFormatFormatHorizontalAxis();
			}
        }
        
        private void adxRibbonButtonTableFromCubeFile_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdConnectToCubeFile();
			}
        }
        
        private void adxRibbonButtonFromExternalData_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			// Passes the same ConnectionTypes.MSAccess value as
    			// adxRibbonButtonFromMicrosoftAccess_OnClick below, so both buttons start the same
    			// import path.
    			CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.MSAccess);
			}
        }
        
        private void adxRibbonButtonNewCubeProject_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdNewCubeProject();
			}
        }
        
        /// <summary>
        /// The Edit Cube split button runs CmdEditCubeProject, which is the same command as the
        /// plain Edit Cube and Edit Cube Project buttons further down.
        /// </summary>
        private void adxRibbonSplitButtonEditCube_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdEditCubeProject();
			}
        }
        
        /// <summary>
        /// The Create Cube split button runs CmdNewCubeProject, which is the same command as the
        /// New Cube Project button above.
        /// </summary>
        private void adxRibbonSplitButtonCreateCube_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdNewCubeProject();
			}
        }
        
        private void adxRibbonButtonEditConnections_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdEditConnections();
			}
        }
        
        /// <summary>
        /// Context-menu handlers use the WinForms Click signature. Most of them call
        /// DisableCancelEvent before the command, while the ribbon handlers for the same commands
        /// do not.
        /// </summary>
        private void toolStripMenuItemShowMemberCaptionWithFullPath_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			// Passes the menu item's Checked value as it stands when Click fires, so the
    			// command gets whatever state the item holds at that moment.
    			CmdShowMemberCaptionWithFullPath(toolStripMenuItemShowMemberCaptionWithFullPath.Checked);
			}
        }
        
        /// <summary>
        /// Unlike most menu handlers here, this one does not call DisableCancelEvent first.
        /// </summary>
        private void formatTableToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
    			CmdFormatTable();
			}
        }
        
        private void selectMembersToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdSelectMembers();
			}
        }
        
        private void selectCategoriesMembersToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdSelectCategoriesMembers();
			}
        }
        
        private void selectSeriesMembersToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdSelectSeriesMembers();
			}
        }
        
        /// <summary>
        /// Like the format table item, this one also skips DisableCancelEvent.
        /// </summary>
        private void formatLegendColorsToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
    			CmdFormatValueLegend();
			}
        }
        
        private void formatCategoryMembersToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdFormatCategoryMembers();
			}
        }
        
        private void formatDataSeriestoolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdFormatDataSeries();
			}
        }
        
        private void formatChartToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdFormatChart();
			}
        }
        
        private void formatLegendToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdFormatLegend();
			}
        }
        
        /// <summary>
        /// Uses the same CmdFormatFormatHorizontalAxis as the ribbon button above; only this menu
        /// path calls DisableCancelEvent first.
        /// </summary>
        private void formatHorizontalAxisToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdFormatFormatHorizontalAxis();
			}
        }
        
        private void formatVerticalAxisToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdFormatFormatVerticalAxis();
			}
        }
        
        private void keepMembersToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdKeepMembers();
			}
        }
        
        private void adxRibbonButtonInsertFilter_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdInsertFilter();
			}
        }
        
        private void toolStripMenuItemExcludeMembers_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdExcludeMembers();
			}
        }
        
        private void resetDrillDownListToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdResetDrillDownList();
			}
        }
        
        private void rollUpToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdRollUp();
			}
        }
        
        /// <summary>
        /// The Run Query item refreshes the report through CmdRefreshReport, not through a separate
        /// query command.
        /// </summary>
        private void runQueryToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdRefreshReport();
			}
        }
        
        private void setAsMeasureAxisToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdSetAsMeasureAxis();
			}
        }
        
        private void sortAscendingToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdSortAscending();
			}
        }
        
        private void sortDescendingToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdSortDescending();
			}
        }
        
        private void drillDownToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdDrilldown();
			}
        }
        
        private void clearSortToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                DisableCancelEvent();
    			CmdClearSort();
			}
        }
        
        /// <summary>
        /// The ribbon sort buttons run the same commands as the sort menu items, but without
        /// DisableCancelEvent.
        /// </summary>
        private void adxRibbonButtonSortAscending_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdSortAscending();
			}
        }
        
        private void adxRibbonButtonSortDescending_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdSortDescending();
			}
        }
        
        private void adxRibbonButtonFromExistingConnection_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdCreateTableFromExistingConnection();
			}
        }
        
        private void adxRibbonButtonFromMicrosoftAccess_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.MSAccess);
			}
        }
        
        /// <summary>
        /// Each From-source button maps to one CubeBuilder.ConnectionTypes value and leaves the
        /// rest to CmdCubeTableFromDatabase, so a new source button follows the same pattern with
        /// its own value.
        /// </summary>
        private void adxRibbonButtonFromText_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.Text);
			}
        }
        
        private void adxRibbonButtonFromExcel_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.Excel);
			}
        }
        
        private void adxRibbonButtonFromOracle_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.Oracle);
			}
        }
        
        private void adxRibbonButtonFromOthers_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                // The Others button uses the generic OLEDB connection type.
                CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.OLEDB);
			}
        }
        
        private void adxRibbonButtonFromMicrosoftSQLServer_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.MSSQL);
			}
        }

        private void adxRibbonButtonFromCSVStream_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdCubeTableFromDatabase(CubeBuilder.ConnectionTypes.CSVStream);
			}
		}

        /// <summary>
        /// Visual totals off and on are two buttons that share CmdVisualTotals with a fixed flag:
        /// false here and true in the next handler.
        /// </summary>
        private void adxRibbonButtonVisualTotalsOff_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdVisualTotals(false);
			}
        }
        
        private void adxRibbonButtonVisualTotals_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdVisualTotals(true);
			}
        }
        
        private void adxRibbonButtonShowDrillDownIndicators_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdShowDrillDownIndicators();
			}
        }
        
        /// <summary>
        /// The dialog box launcher runs the same command as the Format Data Series menu item, but
        /// without DisableCancelEvent.
        /// </summary>
        private void adxRibbonDialogBoxLauncherFormatChartSeries_OnAction(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdFormatDataSeries();
			}
        }
        
        /// <summary>
        /// Changing the cube project selection only refreshes the ribbon command state; the new
        /// text is not read here.
        /// </summary>
        private void adxRibbonComboBoxCubeProjects_OnChange(object sender, AddinExpress.MSO.IRibbonControl Control, string text) {
			using (new ExcelUILanguageHelper()) {
                UpdateRibbonCommands();
			}
        }

        /// <summary>
        /// Runs outside ExcelUILanguageHelper. The code takes the first task pane item to be a
        /// CubeBrowserTaskPane, so any other instance type makes this cast throw
        /// InvalidCastException.
        /// </summary>
        private void adxRibbonEditBoxPivotTableName_OnChange(object sender, AddinExpress.MSO.IRibbonControl Control, string text) {
            CubeBrowserTaskPane taskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl m_olapControl = taskPane.OlapBrowserControl;
            
            // The name is read back from the edit box control rather than from the text argument.
            // It is written to the pivot control's current Settings, so it applies to whichever
            // pivot table the control holds at that moment.
            m_olapControl.Settings.LongName = ((AddinExpress.MSO.ADXRibbonCustomComboBox)(this.adxRibbonEditBoxPivotTableName)).Text;
        }

        private void adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
            CubeBrowserTaskPane taskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl m_olapControl = taskPane.OlapBrowserControl;
            
            // The toggle state comes from the button's own Pressed property, and the settings copy
            // it.
            m_olapControl.Settings.UpdateReportOnLayoutChange = this.adxRibbonButtonAutomaticallyUpdateReportOnLayoutChange.Pressed;
        }
        
        private void adxRibbonButtonFreezePanes_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdFreezePanes();
			}
        }
        
        /// <summary>
        /// Data labels and category tick labels each use one command with a bool: true shows them
        /// and false hides them.
        /// </summary>
        private void adxRibbonButtonShowDataLabels_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdShowDataLabels(true);
			}
        }
        
        private void adxRibbonButtonHideDataLabels_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdShowDataLabels(false);
			}
        }
        
        private void adxRibbonButtonShowTicklabels_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdCategoryAxsisShowTicklabels(true);
			}
        }
        
        private void adxRibbonButtonHideTicklabels_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdCategoryAxsisShowTicklabels(false);
			}
        }
        
        private void adxRibbonButtonClearTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdClearTable();
			}
        }
        
        /// <summary>
        /// Clicking the Edit Pivot Table split button runs no command of its own; it only refreshes
        /// the ribbon.
        /// </summary>
        private void adxRibbonSplitButtonEditPivotTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                UpdateRibbonCommands();
			}
        }
        
        private void adxRibbonButtonDeletePivotTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdDeletePivotTable();
			}
        }
        
        private void adxRibbonButtonPastePivotTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdPastePivotTable();
			}
        }
        
        private void adxRibbonButtonPastePivotTableAsLinkedPicture_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdPastePivotTableAsLinkedPicture();
			}
        }
        
        private void adxRibbonButtonCopyPivotTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdCopyPivotTable();
			}
        }
        
        private void adxRibbonButtonSelectPivotTable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdSelectPivotTable();
			}
        }
        
        private void adxRibbonButtonBuildCube_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdBuildCubeProject();
			}
        }
        
        private void adxRibbonButtonEditCube_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                CmdEditCubeProject();
			}
        }
        
        private void adxRibbonButtonFromEmbeddedCubeProject_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdCreateTableFromEmbeddedCubeProject();
			}
        }
        
        private void adxRibbonSplitButtonEditCubeProject_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdEditCubeProject();
			}
        }
        
        private void adxRibbonButtonEditCubeProject_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdEditCubeProject();
			}
        }
        
        /// <summary>
        /// Chooses the action from the active pivot table. If its settings exist and QueryHasCharts
        /// is set, the chart table editor opens. If no pivot table is active, or the active one has
        /// no charts, the report pane is shown or hidden instead.
        /// </summary>
        private void adxRibbonButtonReportPane_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
                if (m_activePivotTableSettings != null && m_activePivotTableSettings.QueryHasCharts) {
                    CmdEditChartTable();
                } else {
                    CmdShowAndHideReportPane();
                }
			}
        }

        private void editReportToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
                CmdEditReport();
			}
        }
        
        private void adxRibbonButtonChartDefaults_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdChartDefaults();
			}
        }
        
        private void adxRibbonButtonPivotTableOptions_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdPivotTableOptions();
			}
        }

        /// <summary>
        /// Unlike the Pivot Table Options button, this split button returns without doing anything
        /// when no pivot table is active.
        /// </summary>
        private void adxRibbonSplitButtonOptions_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
            if (m_activePivotTableSettings == null) return;
			using (new ExcelUILanguageHelper()) {
    			CmdPivotTableOptions();
			}
		}
  
        private void adxRibbonButtonConvertToFormulas_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
    			CmdConvertToFormulas();
			}
		}
  
        private void insertMicroChartstoolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
    			CmdInsertMicroChart();
			}
		}
  
        private void editMicroChartDataSourceToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
    			CmdEditMicroChartDataSource();
			}
		}
  
        private void selectMicroChartChartTypeToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
    			CmdSelectMicroChartChartType();
			}
		}
  
        private void formatMicroChartToolStripMenuItem_Click(object sender, System.EventArgs e) {
			using (new ExcelUILanguageHelper()) {
    			CmdFormatMicroChart();
			}
		}

        private void adxRibbonButtonDEBUG_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			using (new ExcelUILanguageHelper()) {
			}
		}

        /// <summary>
        /// Defers chart hookup to the timer's Tick handler instead of doing it in the caller's
        /// event.
        /// </summary>
        private void SetChartHandlersWithTimer() {
            timerSetChartHandlers.Start();
        }

        private void timerSetChartHandlers_Tick(object sender, System.EventArgs e) {
            // The timer is stopped first, so each Start leads to a single Tick; otherwise the
            // handlers would be reattached on every interval.
            timerSetChartHandlers.Stop();
            
			using (new ExcelUILanguageHelper()) {
                // Uses the workbook that is active when the tick fires, which may not be the one
                // that was active when the timer was started.
                SetChartHandlers(ExcelApp.ActiveWorkbook);
            }
        }

        /// <summary>
        /// Walks only the Worksheets collection, so embedded charts on worksheets get handlers;
        /// chart sheets are not part of this collection.
        /// </summary>
        private void SetChartHandlers(Excel.Workbook workbook) {
            foreach (Excel.Worksheet sheet in ((Excel._Workbook)workbook).Worksheets) {
                SetChartHandlers(sheet);
            }
        }

        private void SetChartHandlers(Excel.Worksheet sheet) {
            try {
                // Calling ChartObjects with Missing.Value returns the collection of every embedded
                // chart on the sheet.
                foreach (Excel.ChartObject chartObject in ((Excel.ChartObjects)((Excel._Worksheet)sheet).ChartObjects(System.Reflection.Missing.Value))) {
                    Excel.Chart chart = null;
                    
                    // A chart that fails to hook is skipped, so the other charts on the sheet
                    // still get handlers. The outer catch does the same for a sheet whose chart
                    // collection cannot be read.
                    try {
                        chart = chartObject.Chart;
                        SetChartHandlers(chart);
                    } catch {
                        // do nothing.
                    }
                }
            } catch (Exception) {
                // do nothing;
            }
        }

        /// <summary>
        /// Each of the three events is detached before it is attached. This stops repeated calls
        /// (from open, activate and the timer) from adding the same handler twice, which would run
        /// HandleChartSelect more than once per event.
        /// </summary>
        private void SetChartHandlers(Excel.Chart chart) {
            Excel.ChartEvents_Event chartEvents = chart;
            chartEvents.Select -= AddinModule_ChartSelect;
            chartEvents.Select += AddinModule_ChartSelect;
            chartEvents.BeforeDoubleClick -= AddinModule_BeforeDoubleClick;
            chartEvents.BeforeDoubleClick += AddinModule_BeforeDoubleClick;
            chartEvents.Activate -= AddinModule_ChartActivate;
            chartEvents.Activate += AddinModule_ChartActivate;
        }

        /// <summary>
        /// Shared by the chart select, activate and double-click events. m_chartHandersEnabled
        /// blocks re-entry: it is cleared before the cell under the chart is selected, so chart
        /// events raised during that work return at once.
        /// </summary>
        private void HandleChartSelect() {
            if (m_chartHandersEnabled && ExcelApp.ActiveChart != null) {
                using (new ExcelUILanguageHelper()) {
                    // Takes the active chart's Parent as its ChartObject, the container that
                    // carries the name and the anchor cell.
                    Excel.ChartObject chartObject = (Excel.ChartObject)((Excel._Chart)ExcelApp.ActiveChart).Parent;

                    // Only charts whose object name contains this fixed marker are handled. Other
                    // charts return here with the guard flag still true.
                    if (!chartObject.Name.Contains("5BF4B0AE877E11DF8B69734BDFD72085")) return;

                    m_chartHandersEnabled = false;
                    // TopLeftCell is the cell under the chart's upper-left corner. Selecting it
                    // before SetActivePivotTable makes that cell the current selection when the
                    // active pivot table is set.
                    Excel.Range chartCell = chartObject.TopLeftCell;
                    if (chartCell != null) {
                        chartCell.Select();
                        SetActivePivotTable();
                    }
                }
                
                // The flag is restored after the using block, and also when TopLeftCell was null.
                m_chartHandersEnabled = true;
            }
        }

        /// <summary>
        /// Cancel is left unchanged, so Excel's own double-click action on the chart still runs
        /// after the selection handling.
        /// </summary>
        private void AddinModule_BeforeDoubleClick(int ElementID, int Arg1, int Arg2, ref bool Cancel) {
            if (ExcelApp == null) return;
            HandleChartSelect();
        }

        private void AddinModule_ChartSelect(int ElementID, int Arg1, int Arg2) {
            HandleChartSelect();
        }

        private void AddinModule_ChartActivate() {
            HandleChartSelect();
        }

        /// <summary>
        /// Any one of these skips all work: events suppressed, no Excel application, Excel older
        /// than version 12, no valid license, a host object that is not a workbook, or an add-in
        /// workbook.
        /// </summary>
        private void adxExcelEvents_WorkbookOpen(object sender, object hostObj) {
            if (m_disableExcelEvents) return;
            if (ExcelApp == null) return;

            Excel.Workbook workbook = hostObj as Excel.Workbook;
            
            using (new ExcelUILanguageHelper()) {
                // Version 12 is Excel 2007, so older Excel versions are ignored.
                if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || ((Excel._Workbook)workbook).IsAddin) {
                    return;
                }
                
                // Runs for every ordinary workbook before the IsJaldeRixWorkbook check, so
                // per-workbook state is reset even for workbooks that fail that check.
                InitWorkbookData(workbook);
                
                // EnableWorkbookConnection and the workaround settings are applied only to
                // workbooks that pass IsJaldeRixWorkbook.
                if (IsJaldeRixWorkbook(workbook)) {
                    this.EnableWorkbookConnection(workbook);
                    this.SetWorkbookWorkaroundSettings();
                }

                // This setting is read after InitWorkbookData has run for the opened workbook.
                if (m_workbookSettings.RefreshDataWhenOpeningTheWorkbook) {
                    RefreshReportList(m_pivotTableList);
                }

                // Set before chart hookup. A WorkbookActivate handled while the flag is true skips
                // a second InitWorkbookData for this workbook and then clears the flag.
                m_isWorkbookOpening = true;                
                this.SetChartHandlers(workbook);
            }
        }

        /// <summary>
        /// Both changes use late-bound InvokeMember on the Excel Application COM object:
        /// multithreaded calculation is turned off, and the number-stored-as-text error check is
        /// turned off. These are application-wide options, so they also apply to every other open
        /// workbook.
        /// </summary>
        private void SetWorkbookWorkaroundSettings() {
            object excelMultiThreadedCalc = ExcelApp.GetType().InvokeMember("MultiThreadedCalculation", System.Reflection.BindingFlags.GetProperty, null, ExcelApp, null);
            excelMultiThreadedCalc.GetType().InvokeMember("Enabled", System.Reflection.BindingFlags.SetProperty, null, excelMultiThreadedCalc, new object[] { false });
            
            object excelErrorCheckingOptions = ExcelApp.GetType().InvokeMember("ErrorCheckingOptions", System.Reflection.BindingFlags.GetProperty, null, ExcelApp, null);
            excelErrorCheckingOptions.GetType().InvokeMember("NumberAsText", System.Reflection.BindingFlags.SetProperty, null, excelErrorCheckingOptions, new object[] { false });
        }

        private void adxExcelEvents_WorkbookAfterSave(object sender, object workbook, bool success) {
        }

        /// <summary>
        /// Uses the same guards as WorkbookOpen. For a workbook that passes them, the user default
        /// settings are saved before Excel writes the file.
        /// </summary>
        private void adxExcelEvents_WorkbookBeforeSave(object sender, AddinExpress.MSO.ADXHostBeforeSaveEventArgs e) {
            if (m_disableExcelEvents) return;
            if (ExcelApp == null) return;

            Excel.Workbook workbook = e.HostObject as Excel.Workbook;

            using (new ExcelUILanguageHelper()) {
                if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || ((Excel._Workbook)workbook).IsAddin) {
                    return;
                }
                
                this.SaveUserDefaultSettings(workbook);                
            }
        }

        private void adxExcelEvents_SheetActivate(object sender, object hostObj) {
            if (m_disableExcelEvents) return;
            if (ExcelApp == null) return;
            
            Excel.Worksheet sheet = hostObj as Excel.Worksheet;
            
            using (new ExcelUILanguageHelper()) {
                // Besides the usual guards, work goes on only when the sheet's parent workbook has
                // a stored long name "Connections". The cast relies on a worksheet's Parent being
                // its workbook.
                if (GetExcelVersion() < 12 || !m_hasValidLicense || sheet == null || !ExcelStorage.LongNameExits((Excel.Workbook)((Excel._Worksheet)sheet).Parent, "Connections")) {
                    return;
                }
                
                if (sheet != null) {
                    // Suppresses the Excel event handlers in this file while the pivot table list
                    // is validated, so events raised during validation return at once instead of
                    // re-entering them.
                    m_disableExcelEvents = true;
                    ValidateAndUpdatePivotTablesList2();
                    m_disableExcelEvents = false;
                }
            }
        }

        private void adxExcelEvents_SheetBeforeDoubleClick(object sender, AddinExpress.MSO.ADXExcelSheetBeforeEventArgs e) {
          if (m_disableExcelEvents) return;
          if (ExcelApp == null) return;

          // Whether the double-click is handled depends on the active workbook, not on the sheet
          // in the event arguments.
          Excel.Workbook workbook = ExcelApp.ActiveWorkbook;
          
          using (new ExcelUILanguageHelper()) {
              if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || !IsJaldeRixWorkbook((Excel.Workbook)workbook)) {
                  return;
              }
                                  
              m_disableExcelEvents = true;
              // Setting Cancel stops Excel's default double-click action, such as in-cell editing,
              // so in a workbook that passes the check a double-click becomes a drill-down.
              e.Cancel = true;
              CmdDrilldown();
              m_disableExcelEvents = false;
          }
        }
        
        /// <summary>
        /// A new workbook is handled only if IsJaldeRixWorkbook accepts it. Unlike WorkbookOpen,
        /// this handler clears the clipboard settings first and applies the connection and
        /// workaround settings before InitWorkbookData.
        /// </summary>
        private void adxExcelEvents_NewWorkbook(object sender, object hostObj) {
            if (m_disableExcelEvents) return;
            if (ExcelApp == null) return;
            
            Excel.Workbook workbook = hostObj as Excel.Workbook;

            using (new ExcelUILanguageHelper()) {
                if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || !IsJaldeRixWorkbook(workbook)) {
                    return;
                }

                m_clipboardPivotTableSettings = null;
                this.EnableWorkbookConnection(workbook);
                this.SetWorkbookWorkaroundSettings();
                InitWorkbookData(workbook);
            }
        }
        
        private void adxExcelEvents_WorkbookActivate(object sender, object hostObj) {
            if (m_disableExcelEvents) return;
            if (ExcelApp == null) return;

            Excel.Workbook workbook = hostObj as Excel.Workbook;
            
            using (new ExcelUILanguageHelper()) {
                // The opening flag is cleared even on this early return, so it never carries over
                // to a later activation.
                if (GetExcelVersion() < 12 || !m_hasValidLicense || workbook == null || ((Excel._Workbook)workbook).IsAddin) {
                    m_isWorkbookOpening = false;
                    return;
                }
                
                m_disableExcelEvents = true;
                // When WorkbookOpen has just initialised this workbook, the flag skips reloading
                // it. A plain switch between already open workbooks reloads the data here.
                if (!m_isWorkbookOpening) {
                    InitWorkbookData(workbook);
                }

                // The copied pivot table settings are dropped on every activation, so a copy made
                // in another workbook is not kept after switching.
                m_clipboardPivotTableSettings = null;
                SetActivePivotTable();
                this.SetChartHandlers(workbook);
                UpdateRibbonCommands();
                m_isWorkbookOpening = false;
                m_disableExcelEvents = false;
            }
        }
        
        /// <summary>
        /// Resets everything tied to the previously active workbook, then loads the given
        /// workbook's data and colors and refills the cube projects combo. After this, the task
        /// pane's pivot control and the add-in fields refer only to the new workbook.
        /// </summary>
        private void InitWorkbookData(Excel.Workbook workbook) {
            CubeBrowserTaskPane taskPane = (CubeBrowserTaskPane)adxExcelTaskPanesManager.Items[0].TaskPaneInstance;
            OlapControls.PivotTableControl m_olapControl = taskPane.OlapBrowserControl;
            
            m_activePivotTableSettings = null;
            m_olapControl.Connection = null;
            // The pivot control's connection and settings are cleared before loading, so nothing
            // from the previous workbook stays attached to it.
            m_olapControl.Settings = null;

            m_clipboardPivotTableSettings = null;
            m_workbookNamesCount = -1;
            LoadWorkbookData(workbook);
            LoadWorkbookColors(workbook);
            // Refilling the combo comes last, after the workbook data and colors are loaded.
            this.FillCubeProjectsCombo();
        }
        #endregion
    }
}
