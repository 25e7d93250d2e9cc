/*
 * Lets a user build an OLAP report by moving cube objects from buttonOLAPTreeControl1 into eight
 * button list boxes (filter, rows, columns, categories, color, x-axis, y-axis, size). Each item in
 * those lists is a MemberBrowserSettings. Drops and menu commands edit the lists, run the
 * HandleButtonListBoxAddRemove clean-up, then call UpdateQuery, which refreshes signposts, legends
 * and panes and raises QueryUpdateButtonPressedEvent for the host. During a drag,
 * GiveFeedbackHandler decides validity and insert-versus-replace mode and leaves them in
 * m_DragAndDropIsValid and m_changeButton for the drop handlers. The settings serialize to XML
 * through SettingsString, and the undo and redo stacks hold such XML snapshots.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.AnalysisServices.AdomdClient;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using ButtonControls;
using System.ComponentModel;
using OlapControls.Properties;
using Panels;

namespace OlapControls {
	  /// <summary>
	  /// This is the control containing the pivot table and the variables settings
	  /// </summary>
    public class PivotTableControl : System.Windows.Forms.UserControl, ICubeControl {
		    #region Events

        /// <summary>
        /// Parameterless notification that UpdateQuery raises after refreshing panes and legends,
        /// so subscribers see the refreshed Settings. The custom add and remove accessors lock on
        /// this instance while combining delegates. UpdateQuery tests the field for null, so with
        /// no subscriber nothing is called.
        /// </summary>
        public delegate void QueryUpdateButtonPressedDelegate();
        private QueryUpdateButtonPressedDelegate mQueryUpdateButtonPressedEvent;

        public event QueryUpdateButtonPressedDelegate QueryUpdateButtonPressedEvent {
            add {
                lock (this) {
                    this.mQueryUpdateButtonPressedEvent += value;
                }
            }
            remove {
                lock (this) {
                    this.mQueryUpdateButtonPressedEvent -= value;
                }
            }
        }

        /// <summary>
        /// Raised from ShowMemberBrowserDialog only when the dialog reports MdxExpressionEdited,
        /// whether or not the dialog closed with OK. It carries no data, so subscribers read the
        /// changed state from Settings.
        /// </summary>
        public delegate void MdxExpressionEditedDelegate();
        private MdxExpressionEditedDelegate mMdxExpressionEditedDelegateEvent;

        public event MdxExpressionEditedDelegate MdxExpressionEditedDelegateEvent {
            add {
                lock (this) {
                    this.mMdxExpressionEditedDelegateEvent += value;
                }
            }
            remove {
                lock (this) {
                    this.mMdxExpressionEditedDelegateEvent -= value;
                }
            }
        }

        /// <summary>
        /// Raised only by legendControl1_FormatSeriesEvent, which forwards the category legend's
        /// format request to the subscribers here. Without a subscriber the request is dropped.
        /// </summary>
        public delegate void FormatSeriesDelegate();
        private FormatSeriesDelegate mFormatSeriesEvent;

        public event FormatSeriesDelegate FormatSeriesEvent {
            add {
                lock (this) {
                    this.mFormatSeriesEvent += value;
                }
            }
            remove {
                lock (this) {
                    this.mFormatSeriesEvent -= value;
                }
            }
        }

        #endregion


		    #region Private Fields

        // Drop position indicators for the treeview
        private enum eDragAndDropPosition {
            /// <summary>
            /// Each value names one drop target. SetInvalidDragDropIndicator maps it to the
            /// matching list box and its surrounding UltraPanel when it grays out areas that cannot
            /// take the dragged item.
            /// </summary>
            Rows,
            Columns,
            Filter,
            Categories,
            XAxis,
            YAxis,
            Size,
            Color
        }

        /// <summary>
        /// Border and background pairs for non-measure buttons, selected and unselected.
        /// UpdateButtonSignposts copies them onto each dimension item, and DrawButtonCursor uses
        /// the selected pair for the cursor image while a dimension is dragged. They equal the
        /// designer colors of the Rows, Columns, Filter, Categories and Color lists.
        /// </summary>
        Color SELECTED_DIM_BUTTON_BORDER_COLOR = Color.FromArgb(42, 81, 122);
        Color SELECTED_DIM_BUTTON_BACKG_COLOR = Color.FromArgb(201, 212, 229);
        Color UNSELECTED_DIM_BUTTON_BORDER_COLOR = Color.FromArgb(126, 148, 188);
        Color UNSELECTED_DIM_BUTTON_BACKG_COLOR = Color.FromArgb(227, 233, 242);

        /// <summary>
        /// The same four colors for measure buttons. UpdateButtonSignposts applies them to every
        /// item whose hierarchy type is Measure, and DrawButtonCursor uses them when a measure is
        /// dragged. They equal the designer colors of the X-axis, Y-axis and Size lists.
        /// </summary>
        Color SELECTED_MSR_BUTTON_BORDER_COLOR = Color.FromArgb(70, 99, 57);
        Color SELECTED_MSR_BUTTON_BACKG_COLOR = Color.FromArgb(200, 219, 173);
        Color UNSELECTED_MSR_BUTTON_BORDER_COLOR = Color.FromArgb(149, 178, 124);
        Color UNSELECTED_MSR_BUTTON_BACKG_COLOR = Color.FromArgb(224, 234, 211);

        string m_workbookName = "";
        /// <summary>
        /// Names the kind of list edit passed to HandleButtonListBoxAddRemove. The clean-up there
        /// does not branch on it, so Add, Remove and Overwrite trigger the same steps.
        /// </summary>
        enum eBottonOp {Add, Remove, Overwrite};
        /// <summary>
        /// Index of the button pressed in buttonListBox_MouseDown. buttonListBox_DragDrop,
        /// TreeView_DragDrop and OLAPBrowserControl_DragDrop use it to find and remove the dragged
        /// item from its source list, so that list must not change between MouseDown and the drop.
        /// </summary>
        int m_buttonListBoxSelectedIndex = 0;
        /// <summary>
        /// List box the user last pressed, or whose extension button was clicked.
        /// GiveFeedbackHandler and TargetDataareaButtonListBoxIsValid treat it as the drag source,
        /// and the context menu commands edit it. When it is null, the menu commands do nothing.
        /// </summary>
        ButtonControls.ButtonListBox m_selectedButtonListBox = null;
        /// <summary>
        /// Index of the item whose extension button was clicked; -1 until then. It comes from the
        /// context-menu path, unlike m_buttonListBoxSelectedIndex, and every menu command checks
        /// that it is not -1 before removing or replacing at that position.
        /// </summary>
        private int m_selectedButtonListBoxIndex = -1;
        /// <summary>
        /// Drop mode chosen by GiveFeedbackHandler. True when the cursor is over the lower half of
        /// an existing button, meaning the drop replaces or swaps that button. False for inserting
        /// above a button or appending below the last one.
        /// </summary>
        bool m_changeButton = false;
        /// <summary>
        /// Reset to true at the start of every feedback tick. Any rejected position, or an
        /// exception there, sets it to false, and buttonListBox_DragDrop then returns without
        /// changing anything.
        /// </summary>
        bool m_DragAndDropIsValid = true;
        /// <summary>
        /// Redo history of serialized settings, filled by MakeUndo and drained by MakeRedo.
        /// </summary>
        private Stack<string> mRedoStack = new Stack<string>();
        /// <summary>
        /// Undo history of serialized settings. MakeUndo treats the top entry as the current state
        /// and the bottom entry as the baseline from InitUndoRedoBuffer. An empty string stands for
        /// an empty report with no cube.
        /// </summary>
        private Stack<string> mUndoStack = new Stack<string>();
        /// <summary>
        /// Set while settings are written into the controls programmatically, as in the Settings
        /// setter and SwapAxis. The checkbox handlers, both context-menu Opening handlers and
        /// moveToRowsToolStripMenuItem_Click return early while it is true, so a bulk update does
        /// not fire one query per changed control.
        /// </summary>
        bool m_disableEvents = false;
        /// <summary>
        /// All report state that SettingsString serializes; the Settings setter replaces it as a
        /// whole.
        /// </summary>
        private PivotTableControlSettings m_settings;
        /// <summary>
        /// Passed unchanged to every MemberBrowserDialog this control opens.
        /// </summary>
        private Dictionary<string, string> m_excelNames;
        /// <summary>
        /// Backing field of SelectedMemberBrowserSettings. The double-click and menu handlers pass
        /// this field itself by ref into ShowMemberBrowserDialog, so the dialog's result replaces
        /// it directly without going through the property setter.
        /// </summary>
        private MemberBrowserSettings m_selectedMBrowserSettings;
        /// <summary>
        /// Item captured when its extension button was clicked. The move commands remove by
        /// m_selectedButtonListBoxIndex and then re-add this same object to the target list.
        /// </summary>
        private object m_selectedButtonListBoxItem;
        /// <summary>
        /// Tree node whose extension button was clicked. AddTreeeNodeToButtonListBox builds fresh
        /// settings from it for each olap-tree menu command.
        /// </summary>
        private TreeNode m_selectedTreeViewItem;
        /// <summary>
        /// True only while MakeUndo or MakeRedo restores a snapshot. Their finally blocks clear it
        /// even if restoring throws.
        /// </summary>
        bool mInOnUndo;
        /// <summary>
        /// When false, member browser dialogs never offer micro charts. When true, they offer them
        /// only while Settings.QueryHasCharts is false.
        /// </summary>
        bool m_allowMicroCharts = true;

		    #endregion


		    #region Private GUI Fields

        private ContextMenuStrip contextMenuStripHierachyButtons;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private ToolStripMenuItem moveToFilterToolStripMenuItem;
        private ToolStripMenuItem moveToColumnsToolStripMenuItem;
        private ToolStripMenuItem moveToRowsToolStripMenuItem;
        private ToolStripMenuItem moveToSeriesToolStripMenuItem;
        private ToolStripMenuItem moveToCategoriesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem selectMembersToolStripMenuItem;
        private ContextMenuStrip contextMenuStripOLAPTree;
        private ToolStripMenuItem olapTreeMoveToFilterToolStripMenuItem;
        private ToolStripMenuItem olapTreeMoveToColumnsToolStripMenuItem;
        private ToolStripMenuItem olapTreeMoveToRowsToolStripMenuItem;
        private ToolStripMenuItem olapTreeMoveToSeriesToolStripMenuItem;
        private ToolStripMenuItem olapTreeMoveToCategoriesToolStripMenuItem;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private ContextMenuStrip contextMenuStripMeasureButtons;
        private ToolStripMenuItem toolStripMenuItemSelectMeasure;

        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItemRemove;
        private ToolStripMenuItem moveToXAxisToolStripMenuItem;
        private ToolStripMenuItem moveToYAxisToolStripMenuItem;
        private ToolStripMenuItem moveToColorToolStripMenuItem;
        private ToolStripMenuItem moveToSizeToolStripMenuItem;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainerPivotTable;
        private PanelWithRoundCorners panelWithRoundCorners1;
        private Label labelOlapTree;
        private ButtonOLAPTreeControl buttonOLAPTreeControl1;
        private PanelWithRoundCorners panelWithRoundCorners2;
        private TableLayoutPanel tableLayoutPanelDataareas;
        private Label labelColor;
        private Label labelFilter;
        private TableLayoutPanel tableLayoutPanelRows;
        private Label labelRows;
        public CheckBox checkBoxZeroSuppresionRows;
        private TableLayoutPanel tableLayoutPanelColumns;
        private Label labelColumns;
        public CheckBox checkBoxZeroSuppresionColumns;
        private TableLayoutPanel tableLayoutPanelSeriesAndCategories;
        private Label labelCategories;
        public CheckBox checkBoxZeroSuppressionSeries;
    	  private Label labelXAxis;
        private Label labelSize;
        private UltraPanel ultraPanelRows;
        public ButtonControls.ButtonListBox buttonListBoxRows;
        private Label labelYAxis;
        private UltraPanel ultraPanelColor;
        public ButtonControls.ButtonListBox buttonListBoxColor;
        private UltraPanel ultraPanelFilters;
        public ButtonControls.ButtonListBox buttonListBoxFilter;
        private UltraPanel ultraPanelColumns;
        public ButtonControls.ButtonListBox buttonListBoxColumns;
        private UltraPanel ultraPanelCategories;
        public ButtonControls.ButtonListBox buttonListBoxCategories;
        private UltraPanel ultraPanelXAxis;
        public ButtonControls.ButtonListBox buttonListBoxXAxis;
        private UltraPanel ultraPanelYAxis;
        public ButtonControls.ButtonListBox buttonListBoxYAxis;
        private UltraPanel ultraPanelSize;
        public ButtonControls.ButtonListBox buttonListBoxSize;
        private MultiPanel multiPanelLegends;
        private MultiPanelPage pageCategoriesLegend;
        private LegendControl legendControl1;
        private MultiPanelPage pageValueScaleLegend;
        public ValueScaleLegendControl valueScaleLegendControl1;
        private Button buttonMenu;
        private ContextMenuStrip contextMenuStripOlapTreeMenu;
        private ToolStripMenuItem dUMMYToolStripMenuItem;
        private ToolStripMenuItem selectAppropriatedChartTypeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem resetDrillDownListToolStripMenuItem;

		    #endregion


		    #region Ctor

        /// <summary>
        /// InitializeComponent must run first because everything below touches designer controls.
        /// The settings object is created before the legend and pane setup, which both read
        /// Settings. Tree drag events and each data-area list's drag, mouse, extension-button and
        /// double-click events are routed to this control's handlers.
        /// </summary>
        public PivotTableControl() {
            InitializeComponent();

            m_settings = new PivotTableControlSettings(this);

            // Add treeview event handlers
            buttonOLAPTreeControl1.TreeView.ItemDrag += new ItemDragEventHandler(TreeView_ItemDrag);
            buttonOLAPTreeControl1.TreeView.DragEnter += new DragEventHandler(TreeView_DragEnter);
            buttonOLAPTreeControl1.TreeView.DragDrop += new DragEventHandler(TreeView_DragDrop);
            buttonOLAPTreeControl1.TreeView.ExtensionButtonClick += new ExtensionButtonClickEventHandler(TreeView_ExtensionButtonClick);
            buttonOLAPTreeControl1.GiveFeedback += new GiveFeedbackEventHandler(TreeView_GiveFeedback);

            // Add eventhandlers for buttonlistbox
            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                // Children of the data-area table are labels, nested tables and UltraPanels. Each
                // list box sits as the first child of the panel's first child, its client area, so
                // a direct cast fails and the panel path is tried. The same lookup recurs in every
                // loop over the data areas.
                ButtonControls.ButtonListBox wbuttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    wbuttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (wbuttonListBox != null) {
                    wbuttonListBox.DragEnter += new DragEventHandler(buttonListBox_DragEnter);
                    wbuttonListBox.DragDrop += new DragEventHandler(buttonListBox_DragDrop);
                    wbuttonListBox.GiveFeedback += new GiveFeedbackEventHandler(buttonListBox_GiveFeedback);
                    wbuttonListBox.MouseDown += new MouseEventHandler(buttonListBox_MouseDown);
                    wbuttonListBox.ExtensionButtonClick += new ButtonControls.ExtensionButtonClickEventHandler(buttonListBox_ExtensionButtonClick);
                    wbuttonListBox.ButtonDoubleClick += new ButtonDoubleClickEventHandler(buttonListBox_ButtonDoubleClick);
                }
            }

            // Binds the value-scale legend control to the settings' legend object instead of the
            // one created in InitializeComponent. The panes then start with the layout for a
            // column chart.
            valueScaleLegendControl1.ValueScaleLegend = this.Settings.ValueScaleLegend;
            // Init the report pane configuration
            ConfigureReportPanes(ChartType.Column);
            // Collapses or fills the legend pane to match the new settings.
            ConfigureLegendsAndDataSeriesFormats();
        }
		    #endregion


		    #region Public Properties

  		  /// <summary>
  		  /// Setting a connection first empties all eight lists and the series formats, then hands
  		  /// the connection to the tree, so no button from the previous connection stays on screen.
  		  /// </summary>
  		  [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AdomdConnection Connection {
            get { return this.buttonOLAPTreeControl1.Connection; }
            set {
                this.ClearReportAreas();
                this.buttonOLAPTreeControl1.Connection = value;
            }
        }
        /// <summary>
        /// Switching to Vertical also sets the splitter to 100 pixels.
        /// ConfigureLegendsAndDataSeriesFormats collapses the legend pane whenever the orientation
        /// is Vertical.
        /// </summary>
        public System.Windows.Forms.Orientation Orientation {
            get { return splitContainerPivotTable.Orientation; }
            set {
                splitContainerPivotTable.Orientation = value;
                if ( value == System.Windows.Forms.Orientation.Vertical)
                    splitContainerPivotTable.SplitterDistance = 100;

            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CubeName {
            get { return m_settings.CubeName; }
            set {
                // Only a real change clears the report. The name is stored before ClearReport, so
                // the InitUndoRedoBuffer inside ClearReport snapshots the old selections. The
                // second InitUndoRedoBuffer, after clearing, replaces that with a baseline of the
                // empty report for the new cube.
                if (m_settings.CubeName != value) {
                    m_settings.CubeName = value;
                    ClearReport();
                    InitUndoRedoBuffer();
                }
                // The tree always receives the name, even when it is unchanged.
                this.buttonOLAPTreeControl1.CubeName = value;
                m_settings.CubeName = value;
            }
        }

        public bool AllowMicroCharts {
            get { return m_allowMicroCharts; }
            set { m_allowMicroCharts = value; }
        }

        /// <summary>
        /// Write-only. It enables or disables the Categories label and list rather than hiding
        /// them.
        /// </summary>
        public bool CategoriesReportAreaVisible {
            set {
                labelCategories.Enabled = value;
                buttonListBoxCategories.Enabled = value;
            }
        }

        public int MaxMemberCount {
            get { return this.buttonOLAPTreeControl1.MaxMemberCount; }
            set { this.buttonOLAPTreeControl1.MaxMemberCount = value; }
        }

        public bool ShowHiddenObjects {
            get { return this.buttonOLAPTreeControl1.ShowHiddenObjects; }
            set { this.buttonOLAPTreeControl1.ShowHiddenObjects = value; }
        }

        /// <summary>
        /// Lets a host keep history per report; assigning a stack replaces that history outright.
        /// Hidden from the designer and the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Stack<string> RedoStack {
            get { return mRedoStack; }
            set { mRedoStack = value; }
        }

        /// <summary>
        /// Like RedoStack. An assigned stack should keep a baseline entry at the bottom, since
        /// UndoEnabled and MakeUndo never pop the last entry.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Stack<string> UndoStack {
            get { return mUndoStack; }
            set {mUndoStack = value;}
        }

        public Dictionary<string, string> ExcelNames {
            get { return m_excelNames; }
            set { m_excelNames = value; }
        }

        public string WorkbookName {
            get { return m_workbookName; }
            set { m_workbookName = value; }
        }

        /// <summary>
        /// Settings of the item last pressed, dragged or clicked. Assigning null stops in an
        /// attached debugger and otherwise just stores null. Drag feedback, drop and menu code
        /// dereference this value, so they expect it to be set.
        /// </summary>
        private MemberBrowserSettings SelectedMemberBrowserSettings {
            get { return m_selectedMBrowserSettings; }
            set { 
                m_selectedMBrowserSettings = value;
                if (value == null && Debugger.IsAttached)
                    Debugger.Break();                    
            }
        }

        /// <summary>
        /// The bottom entry is the baseline and is never undone. A count of 2, after one recorded
        /// change, is the first state that enables undo.
        /// </summary>
        public bool UndoEnabled {
          get { return (mUndoStack.Count > 1); }
        }

        public bool RedoEnabled {
            get { return (mRedoStack.Count > 0); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PivotTableControlSettings Settings {
            get { return m_settings; }
            set {
                m_settings = value;
                if (m_settings != null) {
                    m_disableEvents = true;
                    m_settings.WriteSettingsToControl(this);
                    this.ConfigureLegendsAndDataSeriesFormats();
                    m_disableEvents = false;
                }
            }
        }

        /// <summary>
        /// The public setter also resets both history stacks, so the loaded state becomes the undo
        /// baseline. Undo and redo use SettingsStringInternal instead, so restoring a snapshot
        /// keeps the history.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SettingsString {
          get { return SettingsStringInternal; }
          set { SettingsStringInternal = value; InitUndoRedoBuffer(); }
        }

        /// <summary>
        /// Serializes with an XmlSerializer for the runtime type of Settings. Returns an empty
        /// string when Settings is null.
        /// </summary>
        private string SettingsStringInternal {
            get {
                string settingsString = "";
                if (this.Settings != null) {
                    XmlSerializer xmlSerializer = new XmlSerializer(this.Settings.GetType());
                    using (StringWriter sourceWriter = new StringWriter()) {
                        xmlSerializer.Serialize(sourceWriter, this.Settings);
                        settingsString = sourceWriter.ToString();
                    }
                }
                return settingsString;
            }
            set {
                // Null or empty input yields a fresh settings object bound to this control instead
                // of an error. Otherwise a default object is created only if none exists, because
                // its runtime type picks the serializer. The result is assigned through Settings,
                // so it is written into the controls.
                if (!string.IsNullOrEmpty(value)) {
                    if (this.Settings == null)
                        this.Settings = new PivotTableControlSettings();
                    XmlSerializer xmlSerializer = new XmlSerializer(this.Settings.GetType());
                    // The reader forbids a DTD and has no resolver. A document containing a DTD
                    // therefore fails to load instead of being processed, and no external resource
                    // is fetched while reading.
                    using (StringReader sourceReader = new StringReader(value))
                    using (XmlReader xmlReader = XmlReader.Create(sourceReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
                        this.Settings = (PivotTableControlSettings)xmlSerializer.Deserialize(xmlReader);
                    }
                } else {
                    this.Settings = new PivotTableControlSettings(this);
                }
            }
        }

		    #endregion


		    #region Public Methods

        /// <summary>
        /// Shows the chart picker preset with the current type and flags. On OK it copies the
        /// flags, removes measure buttons the picked type cannot use, and only then stores the
        /// type. Returns true only on OK.
        /// </summary>
        public bool ChartTypeDialog () {
            using (ChartPickerDialog chartPickerDialog = new ChartPickerDialog ()) {
            chartPickerDialog.DialogType = ChartPickerDialog.DialogTypeType.Dialog;
            chartPickerDialog.SelectedChartOnInit = this.Settings.ChartType;
            chartPickerDialog.ChartFeatureFlags = this.Settings.ChartFeatureFlags;
            chartPickerDialog.ChartRelationFlags = this.Settings.ChartRelationFlags;
            if (chartPickerDialog.ShowDialog () == DialogResult.OK) {
                this.Settings.ChartFeatureFlags = chartPickerDialog.ChartFeatureFlags;
                this.Settings.ChartRelationFlags = chartPickerDialog.ChartRelationFlags;
                // Runs before ChartType is set. It gets the new type as its argument but reads
                // QueryHasCharts from the current settings.
                DeleteInvalidMeasuresButtonsForCharts (chartPickerDialog.SelectedChart);
                this.Settings.ChartType = chartPickerDialog.SelectedChart;
                return true;
            }
            }
            return false;
        }
        /// <summary>
        /// Same order as the dialog path: invalid measure buttons go first, then the type is
        /// stored.
        /// </summary>
        public void SetChartType (ChartType chartType_) {
            DeleteInvalidMeasuresButtonsForCharts(chartType_);
            this.Settings.ChartType = chartType_;
        }
        /// <summary>
        /// Derives a relation flag, and in some cases a feature flag, from the category settings,
        /// then shows the picker with the relation checkboxes locked. Tests run in order and the
        /// first match wins: scatter or bubble, one time category, one bin category, one sorted
        /// category, else Value. With no categories both flags stay None. Example: one time
        /// category without SelectionPopableFeaturesIndididualMembers gives TimeSeries with
        /// OverallTrends.
        /// </summary>
        public void AutomaticChartTypeDialog () {
            ChartPickerDialog chartPickerDialog = new ChartPickerDialog ();
            chartPickerDialog.DialogType = ChartPickerDialog.DialogTypeType.Dialog;
            RelationType relationType = RelationType.None;
            FeatureType featureType = FeatureType.None;
            if (this.Settings.CategoriesSettings.Count >= 1) {
                // scatter bubble
                if (Settings.ChartType.ToString ().Contains ("Scatter") || Settings.ChartType.ToString ().Contains ("Bubble")) {
                    relationType = RelationType.Correlation;
                    // type of the chart axis dimension, relation types, count of series
                } else if (this.Settings.CategoriesSettings.Count == 1 &&
                           this.Settings.CategoriesSettings [0].Hierarchy.Type == MdDimension.eDimensionType.Time) {
                    relationType = RelationType.TimeSeries;
                    if (this.Settings.CategoriesSettings [0].SelectionPopableFeaturesIndididualMembers)
                        featureType = FeatureType.IndividualValues;
                    else
                        featureType = FeatureType.OverallTrends;
                    // feature types 
                } else if (this.Settings.CategoriesSettings.Count == 1 && this.Settings.CategoriesSettings [0].Hierarchy.getIsBinDimension ()) {
                    relationType = RelationType.DistributionSingle;
                    featureType = FeatureType.IndividualValues;
                } else if (this.Settings.CategoriesSettings.Count == 1 &&
                           (this.Settings.CategoriesSettings [0].SortOrder == MemberBrowserSettings.eSortOrder.Ascending ||
                            this.Settings.CategoriesSettings [0].SortOrder == MemberBrowserSettings.eSortOrder.Descending)) {
                    relationType = RelationType.PartToWhole;
                } else {
                    relationType = RelationType.Value;
                }
            }
            chartPickerDialog.ChartRelationFlags = relationType;
            chartPickerDialog.ChartFeatureFlags = featureType;
            chartPickerDialog.DisableRelationCheckBoxes = true;
            if (chartPickerDialog.ShowDialog () == DialogResult.OK) {
                this.Settings.ChartFeatureFlags = chartPickerDialog.ChartFeatureFlags;
                this.Settings.ChartRelationFlags = chartPickerDialog.ChartRelationFlags;
                DeleteInvalidMeasuresButtonsForCharts (chartPickerDialog.SelectedChart);
                this.Settings.ChartType = chartPickerDialog.SelectedChart;
            }
        }

        /// <summary>
        /// Acts only while ChartType is Unset and at least one category exists, and writes its
        /// proposal to ChartType2, not ChartType. The branches mirror AutomaticChartTypeDialog
        /// without the scatter case and also pick a chart. Example: one bin-dimension category with
        /// a categorial color legend yields DistributionSingle, IndividualValues and ColumnStacked.
        /// </summary>
        public void SetAutomaticChartType () {
            if ((this.Settings.ChartType == ChartType.Unset ) && this.Settings.CategoriesSettings.Count > 0 )
            {
                RelationType relationType = RelationType.None;
                FeatureType featureType = FeatureType.None;
                ChartType chartType = ChartType.Column;
                if (this.Settings.CategoriesSettings.Count >= 1) {
                    // Cleared first, so only the part-to-whole branch below leaves the category
                    // axis reversed.
                    this.Settings.CategoryAxisSettings.ReversePlotOrder = false;
                    // type of the chart axis dimension, relation types, count of series
                    if (this.Settings.CategoriesSettings.Count == 1 &&
                        this.Settings.CategoriesSettings [0].Hierarchy.Type == MdDimension.eDimensionType.Time) {
                        relationType = RelationType.TimeSeries;
                        if (this.Settings.CategoriesSettings [0].SelectionPopableFeaturesIndididualMembers) {
                            featureType = FeatureType.IndividualValues;
                            chartType = ChartType.Column;
                        }
                        else {
                            featureType = FeatureType.OverallTrends;
                            chartType = ChartType.Line;
                        }
                         // feature types 
                    }
                    else if (this.Settings.CategoriesSettings.Count == 1 &&
                             this.Settings.CategoriesSettings [0].Hierarchy.getIsBinDimension ()) {
                        relationType = RelationType.DistributionSingle;
                        featureType = FeatureType.IndividualValues;
                        if (this.Settings.QueryHasCategorialColorLegend)
                            chartType = ChartType.ColumnStacked;
                        else
                            chartType = ChartType.Column;
                    }
                    else if (this.Settings.CategoriesSettings.Count == 1 &&
                             (this.Settings.CategoriesSettings [0].SortOrder == MemberBrowserSettings.eSortOrder.Ascending ||
                              this.Settings.CategoriesSettings [0].SortOrder == MemberBrowserSettings.eSortOrder.Descending)) {
                        relationType = RelationType.PartToWhole;
                        chartType = ChartType.Bar;
                        this.Settings.CategoryAxisSettings.ReversePlotOrder = true;
                    }
                    else {
                        relationType = RelationType.Value;
                        chartType = ChartType.Column;
                    }
                }
                this.Settings.ChartType2 = chartType;
                this.Settings.ChartRelationFlags = relationType;
                this.Settings.ChartFeatureFlags = featureType;
            }
        }

        // Configures the appearance of the report panes according to the passed parameter
        public void ConfigureReportPanes() {
            this.ConfigureReportPanes(Settings.ChartType);
        }
        /// <summary>
        /// Rows 4 to 7 of tableLayoutPanelDataareas hold the Size and Color labels, then their
        /// lists, then the X-axis and Y-axis labels, then their lists, as placed in
        /// InitializeComponent. The scatter test comes first, so scatter or bubble keeps all four
        /// rows even with no categories. With categories present, chart types that match none of
        /// the cases leave the layout as it was.
        /// </summary>
        public void ConfigureReportPanes(ChartType chartType) {

            if (chartType.ToString().Contains ("Bubble") || chartType.ToString ().Contains ("Scatter")) {
                // Show three data measure buttons: x-axis, Y-Axis, Size
                tableLayoutPanelDataareas.RowStyles[4] = new RowStyle (SizeType.Absolute, 15);
                tableLayoutPanelDataareas.RowStyles[5] = new RowStyle (SizeType.Absolute, 26);
                tableLayoutPanelDataareas.RowStyles[6] = new RowStyle (SizeType.Absolute, 15);
                tableLayoutPanelDataareas.RowStyles[7] = new RowStyle (SizeType.Absolute, 26);
                labelSize.Visible = true; ultraPanelSize.Visible = true;
                labelXAxis.Visible = true; ultraPanelXAxis.Visible = true;
                labelYAxis.Visible = true; ultraPanelYAxis.Visible = true;
            }
            else if (this.Settings.CategoriesSettings.Count == 0) {
                // With no categories, the X-axis, Y-axis, Size and Color lists are emptied, not
                // just hidden, before their rows collapse to zero height.
                DeleteInvalidMeasuresButtonsForTables ();
                // Show no data measure buttons
                tableLayoutPanelDataareas.RowStyles[4] = new RowStyle (SizeType.Absolute, 0);
                tableLayoutPanelDataareas.RowStyles[5] = new RowStyle (SizeType.Absolute, 0);
                tableLayoutPanelDataareas.RowStyles[6] = new RowStyle (SizeType.Absolute, 0);
                tableLayoutPanelDataareas.RowStyles[7] = new RowStyle (SizeType.Absolute, 0);
                labelSize.Visible = false; ultraPanelSize.Visible = false;
                labelXAxis.Visible = false; ultraPanelXAxis.Visible = false;
                labelYAxis.Visible = false; ultraPanelYAxis.Visible = false;
            }
            else if (chartType.ToString ().Contains ("Bar") || chartType.ToString ().Contains ("Column") || chartType.ToString ().Contains ("Line")) {
                // Show one data measure button: Color
                tableLayoutPanelDataareas.RowStyles[4] = new RowStyle (SizeType.Absolute, 15);
                // Rows 4 and 5 stay open because the Color cells share them with Size. Size is
                // hidden, so only Color shows.
                tableLayoutPanelDataareas.RowStyles[5] = new RowStyle (SizeType.Absolute, 26);
                tableLayoutPanelDataareas.RowStyles[6] = new RowStyle (SizeType.Absolute, 0);
                tableLayoutPanelDataareas.RowStyles[7] = new RowStyle (SizeType.Absolute, 0);
                labelSize.Visible = false; ultraPanelSize.Visible = false;
                labelXAxis.Visible = false; ultraPanelXAxis.Visible = false;
                labelYAxis.Visible = false; ultraPanelYAxis.Visible = false;
            }

           
        }

        // Initializes the undo/redo stack of the olapbrowser control
        public void InitUndoRedoBuffer() {
            // Starts a new history whose single entry is the baseline. That entry is the current
            // XML, or an empty string when there is no settings object or no cube; MakeUndo and
            // MakeRedo turn an empty string into clearing the report.
            mUndoStack = new Stack<string>();
            mRedoStack = new Stack<string>();
            if (Settings != null && !string.IsNullOrEmpty(Settings.CubeName)) {
                mUndoStack.Push(this.SettingsStringInternal);
            }
            else {
                mUndoStack.Push("");
            }
        }

        // Call when user made some settingschanges
        public void UndoStackPush() {
            // Callers push after each user change. The public getter returns the same XML as
            // SettingsStringInternal.
            mUndoStack.Push(this.SettingsString);
        }
        // redo all clicks
        public void MakeRedo() {
            // Moves the newest redo entry back onto the undo stack, making it current, and applies
            // it. An empty entry clears selections and lists instead of deserializing.
            if (mRedoStack.Count > 0) {
                try {
                    mInOnUndo = true;
                    string srcWalkNode = mRedoStack.Pop();

                    mUndoStack.Push(srcWalkNode);
                    if (string.IsNullOrEmpty(srcWalkNode)) {
                        m_settings.ClearSelections ();
                        ClearReportAreas();
                    }
                    else {
                        this.SettingsStringInternal = srcWalkNode;
                    }
                }
                finally {
                    mInOnUndo = false;
                }
            }
        }
        // undo all clicks
        public void MakeUndo() {
            // Moves the current state to the redo stack, then applies the new top without removing
            // it, since the top stays the current state. Example: undo [base, S1, S2] becomes undo
            // [base, S1] and redo [S2], and S1 is applied. The guard keeps the baseline from ever
            // being popped.
            if (mUndoStack.Count > 1) {
                try {
                    mInOnUndo = true;
                    mRedoStack.Push(mUndoStack.Pop());
                    string srcWalkNode = mUndoStack.Peek();

                    if (string.IsNullOrEmpty(srcWalkNode)) {
                        m_settings.ClearSelections ();
                        ClearReportAreas();
                    }
                    else {
                        // Goes through the internal setter because the public one would call
                        // InitUndoRedoBuffer and wipe both stacks in the middle of an undo.
                        this.SettingsStringInternal = srcWalkNode;
                    }
                }
                finally {
                    mInOnUndo = false;
                }
            }
        }

        /// <summary>
        /// Refreshes signposts, legends and panes before raising the event, so subscribers see a
        /// consistent state, and shows a wait cursor while they run.
        /// ConfigureLegendsAndDataSeriesFormats runs here a second time after RefreshUI has already
        /// run it.
        /// </summary>
        public void UpdateQuery() {
            this.RefreshUI();
            this.Cursor = Cursors.WaitCursor;
            this.ConfigureLegendsAndDataSeriesFormats();
            if (mQueryUpdateButtonPressedEvent != null) {
                mQueryUpdateButtonPressedEvent();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Order: history reset, then the selections in settings, then the lists and series
        /// formats. The history baseline is therefore the state before clearing, unless the caller
        /// reinitializes afterwards, as CubeName does.
        /// </summary>
        public void ClearReport() {
            InitUndoRedoBuffer();
            if ( m_settings != null ) m_settings.ClearSelections();
            ClearReportAreas();
        }
        /// <summary>
        /// Signposts come first because they recompute dependent flags and errors on the items.
        /// Legends come next, then panes, which read the chart type and category count.
        /// </summary>
        public void RefreshUI () {
            UpdateButtonSignposts ();
            ConfigureLegendsAndDataSeriesFormats ();
            ConfigureReportPanes ();
        }

		    #endregion


		    #region Private Methods

        /// <summary>
        /// Empties every list and, through ClearSeriesFormatsSettings, the series formats and
        /// legend members. The selections inside Settings are left alone.
        /// </summary>
        private void ClearReportAreas() {
            this.buttonListBoxColor.Items.Clear();
            this.buttonListBoxCategories.Items.Clear();
            this.buttonListBoxFilter.Items.Clear();
            this.buttonListBoxRows.Items.Clear();
            this.buttonListBoxColumns.Items.Clear();
            this.buttonListBoxXAxis.Items.Clear();
            this.buttonListBoxYAxis.Items.Clear();
            this.buttonListBoxSize.Items.Clear();
            this.ClearSeriesFormatsSettings();
 
        }
        /// <summary>
        /// Called whenever the Color or Categories list changes; it discards per-series formats and
        /// legend members. Null Settings is ignored.
        /// </summary>
        private void ClearSeriesFormatsSettings() {
            if (Settings != null) {
                Settings.ChartSeriesFormatSettings.Clear();
                Settings.LegendMembers.Clear();
            }
        }


        /// <summary>
        /// Swaps the data in the rows and columns data areas (e.g. does a pivot)
        /// </summary>
        public void SwapAxis() {
            // Swaps rows with columns and X-axis with Y-axis, along with the zero-suppression
            // flags. It also swaps the gridline flags unless the chart is a line chart, and flips
            // Bar and Column types, including the stacked variants; other chart types are kept.
            // m_disableEvents covers the swap, so only the final UpdateQuery runs.
            m_disableEvents = true;
            bool b = m_settings.ZeroSuppresionRows;
            this.m_settings.ZeroSuppresionRows = this.m_settings.ZeroSuppresionColumns;
            this.m_settings.ZeroSuppresionColumns = b;

            if (!Settings.ChartType.ToString().Contains("Line")) {
              bool h = m_settings.ShowHorizontalGridlines;
              this.m_settings.ShowHorizontalGridlines = this.m_settings.ShowVerticalGridlines;
              this.m_settings.ShowVerticalGridlines = h;
            }

            SwapButtonListBoxes(this.buttonListBoxRows, this.buttonListBoxColumns);
            SwapButtonListBoxes(this.buttonListBoxXAxis, this.buttonListBoxYAxis);
            if (m_settings.ChartType == ChartType.Bar) {
                this.m_settings.ChartType = ChartType.Column;
            }
            else if (m_settings.ChartType == ChartType.BarStacked) {
                this.m_settings.ChartType = ChartType.ColumnStacked;
            }
            else if (m_settings.ChartType == ChartType.Column) {
                this.m_settings.ChartType = ChartType.Bar;
            }
            else if (m_settings.ChartType == ChartType.ColumnStacked) {
                this.m_settings.ChartType = ChartType.BarStacked;
            }
            m_disableEvents = false;
            UpdateQuery();
        }

        /// <summary>
        /// Appends everything from the second list to the first, then moves the first list's
        /// original items, one at a time from the front, into the emptied second list. Example:
        /// first [A,B] and second [C] become [A,B,C] and [], then [C] and [A,B]. rowsCount is
        /// captured before AddRange for that reason. Also used for the X and Y lists, despite the
        /// parameter names.
        /// </summary>
        private void SwapButtonListBoxes(ButtonControls.ButtonListBox buttonListBoxRows, ButtonControls.ButtonListBox buttonListBoxColumns) {
            int rowsCount = buttonListBoxRows.Items.Count;
            // Add all columns buttons to the rows button list box
            buttonListBoxRows.Items.AddRange(buttonListBoxColumns.Items);
            buttonListBoxColumns.Items.Clear();

            // Add all original rows buttons to the columns button list box
            for (int i = 0; i < rowsCount; i++) {
                buttonListBoxColumns.Items.Add(buttonListBoxRows.Items[0]);
                buttonListBoxRows.Items.RemoveAt(0);
            }
        }

        /// <summary>
        /// Counts items in all lists whose hierarchy has the same UniqueName. Unlike
        /// HierachyIsInButtonListBox, it matches the hierarchy, not the dimension.
        /// contextMenuStripOLAPTree_Opening uses a count above zero to disable Rows, Columns and
        /// Filter.
        /// </summary>
        private int HierachyIsInDataareas(MdHierarchy hierarchyToSearch) {

            // check if this hierarchy is already in the pivot table
            // this check is only applicable in a single dimension to prevent the ohlap error
            // every dimension can only be used once !
            int count = 0;
            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                ButtonControls.ButtonListBox wbuttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    wbuttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (wbuttonListBox != null) {
                    foreach (object item in wbuttonListBox.Items) {
                        MemberBrowserSettings memberBrowserSettings = item as MemberBrowserSettings;
                        if (memberBrowserSettings != null) {
                            if (memberBrowserSettings.Hierarchy.UniqueName == hierarchyToSearch.UniqueName) {
                                count++;
                            }
                        }
                    }
                }
            }
            return count;

        }

        /// <summary>
        /// True only for a Categories item with the same hierarchy UniqueName that is flagged
        /// dependent. Items whose dimension unique name is null are skipped.
        /// </summary>
        private bool HasDependendDimensionInCategories(MdHierarchy hierarchyToSearch) {
            foreach (object item in this.buttonListBoxCategories.Items) {
                MemberBrowserSettings memberBrowserSettings = item as MemberBrowserSettings;
                if (memberBrowserSettings != null) {
                    if (memberBrowserSettings.Hierarchy.DimensionUniqueName != null &&
                        memberBrowserSettings.Hierarchy.UniqueName == hierarchyToSearch.UniqueName && memberBrowserSettings.getIsDependent()) {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Matches by dimension, so any hierarchy of the same dimension in Rows, Columns or Filter
        /// counts.
        /// </summary>
        private bool HierachyIsInRowColumnOrFilterDataArea(MdHierarchy hierarchyToSearch) {
            return (HierachyIsInButtonListBox(hierarchyToSearch, this.buttonListBoxRows) > 0) ||
                   (HierachyIsInButtonListBox(hierarchyToSearch,this.buttonListBoxColumns) > 0) ||
                   (HierachyIsInButtonListBox(hierarchyToSearch,this.buttonListBoxFilter) > 0);
        }

      private bool HierachyIsInMeasureDataArea(MdHierarchy hierarchyToSearch) {
        return (HierachyIsInButtonListBox(hierarchyToSearch, this.buttonListBoxColor) > 0) ||
               (HierachyIsInButtonListBox(hierarchyToSearch, this.buttonListBoxSize) > 0) ||
               (HierachyIsInButtonListBox(hierarchyToSearch, this.buttonListBoxXAxis) > 0) ||
               (HierachyIsInButtonListBox(hierarchyToSearch, this.buttonListBoxYAxis) > 0);
      }

      /// <summary>
      /// Counts items in the list whose DimensionUniqueName equals that of the given hierarchy, so
      /// two hierarchies of one dimension both count. Items with a null dimension name never count.
      /// Callers only test zero against non-zero.
      /// </summary>
      private int HierachyIsInButtonListBox(MdHierarchy hierarchyToSearch, ButtonControls.ButtonListBox buttonListBox) {
            // check if this hierarchy is already in the passed button list box
            // this check is only applicable in a single dimension to prevent the olap error
            // every dimension can only be used once !
            int count = 0;
            foreach (object item in buttonListBox.Items) {
                MemberBrowserSettings memberBrowserSettings = item as MemberBrowserSettings;
                if  (memberBrowserSettings != null) {
                    if (memberBrowserSettings.Hierarchy.DimensionUniqueName != null && memberBrowserSettings.Hierarchy.DimensionUniqueName == hierarchyToSearch.DimensionUniqueName) {
                        count++;
                    }
                }

            }
            return count;
        }

        /// <summary>
        /// True when at least one item is a Measure-type hierarchy with a dimension name set.
        /// </summary>
        private bool MeasureIsInButtonListBox(ButtonControls.ButtonListBox buttonListBox) {
            int count = 0;
            foreach (object item in buttonListBox.Items) {
                MemberBrowserSettings memberBrowserSettings = item as MemberBrowserSettings;
                if (memberBrowserSettings != null && memberBrowserSettings.Hierarchy.DimensionUniqueName != null && memberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure) {
                    count++;
                }

            }
            return (count > 0);
        }


	    /// <summary>
	    /// A null list means the one last selected. The settings are first marked dependent when
	    /// SettingIsDependent says so. Whatever the dialog holds at close is written back through
	    /// ref, even on Cancel, and the return value only tells whether OK was pressed. Any
	    /// exception is swallowed and reported as false.
	    /// </summary>
	    public bool ShowMemberBrowserDialog(ref MemberBrowserSettings settings, ButtonControls.ButtonListBox buttonListBox) {
            try {
                if (buttonListBox == null) {
                    buttonListBox = m_selectedButtonListBox;
                }

                using (MemberBrowserDialog memberBrowserDialog = new MemberBrowserDialog()) {
                if (SettingIsDependent(settings, buttonListBox)) {
                    memberBrowserDialog.IsDependent = true;
                    settings.setIsDependent(true);
                }
                
                if ( m_allowMicroCharts) {
                    // Micro charts are offered only when the control allows them and the query has
                    // no charts.
                    memberBrowserDialog.AllowMicroCharts = m_settings.QueryHasCharts ? false : true;
                }
                else {
                    memberBrowserDialog.AllowMicroCharts = false;
                }

                memberBrowserDialog.MemberBrowser.MemberBrowserSettings = settings;
                memberBrowserDialog.Connection = this.Connection;
                memberBrowserDialog.PivotTableControlSettings = this.Settings;
                memberBrowserDialog.ExcelNames = m_excelNames;
                memberBrowserDialog.PivotTableVariables = this.Settings.PivotTableVariables;
                memberBrowserDialog.ShowHiddenObjects = this.ShowHiddenObjects;
                memberBrowserDialog.Hierarchy = settings.Hierarchy;
                memberBrowserDialog.StartPosition = FormStartPosition.CenterParent;
                bool ok = (memberBrowserDialog.ShowDialog() == DialogResult.OK);
                settings = memberBrowserDialog.MemberBrowser.MemberBrowserSettings;

                if ( memberBrowserDialog.MdxExpressionEdited ) {
                    if (mMdxExpressionEditedDelegateEvent != null) {
                        mMdxExpressionEditedDelegateEvent();
                  }
                }

                // Editing the Color button changes the legend, so the legend pane is rebuilt at
                // once.
                if (buttonListBox == buttonListBoxColor ) 
                  ConfigureLegendsAndDataSeriesFormats();

                this.Invalidate(true);
                return ok;
                }
            } catch (Exception) { }
                return false;
        }

        /// <summary>
        /// A button is dependent when it sits, or is about to sit, in Color or Categories while its
        /// dimension is also on Rows, Columns or Filter; measures never are. Example: Date in Rows
        /// plus Date in Categories, checked for Categories, gives true. The same Categories button
        /// with nothing in Rows, Columns or Filter gives false.
        /// </summary>
        private bool SettingIsDependent(MemberBrowserSettings settings, ButtonControls.ButtonListBox buttonListBox) {
            if (settings.Hierarchy.UniqueName != "[Measures]") {
                if (((((HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxColor) != 0) ||
                                   (HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxCategories) != 0))) &&
                                   ((buttonListBox == buttonListBoxColor) ||
                                    (buttonListBox == buttonListBoxCategories))) &&
                    ((((HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxRows) != 0) ||
                       (HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxColumns) != 0)) ||
                       (HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxFilter) != 0))) )
                    return true;
            }
            return false;
        }


        private MdHierarchy GetHierachyFromTreenode(TreeNode treeNode) {
            if (treeNode != null) {
                if (treeNode.Tag is MdHierarchy || treeNode.Tag is MdDimension) {

                    MdHierarchy hierarchy;
                    if (treeNode.Tag is MdDimension) {
                        ListBuilder listBuilder = new ListBuilder();
                        listBuilder.Connection = this.Connection;
                        MdObjectList<MdHierarchy> hierarchies = listBuilder.GetHierarchiesList((MdDimension)treeNode.Tag);
                        hierarchy = hierarchies[0];
                    }
                    else {
                        hierarchy = (MdHierarchy)treeNode.Tag;
                    }
                    return hierarchy;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new MemberBrowserSettings from the node's tag through ListBuilder queries on
        /// the current connection; returns null for a null node or any other tag. Dimension and
        /// hierarchy nodes select level 1, the first below the top level, when there are at least
        /// two levels. A dimension with one level and no All member selects that level. Level nodes
        /// select themselves, and measure nodes select the measure as a member.
        /// </summary>
        private MemberBrowserSettings GetSettingFromTreeNode(TreeNode treeNode) {
            MemberBrowserSettings settings = new MemberBrowserSettings();
            MdHierarchy hierarchy = null;
            ListBuilder listBuilder = new ListBuilder();
            listBuilder.Connection = this.Connection;

            if (treeNode != null) {
                if ((treeNode.Tag is MdHierarchy) ||
                    (treeNode.Tag is MdDimension) ||
                    (treeNode.Tag is MdLevel) ||
                    (treeNode.Tag is MdMeasure)) {

                    if (treeNode.Tag is MdDimension) {
                        MdObjectList<MdHierarchy> hierarchies = listBuilder.GetHierarchiesList((MdDimension)treeNode.Tag);
                        hierarchy = hierarchies[0];
                        settings.Hierarchy = hierarchy;
                        // return only the all level for this dimension
                        MdObjectList<MdLevel> levels = listBuilder.GetLevelsList(hierarchy);
                        if (levels.Count >= 2) {
                            settings.SelectedLevels.Add(levels[1]);
                        }
                        // there is no top level in this hierarchy, in this case we use the top level
                        else if (levels.Count == 1 && string.IsNullOrEmpty(hierarchy.AllMember) ) {
                            settings.SelectedLevels.Add(levels[0]);
                        }
                    }
                    else if (treeNode.Tag is MdLevel) {
                        MdLevel mdLevel = (MdLevel)treeNode.Tag;
                        settings.SelectedLevels.Add(mdLevel);
                        // check if this hierarchy has no all member, if this is the case the the treeNode.Parent.Tag is the dimension
                        // and not the hierarchy
                        if (treeNode.Parent.Tag is MdDimension) {
                            MdObjectList<MdHierarchy> hierarchies = listBuilder.GetHierarchiesList((MdDimension)treeNode.Parent.Tag);
                            hierarchy = hierarchies[0];
                        }

                        if ( treeNode.Parent.Tag is MdHierarchy) {
                            hierarchy = (MdHierarchy)treeNode.Parent.Tag;
                        }
                        settings.Hierarchy = hierarchy;
                    }
                    else {
                        if (treeNode.Tag is MdMeasure) {
                            // A measure button
                            MdMeasure mdMeasure = (MdMeasure)treeNode.Tag;

                            // The measure becomes a member of the [Measures] hierarchy, so it can
                            // be listed in SelectedMembers like any other member.
                            MdMember measureMember = new MdMember(mdMeasure.CubeName, mdMeasure.UniqueName, "[Measures]", mdMeasure.Caption, "", mdMeasure.Name);
                            settings.SelectedMembers.Add(measureMember);

                            TreeNode parent = treeNode.Parent;
                            // Climbs until it reaches an ancestor tagged MdHierarchy. A measure
                            // node needs such an ancestor, because reaching the root leaves parent
                            // null and the next Tag access throws.
                            while (true) {
                                if (parent.Tag is MdHierarchy) {
                                    hierarchy = (MdHierarchy)parent.Tag;
                                    break;
                                }
                                else {
                                    parent = parent.Parent;
                                }
                            }
                            settings.Hierarchy = hierarchy;
                        }
                        else {
                            // A dimension
                            hierarchy = (MdHierarchy)treeNode.Tag;
                            settings.Hierarchy = hierarchy;

                            // return only the all level for this dimension
                            MdObjectList<MdLevel> levels = listBuilder.GetLevelsList(hierarchy);
                            if (levels.Count >= 2) {
                                settings.SelectedLevels.Add(levels[1]);
                            }
                        }
                    }

                    return settings;
                }
            }
            return null;
        }

        #region TreeView

        /// <summary>
        /// Refreshes SelectedMemberBrowserSettings from the dragged node, so feedback and drop work
        /// on it. Nodes that yield no settings leave the previous value in place.
        /// </summary>
        private void TreeView_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Move;

            // The dragged node, which need not be the selected one.
            TreeNode treeNode = e.Data.GetData(typeof(TreeNode)) as TreeNode ?? buttonOLAPTreeControl1.TreeView.SelectedNode;
            MemberBrowserSettings settings = GetSettingFromTreeNode(treeNode);
            if (settings != null)
                this.SelectedMemberBrowserSettings = settings;
        }

        /// <summary>
        /// Only a button dragged out of a list reacts here: it is removed from its source list at
        /// the index saved on MouseDown. A tree node dropped back on the tree just resets the
        /// indicators.
        /// </summary>
        private void TreeView_DragDrop(object sender, DragEventArgs e) {
            ButtonControls.ButtonListBox sourceButtonListBox = e.Data.GetData(typeof(ButtonControls.ButtonListBox)) as ButtonControls.ButtonListBox;
            if (sourceButtonListBox != null) {
                sourceButtonListBox.Items.RemoveAt(m_buttonListBoxSelectedIndex);
                HandleButtonListBoxRemove(sourceButtonListBox);
                UpdateQuery();
            }
            ResetDragDropIndicators();
        }

        /// <summary>
        /// DoDragDrop blocks until the drag ends. The data is the TreeNode itself, which
        /// buttonListBox_DragDrop reads with GetData(typeof(TreeNode)).
        /// </summary>
        private void TreeView_ItemDrag(object sender, ItemDragEventArgs e) {
            // The drop and its feedback use the dragged node's settings: under Mono DragEnter may not come first.
            MemberBrowserSettings settings = GetSettingFromTreeNode(e.Item as TreeNode);
            if (settings != null)
                this.SelectedMemberBrowserSettings = settings;
            buttonOLAPTreeControl1.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Tree drags use the olap-tree validity rules.
        /// </summary>
        private void TreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e) {
            GiveFeedbackHandler(e, false);
        }

        #endregion

        #region ButtonListBox

        /// <summary>
        /// Records the pressed list even when the click misses every button. Only a single click on
        /// a button body, not on its extension button, saves the index and settings and starts a
        /// drag whose data is the list box itself. Double clicks fall through so ButtonDoubleClick
        /// can open the member browser.
        /// </summary>
        private void buttonListBox_MouseDown(object sender, MouseEventArgs e) {
            ButtonControls.ButtonListBox buttonListBox = sender as ButtonControls.ButtonListBox;
            m_selectedButtonListBox = buttonListBox;
            int index = buttonListBox.IndexFromPoint(e.X, e.Y);
            if (index >= 0 && index < buttonListBox.Items.Count && (buttonListBox.IsMouseOverExtensionButton == false) && e.Clicks == 1) {
                m_buttonListBoxSelectedIndex = index;
                SelectedMemberBrowserSettings = buttonListBox.Items[m_buttonListBoxSelectedIndex] as MemberBrowserSettings;
                if (SelectedMemberBrowserSettings != null)
                    buttonListBox.DoDragDrop(buttonListBox, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Handles drops on a list from two sources: a TreeNode from the cube tree, or a list box
        /// dragged from a data area. m_changeButton, set during feedback, decides between insert,
        /// replace and swap. The index saved on MouseDown locates the source button.
        /// </summary>
        private void buttonListBox_DragDrop(object sender, DragEventArgs e) {
            // Indicators are reset first, so even a rejected drop restores the list colors.
            ResetDragDropIndicators();
            TreeNode treeNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            ButtonControls.ButtonListBox sourceButtonListBox = e.Data.GetData(typeof(ButtonControls.ButtonListBox)) as ButtonControls.ButtonListBox;
            // A drop on a position that feedback rejected is ignored, and no query runs.
            if (!m_DragAndDropIsValid || !(sender is ButtonControls.ButtonListBox))
                return;

            // Tree source: the dragged node is turned into new settings here.
            // SelectedMemberBrowserSettings, set during the drag, decides the measure checks.
            if (treeNode != null && (treeNode.Tag is MdHierarchy || treeNode.Tag is MdDimension || treeNode.Tag is MdLevel || treeNode.Tag is MdMeasure)) {
                ButtonControls.ButtonListBox targetButtonListBox = (ButtonControls.ButtonListBox)sender;
                Point pt = targetButtonListBox.PointToClient(new Point(e.X, e.Y));
                int targetIndex = targetButtonListBox.IndexFromPoint(pt);

                if (targetButtonListBox == this.buttonListBoxCategories && SelectedMemberBrowserSettings.Hierarchy.UniqueName.StartsWith("[Measures]")) {
                    return;
                }

                MemberBrowserSettings settings = GetSettingFromTreeNode(treeNode);
                // -1 means the drop landed below the last button, so the item is appended after
                // its levels are adjusted for a dependent placement. Inserts at a button position
                // skip that adjustment.
                if (targetIndex == -1) {
                    FixLevelSettingForDependentSettings(ref targetButtonListBox, ref settings);
                    targetButtonListBox.Items.Add(settings);
                    HandleButtonListBoxAdd(targetButtonListBox);
                }
                else {
                  // A measure dropped in change mode on a value color legend replaces the single
                  // Color button at index 0.
                  if (SelectedMemberBrowserSettings.Hierarchy.UniqueName.StartsWith("[Measures]") && m_changeButton && this.m_settings.QueryHasValueColorLegend) {
                        targetButtonListBox.Items[0] = settings;
                  } else {
                    targetButtonListBox.Items.Insert(targetIndex, settings);
                  }
                }


                // In change mode, the insert above pushed the old button to targetIndex + 1, and
                // removing it turns insert plus remove into a replace. Example: [A,B] dropped on B
                // becomes [A,N,B], then [A,N]. The Color case already overwrote in place, so
                // nothing is removed there.
                if (m_changeButton) {
                    if (SelectedMemberBrowserSettings.Hierarchy.UniqueName.StartsWith("[Measures]") && m_changeButton && this.m_settings.QueryHasValueColorLegend) {
                   } else {
                     targetButtonListBox.Items.RemoveAt(targetIndex + 1);
                     HandleButtonListBoxRemove(targetButtonListBox);
                   }
                }
            }
            else if (sourceButtonListBox != null) {
                // List source: moveItem is the button pressed on MouseDown. Dropping it back on
                // its own position does nothing.
                ButtonControls.ButtonListBox targetButtonListBox = (ButtonControls.ButtonListBox)sender;
                Point pt = targetButtonListBox.PointToClient(new Point(e.X, e.Y));
                int targetIndex = targetButtonListBox.IndexFromPoint(pt);

                object moveItem = sourceButtonListBox.Items[m_buttonListBoxSelectedIndex];
                if ((sourceButtonListBox == targetButtonListBox) && m_buttonListBoxSelectedIndex == targetIndex)
                    return;

                // Change mode swaps the two buttons. GiveFeedbackHandler sets this mode only over
                // an existing button, so targetIndex names an item.
                if (m_changeButton) {
                    object switchItem = targetButtonListBox.Items[targetIndex];
                    sourceButtonListBox.Items[m_buttonListBoxSelectedIndex] = switchItem;
                    targetButtonListBox.Items[targetIndex] = moveItem;
                    HandleButtonListBoxOverwrite(targetButtonListBox);
                    HandleButtonListBoxOverwrite(sourceButtonListBox);
                }
                else {
                    if (targetIndex == -1) {
                        targetButtonListBox.Items.Add(moveItem);
                        HandleButtonListBoxAdd(targetButtonListBox);
                        sourceButtonListBox.Items.RemoveAt(m_buttonListBoxSelectedIndex);
                        HandleButtonListBoxRemove(sourceButtonListBox);
                    }
                    else {
                        if (sourceButtonListBox == targetButtonListBox) {
                            // Moving up within one list: removing first leaves the lower target
                            // index valid. Example: in [A,B,C], moving C from 2 to 0 gives [A,B],
                            // then [C,A,B].
                            if (targetIndex < m_buttonListBoxSelectedIndex) {
                                sourceButtonListBox.Items.RemoveAt(m_buttonListBoxSelectedIndex);
                                HandleButtonListBoxRemove(sourceButtonListBox);
                                targetButtonListBox.Items.Insert(targetIndex, moveItem);
                                HandleButtonListBoxAdd(targetButtonListBox);
                            }
                            else {
                                // Moving down: inserting first leaves the original index, which
                                // lies before the target, unchanged. Example: in [A,B,C], moving A
                                // from 0 to 2 gives [A,B,A,C], then removing index 0 gives
                                // [B,A,C].
                                targetButtonListBox.Items.Insert(targetIndex, moveItem);
                                HandleButtonListBoxAdd(sourceButtonListBox);
                                sourceButtonListBox.Items.RemoveAt(m_buttonListBoxSelectedIndex);
                                HandleButtonListBoxRemove(targetButtonListBox);
                            }
                        }
                        else {
                            // Between lists: insert into the target, then remove from the source
                            // at the saved index.
                            targetButtonListBox.Items.Insert(targetIndex, moveItem);
                            HandleButtonListBoxAdd(sourceButtonListBox);
                            sourceButtonListBox.Items.RemoveAt(m_buttonListBoxSelectedIndex);
                            HandleButtonListBoxRemove(targetButtonListBox);
                        }
                    }
                }
            }
            // Reached by every drop that made a change; the early returns above skip it.
            UpdateQuery();
        }

        private void HandleButtonListBoxAdd(ButtonControls.ButtonListBox buttonListBox) {
            HandleButtonListBoxAddRemove(buttonListBox, eBottonOp.Add);
        }

        private void HandleButtonListBoxRemove(ButtonControls.ButtonListBox buttonListBox) {
            HandleButtonListBoxAddRemove(buttonListBox, eBottonOp.Remove);
        }

        private void HandleButtonListBoxOverwrite(ButtonControls.ButtonListBox buttonListBox) {
            HandleButtonListBoxAddRemove(buttonListBox, eBottonOp.Overwrite);
        }

        /// <summary>
        /// A change to Color or Categories discards per-series formats and legend members. Then, in
        /// every list, a dependent button left without a non-dependent copy of its hierarchy is
        /// removed, and filter buttons drop plain level selections.
        /// </summary>
        private void HandleButtonListBoxAddRemove(ButtonControls.ButtonListBox buttonListBox, eBottonOp op) {
            if (buttonListBox == buttonListBoxColor || buttonListBox == buttonListBoxCategories) {
                ClearSeriesFormatsSettings();
            }
            DeleteInvalidDependendButtons();
            DeleteLevelSelectionsInReportFilters();
        }

        /// <summary>
        /// Empties the X-axis, Y-axis, Size and Color lists entirely. ConfigureReportPanes calls it
        /// when there are no categories.
        /// </summary>
        private void DeleteInvalidMeasuresButtonsForTables() {
            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                ButtonControls.ButtonListBox wbuttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    wbuttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (wbuttonListBox != null) {
                    if (wbuttonListBox == this.buttonListBoxXAxis ||
                        wbuttonListBox == this.buttonListBoxYAxis ||
                        wbuttonListBox == this.buttonListBoxSize ||
                        wbuttonListBox == this.buttonListBoxColor) {
                        wbuttonListBox.Items.Clear ();
                    }
                }
            }
        }


        /// <summary>
        /// Removes at most one button per list: the first one flagged dependent whose hierarchy no
        /// longer appears anywhere as a non-dependent button. The foreach casts every item to
        /// MemberBrowserSettings.
        /// </summary>
        private void DeleteInvalidDependendButtons() {
            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                ButtonControls.ButtonListBox bbuttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    bbuttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (bbuttonListBox != null) {
                    int idx = 0;
                    bool atLeastOneItemToDelete = false;
                    foreach (MemberBrowserSettings memberBrowserSettings in bbuttonListBox.Items) {
                        if (memberBrowserSettings != null) {
                            if (memberBrowserSettings.getIsDependent() && !SettingIsIsInDatarea(memberBrowserSettings.Hierarchy.UniqueName)) {
                                atLeastOneItemToDelete = true;
                                break;
                            }
                        }
                        idx++;
                    }
                    if (atLeastOneItemToDelete) {
                        bbuttonListBox.Items.RemoveAt(idx);
                    }
                }
            }
        }

        /// <summary>
        /// Filter buttons with neither a FilterBy nor a TopCountBy setting lose their selected
        /// levels and keep only their other selections.
        /// </summary>
        private void DeleteLevelSelectionsInReportFilters() {
            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                ButtonControls.ButtonListBox buttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    buttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (buttonListBox != null) {
                    if (buttonListBox == this.buttonListBoxFilter) {
                        foreach (MemberBrowserSettings memberBrowserSettings in buttonListBox.Items) {
                            if (memberBrowserSettings.FilterBy == MemberBrowserSettings.eFilterBy.None) {
                                if (memberBrowserSettings.TopCountBy == MemberBrowserSettings.eTopCountBy.None) {
                                    memberBrowserSettings.SelectedLevels.Clear();
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// For scatter and bubble queries with charts, the first [Measures] button is removed from
        /// each of Filter, Rows and Columns. For every other type, the first [Measures] button is
        /// removed from each of X-axis, Y-axis and Size. At most one button per list is removed per
        /// call, and the match is on the exact UniqueName [Measures].
        /// </summary>
        public void DeleteInvalidMeasuresButtonsForCharts(ChartType chartType) {
          if( (chartType.ToString().Contains("Scatter") || chartType.ToString().Contains("Bubble")) && this.Settings.QueryHasCharts ) {
                foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                    ButtonControls.ButtonListBox buttonListBox = control as ButtonControls.ButtonListBox;
                    UltraPanel ultrapanel = control as UltraPanel;
                    if (ultrapanel != null)
                        buttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                    if (buttonListBox != null) {
                        if (buttonListBox == this.buttonListBoxFilter ||
                            buttonListBox == this.buttonListBoxRows ||
                            buttonListBox == this.buttonListBoxColumns) {
                            int idx = 0;
                            bool atLeastOneMeasureToDelete = false;
                            foreach (object o in buttonListBox.Items) {
                                MemberBrowserSettings memberBrowserSettings = (MemberBrowserSettings)o;
                                if (memberBrowserSettings != null) {
                                    if (memberBrowserSettings.Hierarchy.UniqueName == "[Measures]") {
                                        atLeastOneMeasureToDelete = true;
                                          break;
                                    } 
                                }
                                idx++;
                            }
                            if (atLeastOneMeasureToDelete) {
                                buttonListBox.Items.RemoveAt(idx);
                            }
                        }
                    }
                }
            } else {
                foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                    ButtonControls.ButtonListBox buttonListBox = control as ButtonControls.ButtonListBox;
                    UltraPanel ultrapanel = control as UltraPanel;
                    if (ultrapanel != null)
                        buttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                    if (buttonListBox != null) {
                        if (buttonListBox == this.buttonListBoxXAxis ||
                            buttonListBox == this.buttonListBoxYAxis ||
                            buttonListBox == this.buttonListBoxSize ) {
                            int idx = 0;
                            bool atLeastOneMeasureToDelete = false;
                            foreach (object o in buttonListBox.Items) {
                                MemberBrowserSettings memberBrowserSettings = (MemberBrowserSettings)o;
                                if (memberBrowserSettings != null) {
                                    if (memberBrowserSettings.Hierarchy.UniqueName == "[Measures]") {
                                        atLeastOneMeasureToDelete = true;
                                        break;
                                    } 
                                }
                                idx++;
                            }
                            if (atLeastOneMeasureToDelete) {
                                buttonListBox.Items.RemoveAt(idx);
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// True when any list holds a non-dependent button of exactly this hierarchy.
        /// DeleteInvalidDependendButtons uses it to find dependent buttons that lost their base.
        /// </summary>
        private bool SettingIsIsInDatarea(string hierachyUniqueName) {
            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                ButtonControls.ButtonListBox buttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    buttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (buttonListBox != null) {
                    foreach (MemberBrowserSettings memberBrowserSetting in buttonListBox.Items) {
                        if (memberBrowserSetting != null) {
                            if (memberBrowserSetting.Hierarchy.UniqueName == hierachyUniqueName && !memberBrowserSetting.getIsDependent()) {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Applies only when the target is Color or Categories and the dimension already sits on
        /// Rows, Columns or Filter. A level selection becomes a Descendants function over the first
        /// selected level with SELF, anchored at the hierarchy's current member. With no level on a
        /// time hierarchy, it becomes LastPeriods(12) of the current member. Either way
        /// SelectedLevels is cleared. Example: Date on Rows with the Month level dropped on
        /// Categories gives Descendants(current Date member, Month, SELF).
        /// </summary>
        private void FixLevelSettingForDependentSettings(ref ButtonControls.ButtonListBox buttonListBox, ref MemberBrowserSettings settings) {
            if ((buttonListBox == buttonListBoxColor || buttonListBox == buttonListBoxCategories) && 
                ((HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxRows) != 0 ||
                  HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxColumns) != 0 ||
                  HierachyIsInButtonListBox(settings.Hierarchy, buttonListBoxFilter) != 0))) {
                MdMember mdMemberCurrent;
                if (settings.SelectedLevels.Count > 0) {
                    mdMemberCurrent = new MdMember(settings.Hierarchy.CubeName, settings.Hierarchy.DimensionUniqueName, settings.Hierarchy.UniqueName, "Current Member", true);
                    MdMemberFunctionDescendants mdMemberFunctionDescendants = new MdMemberFunctionDescendants(settings.SelectedLevels[0], MdMemberFunctionDescendants.eDescFlags.SELF, MdMemberFunctionDescendants.eDescendantsType.Level);
                    mdMemberFunctionDescendants.Member = mdMemberCurrent;
                    settings.SelectedMemberFunctions.Add((MdMemberFunction)mdMemberFunctionDescendants);
                    settings.SelectedLevels.Clear();
                }
                else if (settings.Hierarchy.Type == MdDimension.eDimensionType.Time) {
                    mdMemberCurrent = new MdMember(settings.Hierarchy.CubeName, settings.Hierarchy.DimensionUniqueName, settings.Hierarchy.UniqueName, "Current Member", true);
                    MdMemberFunctionLastPeriods mdMemberFunctionLastPeriods = new MdMemberFunctionLastPeriods(12);
                    mdMemberFunctionLastPeriods.Member = mdMemberCurrent;
                    settings.SelectedMemberFunctions.Add(mdMemberFunctionLastPeriods);
                    settings.SelectedLevels.Clear();
                }
            }
        }

        /// <summary>
        /// Every data-area list accepts drags as moves. Validity is decided in GiveFeedbackHandler
        /// and enforced on drop.
        /// </summary>
        private void buttonListBox_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Drags that start in a list use the data-area rules.
        /// </summary>
        private void buttonListBox_GiveFeedback(object sender, GiveFeedbackEventArgs e) {
            ButtonControls.ButtonListBox buttonListBox = sender as ButtonControls.ButtonListBox;
            GiveFeedbackHandler(e, true);
        }

        #endregion

        #region OLAPBrowserControl

        private void OLAPBrowserControl_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Dropping a button on the control outside any list deletes it from its source list,
        /// matching the Delete cursor shown there.
        /// </summary>
        private void OLAPBrowserControl_DragDrop(object sender, DragEventArgs e) {
            ButtonControls.ButtonListBox sourceButtonListBox = e.Data.GetData(typeof(ButtonControls.ButtonListBox)) as ButtonControls.ButtonListBox;
            if (sourceButtonListBox != null) {
                sourceButtonListBox.Items.RemoveAt(m_buttonListBoxSelectedIndex);
                HandleButtonListBoxRemove(sourceButtonListBox);
                UpdateQuery();
            }
            ResetDragDropIndicators();
        }

        #endregion



        /// <summary>
        /// A measure shows the selected measure's caption when exactly one is selected, else the
        /// hierarchy caption; a dimension always shows the hierarchy caption. The image is as wide
        /// as the Rows list and uses the tree's font and text color.
        /// </summary>
        private void DrawButtonCursor (MemberBrowserSettings memberBrowserSettings, MouseCursorHelper.eButtonCursorState buttonCursorState, int width) {
            string text;
            if (memberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure) {
                text = memberBrowserSettings.Hierarchy.Caption;
                if (memberBrowserSettings.SelectedMembers.Count == 1)
                    text = memberBrowserSettings.SelectedMembers [0].Caption;
                MouseCursorHelper.DrawButtonCursor (text, buttonCursorState, width, buttonOLAPTreeControl1.TreeView.Font,
                    SELECTED_MSR_BUTTON_BORDER_COLOR, SELECTED_MSR_BUTTON_BACKG_COLOR, buttonOLAPTreeControl1.TreeView.ForeColor);

            }
            else {
                text = memberBrowserSettings.Hierarchy.Caption;
                MouseCursorHelper.DrawButtonCursor (text, buttonCursorState, width, buttonOLAPTreeControl1.TreeView.Font,
            SELECTED_DIM_BUTTON_BORDER_COLOR, SELECTED_DIM_BUTTON_BACKG_COLOR, buttonOLAPTreeControl1.TreeView.ForeColor);
            }
        }
        /// <summary>
        /// Runs on each drag tick. It finds the list under the mouse, grays every list the source
        /// cannot enter using the tree or data-area rules, then picks the cursor and sets
        /// m_DragAndDropIsValid and m_changeButton by the position in the target list. Any
        /// exception marks the drop invalid.
        /// </summary>
        private void GiveFeedbackHandler(GiveFeedbackEventArgs e, bool operationFromDataareas) {
            // check where the mouse cursor currently is
            bool wouldbeValidButtonListBox = false;
            bool isValidDragAndDropArea = false;
            bool isWithin = false;
            ButtonControls.ButtonListBox currentButtonListBox = null;
            Point mousePosition = System.Windows.Forms.Control.MousePosition;
            // Validity starts true, and each rejection below sets it false before returning.
            m_DragAndDropIsValid = true;
            e.UseDefaultCursors = false;

            try {
                // Check for which buttonlistbox wus created 
                foreach (Control objControl in this.tableLayoutPanelDataareas.Controls) {
                    ButtonControls.ButtonListBox buttonListBox = objControl as ButtonControls.ButtonListBox;
                    UltraPanel ultrapanel = objControl as UltraPanel;
                    if (ultrapanel != null)
                        buttonListBox = ultrapanel.Controls [0].Controls [0] as ButtonControls.ButtonListBox;

                    if (buttonListBox != null) {
                        if (buttonListBox.RectangleToScreen (buttonListBox.ClientRectangle).Contains (mousePosition)) {
                            wouldbeValidButtonListBox = true;
                            currentButtonListBox = buttonListBox;
                            break;
                        }
                    }
                }

                // Check if users current cursor position is inside the feedback area
                isWithin = this.RectangleToScreen (this.ClientRectangle).Contains (mousePosition);
                isValidDragAndDropArea = this.RectangleToScreen (this.ClientRectangle).Contains (mousePosition);

                // Graying is recomputed for all eight lists on every tick; the source kind picks
                // which rule set applies.
                if (isValidDragAndDropArea) {
                    if (!operationFromDataareas) {
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxFilter))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Filter);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxRows))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Rows);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxColumns))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Columns);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxCategories))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Categories);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxColor))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Color);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxXAxis))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.XAxis);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxYAxis))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.YAxis);
                        if (!TargetOlapTreeButtonListBoxIsValid (buttonListBoxSize))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Size);

                    }
                    else {
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxFilter))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Filter);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxRows))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Rows);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxColumns))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Columns);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxCategories))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Categories);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxColor))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Color);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxXAxis))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.XAxis);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxYAxis))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.YAxis);
                        if (!TargetDataareaButtonListBoxIsValid (buttonListBoxSize))
                            SetInvalidDragDropIndicator (eDragAndDropPosition.Size);
                    }
                }
                else {
                    // Outside the control, every area returns to its normal colors.
                    ResetDragDropIndicators ();
                }

                //  If  the target button list box is valid the the cursor of the source object-
                //  If this is a DataareaButtonList activate Drop validation
                if (wouldbeValidButtonListBox && !operationFromDataareas) {
                    // A target that the graying marked invalid also gets the No cursor and blocks
                    // the drop.
                    if (!TargetOlapTreeButtonListBoxIsValid (currentButtonListBox)) {
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                }

                if (wouldbeValidButtonListBox && operationFromDataareas) {
                    if (!TargetDataareaButtonListBoxIsValid (currentButtonListBox)) {
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                }


                // if the source ButtonListBox is null, then no valid source item is available
                // so disable the dragdrop option
                if (!wouldbeValidButtonListBox && !isWithin) {
                    Debug.Print ("GiveFeedbackHandler: Mouse is outside the valid area");
                    m_DragAndDropIsValid = false;
                    Cursor.Current = System.Windows.Forms.Cursors.No;
                    return;
                }

                // If the mouse cusor is in the gray gui area the dragndrop option is only valid for for
                // removing a button inside a buttonlistbox !
                if (!wouldbeValidButtonListBox) {
                    Debug.Print ("GiveFeedbackHandler: Mouse is on the gray browser frame");
                    // Over the control but not over a list, a button from a list shows the Delete
                    // cursor because dropping there removes it, while a tree item shows the normal
                    // button. Both clear the flag, which only buttonListBox_DragDrop reads, so the
                    // control and tree drop handlers still run.
                    if (operationFromDataareas) {
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.Delete, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                    else {
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.Normal, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                }
                
                // Buttons are 20 pixels tall, matching ItemHeight. So y minus count times 20 tells
                // whether the mouse is below the last button, and y modulo 20 whether it is in the
                // upper or lower half of one. Example with two buttons: y 47 gives 7, append; y 25
                // gives 5, insert before button 1; y 33 gives 13, change button 1.
                Point ptBtnListBoxPos = currentButtonListBox.PointToClient (mousePosition);
                // Display cursor appropriate to the location within the ButtonListbox
                double position = ptBtnListBoxPos.Y - (currentButtonListBox.Items.Count * 20);
                if (position >= 0) {
                    // below items
                    if ((this.IsScatterOrBubbleMeasureButton (currentButtonListBox) && currentButtonListBox.Items.Count >= 1)) {
                        Debug.Print ("GiveFeedbackHandler: Mouse cant add in in Chart Pane");
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                    DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.Normal, buttonListBoxRows.Width);
                    m_changeButton = false;
                }
                else if (ptBtnListBoxPos.Y % 20 < 10) {
                    // insert
                    if (this.IsScatterOrBubbleMeasureButton (currentButtonListBox) && currentButtonListBox.Items.Count >= 1) {
                        Debug.Print ("GiveFeedbackHandler: Mouse cant add in in Chart Pane");
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                    // Color holds one button, so inserting is refused once it has one. A measure
                    // cannot be inserted there even when it is empty.
                    if ((currentButtonListBox == this.buttonListBoxColor) && (currentButtonListBox.Items.Count >= 1 || SelectedMemberBrowserSettings.Hierarchy.UniqueName.StartsWith ("[Measures]"))) {
                        Debug.Print ("GiveFeedbackHandler: Mouse cant insert in in Chart Pane");
                        DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                        m_DragAndDropIsValid = false;
                        return;
                    }
                    DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.Insert, buttonListBoxRows.Width);
                    m_changeButton = false;
                }
                else {
                    // Lower half of a button means change mode. It is refused when the same
                    // dimension would end up in both Categories and Color, for a measure-style
                    // Color or Categories target or for a measure source.
                    if (((this.IsColorMeasureButton (currentButtonListBox) || this.IsCategoryMeasureButton (currentButtonListBox) ||
                                       SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure) &&
                                       ((currentButtonListBox == buttonListBoxCategories && HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, buttonListBoxColor) != 0) ||
                                        (currentButtonListBox == buttonListBoxColor && HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, buttonListBoxCategories) != 0)))) {
                    Debug.Print ("GiveFeedbackHandler: Target: Categories or Color hierachy and measure involved / Source cant be swaped");
                    DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                    m_DragAndDropIsValid = false;
                    return;
                  }

                    // if you drag an measure from one dataare to another one (e.g. categories to color) then the swap must also be forbidden
                  if (operationFromDataareas && IsColorMeasureButton(currentButtonListBox) && 
                      (
                      m_selectedButtonListBox == this.buttonListBoxCategories ||
                      m_selectedButtonListBox == this.buttonListBoxColumns ||
                      m_selectedButtonListBox == this.buttonListBoxRows ||
                      m_selectedButtonListBox == this.buttonListBoxFilter 
                      
                      )) {
                      Debug.Print("GiveFeedbackHandler: Color hierachy and measure involved / Source Row, Columns, Category or Filter, cant be swaped");
                      DrawButtonCursor(SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                      m_DragAndDropIsValid = false;
                      return;
                    }


                    // A dependent category blocks replacing a Categories button with a dimension
                    // that is already on Color.
                    if ((OneOfTheCategoryButtonsisDependent() &&
                                 (currentButtonListBox == buttonListBoxCategories && HierachyIsInButtonListBox (SelectedMemberBrowserSettings.Hierarchy, buttonListBoxColor) != 0))) {
                    Debug.Print ("GiveFeedbackHandler: Hierachy is already in report");
                    DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                    m_DragAndDropIsValid = false;
                    return;
                  }

                    // moving a measure to the rows column or filterbox with a scatter diagram plot is not an valid option
                    if (this.IsRowColumnOrFilterButton (currentButtonListBox) &&
                        this.SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure &&
                        this.Settings.QueryHasCharts &&
                        (this.Settings.ChartType.ToString ().Contains ("Scatter") ||
                        this.Settings.ChartType.ToString ().Contains ("Bubble"))) {
                    Debug.Print ("GiveFeedbackHandler: Target: Row, Column or Filter / Cannot move Source measure");
                    DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                    m_DragAndDropIsValid = false;
                    return;
                }
                    // A Filter holding measures cannot take a button from Categories by
                    // replacement.
                    if (currentButtonListBox == buttonListBoxFilter && MeasureIsInButtonListBox(buttonListBoxFilter) && m_selectedButtonListBox == buttonListBoxCategories) {
                      Debug.Print("GiveFeedbackHandler: Target: Filter with Measures / Cannot move Source measure");
                      DrawButtonCursor(SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.No, buttonListBoxRows.Width);
                      m_DragAndDropIsValid = false;
                      return;
                    }

                    // Every check passed, so the drop replaces or swaps the button under the
                    // cursor.
                    DrawButtonCursor (SelectedMemberBrowserSettings, MouseCursorHelper.eButtonCursorState.Change, buttonListBoxRows.Width);
                    m_changeButton = true;
                }
            } catch (Exception) { m_DragAndDropIsValid = false; }
        }

        /// <summary>
        /// Rules for a button moved between lists, checked in order; the first match returns false.
        /// Categories take no measure. Color refuses a hierarchy with a dependent copy in
        /// Categories. A measure from Color cannot enter Rows, Columns, Filter or Categories when
        /// its dimension is already there (non-scatter). Scatter and bubble keep measures out of
        /// those areas. X, Y and Size take only measures. Rows, Columns, Filter and Color take no
        /// dependent button. Categories refuses a duplicate dimension also on Rows, Columns or
        /// Filter.
        /// </summary>
        private bool TargetDataareaButtonListBoxIsValid(ButtonControls.ButtonListBox targetButtonListBox) {
            // Measures cannot be added to any filter
            if ((((targetButtonListBox == this.buttonListBoxCategories) &&
                   (m_selectedButtonListBox == buttonListBoxFilter))) &&
                   (SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure)) {
                Debug.Print ("GiveFeedbackHandler: Target: Categories / Comes from Filter and is Measure");
                return false;
            }
            else if ((((targetButtonListBox == this.buttonListBoxColor) &&
                       (HasDependendDimensionInCategories(SelectedMemberBrowserSettings.Hierarchy))))) {
                Debug.Print ("GiveFeedbackHandler: Target: Color / Has dependend dimension in view");
                return false;
            }
            else if ((((targetButtonListBox == this.buttonListBoxCategories)) &&
                      (SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure))) {
                Debug.Print ("GiveFeedbackHandler: Target: Category / Cannot move Source measure");
                    return false;
                }
            else if (m_selectedButtonListBox != null && (this.IsRowColumnOrFilterButton(targetButtonListBox) || targetButtonListBox == this.buttonListBoxCategories) &&m_selectedButtonListBox == this.buttonListBoxColor && SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure &&
                     HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxRows) + HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxColumns) + HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxFilter) > 0
                     && !(this.Settings.QueryHasCharts && (this.Settings.ChartType.ToString().Contains("Scatter") || this.Settings.ChartType.ToString().Contains("Bubble")))) {
                Debug.Print ("GiveFeedbackHandler: Target: Row, Column, Filter or Category / Cannot move Source measure (for non scatter chart)");
                return false;
            }
            else if ((this.IsRowColumnOrFilterButton(targetButtonListBox) || targetButtonListBox == this.buttonListBoxCategories) &&
                    SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure &&
                     this.Settings.QueryHasCharts &&
                      (this.Settings.ChartType.ToString().Contains("Scatter") ||
                                             this.Settings.ChartType.ToString().Contains("Bubble"))) {
                Debug.Print ("GiveFeedbackHandler: Target: Row, Column, Filter or Category / Cannot move Source measure (for Scatter)");
                return false;
            }
            else if (this.IsScatterOrBubbleMeasureButton(targetButtonListBox) &&
                      SelectedMemberBrowserSettings.Hierarchy.Type != MdDimension.eDimensionType.Measure) {
                Debug.Print ("GiveFeedbackHandler: Hierachy is not a measure");
                return false;
            }
            else if (this.IsRowColumnOrFilterButton(targetButtonListBox) &&
                      SelectedMemberBrowserSettings.getIsDependent()) {
                Debug.Print ("GiveFeedbackHandler: Hierachy is not a measure");
                return false;
            }
            else if ((targetButtonListBox == this.buttonListBoxColor ) &&
                      SelectedMemberBrowserSettings.getIsDependent()) {
                Debug.Print ("GiveFeedbackHandler: Hierachy is not a measure");
                return false;
            }
            else if ((targetButtonListBox == this.buttonListBoxCategories) && HierachyIsInRowColumnOrFilterDataArea(SelectedMemberBrowserSettings.Hierarchy)
                     && HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxCategories) > 0) {
                Debug.Print ("GiveFeedbackHandler: Hierachy is not a measure");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rules for a tree item, checked in order; the first match returns false. Categories take
        /// no measure and no second button of a dimension. Scatter and bubble keep measures out of
        /// Rows, Columns, Filter and Categories. X, Y and Size take only measures. Rows, Columns
        /// and Filter refuse a dimension already in Categories. A dimension cannot be in both
        /// Categories and Color. A dimension on Rows, Columns or Filter can go only to Categories,
        /// or to Color as a non-scatter measure.
        /// </summary>
        private bool TargetOlapTreeButtonListBoxIsValid(ButtonControls.ButtonListBox targetButtonListBox) {

            if ((targetButtonListBox == this.buttonListBoxCategories) &&
                                 (SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure)) {
                Debug.Print ("GiveFeedbackHandler: Target: Row, Column or Filter / Cannot move Source measure");
                return false;
            }
            else if ((targetButtonListBox == this.buttonListBoxCategories) && this.HierachyIsInButtonListBox (SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxCategories) > 0) {
                Debug.Print ("GiveFeedbackHandler: Hierachy is not a measure");
                return false;
            }
            else if ((this.IsRowColumnOrFilterButton(targetButtonListBox) || targetButtonListBox == this.buttonListBoxCategories) &&
                      SelectedMemberBrowserSettings.Hierarchy.Type == MdDimension.eDimensionType.Measure &&
                      this.Settings.QueryHasCharts &&
                       (this.Settings.ChartType.ToString().Contains("Scatter") ||
                                              this.Settings.ChartType.ToString().Contains("Bubble"))) {
                Debug.Print ("GiveFeedbackHandler: Target: Row, Column or Filter / Cannot move Source measure");
                return false;
            }
            else if (this.IsScatterOrBubbleMeasureButton(targetButtonListBox) &&
                     SelectedMemberBrowserSettings.Hierarchy.Type != MdDimension.eDimensionType.Measure) {
                Debug.Print ("GiveFeedbackHandler: Target: Scatter or Bubble hierachy/ Source hierachy must be a measure");
                return false;
            }
            else if (this.IsRowColumnOrFilterButton(targetButtonListBox) &&
                     HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxCategories) > 0) {
                Debug.Print ("GiveFeedbackHandler: Target: Row, Col or Filter hierachy / Source hierachy is already used in categories");
                return false;
            }
            else if ( ((targetButtonListBox == this.buttonListBoxCategories) && HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxColor) != 0 ) ||
                       (targetButtonListBox == this.buttonListBoxColor && HierachyIsInButtonListBox(SelectedMemberBrowserSettings.Hierarchy, this.buttonListBoxCategories) != 0) ) {
                Debug.Print ("GiveFeedbackHandler: Categories or Color hierachy / Source hierachy is already in either Color  or Series");
                return false;
            }
            else if ((targetButtonListBox != this.buttonListBoxCategories && targetButtonListBox != this.buttonListBoxColor ) &&
                     HierachyIsInRowColumnOrFilterDataArea(SelectedMemberBrowserSettings.Hierarchy)) {
                Debug.Print ("GiveFeedbackHandler: Target: All dataareas, but categories or color / Source hierachy is already in either Filter, Columns or Rows");
                return false;
            }
            else if ((targetButtonListBox == this.buttonListBoxColor) && HierachyIsInRowColumnOrFilterDataArea(SelectedMemberBrowserSettings.Hierarchy)
                && (SelectedMemberBrowserSettings.Hierarchy.Type != MdDimension.eDimensionType.Measure || (this.Settings.QueryHasCharts && ( this.Settings.ChartType.ToString().Contains("Scatter") || this.Settings.ChartType.ToString().Contains("Bubble"))))) {
                Debug.Print ("GiveFeedbackHandler: Target: Color button / Source is dependend");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Reads Settings.CategoriesSettings rather than the Categories list box.
        /// </summary>
        bool OneOfTheCategoryButtonsisDependent()
        {
            foreach (MemberBrowserSettings settings in Settings.CategoriesSettings)
	          {
		            if (settings.getIsDependent())
                    return true;
	          }
            return false;
        }

        /// <summary>
        /// The Color list counts as a measure target when the query has no categorial color legend.
        /// The change-mode checks in GiveFeedbackHandler use this and the Categories variant below.
        /// </summary>
        private bool IsColorMeasureButton (ButtonControls.ButtonListBox activeButtonListBox) {
            return (activeButtonListBox == this.buttonListBoxColor && !this.Settings.QueryHasCategorialColorLegend);
        }

        private bool IsCategoryMeasureButton (ButtonControls.ButtonListBox activeButtonListBox) {
            return (activeButtonListBox == this.buttonListBoxCategories && !this.Settings.QueryHasCategorialColorLegend);
        }

        private bool IsScatterOrBubbleMeasureButton (ButtonControls.ButtonListBox activeButtonListBox) {
            return ( (activeButtonListBox == this.buttonListBoxXAxis || activeButtonListBox == this.buttonListBoxYAxis) ||
                     (activeButtonListBox == this.buttonListBoxSize));
        }

        private bool IsRowColumnOrFilterButton (ButtonControls.ButtonListBox activeButtonListBox) {
            return ((activeButtonListBox == this.buttonListBoxRows || activeButtonListBox == this.buttonListBoxColumns)
                 || activeButtonListBox == this.buttonListBoxFilter);
        }

        #region Context Menus

        /// <summary>
        /// Shows one repair item based on the error text on the button: reset the drill-down list
        /// for the Members From Mutiple Levels error, or pick a chart type for the Wrong Chart Type
        /// error that UpdateButtonSignposts sets. moveToCategoriesToolStripMenuItem reads Move To
        /// Color and runs the color handler, so it is disabled while Color has a button.
        /// moveToSeriesToolStripMenuItem adds to Categories and is disabled while Categories has
        /// one.
        /// </summary>
        private void contextMenuStripHierachyButtons_Opening(object sender, CancelEventArgs e) {
            if (this.m_disableEvents)
                return;
            if (this.SelectedMemberBrowserSettings.getError().StartsWith("Members From Mutiple Levels")) {
                this.resetDrillDownListToolStripMenuItem.Visible = true;
                this.selectAppropriatedChartTypeToolStripMenuItem.Visible = false;
                this.toolStripSeparator5.Visible = true;
            }
            else if (this.SelectedMemberBrowserSettings.getError().StartsWith("Wrong Chart Type")) {
                this.resetDrillDownListToolStripMenuItem.Visible = false;
                this.selectAppropriatedChartTypeToolStripMenuItem.Visible = true;
                this.toolStripSeparator5.Visible = true;
            }
            else {
                this.resetDrillDownListToolStripMenuItem.Visible = false;
                this.selectAppropriatedChartTypeToolStripMenuItem.Visible = false;
                this.toolStripSeparator5.Visible = false;
            }
            if (this.buttonListBoxColor.Items.Count > 0) {
                this.moveToCategoriesToolStripMenuItem.Enabled = false;
            }
            else {
                this.moveToCategoriesToolStripMenuItem.Enabled = true;
            }

            if (this.buttonListBoxCategories.Items.Count > 0) {
                this.moveToSeriesToolStripMenuItem.Enabled = false;
            }
            else {
                this.moveToSeriesToolStripMenuItem.Enabled = true;
            }


            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null && m_selectedButtonListBoxIndex > 0) {
                this.moveUpToolStripMenuItem.Enabled = true;
            }
            else {
                this.moveUpToolStripMenuItem.Enabled = false;
            }

            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null && m_selectedButtonListBox.Items.Count > 1 && m_selectedButtonListBoxIndex < (m_selectedButtonListBox.Items.Count - 1) && m_selectedButtonListBoxIndex < m_selectedButtonListBox.Items.Count) {
                this.moveDownToolStripMenuItem.Enabled = true;
            }
            else {
                this.moveDownToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Without a selected hierarchy, every item is disabled. Otherwise the same one-button
        /// limits on Color and Categories apply, and a hierarchy already in any list, matched by
        /// UniqueName, cannot be added to Rows, Columns or Filter again.
        /// </summary>
        private void contextMenuStripOLAPTree_Opening(object sender, CancelEventArgs e) {
            if (this.m_disableEvents)
                return;
            if (SelectedMemberBrowserSettings == null ||
                SelectedMemberBrowserSettings.Hierarchy == null) {
                this.olapTreeMoveToColumnsToolStripMenuItem.Enabled = false;
                this.olapTreeMoveToRowsToolStripMenuItem.Enabled = false;
                this.olapTreeMoveToFilterToolStripMenuItem.Enabled = false;
                this.olapTreeMoveToCategoriesToolStripMenuItem.Enabled = false;
                this.olapTreeMoveToSeriesToolStripMenuItem.Enabled = false;

            }
            else {
                this.olapTreeMoveToColumnsToolStripMenuItem.Enabled = true;
                this.olapTreeMoveToRowsToolStripMenuItem.Enabled = true;
                this.olapTreeMoveToFilterToolStripMenuItem.Enabled = true;
                this.olapTreeMoveToCategoriesToolStripMenuItem.Enabled = true;
                this.olapTreeMoveToSeriesToolStripMenuItem.Enabled = true;
                if (this.buttonListBoxColor.Items.Count > 0) {
                    this.olapTreeMoveToCategoriesToolStripMenuItem.Enabled = false;
                }
                else {
                    this.olapTreeMoveToCategoriesToolStripMenuItem.Enabled = true;
                }

                if (this.buttonListBoxCategories.Items.Count > 0) {
                    this.olapTreeMoveToSeriesToolStripMenuItem.Enabled = false;
                }
                else {
                    this.olapTreeMoveToSeriesToolStripMenuItem.Enabled = true;
                }

                if (HierachyIsInDataareas(SelectedMemberBrowserSettings.Hierarchy) > 0) {
                    this.olapTreeMoveToColumnsToolStripMenuItem.Enabled = false;
                    this.olapTreeMoveToRowsToolStripMenuItem.Enabled = false;
                    this.olapTreeMoveToFilterToolStripMenuItem.Enabled = false;
                }
            }
        }

        #endregion

        #region Making the Drag and Drop Feedback Appearance

        /// <summary>
        /// Works in two passes. First, root tree nodes turn bold when their dimension is on Rows,
        /// Columns, Categories, Color or Filter; only top-level nodes are checked, and each one
        /// builds settings through ListBuilder. Then every list button gets its dependent flag and
        /// text color, the filter style for Filter, X, Y, Size and all measures, the measure or
        /// dimension color scheme, and any chart-type error.
        /// </summary>
        public void UpdateButtonSignposts() {
        // Update signpost
        foreach (TreeNode treeNode in buttonOLAPTreeControl1.TreeView.Nodes) {
            MemberBrowserSettings memberBrowserSettings = GetSettingFromTreeNode(treeNode);
            IButtonListItemFormat buttonListItemFormat = treeNode.Tag as IButtonListItemFormat;
            bool boldFont = false;
            if (memberBrowserSettings != null) {
                if ((HierachyIsInButtonListBox(memberBrowserSettings.Hierarchy, buttonListBoxRows) != 0) ||
                    (HierachyIsInButtonListBox (memberBrowserSettings.Hierarchy, buttonListBoxColumns) != 0) ||
                    (HierachyIsInButtonListBox (memberBrowserSettings.Hierarchy, buttonListBoxCategories) != 0) ||
                    (HierachyIsInButtonListBox (memberBrowserSettings.Hierarchy, buttonListBoxColor) != 0) ||
                    (HierachyIsInButtonListBox (memberBrowserSettings.Hierarchy, buttonListBoxFilter) != 0)) {
                    boldFont = true;
                }
            }
            if (buttonListItemFormat != null)
                buttonListItemFormat.setBold (boldFont);
        }
        buttonOLAPTreeControl1.TreeView.Refresh();


            foreach (Control control in this.tableLayoutPanelDataareas.Controls) {
                ButtonControls.ButtonListBox wbuttonListBox = control as ButtonControls.ButtonListBox;
                UltraPanel ultrapanel = control as UltraPanel;
                if (ultrapanel != null)
                    wbuttonListBox = ultrapanel.Controls[0].Controls[0] as ButtonControls.ButtonListBox;

                if (wbuttonListBox != null) {
                    foreach (MemberBrowserSettings settings in wbuttonListBox.Items) {
                        if (settings != null) {
                            bool isMeasure = settings.Hierarchy.Type == MdDimension.eDimensionType.Measure;
                            bool dependent = SettingIsDependent(settings, wbuttonListBox);

                            // Dependent buttons get a fixed text color distinct from the black of
                            // normal ones. The stored flag feeds DeleteInvalidDependendButtons and
                            // the validity rules.
                            if (dependent) {
                                settings.setColor(Color.FromArgb(23, 87, 157));
                                settings.setIsDependent(true);
                            }
                            else {
                                settings.setColor(Color.Black);
                                settings.setIsDependent(false);
                            }
                            if (wbuttonListBox == buttonListBoxFilter  ||
                                 wbuttonListBox == buttonListBoxXAxis ||
                                 wbuttonListBox == buttonListBoxYAxis ||
                                 wbuttonListBox == buttonListBoxSize ||
                                 isMeasure)
                                settings.setIsFilter(true);
                            else
                                settings.setIsFilter(false);
                            
                            if (isMeasure) {
                                settings.setSelectedButtonBackgoundColor(SELECTED_MSR_BUTTON_BACKG_COLOR);
                                settings.setSelectedButtonBorderColor(SELECTED_MSR_BUTTON_BORDER_COLOR);
                                settings.setUnselectedButtonBackgoundColor(UNSELECTED_MSR_BUTTON_BACKG_COLOR);
                                settings.setUnselectedButtonBorderColor(UNSELECTED_MSR_BUTTON_BORDER_COLOR);
                            }
                            else {
                                settings.setSelectedButtonBackgoundColor(SELECTED_DIM_BUTTON_BACKG_COLOR);
                                settings.setSelectedButtonBorderColor(SELECTED_DIM_BUTTON_BORDER_COLOR);
                                settings.setUnselectedButtonBackgoundColor(UNSELECTED_DIM_BUTTON_BACKG_COLOR);
                                settings.setUnselectedButtonBorderColor(UNSELECTED_DIM_BUTTON_BORDER_COLOR);
                            }


                            // If there is a line chart and a dimension which is no time based, so incompatible signposts
                            if (wbuttonListBox == buttonListBoxCategories &&
                                 m_settings.ChartType.ToString ().Contains ("Line") &&
                                !(this.Settings.IsDistributionChart && settings.Hierarchy.getIsBinDimension()) &&
                                 settings.Hierarchy.Type != MdDimension.eDimensionType.Time) {
                              // The text before the bar is the title that
                              // contextMenuStripHierachyButtons_Opening matches. Line charts
                              // accept non-time categories only for a bin dimension in a
                              // distribution chart.
                              settings.SetError("Wrong Chart Type|You should not use line(s) to connect values of categorical dimensions.\nUse a column or bar chart instead.");
                            }

                            // If there is a time dimension and bar chart, so incompatible signposts
                            if (wbuttonListBox == buttonListBoxCategories &&
                                 m_settings.ChartType.ToString().Contains("Bar") &&
                                settings.Hierarchy.Type == MdDimension.eDimensionType.Time) {
                                // The mirror case: bar charts with a time category.
                                settings.SetError("Wrong Chart Type|You should not use bar charts for a time dimension.\nUse a line or column charts instead.");
                            }
                            
                        }
                    }
                    wbuttonListBox.Refresh();
                }
            }
        }

        /// <summary>
        /// Restores every list's text and background to the tree's colors and every panel to white,
        /// then reruns UpdateButtonSignposts on the buttons.
        /// </summary>
        private void ResetDragDropIndicators() {
            SetValidButtonColors(buttonListBoxFilter);
            ultraPanelFilters.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxColumns);
            ultraPanelColumns.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxRows);
            ultraPanelRows.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxCategories);
            ultraPanelCategories.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxColor);
            ultraPanelColor.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxXAxis);
            ultraPanelXAxis.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxYAxis);
            ultraPanelYAxis.Appearance.BackColor = Color.White;

            SetValidButtonColors(buttonListBoxSize);
            ultraPanelSize.Appearance.BackColor = Color.White;

            UpdateButtonSignposts();
        }

        /// <summary>
        /// Marks one area as closed to the current drag. Its list buttons get the fixed border
        /// color below, and the list and its panel get the fixed background.
        /// </summary>
        private void SetInvalidDragDropIndicator(eDragAndDropPosition position) {

            Color borderColor = Color.LightGray;
            Color backgoundColor = Color.FromArgb(180, 180, 180);

            switch (position) {
                case eDragAndDropPosition.Filter:
                    SetInvalidButtonColors(buttonListBoxFilter, borderColor, backgoundColor);
                    ultraPanelFilters.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.Columns:
                    SetInvalidButtonColors(buttonListBoxColumns, borderColor, backgoundColor);
                    ultraPanelColumns.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.Rows:
                    SetInvalidButtonColors(buttonListBoxRows, borderColor, backgoundColor);
                    ultraPanelRows.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.Categories:
                    SetInvalidButtonColors(buttonListBoxCategories, borderColor, backgoundColor);
                    ultraPanelCategories.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.Color:
                    SetInvalidButtonColors(buttonListBoxColor, borderColor, backgoundColor);
                    ultraPanelColor.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.XAxis:
                    SetInvalidButtonColors(buttonListBoxXAxis, borderColor, backgoundColor);
                    ultraPanelXAxis.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.YAxis:
                    SetInvalidButtonColors(buttonListBoxYAxis, borderColor, backgoundColor);
                    ultraPanelYAxis.Appearance.BackColor = backgoundColor;
                    break;
                case eDragAndDropPosition.Size:
                    SetInvalidButtonColors(buttonListBoxSize, borderColor, backgoundColor);
                    ultraPanelSize.Appearance.BackColor = backgoundColor;
                    break;
            }
        }

        /// <summary>
        /// All four button colors take borderColor, and backgoundColor goes only to the list
        /// itself. Each property is assigned only when it differs, since this runs on every
        /// feedback tick.
        /// </summary>
        private void SetInvalidButtonColors(ButtonControls.ButtonListBox buttonListBox, Color borderColor, Color backgoundColor) {
            if (buttonListBox.SelectedBorderColor != borderColor)
                buttonListBox.SelectedBorderColor = borderColor;
            if (buttonListBox.UnselectedBorderColor != borderColor)
                buttonListBox.UnselectedBorderColor = borderColor;

            if (buttonListBox.SelectedBackgroundColor != borderColor)
                buttonListBox.SelectedBackgroundColor = borderColor;
            if (buttonListBox.UnselectedBackgroundColor != borderColor)
                buttonListBox.UnselectedBackgroundColor = borderColor;

            if (buttonListBox.ForeColor != Color.Gray )
                buttonListBox.ForeColor = Color.Gray;

            if (buttonListBox.BackColor != backgoundColor )
                buttonListBox.BackColor = backgoundColor;
            
        }

        /// <summary>
        /// Resets only the list's text and background color.
        /// </summary>
        private void SetValidButtonColors(ButtonControls.ButtonListBox buttonListBox) {
            buttonListBox.ForeColor = buttonOLAPTreeControl1.TreeView.ForeColor;
            buttonListBox.BackColor = buttonOLAPTreeControl1.TreeView.BackColor;
        }

        #endregion

        #endregion

        #region contextMenuStripHierachyButtons eventhandler

        /// <summary>
        /// Returns this control through the out parameter.
        /// </summary>
        private void m_settings_SetOlapBrowserControlEvent(out PivotTableControl olapBrowserControl) {
            olapBrowserControl = this;
        }

        #endregion


        #region OnButtonClicked

        /// <summary>
        /// Selects the clicked node's settings and remembers the node for the olap-tree menu
        /// commands. It then opens that menu shifted right by the tree width minus the hierarchy
        /// menu's width.
        /// </summary>
        private void TreeView_ExtensionButtonClick(object sender, ButtonControls.ButtonEventArgs e) {
            TreeNode treeNode = (TreeNode)e.Item;
            MemberBrowserSettings settings = GetSettingFromTreeNode(treeNode);
            this.SelectedMemberBrowserSettings = settings;
            m_selectedButtonListBox = sender as ButtonControls.ButtonListBox;
            m_selectedButtonListBoxIndex = e.ItemIndex;
            m_selectedTreeViewItem = (TreeNode)e.Item;
            Point location = e.Location;
            location.Offset(treeNode.TreeView.Width - contextMenuStripHierachyButtons.Width, 0);
            contextMenuStripOLAPTree.Show(location);
        }

        /// <summary>
        /// Remembers the list, index and item for the menu commands. The menu is right-aligned with
        /// the list and placed below the clicked button: y moves by ItemHeight times (index + 1),
        /// which is 40 pixels for index 1 at height 20. Lists whose names contain Row, Column,
        /// Filter, Series or Categories get the hierarchy menu; Color, X-axis, Y-axis and Size get
        /// the measure menu.
        /// </summary>
        private void buttonListBox_ExtensionButtonClick(object sender, ButtonControls.ButtonEventArgs e) {
            this.SelectedMemberBrowserSettings = e.Item as MemberBrowserSettings;
            m_selectedButtonListBox = sender as ButtonControls.ButtonListBox;
            m_selectedButtonListBoxIndex = e.ItemIndex;
            m_selectedButtonListBoxItem = e.Item;
            Point location = m_selectedButtonListBox.PointToScreen(m_selectedButtonListBox.Location);
            location.Offset(-(this.contextMenuStripHierachyButtons.Width - this.m_selectedButtonListBox.Width), (this.m_selectedButtonListBox.ItemHeight * (m_selectedButtonListBoxIndex+1)));
            if (m_selectedButtonListBox.Name.Contains("Row") || m_selectedButtonListBox.Name.Contains("Column") ||
                m_selectedButtonListBox.Name.Contains("Filter") || m_selectedButtonListBox.Name.Contains("Series") || m_selectedButtonListBox.Name.Contains("Categories")) {
                contextMenuStripHierachyButtons.Show(location);
            }
            else {
                contextMenuStripMeasureButtons.Show(location);
            }
        }

        /// <summary>
        /// Passes the backing field by ref, so the dialog result lands in it. On OK it writes that
        /// result at the clicked position and reruns the query.
        /// </summary>
        private void buttonListBox_ButtonDoubleClick(object sender, ButtonEventArgs e) {
            ButtonControls.ButtonListBox buttonListBox = sender as ButtonControls.ButtonListBox;
            this.SelectedMemberBrowserSettings = e.Item as MemberBrowserSettings;
            m_selectedButtonListBox = buttonListBox;
            if (ShowMemberBrowserDialog(ref m_selectedMBrowserSettings, m_selectedButtonListBox)) {
                if (buttonListBox != null) {
                    buttonListBox.Items[e.ItemIndex] = SelectedMemberBrowserSettings;
                }
                UpdateQuery();
            }
        }
        #endregion

        #region Eventhandler contextMenuStripDatarAreaButtons


        /// <summary>
        /// Removes the captured item and reinserts it one place up. Example: index 2 in [A,B,C]
        /// gives [A,C,B]. The Overwrite clean-up follows because the set of buttons is unchanged.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null && m_selectedButtonListBoxIndex > 0) {
                object item = m_selectedButtonListBoxItem;
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                m_selectedButtonListBox.Items.Insert(m_selectedButtonListBoxIndex - 1, item);
                HandleButtonListBoxAddRemove(m_selectedButtonListBox, eBottonOp.Overwrite);
                UpdateQuery();
            }
        }

        /// <summary>
        /// The index must be below the last one, so there is a slot after it. Example: index 0 in
        /// [A,B,C] gives [B,A,C].
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null && m_selectedButtonListBox.Items.Count > 1 && m_selectedButtonListBoxIndex < (m_selectedButtonListBox.Items.Count-1) && m_selectedButtonListBoxIndex < m_selectedButtonListBox.Items.Count) {
                object item = m_selectedButtonListBoxItem;
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                m_selectedButtonListBox.Items.Insert(m_selectedButtonListBoxIndex + 1, item);
                HandleButtonListBoxAddRemove(m_selectedButtonListBox, eBottonOp.Overwrite);
                UpdateQuery();
            }
        }

        /// <summary>
        /// Remove-then-add moves the captured item to the end of the target. Each side runs its own
        /// clean-up, so a change to Color or Categories on either side discards the series formats.
        /// </summary>
        private void moveToFilterToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                HandleButtonListBoxRemove(m_selectedButtonListBox);
                this.buttonListBoxFilter.Items.Add(m_selectedButtonListBoxItem);
                HandleButtonListBoxAdd(this.buttonListBoxFilter);
                UpdateQuery();
            }
        }

        private void moveToColumnsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                HandleButtonListBoxRemove(m_selectedButtonListBox);
                this.buttonListBoxColumns.Items.Add(m_selectedButtonListBoxItem);
                HandleButtonListBoxAdd(this.buttonListBoxColumns);
                UpdateQuery();
            }
        }

        /// <summary>
        /// Also ignored while m_disableEvents is set.
        /// </summary>
        private void moveToRowsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.m_disableEvents)
                return;
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                HandleButtonListBoxRemove(m_selectedButtonListBox);
                this.buttonListBoxRows.Items.Add(m_selectedButtonListBoxItem);
                HandleButtonListBoxAdd(this.buttonListBoxRows);
                UpdateQuery();
            }
        }

        /// <summary>
        /// Also the handler of moveToSeriesToolStripMenuItem, whose text is Move to Categories.
        /// </summary>
        private void moveToCategoriesToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                HandleButtonListBoxRemove(m_selectedButtonListBox);
                this.buttonListBoxCategories.Items.Add(m_selectedButtonListBoxItem);
                HandleButtonListBoxAdd(this.buttonListBoxCategories);
                UpdateQuery();
            }
        }

        /// <summary>
        /// Handler of moveToCategoriesToolStripMenuItem, whose text is Move To Color.
        /// </summary>
        private void moveToColorsToolStripMenuItem_Click(object sender, EventArgs e) {
          if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
            m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
            HandleButtonListBoxRemove(m_selectedButtonListBox);
            this.buttonListBoxColor.Items.Add(m_selectedButtonListBoxItem);
            HandleButtonListBoxAdd(this.buttonListBoxColor);
            UpdateQuery();
          }
        }

        /// <summary>
        /// Removing runs the clean-up, which can also drop dependent buttons in other lists whose
        /// base was this button.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                HandleButtonListBoxRemove(m_selectedButtonListBox);
                UpdateQuery();
            }
        }

        #endregion

        #region Eventhandler contextMenuStripOLAPTree

        /// <summary>
        /// Builds new settings from the node captured by the tree's extension click and applies the
        /// dependent-level rewrite for Color or Categories. It then appends the settings and reruns
        /// the query; without a captured node it does nothing.
        /// </summary>
        private void AddTreeeNodeToButtonListBox(ButtonControls.ButtonListBox buttonListBox) {
            if (m_selectedTreeViewItem != null) {
                MemberBrowserSettings settings = GetSettingFromTreeNode(m_selectedTreeViewItem);
                FixLevelSettingForDependentSettings(ref buttonListBox, ref settings);
                buttonListBox.Items.Add(settings);
                HandleButtonListBoxAdd(buttonListBox);
              UpdateQuery();
          }
        }


        private void olapTreeMoveToFilterToolStripMenuItem_Click(object sender, EventArgs e) {
            AddTreeeNodeToButtonListBox(buttonListBoxFilter);
        }

        private void olapTreeMoveToColumnsToolStripMenuItem_Click(object sender, EventArgs e) {
            AddTreeeNodeToButtonListBox(buttonListBoxColumns);
        }

        private void olapTreeMoveToRowsToolStripMenuItem_Click(object sender, EventArgs e) {
            AddTreeeNodeToButtonListBox(buttonListBoxRows);
        }
       
        /// <summary>
        /// Handler of olapTreeMoveToSeriesToolStripMenuItem, whose text is Move to Categories.
        /// </summary>
        private void olapTreeMoveToCategoriesToolStripMenuItem_Click(object sender, EventArgs e) {
                AddTreeeNodeToButtonListBox(buttonListBoxCategories);
                ClearSeriesFormatsSettings();
        }

        /// <summary>
        /// Handler of olapTreeMoveToCategoriesToolStripMenuItem, whose text is Move To Color.
        /// </summary>
        private void olapTreeMoveToColorsToolStripMenuItem_Click(object sender, EventArgs e) {
            AddTreeeNodeToButtonListBox(buttonListBoxColor);
            ClearSeriesFormatsSettings();
        }

        #endregion

        #region toolStripMenuItem eventhandlers

        /// <summary>
        /// Clears the drill-down list of the selected button, the repair offered for its
        /// multiple-levels error, then reruns the query.
        /// </summary>
        private void resetDrillDownListToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.SelectedMemberBrowserSettings != null) {
                this.SelectedMemberBrowserSettings.DrillDownList.Clear();
                this.UpdateQuery();
            }
        }

        /// <summary>
        /// Offered for the wrong-chart-type error. The picker gets flags derived from the
        /// categories.
        /// </summary>
        private void selectAppropriatedChartTypeToolStripMenuItem_Click(object sender, EventArgs e) {
            AutomaticChartTypeDialog();
        }

        /// <summary>
        /// Same flow as a double click, but the position comes from the extension click.
        /// </summary>
        private void selectMembersToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.SelectedMemberBrowserSettings != null) {
                if (ShowMemberBrowserDialog(ref m_selectedMBrowserSettings, m_selectedButtonListBox)) {
                    if (m_selectedButtonListBox != null) {
                        m_selectedButtonListBox.Items[m_selectedButtonListBoxIndex] = SelectedMemberBrowserSettings;
                    }
                    UpdateQuery();
                }
            }
        }

        /// <summary>
        /// Checkbox changes are ignored during programmatic writes and when there are no settings.
        /// Otherwise the flag is stored and the query is rerun. The two handlers below work the
        /// same way.
        /// </summary>
        private void checkBoxZeroSuppresionRows_CheckedChanged(object sender, EventArgs e) {
            if (this.m_disableEvents)
                return;
            if (Settings != null) {
                Settings.ZeroSuppresionRows = checkBoxZeroSuppresionRows.Checked;
                this.UpdateQuery();
            }
        }
        private void checkBoxZeroSuppresionColumns_CheckedChanged(object sender, EventArgs e) {
            if (this.m_disableEvents)
                return;
            if (Settings != null) {
                Settings.ZeroSuppresionColumns = checkBoxZeroSuppresionColumns.Checked;
                this.UpdateQuery();
            }
        }
        private void checkBoxZeroSuppressionSeries_CheckedChanged(object sender, EventArgs e) {
            if (this.m_disableEvents)
                return;
            if (Settings != null) {
                Settings.ZeroSuppresionSeries = checkBoxZeroSuppressionSeries.Checked;
                this.UpdateQuery();
            }
        }

        private void toolStripMenuItemRemove_Click(object sender, EventArgs e) {
            if (m_selectedButtonListBoxIndex != -1 && m_selectedButtonListBox != null) {
                m_selectedButtonListBox.Items.RemoveAt(m_selectedButtonListBoxIndex);
                HandleButtonListBoxRemove(m_selectedButtonListBox);
                UpdateQuery();
            }
        }
        /// <summary>
        /// Measure-menu counterpart of selectMembersToolStripMenuItem_Click.
        /// </summary>
        private void toolStripMenuItemSelectMeasure_Click(object sender, EventArgs e) {
            if (this.SelectedMemberBrowserSettings != null) {
                if (ShowMemberBrowserDialog(ref m_selectedMBrowserSettings, m_selectedButtonListBox)) {
                    if (m_selectedButtonListBox != null) {
                        m_selectedButtonListBox.Items[m_selectedButtonListBoxIndex] = SelectedMemberBrowserSettings;
                    }
                    UpdateQuery();
                }
            }
        }
        #endregion

        #region valueScaleLegendControl1_ColorsChangedEvent


        /// <summary>
        /// Copies the edited legend into Settings before rerunning the query.
        /// </summary>
        private void valueScaleLegendControl1_ColorsChangedEvent() {
            this.Settings.ValueScaleLegend = valueScaleLegendControl1.ValueScaleLegend;
            this.UpdateQuery();
        }

        #endregion


        #region  legendControl1_MembersChangedEvent
        /// <summary>
        /// Rebuilds the legend pane from Settings, then reruns the query.
        /// </summary>
        private void legendControl1_MembersChangedEvent() {
            this.ConfigureLegendsAndDataSeriesFormats(); 
            this.UpdateQuery();
        }
        /// <summary>
        /// Edits the first color setting, so Color must hold a setting. The value-scale legend's
        /// SelectMembersEvent is wired here as well.
        /// </summary>
        private void legendControl1_SelectMembersEvent() {
            MemberBrowserSettings settings = this.Settings.ColorSettings[0];
            if (ShowMemberBrowserDialog(ref settings,this.buttonListBoxColor)) {
                this.ConfigureLegendsAndDataSeriesFormats();
                this.UpdateQuery();
            }

        }
        /// <summary>
        /// Sorting happens in the same member browser dialog, on the first color setting.
        /// </summary>
        private void legendControl1_SortMembersEvent() {
            MemberBrowserSettings settings = Settings.ColorSettings[0];
            if (ShowMemberBrowserDialog(ref settings,buttonListBoxColor)) {
                ConfigureLegendsAndDataSeriesFormats();
                UpdateQuery();
            }
        }
        private void legendControl1_ColorsChangedEvent() {
        }
        private void legendControl1_FormatSeriesEvent() {
            if (mFormatSeriesEvent != null) {
                mFormatSeriesEvent();
            }
        }

        #endregion

        #region valueScaleLegendControl1_SelectMembersEvent
        private void valueScaleLegendControl1_SelectMembersEvent() {
            if (this.buttonListBoxColor.Items.Count == 0)
                return;
            MemberBrowserSettings settings = (MemberBrowserSettings)this.buttonListBoxColor.Items[0];
            if (ShowMemberBrowserDialog(ref settings,this.buttonListBoxColor)) {
                ConfigureLegendsAndDataSeriesFormats();
                UpdateQuery();
            }

        }
        #endregion


        /// <summary>
        /// Collapses the legend pane when there is no color setting, no chart, or Vertical
        /// orientation. Otherwise a value color legend gets the fixed-height value scale, and a
        /// categorial color gets a list of legend members whose pane grows with the member count.
        /// </summary>
        public void ConfigureLegendsAndDataSeriesFormats() {
            if (Settings.ColorSettings.Count == 0 || !Settings.QueryHasCharts || splitContainerPivotTable.Orientation == System.Windows.Forms.Orientation.Vertical) {
                // no color legends
                splitContainer2.Panel2Collapsed = true;
            }
            else {
                if (this.Settings.QueryHasValueColorLegend) {
                    // value legend
                    this.valueScaleLegendControl1.ValueScaleLegend = this.Settings.ValueScaleLegend;
                    this.valueScaleLegendControl1.MemberBrowserSettings = Settings.ColorSettings[0];
                    splitContainer2.IsSplitterFixed = true;
                    // Fixed height; the 63 matches the designer height of multiPanelLegends.
                    // Example: height 541 and splitter width 4 give 541 - 63 - 4 - 8 = 466.
                    splitContainer2.SplitterDistance = splitContainer2.Height - 63 - splitContainer2.SplitterWidth-8;
                    multiPanelLegends.SelectedPage = this.pageValueScaleLegend;
                }
                else {
                    // category legend
                    legendControl1.MemberBrowserSettings = Settings.ColorSettings[0];
                    if (Settings.LegendMembers != null && Settings.LegendMembers.Count > 0) {
                        legendControl1.LegendListBox.Items.Clear();
                        // Colors come from series formats for at most MAX_COUNT_OF_LEGEND_ITEMS
                        // entries, indexed like the legend members. Captions are added for every
                        // member.
                        int count = Settings.LegendMembers.Count > PivotTableControlSettings.MAX_COUNT_OF_LEGEND_ITEMS ? PivotTableControlSettings.MAX_COUNT_OF_LEGEND_ITEMS : Settings.LegendMembers.Count;
                        for (int i = 0; i < count; i++) {
                            var formatSettings = Settings.GetChartSeriesFormatSettings(i);
                            if (formatSettings != null)
                                legendControl1.LegendListBox.Colors[i] = formatSettings.GetLegendColor();
                        }
                        foreach (MdMember legendMember in Settings.LegendMembers)
                            legendControl1.LegendListBox.Items.Add(legendMember.Caption);
                        legendControl1.LegendMembers = Settings.LegendMembers;
                    }
                    legendControl1.LegendListBox.Invalidate(true);
                    splitContainer2.IsSplitterFixed = false;

                    // The pane shows up to 8 members at 20 pixels each, plus 33 pixels. Example:
                    // height 541, 3 members and splitter width 4 give 541 - 60 - 4 - 33 = 444; 12
                    // members count as 8.
                    splitContainer2.SplitterDistance = splitContainer2.Height - (Math.Min(Settings.LegendMembers.Count, 8) * 20) - splitContainer2.SplitterWidth - 33;
                    multiPanelLegends.SelectedPage = this.pageCategoriesLegend;
                }
                splitContainer2.Panel2Collapsed = false;
            }
        }



        private void moveToXAxisToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void moveToYAxisToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void moveToColorToolStripMenuItem_Click(object sender, EventArgs e) {

        }

        private void moveToSizeToolStripMenuItem_Click(object sender, EventArgs e) {

        }


        #region OlapTreeMenu
        /// <summary>
        /// Needs a connection because the menu lists its cubes. The menu is right-aligned with the
        /// button and opens just below it.
        /// </summary>
        private void buttonMenu_Click (object sender, EventArgs e) {

            if (this.Connection == null)
                return;

            Point location = buttonMenu.Location;

            location.Offset (-this.contextMenuStripOlapTreeMenu.Width+this.buttonMenu.Width, this.buttonMenu.Height);
            this.contextMenuStripOlapTreeMenu.Show (this.PointToScreen (location));
        }

        /// <summary>
        /// Rebuilds the cube list on every opening and lists only entries of type Cube. The tag
        /// keeps the cube name while the text shows its caption, and the current cube is checked.
        /// </summary>
        private void contextMenuStripOlapTreeMenu_Opening (object sender, CancelEventArgs e) {
            contextMenuStripOlapTreeMenu.Items.Clear ();
            foreach (CubeDef cubeDef in this.Connection.Cubes) {
                if (cubeDef.Type == CubeType.Cube) {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)contextMenuStripOlapTreeMenu.Items.Add (cubeDef.Caption);
                    menuItem.Tag = cubeDef.Name;
                    if (cubeDef.Name == this.CubeName)
                        menuItem.Checked = true;
                    menuItem.Click += new EventHandler (toolStripItem_Click);
                }
            }
        }

        /// <summary>
        /// Goes through CubeName, so picking another cube clears the report and its history, while
        /// picking the current one keeps it.
        /// </summary>
        private void toolStripItem_Click (object sender, EventArgs e) {
            ToolStripItem toolStripItem = sender as ToolStripItem;
            this.CubeName = toolStripItem.Tag.ToString ();
        }
        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which holds the context menus and tool tip, then the
        /// base control with its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The cell positions given to tableLayoutPanelDataareas fix rows 4 to 7
        /// as the Size/Color and X/Y rows that ConfigureReportPanes resizes. Each data list is
        /// placed inside an UltraPanel client area, which the lookup loops depend on.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PivotTableControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            ValueScaleLegend valueScaleLegend1 = new ValueScaleLegend();
            this.contextMenuStripHierachyButtons = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetDrillDownListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAppropriatedChartTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.selectMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToCategoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripOLAPTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.olapTreeMoveToFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.olapTreeMoveToColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.olapTreeMoveToRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.olapTreeMoveToSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.olapTreeMoveToCategoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonMenu = new System.Windows.Forms.Button();
            this.checkBoxZeroSuppresionRows = new System.Windows.Forms.CheckBox();
            this.checkBoxZeroSuppresionColumns = new System.Windows.Forms.CheckBox();
            this.checkBoxZeroSuppressionSeries = new System.Windows.Forms.CheckBox();
            this.contextMenuStripMeasureButtons = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSelectMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToXAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToYAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerPivotTable = new System.Windows.Forms.SplitContainer();
            this.panelWithRoundCorners1 = new Panels.PanelWithRoundCorners();
            this.labelOlapTree = new System.Windows.Forms.Label();
            this.buttonOLAPTreeControl1 = new ButtonOLAPTreeControl();
            this.panelWithRoundCorners2 = new Panels.PanelWithRoundCorners();
            this.tableLayoutPanelDataareas = new System.Windows.Forms.TableLayoutPanel();
            this.labelFilter = new System.Windows.Forms.Label();
            this.tableLayoutPanelRows = new System.Windows.Forms.TableLayoutPanel();
            this.labelRows = new System.Windows.Forms.Label();
            this.tableLayoutPanelColumns = new System.Windows.Forms.TableLayoutPanel();
            this.labelColumns = new System.Windows.Forms.Label();
            this.tableLayoutPanelSeriesAndCategories = new System.Windows.Forms.TableLayoutPanel();
            this.labelCategories = new System.Windows.Forms.Label();
            this.ultraPanelXAxis = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxXAxis = new ButtonControls.ButtonListBox();
            this.ultraPanelYAxis = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxYAxis = new ButtonControls.ButtonListBox();
            this.ultraPanelRows = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxRows = new ButtonControls.ButtonListBox();
            this.ultraPanelFilters = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxFilter = new ButtonControls.ButtonListBox();
            this.ultraPanelColumns = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxColumns = new ButtonControls.ButtonListBox();
            this.ultraPanelCategories = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxCategories = new ButtonControls.ButtonListBox();
            this.labelYAxis = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.ultraPanelColor = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxColor = new ButtonControls.ButtonListBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelXAxis = new System.Windows.Forms.Label();
            this.ultraPanelSize = new Infragistics.Win.Misc.UltraPanel();
            this.buttonListBoxSize = new ButtonControls.ButtonListBox();
            this.multiPanelLegends = new MultiPanel();
            this.pageCategoriesLegend = new MultiPanelPage();
            this.legendControl1 = new LegendControl();
            this.pageValueScaleLegend = new MultiPanelPage();
            this.valueScaleLegendControl1 = new ValueScaleLegendControl();
            this.contextMenuStripOlapTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dUMMYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripHierachyButtons.SuspendLayout();
            this.contextMenuStripOLAPTree.SuspendLayout();
            this.contextMenuStripMeasureButtons.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainerPivotTable.Panel1.SuspendLayout();
            this.splitContainerPivotTable.Panel2.SuspendLayout();
            this.splitContainerPivotTable.SuspendLayout();
            this.panelWithRoundCorners1.SuspendLayout();
            this.panelWithRoundCorners2.SuspendLayout();
            this.tableLayoutPanelDataareas.SuspendLayout();
            this.tableLayoutPanelRows.SuspendLayout();
            this.tableLayoutPanelColumns.SuspendLayout();
            this.tableLayoutPanelSeriesAndCategories.SuspendLayout();
            this.ultraPanelXAxis.ClientArea.SuspendLayout();
            this.ultraPanelXAxis.SuspendLayout();
            this.ultraPanelYAxis.ClientArea.SuspendLayout();
            this.ultraPanelYAxis.SuspendLayout();
            this.ultraPanelRows.ClientArea.SuspendLayout();
            this.ultraPanelRows.SuspendLayout();
            this.ultraPanelFilters.ClientArea.SuspendLayout();
            this.ultraPanelFilters.SuspendLayout();
            this.ultraPanelColumns.ClientArea.SuspendLayout();
            this.ultraPanelColumns.SuspendLayout();
            this.ultraPanelCategories.ClientArea.SuspendLayout();
            this.ultraPanelCategories.SuspendLayout();
            this.ultraPanelColor.ClientArea.SuspendLayout();
            this.ultraPanelColor.SuspendLayout();
            this.ultraPanelSize.ClientArea.SuspendLayout();
            this.ultraPanelSize.SuspendLayout();
            this.multiPanelLegends.SuspendLayout();
            this.pageCategoriesLegend.SuspendLayout();
            this.pageValueScaleLegend.SuspendLayout();
            this.contextMenuStripOlapTreeMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripHierachyButtons
            // 
            this.contextMenuStripHierachyButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetDrillDownListToolStripMenuItem,
            this.selectAppropriatedChartTypeToolStripMenuItem,
            this.toolStripSeparator5,
            this.selectMembersToolStripMenuItem,
            this.toolStripSeparator3,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripSeparator1,
            this.moveToFilterToolStripMenuItem,
            this.moveToColumnsToolStripMenuItem,
            this.moveToRowsToolStripMenuItem,
            this.moveToSeriesToolStripMenuItem,
            this.moveToCategoriesToolStripMenuItem,
            this.toolStripSeparator2,
            this.removeToolStripMenuItem});
            this.contextMenuStripHierachyButtons.Name = "contextMenuStripHierachyButtons";
            this.contextMenuStripHierachyButtons.Size = new System.Drawing.Size(233, 270);
            this.contextMenuStripHierachyButtons.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripHierachyButtons_Opening);
            // 
            // resetDrillDownListToolStripMenuItem
            // 
            this.resetDrillDownListToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetDrillDownListToolStripMenuItem.Image")));
            this.resetDrillDownListToolStripMenuItem.Name = "resetDrillDownListToolStripMenuItem";
            this.resetDrillDownListToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.resetDrillDownListToolStripMenuItem.Text = "&Reset Drill Down List...";
            this.resetDrillDownListToolStripMenuItem.Click += new System.EventHandler(this.resetDrillDownListToolStripMenuItem_Click);
            // 
            // selectAppropriatedChartTypeToolStripMenuItem
            // 
            this.selectAppropriatedChartTypeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectAppropriatedChartTypeToolStripMenuItem.Image")));
            this.selectAppropriatedChartTypeToolStripMenuItem.Name = "selectAppropriatedChartTypeToolStripMenuItem";
            this.selectAppropriatedChartTypeToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.selectAppropriatedChartTypeToolStripMenuItem.Text = "Select &Appropriate Chart Type...";
            this.selectAppropriatedChartTypeToolStripMenuItem.Click += new System.EventHandler(this.selectAppropriatedChartTypeToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(229, 6);
            // 
            // selectMembersToolStripMenuItem
            // 
            this.selectMembersToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.selectMembersToolStripMenuItem.Name = "selectMembersToolStripMenuItem";
            this.selectMembersToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.selectMembersToolStripMenuItem.Text = "Select &Members...";
            this.selectMembersToolStripMenuItem.Click += new System.EventHandler(this.selectMembersToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(229, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveUpToolStripMenuItem.Text = "Move &Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveDownToolStripMenuItem.Text = "Move &Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // moveToFilterToolStripMenuItem
            // 
            this.moveToFilterToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToFilterToolStripMenuItem.Name = "moveToFilterToolStripMenuItem";
            this.moveToFilterToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveToFilterToolStripMenuItem.Text = "Move To &Filters";
            this.moveToFilterToolStripMenuItem.Visible = false;
            this.moveToFilterToolStripMenuItem.Click += new System.EventHandler(this.moveToFilterToolStripMenuItem_Click);
            // 
            // moveToColumnsToolStripMenuItem
            // 
            this.moveToColumnsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToColumnsToolStripMenuItem.Name = "moveToColumnsToolStripMenuItem";
            this.moveToColumnsToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveToColumnsToolStripMenuItem.Text = "Move To &Columns";
            this.moveToColumnsToolStripMenuItem.Visible = false;
            this.moveToColumnsToolStripMenuItem.Click += new System.EventHandler(this.moveToColumnsToolStripMenuItem_Click);
            // 
            // moveToRowsToolStripMenuItem
            // 
            this.moveToRowsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToRowsToolStripMenuItem.Name = "moveToRowsToolStripMenuItem";
            this.moveToRowsToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveToRowsToolStripMenuItem.Text = "Move to &Rows";
            this.moveToRowsToolStripMenuItem.Visible = false;
            this.moveToRowsToolStripMenuItem.Click += new System.EventHandler(this.moveToRowsToolStripMenuItem_Click);
            // 
            // moveToSeriesToolStripMenuItem
            // 
            this.moveToSeriesToolStripMenuItem.Name = "moveToSeriesToolStripMenuItem";
            this.moveToSeriesToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveToSeriesToolStripMenuItem.Text = "Move to C&ategories";
            this.moveToSeriesToolStripMenuItem.Visible = false;
            this.moveToSeriesToolStripMenuItem.Click += new System.EventHandler(this.moveToCategoriesToolStripMenuItem_Click);
            // 
            // moveToCategoriesToolStripMenuItem
            // 
            this.moveToCategoriesToolStripMenuItem.Name = "moveToCategoriesToolStripMenuItem";
            this.moveToCategoriesToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.moveToCategoriesToolStripMenuItem.Text = "Move To &Color";
            this.moveToCategoriesToolStripMenuItem.Visible = false;
            this.moveToCategoriesToolStripMenuItem.Click += new System.EventHandler(this.moveToColorsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(229, 6);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = global::OlapControls.Properties.Resources.delete21;
            this.removeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.removeToolStripMenuItem.Text = "Re&move";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // contextMenuStripOLAPTree
            // 
            this.contextMenuStripOLAPTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.olapTreeMoveToFilterToolStripMenuItem,
            this.olapTreeMoveToColumnsToolStripMenuItem,
            this.olapTreeMoveToRowsToolStripMenuItem,
            this.olapTreeMoveToSeriesToolStripMenuItem,
            this.olapTreeMoveToCategoriesToolStripMenuItem});
            this.contextMenuStripOLAPTree.Name = "contextMenuStripOLAPTree";
            this.contextMenuStripOLAPTree.Size = new System.Drawing.Size(169, 114);
            this.contextMenuStripOLAPTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripOLAPTree_Opening);
            // 
            // olapTreeMoveToFilterToolStripMenuItem
            // 
            this.olapTreeMoveToFilterToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.olapTreeMoveToFilterToolStripMenuItem.Name = "olapTreeMoveToFilterToolStripMenuItem";
            this.olapTreeMoveToFilterToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.olapTreeMoveToFilterToolStripMenuItem.Text = "Move To &Filters";
            this.olapTreeMoveToFilterToolStripMenuItem.Click += new System.EventHandler(this.olapTreeMoveToFilterToolStripMenuItem_Click);
            // 
            // olapTreeMoveToColumnsToolStripMenuItem
            // 
            this.olapTreeMoveToColumnsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.olapTreeMoveToColumnsToolStripMenuItem.Name = "olapTreeMoveToColumnsToolStripMenuItem";
            this.olapTreeMoveToColumnsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.olapTreeMoveToColumnsToolStripMenuItem.Text = "Move To &Columns";
            this.olapTreeMoveToColumnsToolStripMenuItem.Click += new System.EventHandler(this.olapTreeMoveToColumnsToolStripMenuItem_Click);
            // 
            // olapTreeMoveToRowsToolStripMenuItem
            // 
            this.olapTreeMoveToRowsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.olapTreeMoveToRowsToolStripMenuItem.Name = "olapTreeMoveToRowsToolStripMenuItem";
            this.olapTreeMoveToRowsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.olapTreeMoveToRowsToolStripMenuItem.Text = "Move to &Rows";
            this.olapTreeMoveToRowsToolStripMenuItem.Click += new System.EventHandler(this.olapTreeMoveToRowsToolStripMenuItem_Click);
            // 
            // olapTreeMoveToSeriesToolStripMenuItem
            // 
            this.olapTreeMoveToSeriesToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.olapTreeMoveToSeriesToolStripMenuItem.Name = "olapTreeMoveToSeriesToolStripMenuItem";
            this.olapTreeMoveToSeriesToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.olapTreeMoveToSeriesToolStripMenuItem.Text = "Move to C&ategories";
            this.olapTreeMoveToSeriesToolStripMenuItem.Click += new System.EventHandler(this.olapTreeMoveToCategoriesToolStripMenuItem_Click);
            // 
            // olapTreeMoveToCategoriesToolStripMenuItem
            // 
            this.olapTreeMoveToCategoriesToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.olapTreeMoveToCategoriesToolStripMenuItem.Name = "olapTreeMoveToCategoriesToolStripMenuItem";
            this.olapTreeMoveToCategoriesToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.olapTreeMoveToCategoriesToolStripMenuItem.Text = "Move To &Color";
            this.olapTreeMoveToCategoriesToolStripMenuItem.Click += new System.EventHandler(this.olapTreeMoveToColorsToolStripMenuItem_Click);
            // 
            // buttonMenu
            // 
            this.buttonMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMenu.BackColor = System.Drawing.Color.Transparent;
            this.buttonMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonMenu.BackgroundImage")));
            this.buttonMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonMenu.FlatAppearance.BorderSize = 0;
            this.buttonMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMenu.Location = new System.Drawing.Point(211, 5);
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Size = new System.Drawing.Size(11, 10);
            this.buttonMenu.TabIndex = 5;
            this.buttonMenu.Text = "buttonSelectCube";
            this.toolTip1.SetToolTip(this.buttonMenu, "Change Cube");
            this.buttonMenu.UseVisualStyleBackColor = false;
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // checkBoxZeroSuppresionRows
            // 
            this.checkBoxZeroSuppresionRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxZeroSuppresionRows.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZeroSuppresionRows.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.checkBoxZeroSuppresionRows.BackgroundImage = global::OlapControls.Properties.Resources.ZeroSuppresion;
            this.checkBoxZeroSuppresionRows.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxZeroSuppresionRows.FlatAppearance.BorderSize = 0;
            this.checkBoxZeroSuppresionRows.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.checkBoxZeroSuppresionRows.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxZeroSuppresionRows.Location = new System.Drawing.Point(92, 5);
            this.checkBoxZeroSuppresionRows.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.checkBoxZeroSuppresionRows.Name = "checkBoxZeroSuppresionRows";
            this.checkBoxZeroSuppresionRows.Size = new System.Drawing.Size(13, 13);
            this.checkBoxZeroSuppresionRows.TabIndex = 8;
            this.checkBoxZeroSuppresionRows.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.checkBoxZeroSuppresionRows, "Hide Empty Rows");
            this.checkBoxZeroSuppresionRows.UseVisualStyleBackColor = false;
            this.checkBoxZeroSuppresionRows.CheckedChanged += new System.EventHandler(this.checkBoxZeroSuppresionRows_CheckedChanged);
            // 
            // checkBoxZeroSuppresionColumns
            // 
            this.checkBoxZeroSuppresionColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxZeroSuppresionColumns.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZeroSuppresionColumns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.checkBoxZeroSuppresionColumns.BackgroundImage = global::OlapControls.Properties.Resources.ZeroSuppresion;
            this.checkBoxZeroSuppresionColumns.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxZeroSuppresionColumns.FlatAppearance.BorderSize = 0;
            this.checkBoxZeroSuppresionColumns.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.checkBoxZeroSuppresionColumns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxZeroSuppresionColumns.Location = new System.Drawing.Point(92, 5);
            this.checkBoxZeroSuppresionColumns.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.checkBoxZeroSuppresionColumns.Name = "checkBoxZeroSuppresionColumns";
            this.checkBoxZeroSuppresionColumns.Size = new System.Drawing.Size(13, 13);
            this.checkBoxZeroSuppresionColumns.TabIndex = 1;
            this.checkBoxZeroSuppresionColumns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.checkBoxZeroSuppresionColumns, "Hide Empty Columns");
            this.checkBoxZeroSuppresionColumns.UseVisualStyleBackColor = false;
            this.checkBoxZeroSuppresionColumns.CheckedChanged += new System.EventHandler(this.checkBoxZeroSuppresionColumns_CheckedChanged);
            // 
            // checkBoxZeroSuppressionSeries
            // 
            this.checkBoxZeroSuppressionSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxZeroSuppressionSeries.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxZeroSuppressionSeries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.checkBoxZeroSuppressionSeries.BackgroundImage = global::OlapControls.Properties.Resources.ZeroSuppresion;
            this.checkBoxZeroSuppressionSeries.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxZeroSuppressionSeries.FlatAppearance.BorderSize = 0;
            this.checkBoxZeroSuppressionSeries.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.checkBoxZeroSuppressionSeries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxZeroSuppressionSeries.Location = new System.Drawing.Point(92, 5);
            this.checkBoxZeroSuppressionSeries.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.checkBoxZeroSuppressionSeries.Name = "checkBoxZeroSuppressionSeries";
            this.checkBoxZeroSuppressionSeries.Size = new System.Drawing.Size(13, 13);
            this.checkBoxZeroSuppressionSeries.TabIndex = 9;
            this.checkBoxZeroSuppressionSeries.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.checkBoxZeroSuppressionSeries, "Hide Empty Data Points");
            this.checkBoxZeroSuppressionSeries.UseVisualStyleBackColor = false;
            this.checkBoxZeroSuppressionSeries.Visible = false;
            this.checkBoxZeroSuppressionSeries.CheckedChanged += new System.EventHandler(this.checkBoxZeroSuppressionSeries_CheckedChanged);
            // 
            // contextMenuStripMeasureButtons
            // 
            this.contextMenuStripMeasureButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSelectMeasure,
            this.toolStripSeparator4,
            this.moveToXAxisToolStripMenuItem,
            this.moveToYAxisToolStripMenuItem,
            this.moveToColorToolStripMenuItem,
            this.moveToSizeToolStripMenuItem,
            this.toolStripSeparator6,
            this.toolStripMenuItemRemove});
            this.contextMenuStripMeasureButtons.Name = "contextMenuStripMeasureButtons";
            this.contextMenuStripMeasureButtons.Size = new System.Drawing.Size(163, 148);
            // 
            // toolStripMenuItemSelectMeasure
            // 
            this.toolStripMenuItemSelectMeasure.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMenuItemSelectMeasure.Name = "toolStripMenuItemSelectMeasure";
            this.toolStripMenuItemSelectMeasure.Size = new System.Drawing.Size(162, 22);
            this.toolStripMenuItemSelectMeasure.Text = "Select &Members...";
            this.toolStripMenuItemSelectMeasure.Click += new System.EventHandler(this.toolStripMenuItemSelectMeasure_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(159, 6);
            // 
            // moveToXAxisToolStripMenuItem
            // 
            this.moveToXAxisToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToXAxisToolStripMenuItem.Name = "moveToXAxisToolStripMenuItem";
            this.moveToXAxisToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.moveToXAxisToolStripMenuItem.Text = "Move to &X-Axis";
            this.moveToXAxisToolStripMenuItem.Visible = false;
            this.moveToXAxisToolStripMenuItem.Click += new System.EventHandler(this.moveToXAxisToolStripMenuItem_Click);
            // 
            // moveToYAxisToolStripMenuItem
            // 
            this.moveToYAxisToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToYAxisToolStripMenuItem.Name = "moveToYAxisToolStripMenuItem";
            this.moveToYAxisToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.moveToYAxisToolStripMenuItem.Text = "Move to &Y-Axis";
            this.moveToYAxisToolStripMenuItem.Visible = false;
            this.moveToYAxisToolStripMenuItem.Click += new System.EventHandler(this.moveToYAxisToolStripMenuItem_Click);
            // 
            // moveToColorToolStripMenuItem
            // 
            this.moveToColorToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToColorToolStripMenuItem.Name = "moveToColorToolStripMenuItem";
            this.moveToColorToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.moveToColorToolStripMenuItem.Text = "Move to &Color";
            this.moveToColorToolStripMenuItem.Visible = false;
            this.moveToColorToolStripMenuItem.Click += new System.EventHandler(this.moveToColorToolStripMenuItem_Click);
            // 
            // moveToSizeToolStripMenuItem
            // 
            this.moveToSizeToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moveToSizeToolStripMenuItem.Name = "moveToSizeToolStripMenuItem";
            this.moveToSizeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.moveToSizeToolStripMenuItem.Text = "Move to &Size";
            this.moveToSizeToolStripMenuItem.Visible = false;
            this.moveToSizeToolStripMenuItem.Click += new System.EventHandler(this.moveToSizeToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(159, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // toolStripMenuItemRemove
            // 
            this.toolStripMenuItemRemove.Image = global::OlapControls.Properties.Resources.delete21;
            this.toolStripMenuItemRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemRemove.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
            this.toolStripMenuItemRemove.Size = new System.Drawing.Size(162, 22);
            this.toolStripMenuItemRemove.Text = "Re&move";
            this.toolStripMenuItemRemove.Click += new System.EventHandler(this.toolStripMenuItemRemove_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(194)))), ((int)(((byte)(198)))));
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainerPivotTable);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(194)))), ((int)(((byte)(198)))));
            this.splitContainer2.Panel2.Controls.Add(this.multiPanelLegends);
            this.splitContainer2.Size = new System.Drawing.Size(240, 541);
            this.splitContainer2.SplitterDistance = 468;
            this.splitContainer2.TabIndex = 3;
            // 
            // splitContainerPivotTable
            // 
            this.splitContainerPivotTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(194)))), ((int)(((byte)(198)))));
            this.splitContainerPivotTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerPivotTable.Location = new System.Drawing.Point(0, 0);
            this.splitContainerPivotTable.Name = "splitContainerPivotTable";
            this.splitContainerPivotTable.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerPivotTable.Panel1
            // 
            this.splitContainerPivotTable.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(194)))), ((int)(((byte)(198)))));
            this.splitContainerPivotTable.Panel1.Controls.Add(this.panelWithRoundCorners1);
            // 
            // splitContainerPivotTable.Panel2
            // 
            this.splitContainerPivotTable.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(194)))), ((int)(((byte)(198)))));
            this.splitContainerPivotTable.Panel2.Controls.Add(this.panelWithRoundCorners2);
            this.splitContainerPivotTable.Size = new System.Drawing.Size(240, 468);
            this.splitContainerPivotTable.SplitterDistance = 211;
            this.splitContainerPivotTable.TabIndex = 1;
            // 
            // panelWithRoundCorners1
            // 
            this.panelWithRoundCorners1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithRoundCorners1.BackColor = System.Drawing.Color.Transparent;
            this.panelWithRoundCorners1.Controls.Add(this.buttonMenu);
            this.panelWithRoundCorners1.Controls.Add(this.labelOlapTree);
            this.panelWithRoundCorners1.Controls.Add(this.buttonOLAPTreeControl1);
            this.panelWithRoundCorners1.Location = new System.Drawing.Point(6, 5);
            this.panelWithRoundCorners1.Name = "panelWithRoundCorners1";
            this.panelWithRoundCorners1.Size = new System.Drawing.Size(228, 202);
            this.panelWithRoundCorners1.TabIndex = 1;
            // 
            // labelOlapTree
            // 
            this.labelOlapTree.AutoSize = true;
            this.labelOlapTree.BackColor = System.Drawing.Color.Transparent;
            this.labelOlapTree.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelOlapTree.Location = new System.Drawing.Point(6, 2);
            this.labelOlapTree.Name = "labelOlapTree";
            this.labelOlapTree.Size = new System.Drawing.Size(160, 13);
            this.labelOlapTree.TabIndex = 4;
            this.labelOlapTree.Text = "Drag cube object to report areas";
            // 
            // buttonOLAPTreeControl1
            // 
            this.buttonOLAPTreeControl1.AllowDrop = true;
            this.buttonOLAPTreeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOLAPTreeControl1.Connection = null;
            this.buttonOLAPTreeControl1.CubeName = null;
            this.buttonOLAPTreeControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonOLAPTreeControl1.Location = new System.Drawing.Point(1, 19);
            this.buttonOLAPTreeControl1.MaxMemberCount = 10000;
            this.buttonOLAPTreeControl1.Name = "buttonOLAPTreeControl1";
            this.buttonOLAPTreeControl1.ShowHiddenObjects = true;
            this.buttonOLAPTreeControl1.Size = new System.Drawing.Size(225, 180);
            this.buttonOLAPTreeControl1.TabIndex = 3;
            // 
            // panelWithRoundCorners2
            // 
            this.panelWithRoundCorners2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithRoundCorners2.BackColor = System.Drawing.Color.Transparent;
            this.panelWithRoundCorners2.Controls.Add(this.tableLayoutPanelDataareas);
            this.panelWithRoundCorners2.Location = new System.Drawing.Point(7, 4);
            this.panelWithRoundCorners2.Name = "panelWithRoundCorners2";
            this.panelWithRoundCorners2.Size = new System.Drawing.Size(227, 247);
            this.panelWithRoundCorners2.TabIndex = 0;
            // 
            // tableLayoutPanelDataareas
            // 
            this.tableLayoutPanelDataareas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDataareas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.tableLayoutPanelDataareas.ColumnCount = 2;
            this.tableLayoutPanelDataareas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDataareas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDataareas.Controls.Add(this.labelFilter, 0, 0);
            this.tableLayoutPanelDataareas.Controls.Add(this.tableLayoutPanelRows, 0, 2);
            this.tableLayoutPanelDataareas.Controls.Add(this.tableLayoutPanelColumns, 1, 0);
            this.tableLayoutPanelDataareas.Controls.Add(this.tableLayoutPanelSeriesAndCategories, 1, 2);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelXAxis, 0, 7);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelYAxis, 1, 7);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelRows, 0, 3);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelFilters, 0, 1);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelColumns, 1, 1);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelCategories, 1, 3);
            this.tableLayoutPanelDataareas.Controls.Add(this.labelYAxis, 1, 6);
            this.tableLayoutPanelDataareas.Controls.Add(this.labelColor, 1, 4);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelColor, 1, 5);
            this.tableLayoutPanelDataareas.Controls.Add(this.labelSize, 0, 4);
            this.tableLayoutPanelDataareas.Controls.Add(this.labelXAxis, 0, 6);
            this.tableLayoutPanelDataareas.Controls.Add(this.ultraPanelSize, 0, 5);
            this.tableLayoutPanelDataareas.Location = new System.Drawing.Point(1, 4);
            this.tableLayoutPanelDataareas.Name = "tableLayoutPanelDataareas";
            this.tableLayoutPanelDataareas.RowCount = 8;
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDataareas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDataareas.Size = new System.Drawing.Size(224, 243);
            this.tableLayoutPanelDataareas.TabIndex = 1;
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFilter.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelFilter.Location = new System.Drawing.Point(3, 0);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(67, 18);
            this.labelFilter.TabIndex = 0;
            this.labelFilter.Text = "Report Filter:";
            this.labelFilter.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tableLayoutPanelRows
            // 
            this.tableLayoutPanelRows.ColumnCount = 2;
            this.tableLayoutPanelRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRows.Controls.Add(this.labelRows, 0, 0);
            this.tableLayoutPanelRows.Controls.Add(this.checkBoxZeroSuppresionRows, 1, 0);
            this.tableLayoutPanelRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRows.Location = new System.Drawing.Point(0, 77);
            this.tableLayoutPanelRows.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRows.Name = "tableLayoutPanelRows";
            this.tableLayoutPanelRows.RowCount = 1;
            this.tableLayoutPanelRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRows.Size = new System.Drawing.Size(112, 18);
            this.tableLayoutPanelRows.TabIndex = 3;
            // 
            // labelRows
            // 
            this.labelRows.AutoSize = true;
            this.labelRows.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelRows.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelRows.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelRows.Location = new System.Drawing.Point(3, 0);
            this.labelRows.Name = "labelRows";
            this.labelRows.Size = new System.Drawing.Size(37, 18);
            this.labelRows.TabIndex = 0;
            this.labelRows.Text = "Rows:";
            this.labelRows.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tableLayoutPanelColumns
            // 
            this.tableLayoutPanelColumns.ColumnCount = 2;
            this.tableLayoutPanelColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelColumns.Controls.Add(this.labelColumns, 0, 0);
            this.tableLayoutPanelColumns.Controls.Add(this.checkBoxZeroSuppresionColumns, 1, 0);
            this.tableLayoutPanelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelColumns.Location = new System.Drawing.Point(112, 0);
            this.tableLayoutPanelColumns.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelColumns.Name = "tableLayoutPanelColumns";
            this.tableLayoutPanelColumns.RowCount = 1;
            this.tableLayoutPanelColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColumns.Size = new System.Drawing.Size(112, 18);
            this.tableLayoutPanelColumns.TabIndex = 17;
            // 
            // labelColumns
            // 
            this.labelColumns.AutoSize = true;
            this.labelColumns.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelColumns.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelColumns.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelColumns.Location = new System.Drawing.Point(3, 0);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.Size = new System.Drawing.Size(50, 18);
            this.labelColumns.TabIndex = 0;
            this.labelColumns.Text = "Columns:";
            this.labelColumns.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tableLayoutPanelSeriesAndCategories
            // 
            this.tableLayoutPanelSeriesAndCategories.ColumnCount = 2;
            this.tableLayoutPanelSeriesAndCategories.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSeriesAndCategories.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSeriesAndCategories.Controls.Add(this.labelCategories, 0, 0);
            this.tableLayoutPanelSeriesAndCategories.Controls.Add(this.checkBoxZeroSuppressionSeries, 1, 0);
            this.tableLayoutPanelSeriesAndCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSeriesAndCategories.Location = new System.Drawing.Point(112, 77);
            this.tableLayoutPanelSeriesAndCategories.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSeriesAndCategories.Name = "tableLayoutPanelSeriesAndCategories";
            this.tableLayoutPanelSeriesAndCategories.RowCount = 1;
            this.tableLayoutPanelSeriesAndCategories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSeriesAndCategories.Size = new System.Drawing.Size(112, 18);
            this.tableLayoutPanelSeriesAndCategories.TabIndex = 18;
            // 
            // labelCategories
            // 
            this.labelCategories.AutoSize = true;
            this.labelCategories.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCategories.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelCategories.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCategories.Location = new System.Drawing.Point(3, 0);
            this.labelCategories.Name = "labelCategories";
            this.labelCategories.Size = new System.Drawing.Size(60, 18);
            this.labelCategories.TabIndex = 10;
            this.labelCategories.Text = "Categories:";
            this.labelCategories.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ultraPanelXAxis
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraPanelXAxis.Appearance = appearance1;
            this.ultraPanelXAxis.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelXAxis.ClientArea
            // 
            this.ultraPanelXAxis.ClientArea.Controls.Add(this.buttonListBoxXAxis);
            this.ultraPanelXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelXAxis.Location = new System.Drawing.Point(3, 219);
            this.ultraPanelXAxis.Name = "ultraPanelXAxis";
            this.ultraPanelXAxis.Size = new System.Drawing.Size(106, 21);
            this.ultraPanelXAxis.TabIndex = 29;
            // 
            // buttonListBoxXAxis
            // 
            this.buttonListBoxXAxis.AllowDrop = true;
            this.buttonListBoxXAxis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxXAxis.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxXAxis.EmptyListText = "";
            this.buttonListBoxXAxis.ExtensionButton = true;
            this.buttonListBoxXAxis.FormattingEnabled = true;
            this.buttonListBoxXAxis.ImageIndex = -1;
            this.buttonListBoxXAxis.ImageList = null;
            this.buttonListBoxXAxis.IsMouseOverExtensionButton = false;
            this.buttonListBoxXAxis.ItemHeight = 20;
            this.buttonListBoxXAxis.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxXAxis.Name = "buttonListBoxXAxis";
            this.buttonListBoxXAxis.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(219)))), ((int)(((byte)(173)))));
            this.buttonListBoxXAxis.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(99)))), ((int)(((byte)(57)))));
            this.buttonListBoxXAxis.Size = new System.Drawing.Size(106, 20);
            this.buttonListBoxXAxis.TabIndex = 24;
            this.buttonListBoxXAxis.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(234)))), ((int)(((byte)(211)))));
            this.buttonListBoxXAxis.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(178)))), ((int)(((byte)(124)))));
            // 
            // ultraPanelYAxis
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            this.ultraPanelYAxis.Appearance = appearance2;
            this.ultraPanelYAxis.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelYAxis.ClientArea
            // 
            this.ultraPanelYAxis.ClientArea.Controls.Add(this.buttonListBoxYAxis);
            this.ultraPanelYAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelYAxis.Location = new System.Drawing.Point(115, 219);
            this.ultraPanelYAxis.Name = "ultraPanelYAxis";
            this.ultraPanelYAxis.Size = new System.Drawing.Size(106, 21);
            this.ultraPanelYAxis.TabIndex = 30;
            // 
            // buttonListBoxYAxis
            // 
            this.buttonListBoxYAxis.AllowDrop = true;
            this.buttonListBoxYAxis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxYAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxYAxis.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxYAxis.EmptyListText = "";
            this.buttonListBoxYAxis.ExtensionButton = true;
            this.buttonListBoxYAxis.FormattingEnabled = true;
            this.buttonListBoxYAxis.ImageIndex = -1;
            this.buttonListBoxYAxis.ImageList = null;
            this.buttonListBoxYAxis.IsMouseOverExtensionButton = false;
            this.buttonListBoxYAxis.ItemHeight = 20;
            this.buttonListBoxYAxis.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxYAxis.Name = "buttonListBoxYAxis";
            this.buttonListBoxYAxis.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(219)))), ((int)(((byte)(173)))));
            this.buttonListBoxYAxis.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(99)))), ((int)(((byte)(57)))));
            this.buttonListBoxYAxis.Size = new System.Drawing.Size(106, 20);
            this.buttonListBoxYAxis.TabIndex = 24;
            this.buttonListBoxYAxis.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(234)))), ((int)(((byte)(211)))));
            this.buttonListBoxYAxis.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(178)))), ((int)(((byte)(124)))));
            // 
            // ultraPanelRows
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            this.ultraPanelRows.Appearance = appearance3;
            this.ultraPanelRows.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelRows.ClientArea
            // 
            this.ultraPanelRows.ClientArea.Controls.Add(this.buttonListBoxRows);
            this.ultraPanelRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelRows.Location = new System.Drawing.Point(3, 98);
            this.ultraPanelRows.Name = "ultraPanelRows";
            this.ultraPanelRows.Size = new System.Drawing.Size(106, 53);
            this.ultraPanelRows.TabIndex = 24;
            // 
            // buttonListBoxRows
            // 
            this.buttonListBoxRows.AllowDrop = true;
            this.buttonListBoxRows.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxRows.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxRows.EmptyListText = "";
            this.buttonListBoxRows.ExtensionButton = true;
            this.buttonListBoxRows.FormattingEnabled = true;
            this.buttonListBoxRows.ImageIndex = -1;
            this.buttonListBoxRows.ImageList = null;
            this.buttonListBoxRows.IsMouseOverExtensionButton = false;
            this.buttonListBoxRows.ItemHeight = 20;
            this.buttonListBoxRows.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxRows.Name = "buttonListBoxRows";
            this.buttonListBoxRows.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.buttonListBoxRows.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(81)))), ((int)(((byte)(122)))));
            this.buttonListBoxRows.Size = new System.Drawing.Size(106, 40);
            this.buttonListBoxRows.TabIndex = 3;
            this.buttonListBoxRows.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.buttonListBoxRows.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(148)))), ((int)(((byte)(188)))));
            // 
            // ultraPanelFilters
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            this.ultraPanelFilters.Appearance = appearance4;
            this.ultraPanelFilters.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelFilters.ClientArea
            // 
            this.ultraPanelFilters.ClientArea.Controls.Add(this.buttonListBoxFilter);
            this.ultraPanelFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelFilters.Location = new System.Drawing.Point(3, 21);
            this.ultraPanelFilters.Name = "ultraPanelFilters";
            this.ultraPanelFilters.Size = new System.Drawing.Size(106, 53);
            this.ultraPanelFilters.TabIndex = 26;
            // 
            // buttonListBoxFilter
            // 
            this.buttonListBoxFilter.AllowDrop = true;
            this.buttonListBoxFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxFilter.EmptyListText = "";
            this.buttonListBoxFilter.ExtensionButton = true;
            this.buttonListBoxFilter.FormattingEnabled = true;
            this.buttonListBoxFilter.ImageIndex = -1;
            this.buttonListBoxFilter.ImageList = null;
            this.buttonListBoxFilter.IsMouseOverExtensionButton = false;
            this.buttonListBoxFilter.ItemHeight = 20;
            this.buttonListBoxFilter.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxFilter.Name = "buttonListBoxFilter";
            this.buttonListBoxFilter.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.buttonListBoxFilter.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(81)))), ((int)(((byte)(122)))));
            this.buttonListBoxFilter.Size = new System.Drawing.Size(106, 40);
            this.buttonListBoxFilter.TabIndex = 2;
            this.buttonListBoxFilter.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.buttonListBoxFilter.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(148)))), ((int)(((byte)(188)))));
            // 
            // ultraPanelColumns
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            this.ultraPanelColumns.Appearance = appearance5;
            // 
            // ultraPanelColumns.ClientArea
            // 
            this.ultraPanelColumns.ClientArea.Controls.Add(this.buttonListBoxColumns);
            this.ultraPanelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelColumns.Location = new System.Drawing.Point(115, 21);
            this.ultraPanelColumns.Name = "ultraPanelColumns";
            this.ultraPanelColumns.Size = new System.Drawing.Size(106, 53);
            this.ultraPanelColumns.TabIndex = 27;
            // 
            // buttonListBoxColumns
            // 
            this.buttonListBoxColumns.AllowDrop = true;
            this.buttonListBoxColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxColumns.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxColumns.EmptyListText = "";
            this.buttonListBoxColumns.ExtensionButton = true;
            this.buttonListBoxColumns.FormattingEnabled = true;
            this.buttonListBoxColumns.ImageIndex = -1;
            this.buttonListBoxColumns.ImageList = null;
            this.buttonListBoxColumns.IsMouseOverExtensionButton = false;
            this.buttonListBoxColumns.ItemHeight = 20;
            this.buttonListBoxColumns.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxColumns.Name = "buttonListBoxColumns";
            this.buttonListBoxColumns.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.buttonListBoxColumns.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(81)))), ((int)(((byte)(122)))));
            this.buttonListBoxColumns.Size = new System.Drawing.Size(106, 40);
            this.buttonListBoxColumns.TabIndex = 5;
            this.buttonListBoxColumns.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.buttonListBoxColumns.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(148)))), ((int)(((byte)(188)))));
            // 
            // ultraPanelCategories
            // 
            appearance6.BackColor = System.Drawing.Color.White;
            this.ultraPanelCategories.Appearance = appearance6;
            this.ultraPanelCategories.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelCategories.ClientArea
            // 
            this.ultraPanelCategories.ClientArea.Controls.Add(this.buttonListBoxCategories);
            this.ultraPanelCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelCategories.Location = new System.Drawing.Point(115, 98);
            this.ultraPanelCategories.Name = "ultraPanelCategories";
            this.ultraPanelCategories.Size = new System.Drawing.Size(106, 53);
            this.ultraPanelCategories.TabIndex = 28;
            // 
            // buttonListBoxCategories
            // 
            this.buttonListBoxCategories.AllowDrop = true;
            this.buttonListBoxCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxCategories.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxCategories.EmptyListText = "";
            this.buttonListBoxCategories.ExtensionButton = true;
            this.buttonListBoxCategories.FormattingEnabled = true;
            this.buttonListBoxCategories.ImageIndex = -1;
            this.buttonListBoxCategories.ImageList = null;
            this.buttonListBoxCategories.IsMouseOverExtensionButton = false;
            this.buttonListBoxCategories.ItemHeight = 20;
            this.buttonListBoxCategories.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxCategories.Name = "buttonListBoxCategories";
            this.buttonListBoxCategories.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.buttonListBoxCategories.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(81)))), ((int)(((byte)(122)))));
            this.buttonListBoxCategories.Size = new System.Drawing.Size(106, 40);
            this.buttonListBoxCategories.TabIndex = 7;
            this.buttonListBoxCategories.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.buttonListBoxCategories.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(148)))), ((int)(((byte)(188)))));
            // 
            // labelYAxis
            // 
            this.labelYAxis.AutoSize = true;
            this.labelYAxis.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelYAxis.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelYAxis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelYAxis.Location = new System.Drawing.Point(115, 198);
            this.labelYAxis.Name = "labelYAxis";
            this.labelYAxis.Size = new System.Drawing.Size(39, 18);
            this.labelYAxis.TabIndex = 21;
            this.labelYAxis.Text = "Y-Axis:";
            this.labelYAxis.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelColor.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelColor.Location = new System.Drawing.Point(115, 154);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(34, 18);
            this.labelColor.TabIndex = 19;
            this.labelColor.Text = "Color:";
            this.labelColor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ultraPanelColor
            // 
            appearance7.BackColor = System.Drawing.Color.White;
            this.ultraPanelColor.Appearance = appearance7;
            this.ultraPanelColor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelColor.ClientArea
            // 
            this.ultraPanelColor.ClientArea.Controls.Add(this.buttonListBoxColor);
            this.ultraPanelColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelColor.Location = new System.Drawing.Point(115, 175);
            this.ultraPanelColor.Name = "ultraPanelColor";
            this.ultraPanelColor.Size = new System.Drawing.Size(106, 20);
            this.ultraPanelColor.TabIndex = 25;
            // 
            // buttonListBoxColor
            // 
            this.buttonListBoxColor.AllowDrop = true;
            this.buttonListBoxColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxColor.EmptyListText = "";
            this.buttonListBoxColor.ExtensionButton = true;
            this.buttonListBoxColor.FormattingEnabled = true;
            this.buttonListBoxColor.ImageIndex = -1;
            this.buttonListBoxColor.ImageList = null;
            this.buttonListBoxColor.IsMouseOverExtensionButton = false;
            this.buttonListBoxColor.ItemHeight = 20;
            this.buttonListBoxColor.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxColor.Name = "buttonListBoxColor";
            this.buttonListBoxColor.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(212)))), ((int)(((byte)(229)))));
            this.buttonListBoxColor.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(81)))), ((int)(((byte)(122)))));
            this.buttonListBoxColor.Size = new System.Drawing.Size(106, 20);
            this.buttonListBoxColor.TabIndex = 9;
            this.buttonListBoxColor.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.buttonListBoxColor.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(148)))), ((int)(((byte)(188)))));
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSize.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelSize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSize.Location = new System.Drawing.Point(3, 154);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(30, 18);
            this.labelSize.TabIndex = 20;
            this.labelSize.Text = "Size:";
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelXAxis
            // 
            this.labelXAxis.AutoSize = true;
            this.labelXAxis.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelXAxis.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelXAxis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelXAxis.Location = new System.Drawing.Point(3, 198);
            this.labelXAxis.Name = "labelXAxis";
            this.labelXAxis.Size = new System.Drawing.Size(36, 18);
            this.labelXAxis.TabIndex = 20;
            this.labelXAxis.Text = "XAxis:";
            this.labelXAxis.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ultraPanelSize
            // 
            appearance8.BackColor = System.Drawing.Color.White;
            this.ultraPanelSize.Appearance = appearance8;
            this.ultraPanelSize.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanelSize.ClientArea
            // 
            this.ultraPanelSize.ClientArea.Controls.Add(this.buttonListBoxSize);
            this.ultraPanelSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanelSize.Location = new System.Drawing.Point(3, 175);
            this.ultraPanelSize.Name = "ultraPanelSize";
            this.ultraPanelSize.Size = new System.Drawing.Size(106, 20);
            this.ultraPanelSize.TabIndex = 32;
            // 
            // buttonListBoxSize
            // 
            this.buttonListBoxSize.AllowDrop = true;
            this.buttonListBoxSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.buttonListBoxSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonListBoxSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonListBoxSize.EmptyListText = "";
            this.buttonListBoxSize.ExtensionButton = true;
            this.buttonListBoxSize.FormattingEnabled = true;
            this.buttonListBoxSize.ImageIndex = -1;
            this.buttonListBoxSize.ImageList = null;
            this.buttonListBoxSize.IsMouseOverExtensionButton = false;
            this.buttonListBoxSize.ItemHeight = 20;
            this.buttonListBoxSize.Location = new System.Drawing.Point(0, 0);
            this.buttonListBoxSize.Name = "buttonListBoxSize";
            this.buttonListBoxSize.SelectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(219)))), ((int)(((byte)(173)))));
            this.buttonListBoxSize.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(99)))), ((int)(((byte)(57)))));
            this.buttonListBoxSize.Size = new System.Drawing.Size(106, 20);
            this.buttonListBoxSize.TabIndex = 24;
            this.buttonListBoxSize.UnselectedBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(234)))), ((int)(((byte)(211)))));
            this.buttonListBoxSize.UnselectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(178)))), ((int)(((byte)(124)))));
            // 
            // multiPanelLegends
            // 
            this.multiPanelLegends.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.multiPanelLegends.Controls.Add(this.pageCategoriesLegend);
            this.multiPanelLegends.Controls.Add(this.pageValueScaleLegend);
            this.multiPanelLegends.Location = new System.Drawing.Point(7, 2);
            this.multiPanelLegends.Name = "multiPanelLegends";
            this.multiPanelLegends.SelectedPage = this.pageCategoriesLegend;
            this.multiPanelLegends.Size = new System.Drawing.Size(227, 63);
            this.multiPanelLegends.TabIndex = 2;
            // 
            // pageCategoriesLegend
            // 
            this.pageCategoriesLegend.Controls.Add(this.legendControl1);
            this.pageCategoriesLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCategoriesLegend.Location = new System.Drawing.Point(0, 0);
            this.pageCategoriesLegend.Name = "pageCategoriesLegend";
            this.pageCategoriesLegend.Size = new System.Drawing.Size(227, 63);
            this.pageCategoriesLegend.TabIndex = 0;
            this.pageCategoriesLegend.Text = "Page_1";
            // 
            // legendControl1
            // 
            this.legendControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legendControl1.Location = new System.Drawing.Point(0, 0);
            this.legendControl1.Name = "legendControl1";
            this.legendControl1.Size = new System.Drawing.Size(227, 63);
            this.legendControl1.TabIndex = 2;
            this.legendControl1.FormatSeriesEvent += new LegendControl.FormatSeriesDelegate(this.legendControl1_FormatSeriesEvent);
            this.legendControl1.MembersChangedEvent += new LegendControl.MembersChangedDelegate(this.legendControl1_MembersChangedEvent);
            this.legendControl1.SortMembersEvent += new LegendControl.SortMembersDelegate(this.legendControl1_SortMembersEvent);
            this.legendControl1.ColorsChangedEvent += new LegendControl.ColorsChangedDelegate(this.legendControl1_ColorsChangedEvent);
            this.legendControl1.SelectMembersEvent += new LegendControl.SelectMembersDelegate(this.legendControl1_SelectMembersEvent);
            // 
            // pageValueScaleLegend
            // 
            this.pageValueScaleLegend.Controls.Add(this.valueScaleLegendControl1);
            this.pageValueScaleLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageValueScaleLegend.Location = new System.Drawing.Point(0, 0);
            this.pageValueScaleLegend.Name = "pageValueScaleLegend";
            this.pageValueScaleLegend.Size = new System.Drawing.Size(227, 63);
            this.pageValueScaleLegend.TabIndex = 1;
            this.pageValueScaleLegend.Text = "Page_2";
            // 
            // valueScaleLegendControl1
            // 
            this.valueScaleLegendControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueScaleLegendControl1.Location = new System.Drawing.Point(0, 0);
            this.valueScaleLegendControl1.Name = "valueScaleLegendControl1";
            this.valueScaleLegendControl1.Size = new System.Drawing.Size(227, 63);
            this.valueScaleLegendControl1.TabIndex = 1;
            valueScaleLegend1.Center = 0D;
            valueScaleLegend1.CenterScale = 0D;
            valueScaleLegend1.CenterScaleAuto = true;
            valueScaleLegend1.HasSteppedColors = false;
            valueScaleLegend1.Max = 0D;
            valueScaleLegend1.MaxScale = 0D;
            valueScaleLegend1.MaxScaleAuto = true;
            valueScaleLegend1.Min = 0D;
            valueScaleLegend1.MinScale = 0D;
            valueScaleLegend1.MinScaleAuto = true;
            valueScaleLegend1.Palette = ValueScaleLegend.ePalette.OrangeBlueDiverging;
            valueScaleLegend1.Reversed = false;
            valueScaleLegend1.SteppedColorsCount = 5;
            valueScaleLegend1.UseFullColorRange = false;
            this.valueScaleLegendControl1.ValueScaleLegend = valueScaleLegend1;
            this.valueScaleLegendControl1.ColorsChangedEvent += new ValueScaleLegendControl.ColorsChangedDelegate(this.valueScaleLegendControl1_ColorsChangedEvent);
            this.valueScaleLegendControl1.SelectMembersEvent += new ValueScaleLegendControl.SelectMembersDelegate(this.legendControl1_SelectMembersEvent);
            // 
            // contextMenuStripOlapTreeMenu
            // 
            this.contextMenuStripOlapTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dUMMYToolStripMenuItem});
            this.contextMenuStripOlapTreeMenu.Name = "contextMenuStripOlapTreeMenu";
            this.contextMenuStripOlapTreeMenu.Size = new System.Drawing.Size(111, 26);
            this.contextMenuStripOlapTreeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripOlapTreeMenu_Opening);
            // 
            // dUMMYToolStripMenuItem
            // 
            this.dUMMYToolStripMenuItem.Name = "dUMMYToolStripMenuItem";
            this.dUMMYToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.dUMMYToolStripMenuItem.Text = "DUMMY";
            // 
            // PivotTableControl
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer2);
            this.Name = "PivotTableControl";
            this.Size = new System.Drawing.Size(240, 541);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OLAPBrowserControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OLAPBrowserControl_DragEnter);
            this.contextMenuStripHierachyButtons.ResumeLayout(false);
            this.contextMenuStripOLAPTree.ResumeLayout(false);
            this.contextMenuStripMeasureButtons.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainerPivotTable.Panel1.ResumeLayout(false);
            this.splitContainerPivotTable.Panel2.ResumeLayout(false);
            this.splitContainerPivotTable.ResumeLayout(false);
            this.panelWithRoundCorners1.ResumeLayout(false);
            this.panelWithRoundCorners1.PerformLayout();
            this.panelWithRoundCorners2.ResumeLayout(false);
            this.tableLayoutPanelDataareas.ResumeLayout(false);
            this.tableLayoutPanelDataareas.PerformLayout();
            this.tableLayoutPanelRows.ResumeLayout(false);
            this.tableLayoutPanelRows.PerformLayout();
            this.tableLayoutPanelColumns.ResumeLayout(false);
            this.tableLayoutPanelColumns.PerformLayout();
            this.tableLayoutPanelSeriesAndCategories.ResumeLayout(false);
            this.tableLayoutPanelSeriesAndCategories.PerformLayout();
            this.ultraPanelXAxis.ClientArea.ResumeLayout(false);
            this.ultraPanelXAxis.ResumeLayout(false);
            this.ultraPanelYAxis.ClientArea.ResumeLayout(false);
            this.ultraPanelYAxis.ResumeLayout(false);
            this.ultraPanelRows.ClientArea.ResumeLayout(false);
            this.ultraPanelRows.ResumeLayout(false);
            this.ultraPanelFilters.ClientArea.ResumeLayout(false);
            this.ultraPanelFilters.ResumeLayout(false);
            this.ultraPanelColumns.ClientArea.ResumeLayout(false);
            this.ultraPanelColumns.ResumeLayout(false);
            this.ultraPanelCategories.ClientArea.ResumeLayout(false);
            this.ultraPanelCategories.ResumeLayout(false);
            this.ultraPanelColor.ClientArea.ResumeLayout(false);
            this.ultraPanelColor.ResumeLayout(false);
            this.ultraPanelSize.ClientArea.ResumeLayout(false);
            this.ultraPanelSize.ResumeLayout(false);
            this.multiPanelLegends.ResumeLayout(false);
            this.pageCategoriesLegend.ResumeLayout(false);
            this.pageValueScaleLegend.ResumeLayout(false);
            this.contextMenuStripOlapTreeMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
