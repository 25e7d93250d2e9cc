/*
 * Stores the state behind a Windows Forms dialog for formatting charts drawn by six renderer
 * objects: line, column, win/lose, bullet graph, bar and pie. The renderers are created together
 * with the dialog, and all but the bar renderer can be read or replaced through public properties.
 * Callers supply chart context through plain get/set properties that do no validation and store
 * arrays by reference. That context includes data values, a chart string, the chart type, the
 * dialog mode, a number format, color formatters, a 56-slot color table and a 30-slot formula
 * parameter array. The constructor only builds the controls. Turning a range string into numbers
 * is left to two virtual methods whose base versions always report failure, so those lookups
 * succeed only in a derived class that overrides them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using BraneTia;
using OlapControls;
using System.Globalization;
using ColorPicker = OfficePickers.ColorPicker;

namespace BraneTiaUI
{
    public partial class FormatChartDialog : Form
    {
        /// <summary>
        /// Tells which wizard navigation button was used. Because an enum field defaults to its
        /// zero member, wizarzButtonPressed reads as BACK_BUTTON until WizarzButtonPressed is
        /// assigned.
        /// </summary>
        public enum WizardButtonType
        {
            BACK_BUTTON,
            NEXT_BUTTON,
            FINISH_BUTTON
        };

        /// <summary>
        /// Chooses how the dialog is presented. dialogType_ starts as NON_MODAL_DIALOG, the zero
        /// member, unless DialogType is set before the value is read.
        /// </summary>
        public enum DialogTypeType
        {
            NON_MODAL_DIALOG,
            WIZARD_DIALOG,
            REPORTING_SERVICES_DIALOG
        };

        /// <summary>
        /// Color table with 56 slots, all zero after construction. GetExcelColor and SetExcelColor
        /// index it directly, so with this array the valid indices are 0 to 55, and any other index
        /// throws IndexOutOfRangeException. The ExcelColors setter can replace it with an array of
        /// another length, and that array's length then sets the bounds.
        /// </summary>
        private int[] excelColors = new int[56];

        /// <summary>
        /// The data label font is kept as a name and a point size, apart from chartFont. It is
        /// Arial at 10 points unless changed.
        /// </summary>
        private string dataLabelFontName = "Arial";
        private double dataLabelFontSize = 10.0;

        /// <summary>
        /// Each renderer is created by a field initializer, so none is null at construction; only a
        /// property setter given null can make one null.
        /// </summary>
        private SparkLineRenderer sparkLineRenderer = new SparkLineRenderer();
        private SparkColumnsRenderer sparkColumnsRenderer = new SparkColumnsRenderer();
        private SparkWinLoseRenderer sparkWinLoseRenderer = new SparkWinLoseRenderer();
        private BulletGraphRenderer bulletGraphRenderer = new BulletGraphRenderer();
        /// <summary>
        /// Created like the others, but it has no public property, so code outside this class
        /// cannot replace it.
        /// </summary>
        private SparkBarRenderer sparkBarRenderer = new SparkBarRenderer();
        private SparkPieRenderer sparkPieRenderer = new SparkPieRenderer();

        /// <summary>
        /// Thirty slots, each null until assigned. The FormulaParameters setter swaps in a whole
        /// new array, so after that the count can differ from 30.
        /// </summary>
        string[] formulaParameters = new string[30];

        /// <summary>
        /// True unless IsExcel2007 sets it to false.
        /// </summary>
        private bool isExcel2007 = true;

        /// <summary>
        /// Separator string. It is "#" until ListSeperator assigns another.
        /// </summary>
        private string listSeperator = "#";

        /// <summary>
        /// These six lists group the icon-range controls by kind so they can be reached by index,
        /// and all start empty. The fields further down declare five icon combo boxes, five color
        /// pickers and five range labels, but only four operator combo boxes, four value text boxes
        /// and four value buttons. A list of one kind filled from those fields would therefore be
        /// one entry shorter than a list of another kind.
        /// </summary>
        private List<ComboBox> comboBoxIconArray = new List<ComboBox>();
        private List<ColorPicker.MicroChartsColorPickerPerf> microChartsColorPickerIconRangeArray = new List<ColorPicker.MicroChartsColorPickerPerf>();
        private List<Label> labelIconRangeArray = new List<Label>();
        private List<ComboBox> comboBoxOperatorArray = new List<ComboBox>();
        private List<TextBox> textBoxRangeValueArray = new List<TextBox>();
        private List<Button> buttonRangeValueArray = new List<Button>();

        /// <summary>
        /// The field and its property share this spelling, so a rename must cover both.
        /// </summary>
        private WizardButtonType wizarzButtonPressed;
        private DialogTypeType dialogType_;
        /// <summary>
        /// The chart kind being formatted; its members come from SparkRenderer.ChartType.
        /// </summary>
        private SparkRenderer.ChartType chartType_;
        /// <summary>
        /// The plain and nullable data arrays are independent fields. Setting one through its
        /// property leaves the other unchanged, and both are null until assigned.
        /// </summary>
        private double[] values;
        private Nullable<double>[] nullableValues;
        /// <summary>
        /// False at construction; changed only through the Initialized property.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// The chart string and chart font are both null until their properties are set.
        /// </summary>
        private string chartString_;
        private Font chartFont;

        /// <summary>
        /// Color formatters and number format are null until ColorFormatter and NumberFormat are
        /// assigned. No culture default is filled in here, so code that reads NumberFormat must
        /// allow for null.
        /// </summary>
        private BraneTia.ColorFormatters colorFormatters;
        private NumberFormatInfo numberFormat;

        /// <summary>
        /// Container in the usual Windows Forms designer pattern, meant for components that are not
        /// controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private OlapControls.LabelWithDivider labelWithDividerBottom;
        /// <summary>
        /// Spark line axis tab: a pair of picture check boxes with labels for axis or no axis, a
        /// period count and an axis color.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageAxisSparkLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerPeriodSparkLine;
        private PictureCheckBox pictureCheckBoxAxisSparkLine;
        private PictureCheckBox pictureCheckBoxNoAxisSparkLine;
        /// <summary>
        /// Protected, unlike most controls here, so a derived class can read or set it directly.
        /// The value text boxes, their buttons and the other numeric up-downs marked protected
        /// below follow the same rule.
        /// </summary>
        protected System.Windows.Forms.NumericUpDown numericUpDownAxisPeriodeSparkLine;
        private System.Windows.Forms.Label labelAxisColorSparkLine;
        private OlapControls.LabelWithDivider labelWithDividerFormatAxisSparkLine;
        private System.Windows.Forms.Label labelAxisSparkLine;
        private System.Windows.Forms.Label labelNoAxisSparkLine;
        /// <summary>
        /// Normal band tab: picture check boxes for band or no band, a band color, and protected
        /// lower and upper bound text boxes.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageNormalBandRange;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerNormalBandRange;
        private PictureCheckBox pictureCheckBoxNormalBandRange;
        private PictureCheckBox pictureCheckBoxNoNormalBandRange;
        private System.Windows.Forms.Label labelNoNormalBand;
        private System.Windows.Forms.Label labelNormalBand;
        private System.Windows.Forms.Label labelLowerBound;
        private System.Windows.Forms.Label labelUpperBound;
        private System.Windows.Forms.Label labelNormalBandColor;
        private OlapControls.LabelWithDivider labelWithDividerNormalBand;
        private System.Windows.Forms.TabPage tabPageFormatLineChart;
        private System.Windows.Forms.Label labelLineAndColor;
        private PictureCheckBox pictureCheckBoxLineAndPoints;
        private PictureCheckBox pictureCheckBoxPoints;
        private PictureCheckBox pictureCheckBoxLine;
        private System.Windows.Forms.Label labelPoint;
        private System.Windows.Forms.Label labelLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerPoint;
        private System.Windows.Forms.Label labelPointColor;
        /// <summary>
        /// High, low, open and close colors for spark lines, each with its own picker and label.
        /// The spark column tab repeats the same set with Columns-suffixed names.
        /// </summary>
        private TransparentBitmapPanel transparentBitmapPanelHighLowSparkLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerCloseSparkLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerHighSparkLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerOpenSparkLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerLowSparkLine;
        private System.Windows.Forms.Label labelCloseColorSparkLine;
        private System.Windows.Forms.Label labelOpenColorSparkLine;
        private System.Windows.Forms.Label labelHighColorSparkLine;
        private System.Windows.Forms.Label labelLowColorSparkLine;
        private OlapControls.LabelWithDivider labelWithDividerFormatReferenceValueSparkLine;
        private OlapControls.LabelWithDivider labelWithDividerFormatChartSparkLine;
        private System.Windows.Forms.TabControl tabControl;
        protected System.Windows.Forms.TextBox textBoxUpperBound;
        protected System.Windows.Forms.TextBox textBoxLowerBound;
        private System.Windows.Forms.Label labelAxisPeriodSparkLine;
        /// <summary>
        /// Spark column chart tab: bar color, negative value color and a second set of high, low,
        /// open and close pickers.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageFormatChartSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerNegativeValues;
        private System.Windows.Forms.Label labelNegativeBarColor;
        private TransparentBitmapPanel transparentBitmapPanelHighLowSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerCloseSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerHighSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerOpenSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerLowSparkColumns;
        private System.Windows.Forms.Label labelCloseColorSparkColumns;
        private System.Windows.Forms.Label labelOpenColorSparkColumns;
        private System.Windows.Forms.Label labelHighColorSparkColumns;
        private System.Windows.Forms.Label labelLowColorSparkColumns;
        private OlapControls.LabelWithDivider labelWithDividerFormatReferenceValueSparkColumns;
        private OlapControls.LabelWithDivider labelWithDividerFormatChartSparkColumns;
        /// <summary>
        /// Spark column axis tab. It mirrors the spark line axis controls and adds a separate color
        /// picker for the axis under negative values.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageAxisSparkColumns;
        private System.Windows.Forms.Label labelAxisPeriodSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerAxisNegativeValuesSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerAxisSparkColumns;
        private PictureCheckBox pictureCheckBoxAxisSparkColumns;
        private PictureCheckBox pictureCheckBoxNoAxisSparkColumns;
        private Label labelColorAxisNegativeValuesSparkColumns;
        protected System.Windows.Forms.NumericUpDown numericUpDownAxisPeriodSparkColumns;
        private System.Windows.Forms.Label labelAxisColorSparColumns;
        private OlapControls.LabelWithDivider labelWithDividerFormatAxisSparkColumns;
        private System.Windows.Forms.Label labelAxisSparkColumns;
        private System.Windows.Forms.Label labelNoAxisSparkColumns;
        /// <summary>
        /// Win/lose tab: win, lose and tie colors, plus a box aspect ratio held in a protected
        /// numeric up-down behind a check box.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageFormatWinLoseChart;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerLose;
        private System.Windows.Forms.Label labelLoseColor;
        private OlapControls.LabelWithDivider labelWithDividerFormatChartWinLose;
        protected System.Windows.Forms.NumericUpDown numericUpDownBoxAspectRatio;
        private System.Windows.Forms.CheckBox checkBoxAspectRatio;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerLineSparkLine;
        private System.Windows.Forms.Label labelLineColor;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerBarSparkColumns;
        private System.Windows.Forms.Label labelBarColor;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerWin;
        private System.Windows.Forms.Label labelWinColor;
        private System.Windows.Forms.Label labelLineType;
        private System.Windows.Forms.Label labelHintFormatAxisSparkLine;
        private System.Windows.Forms.Label labelHintFormatAxisSparkColumns;
        /// <summary>
        /// Reference line tab: picture check boxes for line or no line, a line color, and the
        /// protected reference value text box with its button.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageFormatReferenceLine;
        private System.Windows.Forms.Label labelHintFormatReferenceLine;
        private System.Windows.Forms.Label labelReferenceLineColor;
        private System.Windows.Forms.Label labelFormatReferenceLine2;
        private System.Windows.Forms.Label labelNoFormatReferenceLine;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerReferenceLine;
        private PictureCheckBox pictureCheckBoxFormatReferenceLine;
        private PictureCheckBox pictureCheckBoxNoFormatReferenceLine;
        private OlapControls.LabelWithDivider labelFormatReferenceLine0;
        protected System.Windows.Forms.TextBox textBoxReferenceValue;
        /// <summary>
        /// Check boxes and protected text boxes for minimum and maximum scale values, one set for
        /// spark lines and one for spark columns.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxMaximalSparkLine;
        private System.Windows.Forms.CheckBox checkBoxMinimalSparkLine;
        protected System.Windows.Forms.TextBox textBoxMaximalSparkLine;
        protected System.Windows.Forms.TextBox textBoxMinimalSparkLine;
        private System.Windows.Forms.CheckBox checkBoxMaximalSparkColumns;
        private System.Windows.Forms.CheckBox checkBoxMinimalSparkColumns;
        protected System.Windows.Forms.TextBox textBoxMaximalSparkColumns;
        protected System.Windows.Forms.TextBox textBoxMinimalSparkColumns;
        /// <summary>
        /// Each protected button here has a protected text box whose name matches it. The pairs are
        /// lower bound, upper bound, spark line and spark column minimum and maximum, and reference
        /// value, so a derived class can reach both halves of each pair.
        /// </summary>
        protected System.Windows.Forms.Button buttonLowerBound;
        protected System.Windows.Forms.Button buttonUpperBound;
        protected System.Windows.Forms.Button buttonBoxMaximalSparkLine;
        protected System.Windows.Forms.Button buttonBoxMinimalSparkLine;
        protected System.Windows.Forms.Button buttonBoxMinimalSparkColumns;
        protected System.Windows.Forms.Button buttonBoxMaximalSparkColumns;
        protected System.Windows.Forms.Button buttonReferenceValue;
        private System.Windows.Forms.TabPage tabPageFormatBarAndPieChart;
        /// <summary>
        /// Bar and pie tab. It declares eight numbered color pickers with eight numbered labels, a
        /// protected bar length up-down behind a width check box, and stacked or 100 percent
        /// stacked picture check boxes.
        /// </summary>
        private ColorPicker.MicroChartsColorPickerPerf colorPicker1;
        private LabelWithDivider labelWithDividerPieChart;
        private Label labelColor4;
        private Label labelColor3;
        private Label labelColor2;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker3;
        private Label labelColor1;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker4;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker2;
        protected NumericUpDown numericUpDownBarLength;
        private Label labelColor8;
        private Label labelColor7;
        private Label labelColor6;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker8;
        private CheckBox checkBoxBarWidth;
        private Label labelColor5;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker7;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker6;
        private ColorPicker.MicroChartsColorPickerPerf colorPicker5;
        private Label labelHintChartSegmentColors;
        private TransparentBitmapPanel transparentBitmapPanelWinLose;
        private Label labelStackedBar;
        private Label label100PctStackedBar;
        private PictureCheckBox pictureCheckBox100PctStackedBar;
        private PictureCheckBox pictureCheckBoxStackedBar;
        private LabelWithDivider labelWithDividerBarChart;
        /// <summary>
        /// Data label tab: left, right or no label picture check boxes, a label color, a number
        /// format combo box, and a font button with a FontDialog. The chosen font ends up in
        /// dataLabelFontName and dataLabelFontSize.
        /// </summary>
        private TabPage tabPageDataLabel;
        private Label labelDataLabelFont;
        private Label labelDataLabelFontLabel;
        private Button buttonDataLabelSelectFont;
        private Label labelFormatString;
        private Label labelHintDataLabels;
        private PictureCheckBox pictureCheckBoxDataLabelRight;
        private PictureCheckBox pictureCheckBoxNoDataLabel;
        private LabelWithDivider labelWithDividerFormatDataLabel;
        private Label labelDataLabelRight;
        private Label labelNoDataLabel;
        private FontDialog fontDialog;
        private Label labelDataLabelLeft;
        private PictureCheckBox pictureCheckBoxDataLabelLeft;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerDataLabel;
        private Label labelDataLabelColor;
        private CheckBox checkBoxShowZeroBars;
        private Label labelYAxisScaleSparkLine;
        private Label labelYAxisScaleSparkColumns;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerTie;
        private Label labelTieColor;
        /// <summary>
        /// Bullet graph tab: a performance color and five numbered range colors.
        /// </summary>
        private TabPage tabPageBulletGraph;
        private LabelWithDivider labelWithDividerFormatBulletGraph;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerColor3BulletGraph;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerColor2BulletGraph;
        private Label labelPerformanceColor;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerPerformanceColor;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerColor5BulletGraph;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerColor4BulletGraph;
        /// <summary>
        /// Bullet graph reference values tab. It holds performance dot or bar choices, two
        /// reference lines, each with a protected text box, button and color, and a projection
        /// value with its own picture check boxes.
        /// </summary>
        private TabPage tabPageReferenceValuesBulletGraph;
        private Label labelPerformanceDot;
        private Label labelPerformanceBar;
        private PictureCheckBox pictureCheckBoxPerformanceDot;
        private PictureCheckBox pictureCheckBoxPerformanceBar;
        protected Button buttonReferenceValueBulletGraph;
        private Label labelReferenceValueBulletGraph;
        protected TextBox textBoxReferenceValueBulletGraph;
        private Label labelReferenceColorBulletGraph;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerReferenceColorBulletGraph;
        private LabelWithDivider labelFormatReferenceValues;
        protected Button buttonProjectionValue;
        private Label labelProjectionValue;
        protected TextBox textBoxProjectionValue;
        private Label labelProjectionColor;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerProjection;
        private Label labelProjection;
        private Label labelReferenceLineBulletGraph2;
        private Label labelNoProjection;
        private Label labelNoReferenceLineBulletGraph;
        private Label labelHintProjection;
        private Label labelHintReferenceLineBulletGraph;
        private Panel panel1;
        private PictureCheckBox pictureCheckBoxReferenceLineBulletGraph;
        private PictureCheckBox pictureCheckBoxNoReferenceLineBulletGraph;
        private Panel panel2;
        private PictureCheckBox pictureCheckBoxProjection;
        private PictureCheckBox pictureCheckBoxNoProjection;
        private CheckBox checkBoxBulletGraphLength;
        private Button buttonHelp;
        /// <summary>
        /// Radio buttons for custom bounds or bounds derived from a factor in
        /// numericUpDownStdFactor, and for a custom or average reference value.
        /// </summary>
        private RadioButton radioButtonBoundModeCustom;
        private RadioButton radioButtonBoundModeStd;
        private NumericUpDown numericUpDownStdFactor;
        private RadioButton radioButtonReferenceValueCustom;
        private RadioButton radioButtonReferenceValueAvg;
        private Label labelReferenceValue;
        /// <summary>
        /// Panel holding the wizard's Back, Next, Finish and Cancel buttons, separate from buttonOK
        /// and buttonCancel.
        /// </summary>
        private Panel panelWizard;
        private Button buttonWizardFinish;
        private Button buttonWizardNext;
        private Button buttonWizardBack;
        private Button buttonWizardCancel;
        /// <summary>
        /// Count of qualitative ranges, next to six NumericTextBox range fields. NumericTextBox is
        /// used here, where the other value fields are plain TextBox.
        /// </summary>
        private NumericUpDown numericUpDownCountQualitativeRanges;
        private Label labelQualRangesCount;
        private NumericUpDown numericUpDownBulletGraphLength;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerColor1BulletGraph;
        private PictureCheckBox pictureCheckBoxReferenceLineBulletGraph2;
        private Label labelReferenceLineBulletGraph1;
        protected TextBox textBoxReferenceValueBulletGraph2;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerReferenceColorBulletGraph2;
        protected Button buttonReferenceValueBulletGraph2;
        protected Button buttonQualitativeRanges;
        private LabelWithDivider labelWithDividerFormatProjectionValue;
        private LabelWithDivider labelWithDividerFormatPerformanceMeasure;
        protected TextBox textBoxQualitativeRangesRange;
        private CheckBox checkBoxBordersRange;
        /// <summary>
        /// Chart preview image and an ErrorProvider for flagging entries on the form.
        /// </summary>
        private PictureBox pictureBoxChartPreview;
        private ErrorProvider errorProvider;
        private Label labelArea;
        private PictureCheckBox pictureCheckBoxArea;
        private Label labelAreaColor;
        private ColorPicker.MicroChartsColorPickerPerf colorPickerArea;
        private NumericTextBox textBoxQualitativeRanges6;
        private NumericTextBox textBoxQualitativeRanges5;
        private NumericTextBox textBoxQualitativeRanges4;
        private NumericTextBox textBoxQualitativeRanges3;
        private NumericTextBox textBoxQualitativeRanges2;
        private NumericTextBox textBoxQualitativeRanges1;
        private Label labelQualitativeRanges1;
        private Label labelQualitativeRanges2;
        private Label labelQualitativeRanges6;
        private Label labelQualitativeRanges5;
        private Label labelQualitativeRanges4;
        private Label labelQualitativeRanges3;
        private Label labelReverseRangeOrder;
        protected TextBox textBoxReverseRangeOrder;
        protected Button buttonReverseRangeOrder;
        /// <summary>
        /// Icon tab: an up-down for the count of icon ranges, with five icon, color and label rows
        /// and four operator, value and button rows. These are the controls the icon lists above
        /// are meant to group.
        /// </summary>
        private TabPage tabPageIcon;
        private LabelWithDivider labelWithDividerFormatIcon;
        private NumericUpDown numericUpDownCountIconRanges;
        private Label labelIconRangesCount;
        private Label labelIcon;
        private Label labelIconValue;
        private ComboBox comboBoxOperator1;
        private ComboBox comboBoxIcon1;
        private ColorPicker.MicroChartsColorPickerPerf microChartsColorPickerIconRange1;
        private Label labelIconRange1;
        protected TextBox textBoxRangeValue1;
        protected Button buttonRangeValue1;
        private Label labelReverseQualRangeOrder;
        protected TextBox textBoxReverseIconOrder;
        protected Button buttonReverseIconOrder;
        protected TextBox textBoxRangeValue4;
        protected TextBox textBoxRangeValue3;
        protected TextBox textBoxRangeValue2;
        protected Button buttonRangeValue4;
        protected Button buttonRangeValue3;
        protected Button buttonRangeValue2;
        private ColorPicker.MicroChartsColorPickerPerf microChartsColorPickerIconRange5;
        private ColorPicker.MicroChartsColorPickerPerf microChartsColorPickerIconRange4;
        private ColorPicker.MicroChartsColorPickerPerf microChartsColorPickerIconRange3;
        private ColorPicker.MicroChartsColorPickerPerf microChartsColorPickerIconRange2;
        private ComboBox comboBoxOperator4;
        private ComboBox comboBoxOperator3;
        private ComboBox comboBoxOperator2;
        private ComboBox comboBoxIcon5;
        private ComboBox comboBoxIcon4;
        private ComboBox comboBoxIcon3;
        private ComboBox comboBoxIcon2;
        private Label labelIconRange5;
        private Label labelIconRange4;
        private Label labelIconRange3;
        private Label labelIconRange2;
        /// <summary>
        /// Value axis tab. It has five picture check boxes for axis placement with or without
        /// labels, scale minimum, maximum and unit entries, a tick mark count, and an OlapControls
        /// number format combo box.
        /// </summary>
        private TabPage tabPageValueAxis;
        private LabelWithDivider labelWithDividerFormatAxis;
        private PictureCheckBox pictureCheckBoxValueAxisHighWithLabels;
        private PictureCheckBox pictureCheckBoxValueAxisLowWithLabels;
        private PictureCheckBox pictureCheckBoxValueAxisLow;
        private PictureCheckBox pictureCheckBoxValueAxisHigh;
        private PictureCheckBox pictureCheckBoxNoValueAxis;
        private Label labelValueAxisHighWithLabels;
        private Label labelValueAxisLowWithLabels;
        private Label labelValueAxisHighLow;
        private Label labelValueAxisHigh;
        private Label labelBoxNoValueAxis;
        private Label labelValueAxisScale;
        private CheckBox checkBoxValueScaleMax;
        private CheckBox checkBoxValueScaleMin;
        protected TextBox textBoxValueScaleMax;
        protected TextBox textBoxValueScaleMin;
        protected Button buttonValueScaleMin;
        protected Button buttonValueScaleMax;
        private Label labelValueAxisNumberFormat;
        private Label labelNumberOfTickMarks;
        private CheckBox checkBoxValueScaleUnits;
        protected TextBox textBoxValueScaleUnits;
        protected Button buttonValueScaleUnits;
        private NumericUpDown numericUpDownNumberOfTickMarks;
        private OlapControls.NumberFormatComboBox textBoxValueAxisNumberFormat;
        /// <summary>
        /// Chart label tab with a protected text box for the label text, plus common scale check
        /// boxes for lines and columns.
        /// </summary>
        private TabPage tabPageLabel;
        private LabelWithDivider labelWithDividerChartLabel;
        private Label label1;
        private Label labelChartLabel;
        protected TextBox textBoxLabel;
        private Label labelQualRanges;
        private CheckBox checkBoxCommonScaleLine;
        private CheckBox checkBoxCommonScaleColumns;
        /// <summary>
        /// Missing value tab: picture check boxes for interpolating, plotting as zero or leaving
        /// gaps.
        /// </summary>
        private TabPage tabPageLineData;
        private LabelWithDivider labelWithDividerMissingValueHandling;
        private Label labelInterpolated;
        private Label labelZero;
        private Label labelLeaveGaps;
        private PictureCheckBox pictureCheckBoxInterpolated;
        private PictureCheckBox pictureCheckBoxZero;
        private PictureCheckBox pictureCheckBoxNotPlotted;
        private OlapControls.NumberFormatComboBox textBoxDataLabelFormatString;
        private Label labelHintNegativeValueColors;
        private LabelWithDivider labelWithDividerNegativeValueColors;

        #region Properties

        /// <summary>
        /// Every property in this region passes its field through unchanged, with no validation,
        /// copying or change notification.
        /// </summary>
        public string ListSeperator
        {
            get { return listSeperator; }
            set { listSeperator = value; }
        }

        /// <summary>
        /// Null by default; this class supplies no fallback.
        /// </summary>
        public NumberFormatInfo NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public bool IsExcel2007
        {
            get { return isExcel2007; }
            set { isExcel2007 = value; }
        }

        /// <summary>
        /// Setting this does nothing else; it only records the flag.
        /// </summary>
        public bool Initialized
        {
            get { return initialized; }
            set { initialized = value; }
       }

        public BraneTia.ColorFormatters ColorFormatter
        {
            get { return colorFormatters; }
            set { colorFormatters = value; }
        }

        public Font ChartFont
        {
            get { return chartFont; }
            set { chartFont = value; }
        }

        public string ChartString
        {
            get { return chartString_; }
            set { chartString_ = value; }
        }

        /// <summary>
        /// Keeps the field's spelling; external callers depend on this exact name.
        /// </summary>
        public WizardButtonType WizarzButtonPressed
        {
            get { return wizarzButtonPressed; }
            set { wizarzButtonPressed = value; }
        }

        public DialogTypeType DialogType
        {
            get { return dialogType_; }
            set { dialogType_ = value; }
        }

        /// <summary>
        /// The getter returns the live array, so writes made through the returned reference change
        /// this dialog's table. The setter accepts any length, and null makes GetExcelColor and
        /// SetExcelColor throw NullReferenceException.
        /// </summary>
        public int[] ExcelColors
        {
            get { return excelColors; }
            set { excelColors = value; }
        }

        /// <summary>
        /// Returns and stores the array by reference, so the caller and the dialog share the same
        /// slots.
        /// </summary>
        public string[] FormulaParameters
        {
            get { return formulaParameters; }
            set { formulaParameters = value; }
        }

        public SparkRenderer.ChartType ChartType
        {
            get { return chartType_; }
            set { chartType_ = value; } 
        }

        /// <summary>
        /// The setter does not touch NullableValues, so the two arrays can hold different data.
        /// </summary>
        public double[] Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>
        /// Entries may be null, which the plain Values array cannot express.
        /// </summary>
        public Nullable<double>[] NullableValues
        {
            get { return nullableValues; }
            set { nullableValues = value; }
        }
        #endregion

        /// <summary>
        /// Setters here accept null without a check, so a renderer reads as null after null is
        /// assigned.
        /// </summary>
        public SparkLineRenderer SparkLineRenderer
        {
            get { return sparkLineRenderer; }
            set { sparkLineRenderer = value; }
        }

        public SparkColumnsRenderer SparkColumnsRenderer
        {
            get { return sparkColumnsRenderer; }
            set { sparkColumnsRenderer = value; }
        }

        public SparkWinLoseRenderer SparkWinLoseRenderer
        {
            get { return sparkWinLoseRenderer; }
            set { sparkWinLoseRenderer = value; }
        }

        public BulletGraphRenderer BulletGraphRenderer
        {
            get { return bulletGraphRenderer; }
            set { bulletGraphRenderer = value; }
        }

        public SparkPieRenderer SparkPieRenderer
        {
            get { return sparkPieRenderer; }
            set { sparkPieRenderer = value; }
        }

        /// <summary>
        /// Field initializers have already run when this executes, so the renderers, color table
        /// and control lists exist before the controls are built.
        /// </summary>
        public FormatChartDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads a slot of the current table with no bounds check. For example, ix 3 returns
        /// excelColors[3], while ix 56 throws against the default 56-slot array.
        /// </summary>
        public int GetExcelColor(int ix)
        {
            return excelColors[ix];
        }

        /// <summary>
        /// Writes into whichever array ExcelColors holds now. If a caller assigned its own array,
        /// that array sees the change.
        /// </summary>
        public void SetExcelColor(int ix, int color)
        {
            excelColors[ix] = color;
        }

        /// <summary>
        /// Virtual method that initializes a double array with values.
        /// </summary>
        public virtual bool GetArrayFromRangeString(out double[] values, string rangeString)
        {
            // The out parameter named values hides the values field in this method, so this line
            // leaves the field unchanged. The base version always returns false with a null array,
            // so callers must test the result before using the array.
            values = null;
            return false;
        }

        /// <summary>
        /// Virtual method that returns a value as double from a range representation as string.
        /// </summary>
        public virtual bool GetValueFromRangeString(out double value, string rangeString)
        {
            // The base version always fails and sets 0.0. Since 0.0 is also an ordinary number,
            // only the return value tells a parsed zero apart from a failed lookup.
            value = 0.0;
            return false;
        }

    }
}
