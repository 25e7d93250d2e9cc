/*
 * Edits a PivotTableControlSettings object in place, plus an optional WorkbookSettings, through a
 * tabbed form. On Load, LoadSettings copies each setting into its control, and hides or disables
 * the controls that do not apply to a non-Excel table or to a missing workbook. Only the OK button
 * runs SaveSettings, which writes the controls back into the same objects; Cancel closes without
 * writing, so the caller's objects keep their values. The Web tab's checkbox handlers keep a
 * master checkbox and its per-axis checkboxes in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SpreadsheetGear;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

namespace OlapControls
{
	/// <summary>
	/// PivotTableOptionsDialog is a dialog to edit PivotTable properties.
	/// </summary>
	public partial class PivotTableOptionsDialog : Form
	{
		/// <summary>
		/// InitializeComponent builds the controls and wires the Load, button and checkbox handlers
		/// below, so it must run before any settings are copied in.
		/// </summary>
		public PivotTableOptionsDialog()
		{
			InitializeComponent();
		}

		#region Member Variables

		/// <summary>
		/// The PivotTableControlSettings to load from and save settings to.
		/// </summary>
		PivotTableControlSettings m_olapBrowserControlSettings;

		/// <summary>
		/// The workbook settings to load from and save settings to; may be null.
		/// </summary>
		WorkbookSettings m_workbookSettings;

		/// <summary>
		/// Indicates if this is an Excel PivotTable or a Visual Table.
		/// </summary>
		bool m_isExcelPivotTable = true;
		#endregion

		#region Properties

		/// <summary>
		/// Must be set before the form is shown. LoadSettings reads it once on Load to decide which
		/// tab and controls are removed or disabled, and SaveSettings reads it again for the
		/// legend.
		/// </summary>
		public bool IsExcelPivotTable
		{
			get { return m_isExcelPivotTable; }
			set { m_isExcelPivotTable = value; }
		}

		/// <summary>
		/// A null value is allowed. The refresh-on-open checkbox is then disabled on load and its
		/// value is not written back on save.
		/// </summary>
		public WorkbookSettings WorkbookSettings
		{
			get { return m_workbookSettings; }
			set { m_workbookSettings = value; }
		}

		/// <summary>
		/// Must be set before the form is shown, because LoadSettings and the Show MDX button read
		/// it without a null check. The dialog writes into this same object on OK.
		/// </summary>
		public PivotTableControlSettings OlapBrowserControlSettings
		{
			get { return m_olapBrowserControlSettings; }
			set { m_olapBrowserControlSettings = value; }
		}
		#endregion

		#region Methods

		#region Events

		/// <summary>
		/// Runs from the form's Load event, so the properties must already hold their final values
		/// when ShowDialog is called.
		/// </summary>
		private void PivotTableOptions_Load(object sender, EventArgs e)
		{
			LoadSettings();
		}

		private void LoadSettings()
		{
			// For a non-Excel table the Web tab is taken off the tab control. Its checkboxes still
			// exist and keep the values loaded below, so SaveSettings writes those values back
			// unchanged.
			if (!m_isExcelPivotTable)
			{
				tabControl.TabPages.Remove(this.tabPageWebOperations);
			}
				
			// Layout tab
			textBoxName.Text = m_olapBrowserControlSettings.LongName;
			// The up-down control allows 0 to 10. A stored value outside that range makes this
			// assignment throw, and Load stops before the remaining controls are filled.
			numericUpDownIndentRowLabels.Value = (decimal)m_olapBrowserControlSettings.IndentRowLabelsCharacters;
            if (m_isExcelPivotTable)
            {
                checkBoxDisplayLegend.Checked = m_olapBrowserControlSettings.ShowLegends;
            }
            else
            {
                checkBoxDisplayLegend.Enabled = false;
            }
			checkBoxDisplayFilters.Checked = m_olapBrowserControlSettings.ShowFilters;
			checkBoxDisplayDimensionCaptions.Checked = m_olapBrowserControlSettings.DisplayDimensionCaptions;

			// A null string means the option is off. Any non-null string, including an empty one,
			// checks the box and fills the text.
			if (m_olapBrowserControlSettings.ErrorValueString == null)
			{
				this.checkBoxForErrorValuesShow.Checked = false;
			}
			else
			{
				this.checkBoxForErrorValuesShow.Checked = true;
				this.textBoxErrorValues.Text = m_olapBrowserControlSettings.ErrorValueString;
			}
			// Sets the enabled state directly because the CheckedChanged handler does not fire
			// when the box keeps its default unchecked state.
			this.textBoxErrorValues.Enabled = checkBoxForErrorValuesShow.Checked;

			if (m_olapBrowserControlSettings.EmptyCellString == null)
			{
				this.checkBoxForEmptyCellsShow.Checked = false;
			}
			else
			{
				this.checkBoxForEmptyCellsShow.Checked = true;
				this.textBoxEmptyCells.Text = m_olapBrowserControlSettings.EmptyCellString;
			}
			this.textBoxEmptyCells.Enabled = checkBoxForEmptyCellsShow.Checked;

			checkBoxAutoFitColumns.Checked = m_olapBrowserControlSettings.AutoFitColumns;
			checkBoxAutoFitChartCells.Checked = m_olapBrowserControlSettings.AutoFitChartCells;
			
			// Format tab
			checkBoxPreserveFormatting.Checked = m_olapBrowserControlSettings.PreserveFormatting;
			numberFormatComboBox.NumberFormat = m_olapBrowserControlSettings.NumberFormat;
			// Exactly one radio button is checked here. Their CheckedChanged handlers also fire
			// and enable the combo box only when the custom format is chosen.
			if (m_olapBrowserControlSettings.UseCubeNumberFormat)
				radioButtonUseCubeNumberFormat.Checked = true;
			else
				radioButtonUseCustomNumberFormat.Checked = true;

			// Repeats the handlers' rule so the combo box is also right when no CheckedChanged
			// event fires.
			numberFormatComboBox.Enabled = radioButtonUseCustomNumberFormat.Checked;

			// Display tab
			checkBoxShowItemsWithNoDataOnColumns.Checked = !m_olapBrowserControlSettings.ZeroSuppresionColumns;
			// The checkboxes show the inverse of the stored suppression flags. For example,
			// ZeroSuppresionRows = true leaves the "show items with no data on rows" box
			// unchecked.
			checkBoxShowItemsWithNoDataOnRows.Checked = !m_olapBrowserControlSettings.ZeroSuppresionRows;
			checkBoxShowDrilldownIndicator.Checked = m_olapBrowserControlSettings.ShowDrillDownIndicators;
			checkBoxFreezePanes.Checked = m_olapBrowserControlSettings.FreezePanes;
			
			// Data tab
			if (m_isExcelPivotTable)
			{
				checkBoxPasteCubeMemberFormulas.Checked = m_olapBrowserControlSettings.PasteCubeMemberFormulas;
				checkBoxFillDownFormulas.Checked = m_olapBrowserControlSettings.FillDownFormulas;
			}
			else
			{
				// For a non-Excel table these formula options are disabled and forced off.
				// SaveSettings therefore writes false for both.
				checkBoxPasteCubeMemberFormulas.Enabled = false;
				checkBoxFillDownFormulas.Enabled = false;
				checkBoxPasteCubeMemberFormulas.Checked = false;
				checkBoxFillDownFormulas.Checked = false;
			}

			// The two picture checkboxes act as a pair. Only the one matching VisualTotals is set,
			// and SaveSettings reads only the "On" box's Value.
			if (m_olapBrowserControlSettings.VisualTotals)
			{
				this.pictureCheckBoxVisualTotalsOn.Value = true;
				this.pictureCheckBoxVisualTotalsOn.ResetSiblingControls();
			}
			else
			{
				this.pictureCheckBoxVisualTotalsOff.Value = true;
				this.pictureCheckBoxVisualTotalsOff.ResetSiblingControls();
			}
			
			if (m_workbookSettings == null)
			{
				checkBoxRefreshDataWhenOpeningTheWorkbook.Enabled = false;
			}
			else
			{
				checkBoxRefreshDataWhenOpeningTheWorkbook.Checked = m_workbookSettings.RefreshDataWhenOpeningTheWorkbook;
			}

			checkBoxAutoUpdateOnLayoutChange.Checked = m_olapBrowserControlSettings.UpdateReportOnLayoutChange;

			// Web
			if (m_olapBrowserControlSettings.AllowWebDrillDownColumns && this.m_olapBrowserControlSettings.AllowWebDrillDownRows)
			{
				// The master takes a three-way state from the two flags: both true gives Checked,
				// both false gives Unchecked, and a mix gives Indeterminate.
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Checked;
			}
			else if (!m_olapBrowserControlSettings.AllowWebDrillDownColumns && !this.m_olapBrowserControlSettings.AllowWebDrillDownRows)
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Unchecked;
			}
			else
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Indeterminate;
			}

			// Setting the row and column boxes fires their CheckStateChanged handlers, which
			// recompute the master. Example: rows true and columns false makes the master
			// Indeterminate. Setting rows to Checked then recomputes Indeterminate, and columns is
			// already unchecked, so nothing changes.
			checkBoxAllowDrillDownOperationsRows.Checked = this.m_olapBrowserControlSettings.AllowWebDrillDownRows;
			checkBoxAllowDrillDownOperationsColumns.Checked = this.m_olapBrowserControlSettings.AllowWebDrillDownColumns;


			// Same three-way rule as drill-down, but over three flags. The master is Checked or
			// Unchecked only when rows, columns and cellset all agree.
			if (m_olapBrowserControlSettings.AllowWebSortColumns && this.m_olapBrowserControlSettings.AllowWebSortRows && this.m_olapBrowserControlSettings.AllowWebSortCellset)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Checked;
			}
			else if (!m_olapBrowserControlSettings.AllowWebSortColumns && !this.m_olapBrowserControlSettings.AllowWebSortRows&&!this.m_olapBrowserControlSettings.AllowWebSortCellset)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Unchecked;
			}
			else
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Indeterminate;
			}

			checkBoxAllowSortOperationsRows.Checked = this.m_olapBrowserControlSettings.AllowWebSortRows;
			checkBoxAllowSortOperationsColumns.Checked = this.m_olapBrowserControlSettings.AllowWebSortColumns;
			checkBoxAllowSortOperationsCellset.Checked = this.m_olapBrowserControlSettings.AllowWebSortCellset;
			checkBoxAllowReportFilterOperations.Checked = this.m_olapBrowserControlSettings.AllowWebReportFilter;
			
		}

		/// <summary>
		/// Copies every control back into the settings objects. It is called only from the OK
		/// button, so anything the user changed is lost on Cancel.
		/// </summary>
		private void SaveSettings()
		{
			m_olapBrowserControlSettings.LongName = textBoxName.Text;
			m_olapBrowserControlSettings.IndentRowLabelsCharacters = (int)numericUpDownIndentRowLabels.Value;
            if (m_isExcelPivotTable)
            {
                m_olapBrowserControlSettings.ShowLegends = checkBoxDisplayLegend.Checked;
            }
			m_olapBrowserControlSettings.ShowFilters = checkBoxDisplayFilters.Checked;
			m_olapBrowserControlSettings.DisplayDimensionCaptions = checkBoxDisplayDimensionCaptions.Checked;

			// Mirrors the load rule: an unchecked box stores null, while a checked box stores the
			// text as entered, even if it is empty.
			if (this.checkBoxForErrorValuesShow.Checked == true)
				m_olapBrowserControlSettings.ErrorValueString = this.textBoxErrorValues.Text;
			else
				m_olapBrowserControlSettings.ErrorValueString = null;

			if (this.checkBoxForEmptyCellsShow.Checked == true)
				m_olapBrowserControlSettings.EmptyCellString = this.textBoxEmptyCells.Text;
			else
				m_olapBrowserControlSettings.EmptyCellString = null;
			m_olapBrowserControlSettings.AutoFitColumns = checkBoxAutoFitColumns.Checked;
			m_olapBrowserControlSettings.AutoFitChartCells = checkBoxAutoFitChartCells.Checked;

			// Format tab
			m_olapBrowserControlSettings.PreserveFormatting = checkBoxPreserveFormatting.Checked;
			// The combo box's format is saved even when the cube format is chosen, so it is still
			// there if the user later switches back to a custom format.
			m_olapBrowserControlSettings.NumberFormat = numberFormatComboBox.NumberFormat;
			m_olapBrowserControlSettings.UseCubeNumberFormat = radioButtonUseCubeNumberFormat.Checked;

			// Display tab
			m_olapBrowserControlSettings.ZeroSuppresionColumns = !checkBoxShowItemsWithNoDataOnColumns.Checked;
			// Inverted again, matching LoadSettings, so an unchanged dialog writes back the same
			// flags it read.
			m_olapBrowserControlSettings.ZeroSuppresionRows = !checkBoxShowItemsWithNoDataOnRows.Checked;
			m_olapBrowserControlSettings.ShowDrillDownIndicators = checkBoxShowDrilldownIndicator.Checked;
			m_olapBrowserControlSettings.FreezePanes = checkBoxFreezePanes.Checked;
			
			// Data tab
			m_olapBrowserControlSettings.PasteCubeMemberFormulas = checkBoxPasteCubeMemberFormulas.Checked;
			m_olapBrowserControlSettings.FillDownFormulas = checkBoxFillDownFormulas.Checked;
			// VisualTotals depends only on the "On" picture checkbox; the "Off" box is never read.
			m_olapBrowserControlSettings.VisualTotals = this.pictureCheckBoxVisualTotalsOn.Value;
			
			if (m_workbookSettings != null)
			{
				m_workbookSettings.RefreshDataWhenOpeningTheWorkbook = checkBoxRefreshDataWhenOpeningTheWorkbook.Checked;
			}
			m_olapBrowserControlSettings.UpdateReportOnLayoutChange = checkBoxAutoUpdateOnLayoutChange.Checked;

			// Web
			this.m_olapBrowserControlSettings.AllowWebDrillDownRows = checkBoxAllowDrillDownOperationsRows.Checked;
			this.m_olapBrowserControlSettings.AllowWebDrillDownColumns = checkBoxAllowDrillDownOperationsColumns.Checked;

			this.m_olapBrowserControlSettings.AllowWebSortRows = checkBoxAllowSortOperationsRows.Checked;
			this.m_olapBrowserControlSettings.AllowWebSortColumns = checkBoxAllowSortOperationsColumns.Checked;
			this.m_olapBrowserControlSettings.AllowWebSortCellset = checkBoxAllowSortOperationsCellset.Checked;

			m_olapBrowserControlSettings.AllowWebReportFilter = checkBoxAllowReportFilterOperations.Checked;
		}

		/// <summary>
		/// The designer also gives this button DialogResult.OK; the explicit assignment and Close
		/// end the dialog after the save.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			SaveSettings();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Nothing is written to the settings objects here.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void checkBoxDisplayFilters_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void checkBoxForErrorValuesShow_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the replacement text editable only while its checkbox is on.
			this.textBoxErrorValues.Enabled = checkBoxForErrorValuesShow.Checked;
		}

		private void checkBoxForEmptyCellsShow_CheckedChanged(object sender, EventArgs e)
		{
			this.textBoxEmptyCells.Enabled = checkBoxForEmptyCellsShow.Checked;
		}

		private void radioButtonUseCubeNumberFormat_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio handlers use the same test on the custom button. Whichever of the pair
			// fires, the combo box is enabled exactly when the custom format is selected.
			numberFormatComboBox.Enabled = radioButtonUseCustomNumberFormat.Checked;
		}

		private void radioButtonUseCustomNumberFormat_CheckedChanged(object sender, EventArgs e)
		{
			numberFormatComboBox.Enabled = radioButtonUseCustomNumberFormat.Checked;
		}

		private void buttonShowMDX_Click(object sender, EventArgs e)
		{
			// The MDX is generated from the settings object as it stood before this dialog saved.
			// Edits not yet confirmed with OK are not reflected in it.
			using (MdxStatementDialog dialog = new MdxStatementDialog())
			{
				dialog.SetMdx(m_olapBrowserControlSettings.GenerateMDX());
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// Wired to CheckedChanged, which does not fire between Checked and Indeterminate. An
		/// Indeterminate master never pushes a state down to the row and column boxes.
		/// </summary>
		private void checkBoxAllowDrillDownOperations_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowDrillDownOperations.CheckState == CheckState.Checked)
			{
				// Each assignment below fires that child's CheckStateChanged handler, which
				// recomputes this master. The last one settles the master at Checked or Unchecked.
				checkBoxAllowDrillDownOperationsRows.CheckState = CheckState.Checked;
				checkBoxAllowDrillDownOperationsColumns.CheckState = CheckState.Checked;
			}
			if (this.checkBoxAllowDrillDownOperations.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowDrillDownOperationsRows.CheckState = CheckState.Unchecked;
				checkBoxAllowDrillDownOperationsColumns.CheckState = CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Wired to CheckStateChanged, so it also runs when a child sets the master to
		/// Indeterminate; it does nothing in that state. Example: checking the master sets rows,
		/// and the master briefly becomes Indeterminate. Setting columns leaves it unchanged, and
		/// setting cellset returns it to Checked, which re-enters this handler with nothing left to
		/// change.
		/// </summary>
		private void checkBoxAllowSortOperations_CheckStateChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowSortOperations.CheckState == CheckState.Checked)
			{
				checkBoxAllowSortOperationsRows.CheckState = CheckState.Checked;
				checkBoxAllowSortOperationsColumns.CheckState = CheckState.Checked;
				checkBoxAllowSortOperationsCellset.CheckState = CheckState.Checked;
			}
			if (this.checkBoxAllowSortOperations.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowSortOperationsRows.CheckState = CheckState.Unchecked;
				checkBoxAllowSortOperationsColumns.CheckState = CheckState.Unchecked;
				checkBoxAllowSortOperationsCellset.CheckState = CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Recomputes the drill-down master from both children whenever rows changes. Rows checked
		/// with columns unchecked gives Indeterminate.
		/// </summary>
		private void checkBoxAllowDrillDownOperationsRows_CheckStateChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowDrillDownOperationsRows.CheckState == CheckState.Checked && this.checkBoxAllowDrillDownOperationsColumns.CheckState == CheckState.Checked)
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Checked;
			}
			else if (this.checkBoxAllowDrillDownOperationsRows.CheckState == CheckState.Unchecked && this.checkBoxAllowDrillDownOperationsColumns.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Unchecked;				
			}
			else
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Indeterminate;				
			}
		}

		/// <summary>
		/// Same computation as the rows handler, so either child changing keeps the master in step.
		/// </summary>
		private void checkBoxAllowDrillDownOperationsColumns_CheckStateChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowDrillDownOperationsRows.CheckState == CheckState.Checked && this.checkBoxAllowDrillDownOperationsColumns.CheckState == CheckState.Checked)
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Checked;
			}
			else if (this.checkBoxAllowDrillDownOperationsRows.CheckState == CheckState.Unchecked && this.checkBoxAllowDrillDownOperationsColumns.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Unchecked;				
			}
			else
			{
				checkBoxAllowDrillDownOperations.CheckState = CheckState.Indeterminate;				
			}
		}

		/// <summary>
		/// Recomputes the sort master from all three children. The master is Checked only if all
		/// three are checked and Unchecked only if all three are unchecked; any mix gives
		/// Indeterminate.
		/// </summary>
		private void checkBoxAllowSortOperationsRows_CheckStateChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowSortOperationsRows.CheckState == CheckState.Checked && this.checkBoxAllowSortOperationsColumns.CheckState == CheckState.Checked && this.checkBoxAllowSortOperationsCellset.CheckState == CheckState.Checked)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Checked;
			}
			else if (this.checkBoxAllowSortOperationsRows.CheckState == CheckState.Unchecked && this.checkBoxAllowSortOperationsColumns.CheckState == CheckState.Unchecked && this.checkBoxAllowSortOperationsCellset.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Unchecked;				
			}
			else
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Indeterminate;				
			}
		}

		/// <summary>
		/// Same three-child rule as the rows handler, run when the columns box changes.
		/// </summary>
		private void checkBoxAllowSortOperationsColumns_CheckStateChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowSortOperationsRows.CheckState == CheckState.Checked && this.checkBoxAllowSortOperationsColumns.CheckState == CheckState.Checked && this.checkBoxAllowSortOperationsCellset.CheckState == CheckState.Checked)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Checked;
			}
			else if (this.checkBoxAllowSortOperationsRows.CheckState == CheckState.Unchecked && this.checkBoxAllowSortOperationsColumns.CheckState == CheckState.Unchecked && this.checkBoxAllowSortOperationsCellset.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Unchecked;				
			}
			else
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Indeterminate;				
			}
		}

		/// <summary>
		/// Same three-child rule, run when the cellset box changes. For example, rows and columns
		/// checked with cellset unchecked leave the master Indeterminate.
		/// </summary>
		private void checkBoxAllowSortOperationsCellset_CheckStateChanged(object sender, EventArgs e)
		{
			if (this.checkBoxAllowSortOperationsRows.CheckState == CheckState.Checked && this.checkBoxAllowSortOperationsColumns.CheckState == CheckState.Checked && this.checkBoxAllowSortOperationsCellset.CheckState == CheckState.Checked)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Checked;
			}
			else if (this.checkBoxAllowSortOperationsRows.CheckState == CheckState.Unchecked && this.checkBoxAllowSortOperationsColumns.CheckState == CheckState.Unchecked && this.checkBoxAllowSortOperationsCellset.CheckState == CheckState.Unchecked)
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Unchecked;				
			}
			else
			{
				checkBoxAllowSortOperations.CheckState = CheckState.Indeterminate;				
			}
		}
		#endregion

		#endregion
	}
}
