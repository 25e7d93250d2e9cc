/*
 * Lets the user edit a chart axis through two settings objects that the caller assigns to the
 * AxisSettings and AxisScaleSettings properties before showing the form; both must be set, because
 * loading reads them without a null check. When the form loads, LoadSettings copies their values
 * into the controls and removes whichever "Scale" tab does not fit the axis type. The OK button's
 * click handler calls SaveSettings, which parses and writes the control values back into the same
 * two objects. Cancel never calls SaveSettings. Category label formats move between stored format
 * strings and combo box positions through two matching 16-entry tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SpreadsheetGear;


namespace OlapControls
{
	public class FormatAxisDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Axis options read by LoadSettings and written back by SaveSettings; the type stored here
		/// decides which tab and which branches are used.
		/// </summary>
		private AxisSettings m_axisSettings;
		/// <summary>
		/// Supplies the tick label number format for every axis, and the minimum, maximum and major
		/// unit for a value axis.
		/// </summary>
		private AxisScaleSettings m_axisScaleSettings;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageValueScale;
		private System.Windows.Forms.TabPage tabPageTickmarks;
		private System.Windows.Forms.ComboBox comboBoxTickLabelPosition;
		private PictureCheckBox pictureCheckBox9;
		private PictureCheckBox pictureCheckBox10;
		private PictureCheckBox pictureCheckBox11;
		private LabelWithDivider labelWithDivider6;
		private NumberFormatComboBox numberFormatComboBoxTicklabels;
		private System.Windows.Forms.CheckBox checkBoxMinimum;
		private LabelWithDivider labelWithDivider8;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxMajorUnit;
		private System.Windows.Forms.CheckBox checkBoxMajorUnit;
		private System.Windows.Forms.CheckBox checkBoxMaximum;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxMinimum;
		private LabelWithDivider labelWithDivider9;
		private System.Windows.Forms.CheckBox checkBoxValueAxisValuesInReverseOrder;
		private System.Windows.Forms.TabPage tabPageCategoriesScale;
		private LabelWithDivider labelWithDivider10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTicklabelSpacing;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTickmarkSpacing;
		private System.Windows.Forms.CheckBox checkBoxCategoriesInReverseOrder;
		private LabelWithDivider labelWithDivider11;
		private TextSettingsControl textSettingsTickLabel;
		private TextDirectionControl textDirectionControl1;
		private System.Windows.Forms.TabPage tabPageAxisAndGridlines;
		private ComboBoxColorPicker comboBoxColorPickerAxisLine;
		private System.Windows.Forms.CheckBox checkBoxAxisVisible;
		private LabelWithDivider labelWithDivider5;
		private LineWeightComboBox lineWeightComboBoxAxisLine;
		private System.Windows.Forms.RadioButton radioButtonCategoryAxisCrossesAt;
		private System.Windows.Forms.RadioButton radioButtonCategoryAxisCrossesAtMaximum;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxCategoryAxisCrossesAt;
		private LabelWithDivider labelWithDivider13;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelAxisFormat;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxValueAxisCrossesAt;
		private System.Windows.Forms.RadioButton radioButtonValueAxisCrossesAt;
		private System.Windows.Forms.RadioButton radioButtonValueAxisCrossesAtMaximum;
		private LabelWithDivider labelWithDivider3;
		private LabelWithDivider labelWithDivider2;
		private ComboBoxColorPicker comboBoxColorPickerGridline;
		private System.Windows.Forms.CheckBox checkBoxGridlineVisible;
		private LineWeightComboBox lineWeightComboBoxGridline;
		private System.Windows.Forms.CheckBox checkBoxLogarithmicScale;
		private System.Windows.Forms.Label label7;
		private PictureComboBox comboBoxTickmark;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxMaximum;
		private System.Windows.Forms.RadioButton radioButtonCategoryAxisCrosseAutomatic;
		private System.Windows.Forms.RadioButton radioButtonValueAxisCrosseAutomatic;
		private System.Windows.Forms.CheckBox checkBoxIntervalsbetweenTickmarkLabels;
		private System.Windows.Forms.Label label3;
		private PictureCheckBox pictureCheckBoxOnTickmarks;
		private PictureCheckBox pictureCheckBoxBetweenTickmarks;
		private System.Windows.Forms.Label labelOnTickmarks;
		private System.Windows.Forms.Label labelBeetweenTickmarks;
		private LabelWithDivider labelWithDividerPositionAxis;

		private System.Windows.Forms.ComboBox comboBoxCategoryLabelFormat;

		/// <summary>
		/// Set to true while LoadSettings fills the controls and reset to false when it finishes.
		/// </summary>
		private bool m_disableEvents = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormatAxisDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Returns and stores the caller's object itself, so SaveSettings changes the object the
		/// caller holds.
		/// </summary>
		public AxisScaleSettings AxisScaleSettings
		{
			get
			{
				return m_axisScaleSettings;
			}
			set
			{
				m_axisScaleSettings = value;
			}
		}

		/// <summary>
		/// Like AxisScaleSettings, this hands over the caller's object, which SaveSettings then
		/// edits in place.
		/// </summary>
		public AxisSettings AxisSettings
		{
			get
			{
				return m_axisSettings;
			}
			set
			{
				m_axisSettings = value;
			}
		}

		/// <summary>
		/// Runs after the caller has set both settings properties, so the controls are filled just
		/// before the form first appears.
		/// </summary>
		private void FormatAxisDialog_Load(object sender, System.EventArgs e)
		{
			LoadSettings();
		}

		private void LoadSettings()
		{
			m_disableEvents = true;

			comboBoxColorPickerAxisLine.ColorPicker.DefaultButtonText = "Automatic";
			comboBoxColorPickerGridline.ColorPicker.DefaultButtonText = "Automatic";

			// The enum values are cast straight to list positions, so each enum's order must match
			// its designer list: None, Low, High, Next to Axis for label position, and None,
			// Inside, Outside, Cross for tick marks.
			comboBoxTickLabelPosition.SelectedIndex = (int)m_axisSettings.TickLabelPosition;
			comboBoxTickmark.SelectedIndex = (int)m_axisSettings.MajorTickMark;

			textSettingsTickLabel.TextSettings = m_axisSettings.TickLabelsTextSettings;

			// A hidden axis line passes -1 to the picker instead of the stored color, and
			// SaveSettings later writes back whatever index the picker then holds.
			if (!m_axisSettings.AxisVisible)
			{
				comboBoxColorPickerAxisLine.SetColor(-1);
			}
			else
			{
				comboBoxColorPickerAxisLine.SetColor(m_axisSettings.AxisColor);
			}
			lineWeightComboBoxAxisLine.LineWeight = m_axisSettings.AxisLineWeight;
			checkBoxAxisVisible.Checked = m_axisSettings.AxisVisible;

			if (!m_axisSettings.GridlineVisible)
			{
				comboBoxColorPickerGridline.SetColor(-1);
			}
			else
			{
				comboBoxColorPickerGridline.SetColor(m_axisSettings.GridlineColor);
			}
			lineWeightComboBoxGridline.LineWeight = m_axisSettings.GridlineLineWeight;
			checkBoxGridlineVisible.Checked = m_axisSettings.GridlineVisible;

			// Moves the category format list onto the number format box's spot, since the designer
			// places them at different points and only one of them is shown.
			comboBoxCategoryLabelFormat.Top = numberFormatComboBoxTicklabels.Top;
			comboBoxCategoryLabelFormat.Left = numberFormatComboBoxTicklabels.Left;

			// Both scale tabs are titled "Scale"; removing one leaves the single tab that fits
			// this axis type.
			if (m_axisSettings.Type == AxisSettings.eAxisType.Category)
			{
				tabControl.TabPages.Remove(tabPageValueScale);
				labelAxisFormat.Text = "&Category member format:";
				comboBoxCategoryLabelFormat.Visible = true;
				numberFormatComboBoxTicklabels.Visible = false;
			}
			else
			{
				tabControl.TabPages.Remove(tabPageCategoriesScale);
				labelAxisFormat.Text = "Ticklabel &number format:";
				numberFormatComboBoxTicklabels.Visible = true;
				comboBoxCategoryLabelFormat.Visible = false;
			}

			textDirectionControl1.Direction = m_axisSettings.TickLabelsDirection;
			// The number format is loaded for both axis types, and SaveSettings writes it back for
			// both as well.
			numberFormatComboBoxTicklabels.NumberFormat = m_axisScaleSettings.TickLabelsNumberFormat;


			if (m_axisSettings.Type == AxisSettings.eAxisType.Category)
			{
				{
					// A stored format not in the table gives -1, which leaves the list with no
					// selection.
					comboBoxCategoryLabelFormat.SelectedIndex = GetCategoryFormatIndexFromTimeFormatString(m_axisSettings.CategoryLabelsTimeFormat);
				}
			}


			// The designer marks both Automatic and Maximum as checked, so exactly one button has
			// to be set here from Crosses; any value other than Automatic or Maximum is treated as
			// Custom.
			if (m_axisSettings.Type == AxisSettings.eAxisType.Category)
			{
				if (m_axisSettings.Crosses == AxisSettings.eAxisCrosses.Automatic)
				{
					radioButtonCategoryAxisCrosseAutomatic .Checked = true;
					textBoxCategoryAxisCrossesAt.Enabled = false;
				}
				else if (m_axisSettings.Crosses == AxisSettings.eAxisCrosses.Maximum)
				{
					radioButtonCategoryAxisCrossesAtMaximum.Checked = true;
					textBoxCategoryAxisCrossesAt.Enabled = false;
				}
				else
				{
					radioButtonCategoryAxisCrossesAt .Checked = true;
					textBoxCategoryAxisCrossesAt.Enabled = true;
					// The crossing value is written into the text box only for Custom; in the
					// other cases the box keeps its empty designer text.
					textBoxCategoryAxisCrossesAt.Text = m_axisSettings.CrossesAt.ToString();
				}

				textBoxTickmarkSpacing.Text = m_axisSettings.TickMarkSpacing.ToString();
				textBoxTicklabelSpacing.Text = m_axisSettings.TickLabelSpacing.ToString();
				// This box works the opposite way from the value-axis check boxes: checked means a
				// manual label spacing and enables the text box.
				checkBoxIntervalsbetweenTickmarkLabels.Checked = !m_axisSettings.TickLabelSpacingIsAuto;
				textBoxTicklabelSpacing.Enabled = !m_axisSettings.TickLabelSpacingIsAuto;

				// The two picture boxes are configured as a radio pair in the designer;
				// ResetSiblingControls is called on whichever one was just set to true.
				if (m_axisSettings.AxisBetweenCategories)
				{
					pictureCheckBoxBetweenTickmarks.Value = true;
					pictureCheckBoxBetweenTickmarks.ResetSiblingControls();
				}
				else
				{
					pictureCheckBoxOnTickmarks.Value = true;
					pictureCheckBoxOnTickmarks.ResetSiblingControls();
				}
				checkBoxCategoriesInReverseOrder.Checked = m_axisSettings.ReversePlotOrder;
			}
			else
			{
				if (m_axisSettings.Crosses == AxisSettings.eAxisCrosses.Automatic)
				{
					radioButtonValueAxisCrosseAutomatic.Checked = true;
					textBoxValueAxisCrossesAt.Enabled = false;
				}
				else if (m_axisSettings.Crosses == AxisSettings.eAxisCrosses.Maximum)
				{
					radioButtonValueAxisCrossesAtMaximum.Checked = true;
					textBoxValueAxisCrossesAt.Enabled = false;
				}
				else
				{
					radioButtonValueAxisCrossesAt.Checked = true;
					textBoxValueAxisCrossesAt.Enabled = true;
					textBoxValueAxisCrossesAt.Text = m_axisSettings.CrossesAt.ToString();
				}

				// On this tab a checked box means "automatic", and its CheckedChanged handler
				// disables the matching text box.
				checkBoxMinimum.Checked = m_axisScaleSettings.MinimumScaleIsAuto;
				textBoxMinimum.Text = m_axisScaleSettings.MinimumScale.ToString();
				checkBoxMaximum.Checked = m_axisScaleSettings.MaximumScaleIsAuto;
				textBoxMaximum.Text = m_axisScaleSettings.MaximumScale.ToString();
				checkBoxMajorUnit.Checked = m_axisScaleSettings.MajorUnitIsAuto;
				textBoxMajorUnit.Text = m_axisScaleSettings.MajorUnit.ToString();

				checkBoxValueAxisValuesInReverseOrder.Checked = m_axisSettings.ReversePlotOrder;
				checkBoxLogarithmicScale.Checked = (m_axisSettings.ScaleType == AxisSettings.eScaleType.Logarithmic);

				// Axis position between or on tick marks applies only to category axes, so these
				// controls are hidden for a value axis.
				labelWithDividerPositionAxis.Visible = false;
				labelBeetweenTickmarks.Visible = false;
				labelOnTickmarks.Visible = false;
				pictureCheckBoxBetweenTickmarks.Visible = false;
				pictureCheckBoxOnTickmarks.Visible = false;
			}

			m_disableEvents = false;
		}

		/// <summary>
		/// Writes back the settings shared by both axis types first, then only the branch that
		/// matches the axis type; the controls for the removed tab are never read.
		/// </summary>
		private void SaveSettings()
		{
			m_axisSettings.TickLabelPosition = (AxisSettings.eTickLabelPosition)comboBoxTickLabelPosition.SelectedIndex;
			m_axisSettings.MajorTickMark = (AxisSettings.eTickMark)comboBoxTickmark.SelectedIndex;
			m_axisSettings.TickLabelsTextSettings = textSettingsTickLabel.TextSettings;

			// The selected color index is saved even when Visible is unchecked; visibility is
			// stored on its own.
			m_axisSettings.AxisColor = comboBoxColorPickerAxisLine.ColorPicker.SelectedColorIndex;
			m_axisSettings.AxisLineWeight = lineWeightComboBoxAxisLine.LineWeight;
			m_axisSettings.AxisVisible = checkBoxAxisVisible.Checked;
			
			m_axisSettings.GridlineColor = comboBoxColorPickerGridline.ColorPicker.SelectedColorIndex;
			m_axisSettings.GridlineLineWeight = lineWeightComboBoxGridline.LineWeight;
			m_axisSettings.GridlineVisible = checkBoxGridlineVisible.Checked;

			m_axisSettings.TickLabelsDirection = textDirectionControl1.Direction;
			m_axisScaleSettings.TickLabelsNumberFormat = numberFormatComboBoxTicklabels.Text;

			if (m_axisSettings.Type == AxisSettings.eAxisType.Category)
			{
				// a format outside the list selects nothing (-1) and stays as it was
				if (comboBoxCategoryLabelFormat.SelectedIndex >= 0)
				{
					m_axisSettings.CategoryLabelsTimeFormat = GetCategoryFormatStringFromIndex(comboBoxCategoryLabelFormat.SelectedIndex);
				}
			}

			if (m_axisSettings.Type == AxisSettings.eAxisType.Category)
			{
			}
			else{
				// The automatic flags are saved first, and the numbers are still parsed and stored
				// even when a flag is set, so a value entered earlier is kept.
				m_axisScaleSettings.MinimumScaleIsAuto = checkBoxMinimum.Checked;
				m_axisScaleSettings.MaximumScaleIsAuto = checkBoxMaximum.Checked;
				m_axisScaleSettings.MajorUnitIsAuto = checkBoxMajorUnit.Checked;
					
				double tmp;
				// Parsing uses the current culture; text that does not parse leaves the old value,
				// e.g. "abc" keeps the previous MinimumScale.
				if (double.TryParse(textBoxMinimum.Text,out tmp))
					m_axisScaleSettings.MinimumScale = tmp;

				if (double.TryParse(textBoxMaximum.Text,out tmp))
					m_axisScaleSettings.MaximumScale = tmp;

				if (double.TryParse(textBoxMajorUnit.Text,out tmp))
					m_axisScaleSettings.MajorUnit = tmp;
			}

			if (m_axisSettings.Type == AxisSettings.eAxisType.Category)
			{
				if (radioButtonCategoryAxisCrosseAutomatic .Checked)
				{
					m_axisSettings.Crosses = AxisSettings.eAxisCrosses.Automatic;
				}
				else
				if (radioButtonCategoryAxisCrossesAtMaximum .Checked )
				{
					m_axisSettings.Crosses = AxisSettings.eAxisCrosses.Maximum;
				}
				else
				{
					m_axisSettings.Crosses = AxisSettings.eAxisCrosses.Custom;

					// If parsing fails, tmp is left at 0, so text that does not parse is stored as
					// a crossing value of 0.
					double tmp;
					double.TryParse(textBoxCategoryAxisCrossesAt.Text, out tmp);
					m_axisSettings.CrossesAt = tmp;
				}

				// Only whole numbers are accepted: "2.5" fails and leaves TickMarkSpacing
				// unchanged, while "3" stores 3.
				int num = 0;
				if (int.TryParse(textBoxTickmarkSpacing.Text, out num))
					m_axisSettings.TickMarkSpacing = num;

				int num2 = 0;
				if (int.TryParse(textBoxTicklabelSpacing.Text, out num2))
					m_axisSettings.TickLabelSpacing = num2;

				// Inverted because the check box means manual spacing; unchecked stores
				// TickLabelSpacingIsAuto = true.
				m_axisSettings.TickLabelSpacingIsAuto = !checkBoxIntervalsbetweenTickmarkLabels.Checked;

				// Only the "between" box is read; the "on tick marks" choice is stored as false.
				m_axisSettings.AxisBetweenCategories = pictureCheckBoxBetweenTickmarks.Value;
				m_axisSettings.ReversePlotOrder = checkBoxCategoriesInReverseOrder.Checked;
			}
			else
			{

				if (radioButtonValueAxisCrosseAutomatic.Checked)
				{
					m_axisSettings.Crosses = AxisSettings.eAxisCrosses.Automatic;
				}
				else
				if (radioButtonValueAxisCrossesAtMaximum.Checked)
				{
					m_axisSettings.Crosses = AxisSettings.eAxisCrosses.Maximum;
				}
				else
				{
					m_axisSettings.Crosses = AxisSettings.eAxisCrosses.Custom;

					// As on the category branch, an unparsable value stores 0 here.
					double tmp;
					double.TryParse(textBoxValueAxisCrossesAt.Text, out tmp);
					m_axisSettings.CrossesAt = tmp;
				}

				// Only two scale types are produced here: a checked box gives Logarithmic, and
				// anything else gives Linear.
				if (checkBoxLogarithmicScale.Checked)
					m_axisSettings.ScaleType = AxisSettings.eScaleType.Logarithmic;
				else
					m_axisSettings.ScaleType = AxisSettings.eScaleType.Linear;

				m_axisSettings.ReversePlotOrder = checkBoxValueAxisValuesInReverseOrder.Checked;
			}
		}

		/// <summary>
		/// Finds the format by a case-sensitive linear search and returns its position 0–15, e.g.
		/// "MMM" gives 2 and "mmm" gives -1; the order must match both
		/// GetCategoryFormatStringFromIndex and the designer's list of items.
		/// </summary>
		private int GetCategoryFormatIndexFromTimeFormatString(string formatString)
		{
			string[] strs = new string[]
			{
				//							 0				  1				2		   3		  4		  5		   6		7
				"Automatic", "@",			"MMM",	  "M",		"YYYY",	"YY",	"MMM/YY",	"M/YY",
				//							  8				 9				10			11		  12	   13		14		  15
				"L",				"LL",			"LLL",		"LLLL",			"R",	 "RR",		"RRR",		 "RRRR",
			};

			int i = 0;

			foreach (string s in strs)
			{
				if (s == formatString)
				{
					return i;
				}
				++i;
			}
			return -1;
		}

		/// <summary>
		/// This is the reverse of the search above, e.g. 6 gives "MMM/YY"; there is no range check,
		/// so an index outside 0–15 throws, and that is why SaveSettings skips -1.
		/// </summary>
		private string GetCategoryFormatStringFromIndex(int ix)
		{
			string[] strs = new string[]
			{
				//							 0				  1				2		   3		  4		  5		   6		7
				"Automatic", "@",			"MMM",	  "M",		"YYYY",	"YY",	"MMM/YY",	"M/YY",
				//							  8				 9				10			11		  12	   13		14		  15
				"L",				"LL",			"LLL",		"LLLL",			"R",	 "RR",		"RRR",		 "RRRR",
			};
			return strs[ix];
		}

		/// <summary>
		/// The settings are saved here, and the button's DialogResult of OK then closes the form.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}

		/// <summary>
		/// A checked box means the major unit is automatic, so the text box is disabled while it is
		/// checked.
		/// </summary>
		private void checkBoxMajorUnit_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxMajorUnit.Enabled = !this.checkBoxMajorUnit.Checked;
		}

		private void checkBoxMaximum_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxMaximum.Enabled = !this.checkBoxMaximum.Checked;
		}

		private void checkBoxMinimum_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxMinimum.Enabled = !this.checkBoxMinimum.Checked;
		}

		/// <summary>
		/// Shared by all three category crossing radio buttons; it runs on both check and uncheck,
		/// and the text box is enabled only while Custom is selected.
		/// </summary>
		private void UpdateRadioButtonsCategoryAxisCrossesAt(object sender, System.EventArgs e)
		{
			textBoxCategoryAxisCrossesAt.Enabled = radioButtonCategoryAxisCrossesAt.Checked;
		}

		/// <summary>
		/// Same as the category version, for the value axis crossing buttons.
		/// </summary>
		private void UpdateRadioButtonsValueAxisCrossesAt(object sender, System.EventArgs e)
		{
			textBoxValueAxisCrossesAt.Enabled = radioButtonValueAxisCrossesAt.Checked;
		}

		private void checkBoxIntervalsbetweenTickmarkLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			// The check box means a manual spacing, so checking it enables the text box;
			// LoadSettings sets the same state directly.
			textBoxTicklabelSpacing.Enabled = checkBoxIntervalsbetweenTickmarkLabels.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when called through Dispose(true) is the designer component container released;
			// the base class then disposes the form's controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls, the list items the settings code maps by position, the event wiring
		/// and the Load hook; the item order in the tick mark, label position and category format
		/// lists must stay in step with the casts and tables above.
		/// </summary>
		private void InitializeComponent()
		{
           TextSettings textSettings1 = new TextSettings();
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatAxisDialog));
           this.buttonOK = new System.Windows.Forms.Button();
           this.buttonCancel = new System.Windows.Forms.Button();
           this.tabControl = new System.Windows.Forms.TabControl();
           this.tabPageTickmarks = new System.Windows.Forms.TabPage();
           this.comboBoxCategoryLabelFormat = new System.Windows.Forms.ComboBox();
           this.numberFormatComboBoxTicklabels = new OlapControls.NumberFormatComboBox();
           this.label7 = new System.Windows.Forms.Label();
           this.label2 = new System.Windows.Forms.Label();
           this.comboBoxTickmark = new OlapControls.PictureComboBox();
           this.labelAxisFormat = new System.Windows.Forms.Label();
           this.label5 = new System.Windows.Forms.Label();
           this.label1 = new System.Windows.Forms.Label();
           this.textDirectionControl1 = new OlapControls.TextDirectionControl();
           this.textSettingsTickLabel = new OlapControls.TextSettingsControl();
           this.labelWithDivider6 = new OlapControls.LabelWithDivider();
           this.comboBoxTickLabelPosition = new System.Windows.Forms.ComboBox();
           this.tabPageAxisAndGridlines = new System.Windows.Forms.TabPage();
           this.pictureCheckBoxOnTickmarks = new OlapControls.PictureCheckBox();
           this.pictureCheckBoxBetweenTickmarks = new OlapControls.PictureCheckBox();
           this.labelOnTickmarks = new System.Windows.Forms.Label();
           this.labelBeetweenTickmarks = new System.Windows.Forms.Label();
           this.checkBoxGridlineVisible = new System.Windows.Forms.CheckBox();
           this.checkBoxAxisVisible = new System.Windows.Forms.CheckBox();
           this.lineWeightComboBoxGridline = new OlapControls.LineWeightComboBox();
           this.lineWeightComboBoxAxisLine = new OlapControls.LineWeightComboBox();
           this.labelWithDividerPositionAxis = new OlapControls.LabelWithDivider();
           this.comboBoxColorPickerGridline = new OlapControls.ComboBoxColorPicker();
           this.comboBoxColorPickerAxisLine = new OlapControls.ComboBoxColorPicker();
           this.labelWithDivider2 = new OlapControls.LabelWithDivider();
           this.labelWithDivider5 = new OlapControls.LabelWithDivider();
           this.tabPageValueScale = new System.Windows.Forms.TabPage();
           this.radioButtonValueAxisCrosseAutomatic = new System.Windows.Forms.RadioButton();
           this.textBoxValueAxisCrossesAt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.radioButtonValueAxisCrossesAt = new System.Windows.Forms.RadioButton();
           this.radioButtonValueAxisCrossesAtMaximum = new System.Windows.Forms.RadioButton();
           this.textBoxMajorUnit = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.checkBoxMajorUnit = new System.Windows.Forms.CheckBox();
           this.textBoxMaximum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.checkBoxMaximum = new System.Windows.Forms.CheckBox();
           this.textBoxMinimum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.checkBoxLogarithmicScale = new System.Windows.Forms.CheckBox();
           this.checkBoxValueAxisValuesInReverseOrder = new System.Windows.Forms.CheckBox();
           this.checkBoxMinimum = new System.Windows.Forms.CheckBox();
           this.labelWithDivider3 = new OlapControls.LabelWithDivider();
           this.labelWithDivider9 = new OlapControls.LabelWithDivider();
           this.labelWithDivider8 = new OlapControls.LabelWithDivider();
           this.tabPageCategoriesScale = new System.Windows.Forms.TabPage();
           this.checkBoxIntervalsbetweenTickmarkLabels = new System.Windows.Forms.CheckBox();
           this.textBoxCategoryAxisCrossesAt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.radioButtonCategoryAxisCrossesAt = new System.Windows.Forms.RadioButton();
           this.radioButtonCategoryAxisCrosseAutomatic = new System.Windows.Forms.RadioButton();
           this.radioButtonCategoryAxisCrossesAtMaximum = new System.Windows.Forms.RadioButton();
           this.checkBoxCategoriesInReverseOrder = new System.Windows.Forms.CheckBox();
           this.label3 = new System.Windows.Forms.Label();
           this.textBoxTicklabelSpacing = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.textBoxTickmarkSpacing = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
           this.labelWithDivider13 = new OlapControls.LabelWithDivider();
           this.labelWithDivider11 = new OlapControls.LabelWithDivider();
           this.labelWithDivider10 = new OlapControls.LabelWithDivider();
           this.pictureCheckBox9 = new OlapControls.PictureCheckBox();
           this.pictureCheckBox10 = new OlapControls.PictureCheckBox();
           this.pictureCheckBox11 = new OlapControls.PictureCheckBox();
           this.tabControl.SuspendLayout();
           this.tabPageTickmarks.SuspendLayout();
           this.tabPageAxisAndGridlines.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxOnTickmarks)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxBetweenTickmarks)).BeginInit();
           this.tabPageValueScale.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxValueAxisCrossesAt)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxMajorUnit)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxMaximum)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxMinimum)).BeginInit();
           this.tabPageCategoriesScale.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxCategoryAxisCrossesAt)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxTicklabelSpacing)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxTickmarkSpacing)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).BeginInit();
           this.SuspendLayout();
           // 
           // buttonOK
           // 
           this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
           this.buttonOK.Location = new System.Drawing.Point(226, 238);
           this.buttonOK.Name = "buttonOK";
           this.buttonOK.Size = new System.Drawing.Size(70, 24);
           this.buttonOK.TabIndex = 0;
           this.buttonOK.Text = "OK";
           this.buttonOK.UseVisualStyleBackColor = true;
           this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
           // 
           // buttonCancel
           // 
           this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
           this.buttonCancel.Location = new System.Drawing.Point(302, 238);
           this.buttonCancel.Name = "buttonCancel";
           this.buttonCancel.Size = new System.Drawing.Size(70, 24);
           this.buttonCancel.TabIndex = 1;
           this.buttonCancel.Text = "Cancel";
           this.buttonCancel.UseVisualStyleBackColor = true;
           // 
           // tabControl
           // 
           this.tabControl.Controls.Add(this.tabPageTickmarks);
           this.tabControl.Controls.Add(this.tabPageAxisAndGridlines);
           this.tabControl.Controls.Add(this.tabPageValueScale);
           this.tabControl.Controls.Add(this.tabPageCategoriesScale);
           this.tabControl.Location = new System.Drawing.Point(6, 6);
           this.tabControl.Name = "tabControl";
           this.tabControl.SelectedIndex = 0;
           this.tabControl.Size = new System.Drawing.Size(366, 226);
           this.tabControl.TabIndex = 1;
           // 
           // tabPageTickmarks
           // 
           this.tabPageTickmarks.Controls.Add(this.comboBoxCategoryLabelFormat);
           this.tabPageTickmarks.Controls.Add(this.numberFormatComboBoxTicklabels);
           this.tabPageTickmarks.Controls.Add(this.label7);
           this.tabPageTickmarks.Controls.Add(this.label2);
           this.tabPageTickmarks.Controls.Add(this.comboBoxTickmark);
           this.tabPageTickmarks.Controls.Add(this.labelAxisFormat);
           this.tabPageTickmarks.Controls.Add(this.label5);
           this.tabPageTickmarks.Controls.Add(this.label1);
           this.tabPageTickmarks.Controls.Add(this.textDirectionControl1);
           this.tabPageTickmarks.Controls.Add(this.textSettingsTickLabel);
           this.tabPageTickmarks.Controls.Add(this.labelWithDivider6);
           this.tabPageTickmarks.Controls.Add(this.comboBoxTickLabelPosition);
           this.tabPageTickmarks.Location = new System.Drawing.Point(4, 22);
           this.tabPageTickmarks.Name = "tabPageTickmarks";
           this.tabPageTickmarks.Padding = new System.Windows.Forms.Padding(3);
           this.tabPageTickmarks.Size = new System.Drawing.Size(358, 200);
           this.tabPageTickmarks.TabIndex = 1;
           this.tabPageTickmarks.Text = "Tickmarks";
           this.tabPageTickmarks.UseVisualStyleBackColor = true;
           // 
           // comboBoxCategoryLabelFormat
           // 
           this.comboBoxCategoryLabelFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.comboBoxCategoryLabelFormat.Items.AddRange(new object[] {
            "Automatic",
            "(Show Member Caption)",
            "\'MMM\'",
            "\'M\'",
            "\'YYYY\'",
            "\'YY\'",
            "\'MMM/YY\'",
            "\'M/YY\'",
            "(First character)",
            "(First 2 characters)",
            "(First 3 characters)",
            "(First 4 characters)",
            "(Last character)",
            "(Last 2 characters)",
            "(Last 3 characters)",
            "(Last 4 characters)"});
           this.comboBoxCategoryLabelFormat.Location = new System.Drawing.Point(200, 101);
           this.comboBoxCategoryLabelFormat.Name = "comboBoxCategoryLabelFormat";
           this.comboBoxCategoryLabelFormat.Size = new System.Drawing.Size(162, 21);
           this.comboBoxCategoryLabelFormat.TabIndex = 9;
           // 
           // numberFormatComboBoxTicklabels
           // 
           this.numberFormatComboBoxTicklabels.AllowResizeDropDown = true;
           this.numberFormatComboBoxTicklabels.ControlSize = new System.Drawing.Size(317, 234);
           this.numberFormatComboBoxTicklabels.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
           this.numberFormatComboBoxTicklabels.DropSize = new System.Drawing.Size(121, 106);
           this.numberFormatComboBoxTicklabels.GeneralNumberFormat = "General";
           this.numberFormatComboBoxTicklabels.HasAutomaticFormatCategory = true;
           this.numberFormatComboBoxTicklabels.Location = new System.Drawing.Point(185, 93);
           this.numberFormatComboBoxTicklabels.Name = "numberFormatComboBoxTicklabels";
           this.numberFormatComboBoxTicklabels.Size = new System.Drawing.Size(162, 21);
           this.numberFormatComboBoxTicklabels.SupportsNegativeNumbers = false;
           this.numberFormatComboBoxTicklabels.TabIndex = 8;
           this.numberFormatComboBoxTicklabels.Text = "numberFormatComboBox1";
           this.numberFormatComboBoxTicklabels.UseThousandAndMillionChar = true;
           // 
           // label7
           // 
           this.label7.AutoSize = true;
           this.label7.Location = new System.Drawing.Point(182, 24);
           this.label7.Name = "label7";
           this.label7.Size = new System.Drawing.Size(77, 13);
           this.label7.TabIndex = 5;
           this.label7.Text = "Tickmark &type:";
           // 
           // label2
           // 
           this.label2.AutoSize = true;
           this.label2.Location = new System.Drawing.Point(0, 72);
           this.label2.Name = "label2";
           this.label2.Size = new System.Drawing.Size(74, 13);
           this.label2.TabIndex = 3;
           this.label2.Text = "Ticklabel &font:";
           // 
           // comboBoxTickmark
           // 
           this.comboBoxTickmark.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
           this.comboBoxTickmark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.comboBoxTickmark.FormattingEnabled = true;
           this.comboBoxTickmark.Items.AddRange(new object[] {
            "None",
            "Inside",
            "Outside",
            "Cross"});
           this.comboBoxTickmark.Location = new System.Drawing.Point(185, 40);
           this.comboBoxTickmark.Name = "comboBoxTickmark";
           this.comboBoxTickmark.Size = new System.Drawing.Size(162, 21);
           this.comboBoxTickmark.TabIndex = 6;
           // 
           // labelAxisFormat
           // 
           this.labelAxisFormat.AutoSize = true;
           this.labelAxisFormat.Location = new System.Drawing.Point(182, 77);
           this.labelAxisFormat.Name = "labelAxisFormat";
           this.labelAxisFormat.Size = new System.Drawing.Size(123, 13);
           this.labelAxisFormat.TabIndex = 7;
           this.labelAxisFormat.Text = "Ticklabel &number format:";
           // 
           // label5
           // 
           this.label5.AutoSize = true;
           this.label5.Location = new System.Drawing.Point(182, 125);
           this.label5.Name = "label5";
           this.label5.Size = new System.Drawing.Size(113, 13);
           this.label5.TabIndex = 10;
           this.label5.Text = "Ticklabel text &direction";
           // 
           // label1
           // 
           this.label1.AutoSize = true;
           this.label1.Location = new System.Drawing.Point(0, 24);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(92, 13);
           this.label1.TabIndex = 1;
           this.label1.Text = "Ticklabel &position:";
           // 
           // textDirectionControl1
           // 
           this.textDirectionControl1.Direction = 0;
           this.textDirectionControl1.Location = new System.Drawing.Point(185, 141);
           this.textDirectionControl1.Name = "textDirectionControl1";
           this.textDirectionControl1.Size = new System.Drawing.Size(122, 34);
           this.textDirectionControl1.TabIndex = 11;
           // 
           // textSettingsTickLabel
           // 
           this.textSettingsTickLabel.Location = new System.Drawing.Point(3, 88);
           this.textSettingsTickLabel.Name = "textSettingsTickLabel";
           this.textSettingsTickLabel.Size = new System.Drawing.Size(162, 87);
           this.textSettingsTickLabel.TabIndex = 4;
           textSettings1.FontBold = false;
           textSettings1.FontColor = -1;
           textSettings1.FontItalic = false;
           textSettings1.FontName = "Arial";
           textSettings1.FontSize = 10;
           textSettings1.FontUnderlined = false;
           this.textSettingsTickLabel.TextSettings = textSettings1;
           // 
           // labelWithDivider6
           // 
           this.labelWithDivider6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider6.Location = new System.Drawing.Point(0, 4);
           this.labelWithDivider6.Name = "labelWithDivider6";
           this.labelWithDivider6.Size = new System.Drawing.Size(362, 15);
           this.labelWithDivider6.TabIndex = 0;
           this.labelWithDivider6.Text = "Tickmarks";
           // 
           // comboBoxTickLabelPosition
           // 
           this.comboBoxTickLabelPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.comboBoxTickLabelPosition.FormattingEnabled = true;
           this.comboBoxTickLabelPosition.Items.AddRange(new object[] {
            "None",
            "Low",
            "High",
            "Next to Axis"});
           this.comboBoxTickLabelPosition.Location = new System.Drawing.Point(3, 40);
           this.comboBoxTickLabelPosition.Name = "comboBoxTickLabelPosition";
           this.comboBoxTickLabelPosition.Size = new System.Drawing.Size(162, 21);
           this.comboBoxTickLabelPosition.TabIndex = 2;
           // 
           // tabPageAxisAndGridlines
           // 
           this.tabPageAxisAndGridlines.Controls.Add(this.pictureCheckBoxOnTickmarks);
           this.tabPageAxisAndGridlines.Controls.Add(this.pictureCheckBoxBetweenTickmarks);
           this.tabPageAxisAndGridlines.Controls.Add(this.labelOnTickmarks);
           this.tabPageAxisAndGridlines.Controls.Add(this.labelBeetweenTickmarks);
           this.tabPageAxisAndGridlines.Controls.Add(this.checkBoxGridlineVisible);
           this.tabPageAxisAndGridlines.Controls.Add(this.checkBoxAxisVisible);
           this.tabPageAxisAndGridlines.Controls.Add(this.lineWeightComboBoxGridline);
           this.tabPageAxisAndGridlines.Controls.Add(this.lineWeightComboBoxAxisLine);
           this.tabPageAxisAndGridlines.Controls.Add(this.labelWithDividerPositionAxis);
           this.tabPageAxisAndGridlines.Controls.Add(this.comboBoxColorPickerGridline);
           this.tabPageAxisAndGridlines.Controls.Add(this.comboBoxColorPickerAxisLine);
           this.tabPageAxisAndGridlines.Controls.Add(this.labelWithDivider2);
           this.tabPageAxisAndGridlines.Controls.Add(this.labelWithDivider5);
           this.tabPageAxisAndGridlines.Location = new System.Drawing.Point(4, 22);
           this.tabPageAxisAndGridlines.Name = "tabPageAxisAndGridlines";
           this.tabPageAxisAndGridlines.Padding = new System.Windows.Forms.Padding(3);
           this.tabPageAxisAndGridlines.Size = new System.Drawing.Size(358, 200);
           this.tabPageAxisAndGridlines.TabIndex = 3;
           this.tabPageAxisAndGridlines.Text = "Axis And Gridlines";
           this.tabPageAxisAndGridlines.UseVisualStyleBackColor = true;
           // 
           // pictureCheckBoxOnTickmarks
           // 
           this.pictureCheckBoxOnTickmarks.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxOnTickmarks.Image")));
           this.pictureCheckBoxOnTickmarks.Location = new System.Drawing.Point(183, 52);
           this.pictureCheckBoxOnTickmarks.Name = "pictureCheckBoxOnTickmarks";
           this.pictureCheckBoxOnTickmarks.RadioButton = true;
           this.pictureCheckBoxOnTickmarks.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.pictureCheckBoxOnTickmarks.Size = new System.Drawing.Size(48, 28);
           this.pictureCheckBoxOnTickmarks.TabIndex = 17;
           this.pictureCheckBoxOnTickmarks.TabStop = false;
           this.pictureCheckBoxOnTickmarks.Value = true;
           // 
           // pictureCheckBoxBetweenTickmarks
           // 
           this.pictureCheckBoxBetweenTickmarks.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBoxBetweenTickmarks.Image")));
           this.pictureCheckBoxBetweenTickmarks.Location = new System.Drawing.Point(183, 23);
           this.pictureCheckBoxBetweenTickmarks.Name = "pictureCheckBoxBetweenTickmarks";
           this.pictureCheckBoxBetweenTickmarks.RadioButton = true;
           this.pictureCheckBoxBetweenTickmarks.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.pictureCheckBoxBetweenTickmarks.Size = new System.Drawing.Size(48, 28);
           this.pictureCheckBoxBetweenTickmarks.TabIndex = 18;
           this.pictureCheckBoxBetweenTickmarks.TabStop = false;
           this.pictureCheckBoxBetweenTickmarks.Value = false;
           // 
           // labelOnTickmarks
           // 
           this.labelOnTickmarks.AutoSize = true;
           this.labelOnTickmarks.Location = new System.Drawing.Point(237, 58);
           this.labelOnTickmarks.Name = "labelOnTickmarks";
           this.labelOnTickmarks.Size = new System.Drawing.Size(69, 13);
           this.labelOnTickmarks.TabIndex = 10;
           this.labelOnTickmarks.Text = "&On tickmarks";
           // 
           // labelBeetweenTickmarks
           // 
           this.labelBeetweenTickmarks.AutoSize = true;
           this.labelBeetweenTickmarks.Location = new System.Drawing.Point(237, 29);
           this.labelBeetweenTickmarks.Name = "labelBeetweenTickmarks";
           this.labelBeetweenTickmarks.Size = new System.Drawing.Size(97, 13);
           this.labelBeetweenTickmarks.TabIndex = 9;
           this.labelBeetweenTickmarks.Text = "&Between tickmarks";
           // 
           // checkBoxGridlineVisible
           // 
           this.checkBoxGridlineVisible.AutoSize = true;
           this.checkBoxGridlineVisible.Location = new System.Drawing.Point(3, 170);
           this.checkBoxGridlineVisible.Name = "checkBoxGridlineVisible";
           this.checkBoxGridlineVisible.Size = new System.Drawing.Size(56, 17);
           this.checkBoxGridlineVisible.TabIndex = 7;
           this.checkBoxGridlineVisible.Text = "V&isible";
           this.checkBoxGridlineVisible.UseVisualStyleBackColor = true;
           // 
           // checkBoxAxisVisible
           // 
           this.checkBoxAxisVisible.AutoSize = true;
           this.checkBoxAxisVisible.Location = new System.Drawing.Point(3, 75);
           this.checkBoxAxisVisible.Name = "checkBoxAxisVisible";
           this.checkBoxAxisVisible.Size = new System.Drawing.Size(56, 17);
           this.checkBoxAxisVisible.TabIndex = 3;
           this.checkBoxAxisVisible.Text = "&Visible";
           this.checkBoxAxisVisible.UseVisualStyleBackColor = true;
           // 
           // lineWeightComboBoxGridline
           // 
           this.lineWeightComboBoxGridline.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
           this.lineWeightComboBoxGridline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.lineWeightComboBoxGridline.DropDownWidth = 134;
           this.lineWeightComboBoxGridline.FormattingEnabled = true;
           this.lineWeightComboBoxGridline.ItemHeight = 16;
           this.lineWeightComboBoxGridline.Items.AddRange(new object[] {
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25});
           this.lineWeightComboBoxGridline.Location = new System.Drawing.Point(3, 145);
           this.lineWeightComboBoxGridline.MaxDropDownItems = 9;
           this.lineWeightComboBoxGridline.Name = "lineWeightComboBoxGridline";
           this.lineWeightComboBoxGridline.Size = new System.Drawing.Size(164, 22);
           this.lineWeightComboBoxGridline.TabIndex = 6;
           // 
           // lineWeightComboBoxAxisLine
           // 
           this.lineWeightComboBoxAxisLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
           this.lineWeightComboBoxAxisLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.lineWeightComboBoxAxisLine.DropDownWidth = 134;
           this.lineWeightComboBoxAxisLine.FormattingEnabled = true;
           this.lineWeightComboBoxAxisLine.ItemHeight = 16;
           this.lineWeightComboBoxAxisLine.Items.AddRange(new object[] {
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25,
            0.25});
           this.lineWeightComboBoxAxisLine.Location = new System.Drawing.Point(3, 50);
           this.lineWeightComboBoxAxisLine.MaxDropDownItems = 9;
           this.lineWeightComboBoxAxisLine.Name = "lineWeightComboBoxAxisLine";
           this.lineWeightComboBoxAxisLine.Size = new System.Drawing.Size(164, 22);
           this.lineWeightComboBoxAxisLine.TabIndex = 2;
           // 
           // labelWithDividerPositionAxis
           // 
           this.labelWithDividerPositionAxis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDividerPositionAxis.Location = new System.Drawing.Point(180, 3);
           this.labelWithDividerPositionAxis.Name = "labelWithDividerPositionAxis";
           this.labelWithDividerPositionAxis.Size = new System.Drawing.Size(167, 17);
           this.labelWithDividerPositionAxis.TabIndex = 8;
           this.labelWithDividerPositionAxis.Text = "Axis position";
           // 
           // comboBoxColorPickerGridline
           // 
           this.comboBoxColorPickerGridline.ControlSize = new System.Drawing.Size(221, 266);
           this.comboBoxColorPickerGridline.DisplayText = "";
           this.comboBoxColorPickerGridline.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
           this.comboBoxColorPickerGridline.DropSize = new System.Drawing.Size(121, 106);
           this.comboBoxColorPickerGridline.FormattingEnabled = true;
           this.comboBoxColorPickerGridline.Location = new System.Drawing.Point(3, 117);
           this.comboBoxColorPickerGridline.Name = "comboBoxColorPickerGridline";
           this.comboBoxColorPickerGridline.Size = new System.Drawing.Size(164, 21);
           this.comboBoxColorPickerGridline.TabIndex = 5;
           // 
           // comboBoxColorPickerAxisLine
           // 
           this.comboBoxColorPickerAxisLine.ControlSize = new System.Drawing.Size(221, 266);
           this.comboBoxColorPickerAxisLine.DisplayText = "";
           this.comboBoxColorPickerAxisLine.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseControlSize;
           this.comboBoxColorPickerAxisLine.DropSize = new System.Drawing.Size(121, 106);
           this.comboBoxColorPickerAxisLine.FormattingEnabled = true;
           this.comboBoxColorPickerAxisLine.Location = new System.Drawing.Point(3, 22);
           this.comboBoxColorPickerAxisLine.Name = "comboBoxColorPickerAxisLine";
           this.comboBoxColorPickerAxisLine.Size = new System.Drawing.Size(164, 21);
           this.comboBoxColorPickerAxisLine.TabIndex = 1;
           // 
           // labelWithDivider2
           // 
           this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider2.Location = new System.Drawing.Point(0, 98);
           this.labelWithDivider2.Name = "labelWithDivider2";
           this.labelWithDivider2.Size = new System.Drawing.Size(170, 16);
           this.labelWithDivider2.TabIndex = 4;
           this.labelWithDivider2.Text = "Gridline";
           // 
           // labelWithDivider5
           // 
           this.labelWithDivider5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider5.Location = new System.Drawing.Point(0, 3);
           this.labelWithDivider5.Name = "labelWithDivider5";
           this.labelWithDivider5.Size = new System.Drawing.Size(167, 16);
           this.labelWithDivider5.TabIndex = 0;
           this.labelWithDivider5.Text = "Axis line";
           // 
           // tabPageValueScale
           // 
           this.tabPageValueScale.Controls.Add(this.radioButtonValueAxisCrosseAutomatic);
           this.tabPageValueScale.Controls.Add(this.textBoxValueAxisCrossesAt);
           this.tabPageValueScale.Controls.Add(this.radioButtonValueAxisCrossesAt);
           this.tabPageValueScale.Controls.Add(this.radioButtonValueAxisCrossesAtMaximum);
           this.tabPageValueScale.Controls.Add(this.textBoxMajorUnit);
           this.tabPageValueScale.Controls.Add(this.checkBoxMajorUnit);
           this.tabPageValueScale.Controls.Add(this.textBoxMaximum);
           this.tabPageValueScale.Controls.Add(this.checkBoxMaximum);
           this.tabPageValueScale.Controls.Add(this.textBoxMinimum);
           this.tabPageValueScale.Controls.Add(this.checkBoxLogarithmicScale);
           this.tabPageValueScale.Controls.Add(this.checkBoxValueAxisValuesInReverseOrder);
           this.tabPageValueScale.Controls.Add(this.checkBoxMinimum);
           this.tabPageValueScale.Controls.Add(this.labelWithDivider3);
           this.tabPageValueScale.Controls.Add(this.labelWithDivider9);
           this.tabPageValueScale.Controls.Add(this.labelWithDivider8);
           this.tabPageValueScale.Location = new System.Drawing.Point(4, 22);
           this.tabPageValueScale.Name = "tabPageValueScale";
           this.tabPageValueScale.Padding = new System.Windows.Forms.Padding(3);
           this.tabPageValueScale.Size = new System.Drawing.Size(358, 200);
           this.tabPageValueScale.TabIndex = 0;
           this.tabPageValueScale.Text = "Scale";
           this.tabPageValueScale.UseVisualStyleBackColor = true;
           // 
           // radioButtonValueAxisCrosseAutomatic
           // 
           this.radioButtonValueAxisCrosseAutomatic.AutoSize = true;
           this.radioButtonValueAxisCrosseAutomatic.Checked = true;
           this.radioButtonValueAxisCrosseAutomatic.Location = new System.Drawing.Point(8, 122);
           this.radioButtonValueAxisCrosseAutomatic.Name = "radioButtonValueAxisCrosseAutomatic";
           this.radioButtonValueAxisCrosseAutomatic.Size = new System.Drawing.Size(72, 17);
           this.radioButtonValueAxisCrosseAutomatic.TabIndex = 8;
           this.radioButtonValueAxisCrosseAutomatic.TabStop = true;
           this.radioButtonValueAxisCrosseAutomatic.Text = "&Automatic";
           this.radioButtonValueAxisCrosseAutomatic.UseVisualStyleBackColor = true;
           this.radioButtonValueAxisCrosseAutomatic.CheckedChanged += new System.EventHandler(this.UpdateRadioButtonsValueAxisCrossesAt);
           // 
           // textBoxValueAxisCrossesAt
           // 
           this.textBoxValueAxisCrossesAt.AlwaysInEditMode = true;
           this.textBoxValueAxisCrossesAt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxValueAxisCrossesAt.Location = new System.Drawing.Point(153, 122);
           this.textBoxValueAxisCrossesAt.Name = "textBoxValueAxisCrossesAt";
           this.textBoxValueAxisCrossesAt.Size = new System.Drawing.Size(71, 21);
           this.textBoxValueAxisCrossesAt.TabIndex = 10;
           // 
           // radioButtonValueAxisCrossesAt
           // 
           this.radioButtonValueAxisCrossesAt.AutoSize = true;
           this.radioButtonValueAxisCrossesAt.Location = new System.Drawing.Point(91, 122);
           this.radioButtonValueAxisCrossesAt.Name = "radioButtonValueAxisCrossesAt";
           this.radioButtonValueAxisCrossesAt.Size = new System.Drawing.Size(63, 17);
           this.radioButtonValueAxisCrossesAt.TabIndex = 9;
           this.radioButtonValueAxisCrossesAt.TabStop = true;
           this.radioButtonValueAxisCrossesAt.Text = "C&ustom:";
           this.radioButtonValueAxisCrossesAt.UseVisualStyleBackColor = true;
           this.radioButtonValueAxisCrossesAt.CheckedChanged += new System.EventHandler(this.UpdateRadioButtonsValueAxisCrossesAt);
           // 
           // radioButtonValueAxisCrossesAtMaximum
           // 
           this.radioButtonValueAxisCrossesAtMaximum.AutoSize = true;
           this.radioButtonValueAxisCrossesAtMaximum.Checked = true;
           this.radioButtonValueAxisCrossesAtMaximum.Location = new System.Drawing.Point(243, 122);
           this.radioButtonValueAxisCrossesAtMaximum.Name = "radioButtonValueAxisCrossesAtMaximum";
           this.radioButtonValueAxisCrossesAtMaximum.Size = new System.Drawing.Size(69, 17);
           this.radioButtonValueAxisCrossesAtMaximum.TabIndex = 11;
           this.radioButtonValueAxisCrossesAtMaximum.TabStop = true;
           this.radioButtonValueAxisCrossesAtMaximum.Text = "&Maximum";
           this.radioButtonValueAxisCrossesAtMaximum.UseVisualStyleBackColor = true;
           this.radioButtonValueAxisCrossesAtMaximum.CheckedChanged += new System.EventHandler(this.UpdateRadioButtonsValueAxisCrossesAt);
           // 
           // textBoxMajorUnit
           // 
           this.textBoxMajorUnit.AlwaysInEditMode = true;
           this.textBoxMajorUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxMajorUnit.Location = new System.Drawing.Point(89, 76);
           this.textBoxMajorUnit.Name = "textBoxMajorUnit";
           this.textBoxMajorUnit.Size = new System.Drawing.Size(199, 21);
           this.textBoxMajorUnit.TabIndex = 6;
           // 
           // checkBoxMajorUnit
           // 
           this.checkBoxMajorUnit.AutoSize = true;
           this.checkBoxMajorUnit.Location = new System.Drawing.Point(8, 79);
           this.checkBoxMajorUnit.Name = "checkBoxMajorUnit";
           this.checkBoxMajorUnit.Size = new System.Drawing.Size(75, 17);
           this.checkBoxMajorUnit.TabIndex = 5;
           this.checkBoxMajorUnit.Text = "M&ajor unit:";
           this.checkBoxMajorUnit.UseVisualStyleBackColor = true;
           this.checkBoxMajorUnit.CheckedChanged += new System.EventHandler(this.checkBoxMajorUnit_CheckedChanged);
           // 
           // textBoxMaximum
           // 
           this.textBoxMaximum.AlwaysInEditMode = true;
           this.textBoxMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxMaximum.Location = new System.Drawing.Point(89, 49);
           this.textBoxMaximum.Name = "textBoxMaximum";
           this.textBoxMaximum.Size = new System.Drawing.Size(199, 21);
           this.textBoxMaximum.TabIndex = 4;
           // 
           // checkBoxMaximum
           // 
           this.checkBoxMaximum.AutoSize = true;
           this.checkBoxMaximum.Location = new System.Drawing.Point(8, 52);
           this.checkBoxMaximum.Name = "checkBoxMaximum";
           this.checkBoxMaximum.Size = new System.Drawing.Size(73, 17);
           this.checkBoxMaximum.TabIndex = 3;
           this.checkBoxMaximum.Text = "Ma&ximum:";
           this.checkBoxMaximum.UseVisualStyleBackColor = true;
           this.checkBoxMaximum.CheckedChanged += new System.EventHandler(this.checkBoxMaximum_CheckedChanged);
           // 
           // textBoxMinimum
           // 
           this.textBoxMinimum.AlwaysInEditMode = true;
           this.textBoxMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxMinimum.Location = new System.Drawing.Point(89, 22);
           this.textBoxMinimum.Name = "textBoxMinimum";
           this.textBoxMinimum.Size = new System.Drawing.Size(199, 21);
           this.textBoxMinimum.TabIndex = 2;
           // 
           // checkBoxLogarithmicScale
           // 
           this.checkBoxLogarithmicScale.AutoSize = true;
           this.checkBoxLogarithmicScale.Location = new System.Drawing.Point(180, 166);
           this.checkBoxLogarithmicScale.Name = "checkBoxLogarithmicScale";
           this.checkBoxLogarithmicScale.Size = new System.Drawing.Size(108, 17);
           this.checkBoxLogarithmicScale.TabIndex = 14;
           this.checkBoxLogarithmicScale.Text = "&Logarithmic scale";
           this.checkBoxLogarithmicScale.UseVisualStyleBackColor = true;
           // 
           // checkBoxValueAxisValuesInReverseOrder
           // 
           this.checkBoxValueAxisValuesInReverseOrder.AutoSize = true;
           this.checkBoxValueAxisValuesInReverseOrder.Location = new System.Drawing.Point(8, 166);
           this.checkBoxValueAxisValuesInReverseOrder.Name = "checkBoxValueAxisValuesInReverseOrder";
           this.checkBoxValueAxisValuesInReverseOrder.Size = new System.Drawing.Size(134, 17);
           this.checkBoxValueAxisValuesInReverseOrder.TabIndex = 13;
           this.checkBoxValueAxisValuesInReverseOrder.Text = "&Values in reverse order";
           this.checkBoxValueAxisValuesInReverseOrder.UseVisualStyleBackColor = true;
           // 
           // checkBoxMinimum
           // 
           this.checkBoxMinimum.AutoSize = true;
           this.checkBoxMinimum.Location = new System.Drawing.Point(8, 25);
           this.checkBoxMinimum.Name = "checkBoxMinimum";
           this.checkBoxMinimum.Size = new System.Drawing.Size(70, 17);
           this.checkBoxMinimum.TabIndex = 1;
           this.checkBoxMinimum.Text = "Mi&nimum:";
           this.checkBoxMinimum.UseVisualStyleBackColor = true;
           this.checkBoxMinimum.CheckedChanged += new System.EventHandler(this.checkBoxMinimum_CheckedChanged);
           // 
           // labelWithDivider3
           // 
           this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider3.Location = new System.Drawing.Point(0, 103);
           this.labelWithDivider3.Name = "labelWithDivider3";
           this.labelWithDivider3.Size = new System.Drawing.Size(359, 16);
           this.labelWithDivider3.TabIndex = 7;
           this.labelWithDivider3.Text = "Category (X) Axis &Crosses At";
           // 
           // labelWithDivider9
           // 
           this.labelWithDivider9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider9.Location = new System.Drawing.Point(-3, 147);
           this.labelWithDivider9.Name = "labelWithDivider9";
           this.labelWithDivider9.Size = new System.Drawing.Size(359, 16);
           this.labelWithDivider9.TabIndex = 12;
           this.labelWithDivider9.Text = "Settings";
           // 
           // labelWithDivider8
           // 
           this.labelWithDivider8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider8.Location = new System.Drawing.Point(0, 3);
           this.labelWithDivider8.Name = "labelWithDivider8";
           this.labelWithDivider8.Size = new System.Drawing.Size(359, 16);
           this.labelWithDivider8.TabIndex = 0;
           this.labelWithDivider8.Text = "Value (Y) Axis Scale";
           // 
           // tabPageCategoriesScale
           // 
           this.tabPageCategoriesScale.Controls.Add(this.checkBoxIntervalsbetweenTickmarkLabels);
           this.tabPageCategoriesScale.Controls.Add(this.textBoxCategoryAxisCrossesAt);
           this.tabPageCategoriesScale.Controls.Add(this.radioButtonCategoryAxisCrossesAt);
           this.tabPageCategoriesScale.Controls.Add(this.radioButtonCategoryAxisCrosseAutomatic);
           this.tabPageCategoriesScale.Controls.Add(this.radioButtonCategoryAxisCrossesAtMaximum);
           this.tabPageCategoriesScale.Controls.Add(this.checkBoxCategoriesInReverseOrder);
           this.tabPageCategoriesScale.Controls.Add(this.label3);
           this.tabPageCategoriesScale.Controls.Add(this.textBoxTicklabelSpacing);
           this.tabPageCategoriesScale.Controls.Add(this.textBoxTickmarkSpacing);
           this.tabPageCategoriesScale.Controls.Add(this.labelWithDivider13);
           this.tabPageCategoriesScale.Controls.Add(this.labelWithDivider11);
           this.tabPageCategoriesScale.Controls.Add(this.labelWithDivider10);
           this.tabPageCategoriesScale.Location = new System.Drawing.Point(4, 22);
           this.tabPageCategoriesScale.Name = "tabPageCategoriesScale";
           this.tabPageCategoriesScale.Padding = new System.Windows.Forms.Padding(3);
           this.tabPageCategoriesScale.Size = new System.Drawing.Size(358, 200);
           this.tabPageCategoriesScale.TabIndex = 2;
           this.tabPageCategoriesScale.Text = "Scale";
           this.tabPageCategoriesScale.UseVisualStyleBackColor = true;
           // 
           // checkBoxIntervalsbetweenTickmarkLabels
           // 
           this.checkBoxIntervalsbetweenTickmarkLabels.AutoSize = true;
           this.checkBoxIntervalsbetweenTickmarkLabels.Location = new System.Drawing.Point(11, 54);
           this.checkBoxIntervalsbetweenTickmarkLabels.Name = "checkBoxIntervalsbetweenTickmarkLabels";
           this.checkBoxIntervalsbetweenTickmarkLabels.Size = new System.Drawing.Size(186, 17);
           this.checkBoxIntervalsbetweenTickmarkLabels.TabIndex = 3;
           this.checkBoxIntervalsbetweenTickmarkLabels.Text = "Intervals between tic&kmark labels:";
           this.checkBoxIntervalsbetweenTickmarkLabels.UseVisualStyleBackColor = true;
           this.checkBoxIntervalsbetweenTickmarkLabels.CheckedChanged += new System.EventHandler(this.checkBoxIntervalsbetweenTickmarkLabels_CheckedChanged);
           // 
           // textBoxCategoryAxisCrossesAt
           // 
           this.textBoxCategoryAxisCrossesAt.AlwaysInEditMode = true;
           this.textBoxCategoryAxisCrossesAt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxCategoryAxisCrossesAt.Location = new System.Drawing.Point(156, 106);
           this.textBoxCategoryAxisCrossesAt.Name = "textBoxCategoryAxisCrossesAt";
           this.textBoxCategoryAxisCrossesAt.Size = new System.Drawing.Size(71, 21);
           this.textBoxCategoryAxisCrossesAt.TabIndex = 8;
           // 
           // radioButtonCategoryAxisCrossesAt
           // 
           this.radioButtonCategoryAxisCrossesAt.AutoSize = true;
           this.radioButtonCategoryAxisCrossesAt.Location = new System.Drawing.Point(90, 106);
           this.radioButtonCategoryAxisCrossesAt.Name = "radioButtonCategoryAxisCrossesAt";
           this.radioButtonCategoryAxisCrossesAt.Size = new System.Drawing.Size(63, 17);
           this.radioButtonCategoryAxisCrossesAt.TabIndex = 7;
           this.radioButtonCategoryAxisCrossesAt.TabStop = true;
           this.radioButtonCategoryAxisCrossesAt.Text = "C&ustom:";
           this.radioButtonCategoryAxisCrossesAt.UseVisualStyleBackColor = true;
           this.radioButtonCategoryAxisCrossesAt.CheckedChanged += new System.EventHandler(this.UpdateRadioButtonsCategoryAxisCrossesAt);
           // 
           // radioButtonCategoryAxisCrosseAutomatic
           // 
           this.radioButtonCategoryAxisCrosseAutomatic.AutoSize = true;
           this.radioButtonCategoryAxisCrosseAutomatic.Checked = true;
           this.radioButtonCategoryAxisCrosseAutomatic.Location = new System.Drawing.Point(11, 106);
           this.radioButtonCategoryAxisCrosseAutomatic.Name = "radioButtonCategoryAxisCrosseAutomatic";
           this.radioButtonCategoryAxisCrosseAutomatic.Size = new System.Drawing.Size(72, 17);
           this.radioButtonCategoryAxisCrosseAutomatic.TabIndex = 6;
           this.radioButtonCategoryAxisCrosseAutomatic.TabStop = true;
           this.radioButtonCategoryAxisCrosseAutomatic.Text = "&Automatic";
           this.radioButtonCategoryAxisCrosseAutomatic.UseVisualStyleBackColor = true;
           this.radioButtonCategoryAxisCrosseAutomatic.CheckedChanged += new System.EventHandler(this.UpdateRadioButtonsCategoryAxisCrossesAt);
           // 
           // radioButtonCategoryAxisCrossesAtMaximum
           // 
           this.radioButtonCategoryAxisCrossesAtMaximum.AutoSize = true;
           this.radioButtonCategoryAxisCrossesAtMaximum.Checked = true;
           this.radioButtonCategoryAxisCrossesAtMaximum.Location = new System.Drawing.Point(247, 106);
           this.radioButtonCategoryAxisCrossesAtMaximum.Name = "radioButtonCategoryAxisCrossesAtMaximum";
           this.radioButtonCategoryAxisCrossesAtMaximum.Size = new System.Drawing.Size(69, 17);
           this.radioButtonCategoryAxisCrossesAtMaximum.TabIndex = 9;
           this.radioButtonCategoryAxisCrossesAtMaximum.TabStop = true;
           this.radioButtonCategoryAxisCrossesAtMaximum.Text = "&Maximum";
           this.radioButtonCategoryAxisCrossesAtMaximum.UseVisualStyleBackColor = true;
           this.radioButtonCategoryAxisCrossesAtMaximum.CheckedChanged += new System.EventHandler(this.UpdateRadioButtonsCategoryAxisCrossesAt);
           // 
           // checkBoxCategoriesInReverseOrder
           // 
           this.checkBoxCategoriesInReverseOrder.AutoSize = true;
           this.checkBoxCategoriesInReverseOrder.Location = new System.Drawing.Point(11, 159);
           this.checkBoxCategoriesInReverseOrder.Name = "checkBoxCategoriesInReverseOrder";
           this.checkBoxCategoriesInReverseOrder.Size = new System.Drawing.Size(152, 17);
           this.checkBoxCategoriesInReverseOrder.TabIndex = 12;
           this.checkBoxCategoriesInReverseOrder.Text = "Categories in &reverse order";
           this.checkBoxCategoriesInReverseOrder.UseVisualStyleBackColor = true;
           // 
           // label3
           // 
           this.label3.AutoSize = true;
           this.label3.Location = new System.Drawing.Point(8, 30);
           this.label3.Name = "label3";
           this.label3.Size = new System.Drawing.Size(142, 13);
           this.label3.TabIndex = 1;
           this.label3.Text = "&Intervals between tickmarks:";
           // 
           // textBoxTicklabelSpacing
           // 
           this.textBoxTicklabelSpacing.AlwaysInEditMode = true;
           this.textBoxTicklabelSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxTicklabelSpacing.Location = new System.Drawing.Point(203, 54);
           this.textBoxTicklabelSpacing.Name = "textBoxTicklabelSpacing";
           this.textBoxTicklabelSpacing.Size = new System.Drawing.Size(99, 21);
           this.textBoxTicklabelSpacing.TabIndex = 4;
           // 
           // textBoxTickmarkSpacing
           // 
           this.textBoxTickmarkSpacing.AlwaysInEditMode = true;
           this.textBoxTickmarkSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.textBoxTickmarkSpacing.Location = new System.Drawing.Point(203, 25);
           this.textBoxTickmarkSpacing.Name = "textBoxTickmarkSpacing";
           this.textBoxTickmarkSpacing.Size = new System.Drawing.Size(99, 21);
           this.textBoxTickmarkSpacing.TabIndex = 2;
           // 
           // labelWithDivider13
           // 
           this.labelWithDivider13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider13.Location = new System.Drawing.Point(0, 87);
           this.labelWithDivider13.Name = "labelWithDivider13";
           this.labelWithDivider13.Size = new System.Drawing.Size(359, 16);
           this.labelWithDivider13.TabIndex = 5;
           this.labelWithDivider13.Text = "Value (Y) axis &crosses at";
           // 
           // labelWithDivider11
           // 
           this.labelWithDivider11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider11.Location = new System.Drawing.Point(0, 142);
           this.labelWithDivider11.Name = "labelWithDivider11";
           this.labelWithDivider11.Size = new System.Drawing.Size(365, 14);
           this.labelWithDivider11.TabIndex = 10;
           this.labelWithDivider11.Text = "Settings";
           // 
           // labelWithDivider10
           // 
           this.labelWithDivider10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(157)))));
           this.labelWithDivider10.Location = new System.Drawing.Point(0, 3);
           this.labelWithDivider10.Name = "labelWithDivider10";
           this.labelWithDivider10.Size = new System.Drawing.Size(359, 16);
           this.labelWithDivider10.TabIndex = 0;
           this.labelWithDivider10.Text = "Category (X) Axis Scale";
           // 
           // pictureCheckBox9
           // 
           this.pictureCheckBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBox9.Image")));
           this.pictureCheckBox9.Location = new System.Drawing.Point(60, 0);
           this.pictureCheckBox9.Name = "pictureCheckBox9";
           this.pictureCheckBox9.RadioButton = false;
           this.pictureCheckBox9.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.pictureCheckBox9.Size = new System.Drawing.Size(28, 28);
           this.pictureCheckBox9.TabIndex = 3;
           this.pictureCheckBox9.TabStop = false;
           this.pictureCheckBox9.Value = false;
           // 
           // pictureCheckBox10
           // 
           this.pictureCheckBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBox10.Image")));
           this.pictureCheckBox10.Location = new System.Drawing.Point(30, 0);
           this.pictureCheckBox10.Name = "pictureCheckBox10";
           this.pictureCheckBox10.RadioButton = false;
           this.pictureCheckBox10.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.pictureCheckBox10.Size = new System.Drawing.Size(28, 28);
           this.pictureCheckBox10.TabIndex = 2;
           this.pictureCheckBox10.TabStop = false;
           this.pictureCheckBox10.Value = false;
           // 
           // pictureCheckBox11
           // 
           this.pictureCheckBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureCheckBox11.Image")));
           this.pictureCheckBox11.Location = new System.Drawing.Point(0, 0);
           this.pictureCheckBox11.Name = "pictureCheckBox11";
           this.pictureCheckBox11.RadioButton = false;
           this.pictureCheckBox11.SelectedItemRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.pictureCheckBox11.Size = new System.Drawing.Size(28, 28);
           this.pictureCheckBox11.TabIndex = 1;
           this.pictureCheckBox11.TabStop = false;
           this.pictureCheckBox11.Value = true;
           // 
           // FormatAxisDialog
           // 
           this.AcceptButton = this.buttonOK;
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.CancelButton = this.buttonCancel;
           this.ClientSize = new System.Drawing.Size(379, 269);
           this.Controls.Add(this.tabControl);
           this.Controls.Add(this.buttonOK);
           this.Controls.Add(this.buttonCancel);
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
           this.MaximizeBox = false;
           this.MinimizeBox = false;
           this.Name = "FormatAxisDialog";
           this.ShowIcon = false;
           this.ShowInTaskbar = false;
           this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
           this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
           this.Text = "Format Axis";
           this.Load += new System.EventHandler(this.FormatAxisDialog_Load);
           this.tabControl.ResumeLayout(false);
           this.tabPageTickmarks.ResumeLayout(false);
           this.tabPageTickmarks.PerformLayout();
           this.tabPageAxisAndGridlines.ResumeLayout(false);
           this.tabPageAxisAndGridlines.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxOnTickmarks)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBoxBetweenTickmarks)).EndInit();
           this.tabPageValueScale.ResumeLayout(false);
           this.tabPageValueScale.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxValueAxisCrossesAt)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxMajorUnit)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxMaximum)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxMinimum)).EndInit();
           this.tabPageCategoriesScale.ResumeLayout(false);
           this.tabPageCategoriesScale.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxCategoryAxisCrossesAt)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxTicklabelSpacing)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.textBoxTickmarkSpacing)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox9)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox10)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pictureCheckBox11)).EndInit();
           this.ResumeLayout(false);

		}
		#endregion
	}
}
