/*
 * Builds and drives a colour-chooser panel. A tool strip of toggle buttons picks which chart part
 * is being coloured. A ColorPickerList below it holds six stacked pickers that read their cells
 * from the shared ColorPalette. MainUILoad must run before the panel is shown: it sizes the
 * control, shows the strip only when types were registered through AddAvailableListItem, builds
 * the pickers in a fixed order and draws the separator rules and captions. Show then places the
 * control in a new ContextMenuForm popup. Colour clicks from the list are re-raised as ColorClick,
 * button check changes as ColorPickerTypeChanged, and right-click edits write into the palette and
 * raise ColorModified, with _eventsEnabled deciding whether check changes are announced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OlapControls
{
    public partial class ColorPickerUICtl : System.Windows.Forms.UserControl
    {
        private const ushort COLS = 8;

        /// <summary>
        /// Popup form created anew by each Show call; only the most recent one is kept here.
        /// </summary>
        private ContextMenuForm _contextForm;
        private ContextMenu _customColorMenu;
        /// <summary>
        /// Parent passed to Show(Control, Point); the other Show overloads leave it as it was.
        /// </summary>
        private Control _parentControl;
        /// <summary>
        /// Public and written by SetSelectedColor; MainUILoad passes it back to the list at its
        /// end, so a selection made before loading survives the build.
        /// </summary>
        public int _selectedColorIndex = -1;
        /// <summary>
        /// Becomes true once UpdateReservedPicker has restyled the first picker; while false, the
        /// next UpdateReservedPicker call restyles it even when the captions already match.
        /// </summary>
        private bool _reservedPickerSet = false;
        /// <summary>
        /// Caption of the optional second reserved button; an empty string keeps the reserved
        /// picker to one wide button.
        /// </summary>
        private string _defaultButtonText2 = "";
        ColorPickerListItemTypes _listItemSelected;
        /// <summary>
        /// Toggle buttons in a fixed order; the ten-slot array of nulls is replaced by SetTags,
        /// which must run before anything walks it, because those loops read Tag on every element.
        /// </summary>
        ToolStripButton[] _listItems = new ToolStripButton[10];
        /// <summary>
        /// Types registered through AddAvailableListItem; their order sets the order of buttons in
        /// the strip, and an empty list keeps the strip hidden in MainUILoad.
        /// </summary>
        List<ColorPickerListItemTypes> _listItemsAvailable = new List<ColorPickerListItemTypes>();
        /// <summary>
        /// Gate read by button_CheckedChanged: while false, changing a button's Checked state
        /// raises no ColorPickerTypeChanged. Every method that clears it sets it back to true
        /// afterwards.
        /// </summary>
        bool _eventsEnabled = false;

        private string _Title;
        private bool _WithBorder;
        private int _x;
        private int _y;
        /// <summary>
        /// Created by InitializeComponent; MainUILoad fills it with the six pickers, the reserved
        /// picker at index 0 and the standard picker at index 1.
        /// </summary>
        private ColorPickerList _colorPickerList;
        /// <summary>
        /// Extra picker created by InitializeComponent; none of the builders fill it.
        /// </summary>
        private ColorPicker _rootColorPicker;
        /// <summary>
        /// Palette from ColorPalette.Instance; the builders read cell colours from it by index and
        /// SetColor writes edits back to it.
        /// </summary>
        private ColorPalette _colorPalette = ColorPalette.Instance;
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ClientToScreen(IntPtr hwnd, ref Point lpPoint);

        // Setting with focus
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern void mouse_event(long dwFlags, long dx, long dy, long cButtons, long dwExtraInfo);
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        private const int MOUSEEVENTF_RIGHTUP = 0x0010;

        /// <summary>
        /// Caption of the first reserved button; changing it through DefaultButtonText restyles the
        /// reserved picker once pickers exist.
        /// </summary>
        private string _defaultButtonText = "No Fill";

        /// <summary>
        /// Small Tahoma font shared by the picker labels, the reserved buttons and the Distinct and
        /// Ordered captions.
        /// </summary>
        private Font _controlsFont = new Font("Tahoma", 7.25f);
        /// <summary>
        /// Zero means not set; the Dpi getter then uses 96.
        /// </summary>
        private int _dpi = 0;

        /// <summary>
        /// Base left indent for picker labels in unscaled pixels; the dark-fill and ordered pickers
        /// add _leftLabelPaddingAdditional plus 2 more, giving 6 at 96 DPI.
        /// </summary>
        private int _leftLabelPadding = 2;
        private int _leftLabelPaddingAdditional = 2;

        /// <summary>
        /// Left and top of the picker list inside the control; MainUILoad resets _yOffset to 2 and
        /// grows it by the tool strip height when the strip is shown.
        /// </summary>
        private int _xOffset = 2;
        private int _yOffset = 2;
        /// <summary>
        /// Draws the Distinct rule above the dark-fill picker; it also changes the padding of the
        /// standard and dark-fill pickers and the height from CalculateHeight.
        /// </summary>
        private bool _drawDistinctLine = true;
        private Line _lineDistinct = null;
        private Label _labelDistinct = null;
        /// <summary>
        /// Gap below the standard picker that holds the Distinct rule; the constructor replaces 19
        /// with ToDpiInt(7).
        /// </summary>
        private int _standardPickerBottomPadding = 19;

        /// <summary>
        /// Draws the vertical Ordered rule and caption left of the 5x5 picker; MainUILoad widens
        /// the control by 8 and moves the list right to make room.
        /// </summary>
        private bool _drawOrderedLine = true;
        private Line _lineOrdered = null;
        private Line _lineDarkFill = null;
        private VerticalLabel _labelOrdered = null;
        private Line _lineTextBackground = null;
        private Line _lineMediumFills = null;
        /// <summary>
        /// Draws the short vertical rules beside the dark-fill row, the medium-fill rows and the
        /// text-background rows.
        /// </summary>
        private bool _drawTextBackgroundLine = true;

        /// <summary>
        /// Set true as the last step of MainUILoad.
        /// </summary>
        public bool _uiLoaded = false;
        public ColorPickerUICtl()
        {
            // InitializeComponent creates the strip buttons and the picker list that every later
            // step uses.
            InitializeComponent();
            _listItemSelected = ColorPickerListItemTypes.None;
            // 7 pixels scaled for DPI.
            _standardPickerBottomPadding = ToDpiInt(7);

            _drawDistinctLine = _drawTextBackgroundLine = _drawOrderedLine = true;

            // Palette edits made anywhere are copied into the matching cells of this control
            // through SetColor.
            _colorPalette.ColorChanged += new EventHandler<ColorPickerEventArgs>(_colorPalette_ColorChanged);

            // Order matters: SetTags tags the buttons and fills _listItems, and
            // SetAvailableListItems and SetEvents both read those tags; with nothing registered
            // yet, SetAvailableListItems just empties the strip.
            SetTags();
            SetAvailableListItems();
            SetEvents();


        }

        private struct Coords
        {
            public int PickerNum;
            public int row;
            public int col;

            public Coords(int num, int colIn, int rowIn)
            {
                PickerNum = num;
                row = rowIn;
                col = colIn;
            }
        }

        #region List Items ControlPickerList
        /// <summary>
        /// Bit flags, so ListItemsAvailable can combine several types; each toggle button's Tag
        /// holds exactly one single-bit value.
        /// </summary>
        [FlagsAttribute]
        public enum ColorPickerListItemTypes
        {
            None = 0,
            Fill = 1,
            Border = 2,
            Font = 4,
            PointFill = 8,
            PointBorder = 16,
            Line = 32,
            Center = 64,
            BubbleFill = 128,
            BubbleBorder = 256,
            LineAndTickmarks = 512,
            /// <summary>
            /// Every single bit set: 1 + 2 + ... + 512 = 1023.
            /// </summary>
            All = Fill | Border | Font | PointFill | PointBorder |
                Line | Center | BubbleFill | BubbleBorder | LineAndTickmarks

        }

        /// <summary>
        /// OR of every registered type; an empty list gives None. Example: registering Fill and
        /// Font gives 1 | 4 = 5.
        /// </summary>
        public ColorPickerListItemTypes ListItemsAvailable
        {
            get
            {
                ColorPickerListItemTypes returnFlags = ColorPickerListItemTypes.None;
                foreach (ColorPickerListItemTypes type in _listItemsAvailable)
                {
                    returnFlags = returnFlags |= type;
                }
                return returnFlags;
            }
        }


        /// <summary>
        /// Only empties the registry; the strip keeps its current buttons until
        /// SetAvailableListItems rebuilds it.
        /// </summary>
        public void ClearAvailableListItems()
        {
            _listItemsAvailable.Clear();
        }

        /// <summary>
        /// Duplicates are stored as given; call SetAvailableListItems afterwards for the strip to
        /// show the change.
        /// </summary>
        public void AddAvailableListItem(ColorPickerListItemTypes item)
        {
            _listItemsAvailable.Add(item);
        }

        /// <summary>
        /// Rebuilds the strip from the registry. The outer loop runs over registered types and the
        /// inner one over the ten buttons, so strip order follows registration order, not button
        /// order. Each matching button is unchecked with the gate closed, then added and shown.
        /// Ends by checking the first visible button, also without raising the type-change event.
        /// </summary>
        public void SetAvailableListItems()
        {
            // Removes every item, including toolStripButton1 that InitializeComponent added, so
            // only buttons for registered types come back.
            toolStrip1.Items.Clear();

            foreach (ColorPickerListItemTypes selectedType in _listItemsAvailable)
            {
                foreach (ToolStripButton button in _listItems)
                {
                    if (button.Tag is ColorPickerListItemTypes)
                    {
                        if ((ColorPickerListItemTypes)(button.Tag) == selectedType)
                        {
                            _eventsEnabled = false;
                            button.Checked = false;
                            _eventsEnabled = true;
                            toolStrip1.Items.Add(button);
                            button.Visible = true;
                        }
                    }
                }
            }
            _eventsEnabled = true;
            CheckFirstVisibleItem();
        }

        /// <summary>
        /// Same rebuild as SetAvailableListItems, then tries to check selectedItem; if that type is
        /// missing or hidden, the first visible button is checked instead.
        /// </summary>
        public void SetAvailableListItemsSelected(ColorPickerListItemTypes selectedItem)
        {
            toolStrip1.Items.Clear();

            foreach (ColorPickerListItemTypes selectedType in _listItemsAvailable)
            {
                foreach (ToolStripButton button in _listItems)
                {
                    if (button.Tag is ColorPickerListItemTypes)
                    {
                        if ((ColorPickerListItemTypes)(button.Tag) == selectedType)
                        {
                            _eventsEnabled = false;
                            button.Checked = false;
                            _eventsEnabled = true;
                            toolStrip1.Items.Add(button);
                            button.Visible = true;
                        }
                    }
                }
            }

            // The setter checks the matching visible button without raising ColorPickerTypeChanged
            // and leaves the checks as they are when the type is absent or hidden.
            SelectedListItem = selectedItem;
            bool visibleItemSelected = false;
            foreach (ToolStripButton b in toolStrip1.Items)
            {
                if (b.Tag is ColorPickerListItemTypes)
                {
                    if (b.Checked && b.Visible)
                    {
                        visibleItemSelected = true;
                        // A visible checked button means the requested selection took, so the
                        // method ends here.
                        return;
                    }
                }
            }

            // Reaching this point means no visible button is checked, so the first visible one is
            // checked instead.
            if (!visibleItemSelected)
            {
                CheckFirstVisibleItem();
            }

        }

        /// <summary>
        /// Type of the first tagged button in strip order, visible or not; None when the strip
        /// holds no tagged button.
        /// </summary>
        public ColorPickerListItemTypes FirstAvailableListItem
        {
            get
            {
                foreach (ToolStripButton b in toolStrip1.Items)
                {
                    if (b.Tag is ColorPickerListItemTypes)
                    {
                        return (ColorPickerListItemTypes)b.Tag;
                    }
                }
                return ColorPickerListItemTypes.None;
            }
        }

        /// <summary>
        /// Read from button state, not from a field: the first checked tagged button in strip
        /// order, or None. A hidden button still counts if it is checked.
        /// </summary>
        public ColorPickerListItemTypes ListItemSelected
        {
            get
            {
                foreach (ToolStripButton b in toolStrip1.Items)
                {
                    if (b.Tag is ColorPickerListItemTypes)
                    {
                        if (b.Checked)
                        {
                            return (ColorPickerListItemTypes)b.Tag;
                        }
                    }
                }
                return ColorPickerListItemTypes.None;
            }
        }

        public ColorPickerListItemTypes SelectedListItem
        {
            get { return ListItemSelected; }
            // Checks the visible button whose tag equals value, without raising
            // ColorPickerTypeChanged. Scanning stops at the first button whose Tag is not a
            // list-item type, and a hidden match or no match leaves the checks unchanged.
            set
            {
                foreach (ToolStripButton b in toolStrip1.Items)
                {
                    if (b.Tag == null)
                    {
                        return;
                    }
                    else if (!(b.Tag is ColorPickerListItemTypes))
                    {
                        return;
                    }

                    else
                    {
                        if (((ColorPickerListItemTypes)b.Tag) == value)
                        {
                            if (!b.Visible)
                            {
                                return;
                            }
                            CheckItem(b, false);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Position of the first checked button in the strip, or -1 when none is checked; the cast
        /// expects every strip item to be a ToolStripButton, as it is after SetAvailableListItems.
        /// </summary>
        public int ListItemsSelectedIndex
        {
            get
            {
                int selectedIndex = -1;
                for (int i = 0; i < toolStrip1.Items.Count; i++)
                {
                    if (((ToolStripButton)(toolStrip1.Items[i])).Checked)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                return selectedIndex;
            }
            set
            {
                // Goes through CheckItem(int): -1 unchecks all, an index past the last item is
                // ignored, and no type-change event is raised.
                CheckItem(value, false);
            }
        }

        /// <summary>
        /// Shows and unchecks the strip button tagged with type, but only when type is among the
        /// registered flags; buttons not currently in the strip are not touched.
        /// </summary>
        private void AddPickerTypeComboItem(ColorPickerListItemTypes type, string itemCaption)
        {
            // Bitwise test: with Fill and Font registered (5), Border (2) gives 5 & 2 = 0, so its
            // button stays hidden.
            if ((ListItemsAvailable & type) > 0)
            {
                foreach (ToolStripButton b in toolStrip1.Items)
                {
                    if (b.Tag is ColorPickerListItemTypes)
                    {
                        if ((ColorPickerListItemTypes)(b.Tag) == type)
                        {
                            b.Visible = true;
                            b.Checked = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides buttons but leaves them in the strip, so their positions and
        /// ListItemsSelectedIndex stay the same.
        /// </summary>
        private void InVisibleAllItems()
        {
            foreach (ToolStripButton tsb in toolStrip1.Items)
            {
                tsb.Visible = false;
            }
        }

        /// <summary>
        /// Clears both the full button array and whatever the strip holds with the gate closed, so
        /// the unchecks raise no type-change event, then reopens the gate.
        /// </summary>
        private void UncheckAllItems()
        {
            _eventsEnabled = false;
            foreach (ToolStripButton tsb in _listItems)
            {
                tsb.Checked = false;
            }
            foreach (ToolStripButton tsb in toolStrip1.Items)
            {
                tsb.Checked = false;
            }                        
            _eventsEnabled = true;
        }

        /// <summary>
        /// Checks the first visible strip button without raising ColorPickerTypeChanged; with no
        /// visible button, everything is left unchecked.
        /// </summary>
        public void CheckFirstVisibleItem()
        {
            UncheckAllItems();
            foreach (ToolStripButton tsb in toolStrip1.Items)
            {
                if (tsb.Visible == true)
                {
                    CheckItem(tsb, false);
                    // Repaints at once so the new check mark shows.
                    toolStrip1.Refresh();
                    break;
                }
            }
        }

        /// <summary>
        /// Public entry by position: -1 clears every check, an index past the last strip item does
        /// nothing, and eventsEnabled decides whether the check raises ColorPickerTypeChanged.
        /// </summary>
        public void CheckItem(int index, bool eventsEnabled)
        {
            if (index == -1)
            {
                UncheckAllItems();
                return;
            }
            if (index > toolStrip1.Items.Count - 1)
            {
                return;
            }
            CheckItem((ToolStripButton)(toolStrip1.Items[index]), eventsEnabled);

        }
        /// <summary>
        /// A button that is already checked is left alone and raises nothing. Otherwise the others
        /// are unchecked silently, the gate is set to eventsEnabled just for this one check, so its
        /// CheckedChanged is forwarded only when the caller asked, and then the gate is reopened.
        /// </summary>
        private void CheckItem(ToolStripButton item, bool eventsEnabled)
        {
            if (!item.Checked)
            {
                UncheckAllItems();
                _eventsEnabled = eventsEnabled;
                
                item.Checked = true;
                _eventsEnabled = true;
            }
        }

        /// <summary>
        /// Hooks CheckedChanged on every tagged button; SetTags must have run first, since this
        /// walks _listItems and reads each Tag.
        /// </summary>
        private void SetEvents()
        {
            foreach (ToolStripButton tsb in _listItems)
            {
                if (tsb.Tag is ColorPickerListItemTypes)
                {
                    tsb.CheckedChanged += new EventHandler(button_CheckedChanged);
                }
            }
        }

        public event EventHandler<EventArgs> HelpButtonClicked;


        private void toolStripHelp_Click(object sender, EventArgs e)
        {
            if (HelpButtonClicked != null)
            {
                HelpButtonClicked(sender, e);
            }
        }


        /// <summary>
        /// Raised for both checks and unchecks; the gate limits it to the changes the calling code
        /// means to announce.
        /// </summary>
        private void button_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventsEnabled)
                OnColorPickerTypeChanged(this, e);
        }

        /// <summary>
        /// Hides and unchecks every strip button, re-shows each one whose type is registered, then
        /// checks the first visible one. The calls below only toggle visibility, so their order
        /// does not change the order of buttons in the strip.
        /// </summary>
        public void SetUpPickerTypeCombo()
        {

            InVisibleAllItems();
            UncheckAllItems();
            AddPickerTypeComboItem(ColorPickerListItemTypes.BubbleBorder, "Point Border");
            AddPickerTypeComboItem(ColorPickerListItemTypes.BubbleFill, "Point Fill");
            AddPickerTypeComboItem(ColorPickerListItemTypes.PointBorder, "Point Border");
            AddPickerTypeComboItem(ColorPickerListItemTypes.PointFill, "Point Fill");
            AddPickerTypeComboItem(ColorPickerListItemTypes.LineAndTickmarks, "Line and Tick Marks");
            AddPickerTypeComboItem(ColorPickerListItemTypes.Center, "Center");
            AddPickerTypeComboItem(ColorPickerListItemTypes.Line, "Line");
            AddPickerTypeComboItem(ColorPickerListItemTypes.Fill, "Fill");
            AddPickerTypeComboItem(ColorPickerListItemTypes.Border, "Border");
            AddPickerTypeComboItem(ColorPickerListItemTypes.Font, "Font");

            CheckFirstVisibleItem();
        }

        /// <summary>
        /// Gives every toggle button its single type as Tag and stores the buttons in _listItems;
        /// the list-item methods find buttons only through these tags.
        /// </summary>
        private void SetTags()
        {
            toolStripFont.Tag = ColorPickerListItemTypes.Font;
            toolStripFill.Tag = ColorPickerListItemTypes.Fill;
            toolStripLine.Tag = ColorPickerListItemTypes.Line;
            toolStripBorder.Tag = ColorPickerListItemTypes.Border;
            toolStripCenter.Tag = ColorPickerListItemTypes.Center;
            toolStripLineAndTickmarks.Tag = ColorPickerListItemTypes.LineAndTickmarks;
            toolStripPointFill.Tag = ColorPickerListItemTypes.PointFill;
            toolStripPointBorder.Tag = ColorPickerListItemTypes.PointBorder;
            toolStripBubbleFill.Tag = ColorPickerListItemTypes.BubbleFill;
            toolStripBubbleBorder.Tag = ColorPickerListItemTypes.BubbleBorder;

            // Fixed order walked by UncheckAllItems and SetEvents and by the inner search in
            // SetAvailableListItems.
            _listItems = new ToolStripButton[]{toolStripFont,
            toolStripFill,
            toolStripLine,
            toolStripBorder,
            toolStripCenter,
            toolStripLineAndTickmarks,
            toolStripPointFill,
            toolStripPointBorder,
            toolStripBubbleFill,
            toolStripBubbleBorder};

        }

        #endregion

        #region Get/Set properies of Control

        /// <summary>
        /// Gets the selected color.
        /// </summary>
        /// <value>The color of the selected.</value>
        public Color SelectedColor
        {
            // Read straight from the picker list, so it reflects the list's current selection
            // rather than _selectedColorIndex.
            get
            {
                return _colorPickerList.SelectedColor;
            }
        }

        /// <summary>
        /// Gets the index of the selected color.
        /// </summary>
        /// <value>The index of the selected color.</value>
        public int SelectedColorIndex
        {
            get
            {
                return _colorPickerList.SelectedColorIndex;
            }
        }

        /// <summary>
        /// Gets the name of the selected color.
        /// </summary>
        /// <value>The name of the selected color.</value>
        public string SelectedColorName
        {
            get
            {
                return _colorPickerList.SelectedColorName;
            }
        }

        /// <summary>
        /// Sets the selected color used in WithColorIndex events and SelectedColor properties.
        /// </summary>
        /// <param name="colorIndex">The new color index.</param>
        public void SetSelectedColor(int colorIndex)
        {
            // Kept so MainUILoad can reapply it after building the pickers; the list is also
            // updated at once and repainted.
            _selectedColorIndex = colorIndex;
            _colorPickerList.SetSelectedColor(colorIndex);
            _colorPickerList.Refresh();
        }

        /// <summary>
        /// Sets the color associated with a given index. Note that this method is the same as calling SetColor on the underlying static ColorPalette. Therefore the scope of the color change is the whole application.
        /// </summary>
        /// <param name="colorIndex">Index of the color.</param>
        /// <param name="color">The color.</param>
        public void SetColor(int colorIndex, Color color)
        {
            // Writes to the shared palette only when the stored colour differs; the list cell is
            // updated and repainted either way.
            if (_colorPalette.GetColorAtIndex(colorIndex) != color)
            {
                _colorPalette.SetColorAtIndex(colorIndex, color);
            }
            _colorPickerList.SetColorForColorIndex(colorIndex, color);
            _colorPickerList.Refresh();
        }

        /// <summary>
        /// Sets the tool tips, should only be necessary if ToolTips property is false.
        /// </summary>
        public void SetToolTips()
        {
            _colorPickerList.SetToolTips();
        }

        public void DeselectAllColors()
        {
            _colorPickerList.DeselectAllColors();
        }

        /// <summary>
        /// A palette change from any source lands here and is mirrored into this control's cells.
        /// </summary>
        private void _colorPalette_ColorChanged(object sender, ColorPickerEventArgs e)
        {
            SetColor(e.ColorIndex, e.Color);
        }

        #endregion

        #region Events
        /// <summary>
        /// Re-raised from the list's ColorClick with this control as sender in place of the inner
        /// sender, so subscribers always see the ColorPickerUICtl.
        /// </summary>
        public event System.EventHandler<ColorPickerEventArgs> ColorClick;
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Occurs when a color button is clicked.")]
        public void OnColorClick(object sender, ColorPickerEventArgs e)
        {
            if (this.ColorClick != null) ColorClick(this, e);
        }

        /// <summary>
        /// Always sent with this control as sender, whichever button changed; subscribers read
        /// ListItemSelected to learn the new type.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ColorPickerTypeChanged;
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Occurs when a Color Picker Type has changed.")]
        public void OnColorPickerTypeChanged(object sender, System.EventArgs e)
        {
            if (this.ColorPickerTypeChanged != null) ColorPickerTypeChanged(this, e);
        }

        /// <summary>
        /// Raised after a right-click menu action changes or resets a colour; the arguments carry
        /// the list's current selection.
        /// </summary>
        public event System.EventHandler<ColorPickerEventArgs> ColorModified;
        public void OnColorModified(object sender, ColorPickerEventArgs e)
        {
            if (this.ColorModified != null) ColorModified(this, e);
        }
        #endregion

        #region Properties
        public struct PickerColors
        {
            public Color Color;
            public int Index;
            public string Text;
        }
        /// <summary>
        /// Setting re-runs UpdateReservedPicker so the first picker shows the new caption; before
        /// MainUILoad there are no pickers and only the field changes, which BuildReservedPicker
        /// later reads.
        /// </summary>
        public string DefaultButtonText
        {
            get
            {
                return _defaultButtonText;
            }
            set
            {
                _defaultButtonText = value;
                UpdateReservedPicker();
            }
        }

        /// <summary>
        /// A non-empty value turns the reserved picker into two half-width buttons once pickers
        /// exist; an empty value brings it back to one button.
        /// </summary>
        public string DefaultButtonText2
        {
            get
            {
                return _defaultButtonText2;
            }
            set
            {
                _defaultButtonText2 = value;
                UpdateReservedPicker();
            }
        }
        #endregion

        #region Show
        /// <summary>
        /// Convenience overload that goes through Show(Control, Point).
        /// </summary>
        public void Show(Control parent, int left, int top)
        {
            Show(parent, new Point(left, top));
        }

        /// <summary>
        /// Goes through Show(Point), which records no parent and does not lay the pickers out
        /// again.
        /// </summary>
        public void Show(int left, int top)
        {
            Show(new Point(left, top));
        }

        /// <summary>
        /// Each call makes a new popup sized to the panel: CalculateHeight plus 5 for the height,
        /// and the strip width plus 3 scaled pixels for the width; the previous form is only
        /// replaced in _contextForm.
        /// </summary>
        public void Show(Point startLocation)
        {
            _contextForm = new ContextMenuForm();
            _contextForm.SetContainingControl(this);
            _contextForm.Height = CalculateHeight() + 5;
            _contextForm.Show(this, startLocation, this.toolStrip1.Width + ToDpiInt(3));
        }

        /// <summary>
        /// Records the parent, sizes a new popup to CalculateHeight plus 1, lays the pickers out
        /// again before showing, and brings the popup's window to the foreground so it takes input.
        /// MainUILoad should have run so there are pickers to place.
        /// </summary>
        public void Show(Control parent, Point startLocation)
        {
            _parentControl = parent;
            ContextMenuForm newForm = new ContextMenuForm();
            newForm.SetContainingControl(this);
            newForm.Height = CalculateHeight() + 1;
            _contextForm = newForm;

            _colorPickerList.AdjustColorPickerPositions();
            _colorPickerList.Refresh();

            newForm.Show(parent, startLocation, this.toolStrip1.Width + ToDpiInt(3));

            SetForegroundWindow(newForm.Handle);
        }

        /// <summary>
        /// Hides the form hosting this control, which after Show is the popup; when the control is
        /// on no form, nothing happens. The form is hidden, not closed.
        /// </summary>
        public void CloseFrm()
        {
            Form f = this.FindForm();
            if (f != null)
            {
                f.Hide();
            }
        }

        /// <summary>
        /// Restyles the first picker as the reserved button row when pickers exist and it was
        /// either never styled or its captions differ from the fields. Two captions split 190
        /// scaled pixels into two 95-pixel buttons at 96 DPI; one caption gets a single 195-pixel
        /// button.
        /// </summary>
        private void UpdateReservedPicker()
        {
            if (_colorPickerList.ColorPickers.Count > 0)
            {
                if (!_reservedPickerSet ||
                    (_defaultButtonText != _colorPickerList.ColorPickers[0].ButtonText ||
                     _defaultButtonText2 != _colorPickerList.ColorPickers[0].ButtonText2))
                {
                    ColorPicker picker = _colorPickerList.ColorPickers[0];
                    picker.AutoHeight = true;
                    picker.AutoWidth = true;
                    picker.Label.Font = _controlsFont;
                    picker.Label2.Font = _controlsFont;
                    picker.Label.ForeColor = Color.DimGray;
                    picker.Label2.ForeColor = Color.DimGray;
                    picker.ColorControlSpaceBetweenColumns = 4;
                    picker.ColorControlSpaceBetweenRows = 4;
                    picker.Rows = 1;
                    if (_defaultButtonText2 != "")
                    {
                        picker.Columns = 2;
                        picker.ColorControlSize = new Size(this.ToDpiInt(190) / 2, this.ToDpiInt(22));
                    }
                    else
                    {
                        picker.Columns = 1;
                        picker.ColorControlSize = new Size(this.ToDpiInt(195), this.ToDpiInt(22));
                    }

                    picker.ColorControlsPadding = new Padding(this.ToDpiInt(5), this.ToDpiInt(6), this.ToDpiInt(0), this.ToDpiInt(0));
                    // Fully transparent white fills the reserved buttons, which carry indices -1
                    // and -2 instead of palette indices.
                    Color c = Color.FromArgb(0, 255, 255, 255);
                    _colorPickerList.ColorPickers[0].SetColor(0, 0, c, -1, _defaultButtonText);
                    _colorPickerList.ColorPickers[0].ButtonText = _defaultButtonText;
                    _colorPickerList.ColorPickers[0].ButtonTextFont = _controlsFont;
                    if (_defaultButtonText2 != "")
                    {
                        _colorPickerList.ColorPickers[0].SetColor(0, 1, c, -2, _defaultButtonText2);
                        _colorPickerList.ColorPickers[0].ButtonText2 = _defaultButtonText2;
                        _colorPickerList.ColorPickers[0].ButtonTextFont = _controlsFont;
                        _colorPickerList.ColorPickers[0].ButtonText2Color = Color.DimGray;
                    }
                    _colorPickerList.ColorPickers[0].Refresh();
                    _colorPickerList.ColorPickers[0].Refresh();
                    // Recomputes the picker's size for the new column count and button sizes.
                    _colorPickerList.ColorPickers[0].AdjustSize();

                    _reservedPickerSet = true;
                }
            }
        }

        /// <summary>
        /// Same style UpdateReservedPicker applies, used when the reserved picker is first built;
        /// it also switches AutoInitialize off, and the builder calls InitializeColorControls
        /// itself.
        /// </summary>
        private void ApplyReservedSettings(ref ColorPicker picker)
        {
            picker.AutoInitialize = false;
            picker.AutoHeight = true;
            picker.AutoWidth = true;
            picker.Label.Font = _controlsFont;
            picker.Label2.Font = _controlsFont;
            picker.Label.ForeColor = Color.DimGray;
            picker.Label2.ForeColor = Color.DimGray;
            picker.ColorControlSpaceBetweenColumns = 4;
            picker.ColorControlSpaceBetweenRows = 4;
            picker.Columns = 1;
            picker.Rows = 1;
            picker.ColorControlSize = new Size(this.ToDpiInt(195), this.ToDpiInt(22));
            picker.ColorControlsPadding = new Padding(this.ToDpiInt(5), this.ToDpiInt(6), this.ToDpiInt(0), this.ToDpiInt(0));
        }
        #endregion

        #region Setup
        /// <summary>
        /// Returns 96 whenever _dpi is zero, so all scaling below starts from a 96 baseline.
        /// </summary>
        private int Dpi
        {
            get
            {
                if (_dpi == 0)
                {
                    _dpi = 96;
                }
                return _dpi;
            }
        }
        /// <summary>
        /// Scales a 96-DPI pixel value by Dpi / 96 and rounds it. At 96 the value is unchanged; at
        /// 120, 214 becomes 267.5, which Math.Round's default to-even rule turns into 268.
        /// </summary>
        private int ToDpiInt(int i)
        {
            return (int)(Math.Round((double)i * Dpi / 96.0));
        }

        private void SetInitState(bool WithBorder, string Title, int x, int y)
        {
            _x = -1;
            _y = -1;
            _x = x;
            _y = y;
            _WithBorder = WithBorder;
            _Title = Title;
            if (_WithBorder)
            {
                this.Text = _Title;
            }
            if (_x >= 0 && _y >= 0)
            {
                this.Location = new Point(_x, _y);
            }
        }

        /// <summary>
        /// Also sets the list's height as a side effect. At 96 DPI with the Distinct rule on, the
        /// list is 214 + 7 - 2 = 219 high, and with a 25-pixel strip (_yOffset 27) the result is
        /// 219 + 45 + 27 = 291.
        /// </summary>
        private int CalculateHeight()
        {
            if (_drawDistinctLine)
            {
                _colorPickerList.Height = ToDpiInt(214 + _standardPickerBottomPadding - 2);
            }
            else
            {
                _colorPickerList.Height = ToDpiInt(214);
            }

            return _colorPickerList.Height + ToDpiInt(45) + _yOffset;
        }

        /// <summary>
        /// Common look for the colour-grid pickers: 18x18 cells, 3 pixels between columns, 2
        /// between rows and 8 columns. The right padding equals the measured width of the text
        /// "Dark fills and text" in this control's font, so every grid gets the same right margin.
        /// </summary>
        private void ApplyDefaultsToPicker(ref ColorPicker picker)
        {
            int textWidth;
            // CreateGraphics needs the control's window handle, so the measurement is taken
            // against a real device context.
            using (Graphics g = this.CreateGraphics())
            {
                textWidth = (int)g.MeasureString("Dark fills and text", this.Font).Width;
            }
            picker.AutoInitialize = false;
            picker.AutoHeight = true;
            picker.AutoWidth = true;
            picker.Label.Font = _controlsFont;
            picker.Label2.Font = _controlsFont;
            picker.Label.ForeColor = Color.DimGray;
            picker.Label2.ForeColor = Color.DimGray;
            picker.ColorControlSize = new Size(this.ToDpiInt(18), this.ToDpiInt(18));
            picker.ColorControlSpaceBetweenColumns = this.ToDpiInt(3);
            picker.ColorControlSpaceBetweenRows = this.ToDpiInt(2);
            picker.ColorControlsPadding = new Padding(this.ToDpiInt(5), this.ToDpiInt(2), textWidth, this.ToDpiInt(3));
            picker.Columns = 8;
        }

        private void RemoveUnusedCells(ref ColorPicker picker, int iCols)
        {
            if (iCols > COLS) return;
            for (int i2 = iCols; i2 < COLS; i2++)
            {
                int iR = picker.Rows;
                for (int i1 = 0; i1 < iR; i1++)
                {
                    System.Drawing.Color c = Color.Empty;
                    picker.SetColor(i1, i2, c);
                }
            }
        }
        #endregion

        #region Mouse Events
        /// <summary>
        /// A right click on one of the four custom-colour cells opens a Modify/Reset menu; other
        /// cells and other buttons are ignored. ColorPickers[1] is the standard picker because
        /// MainUILoad adds the reserved picker first, and its cells ColorControls[0][0] to [0][3]
        /// hold the custom colours.
        /// </summary>
        private void _colorPickerList_ColorMouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                SelectableColor picker = (SelectableColor)sender;
                ColorPicker customPicker = _colorPickerList.ColorPickers[1]; //Custom color picker
                for (int i = 0; i < 4; i++)
                {
                    if (sender.Equals(customPicker.ColorControls[0][i]))
                    {
                        // The menu is built on first use and cached, so later right clicks reuse
                        // the same items and handlers.
                        ContextMenu cm = _customColorMenu;
                        if (cm == null)
                        {
                            cm = new ContextMenu();
                            MenuItem modify = new MenuItem("Modify...");
                            modify.Click += new EventHandler(this.modifyColorMenuItem_Click);
                            MenuItem reset = new MenuItem("Reset");
                            reset.Click += new EventHandler(this.resetMenu_Click);
                            cm.MenuItems.Add(modify);
                            cm.MenuItems.Add(reset);
                            _customColorMenu = cm;
                        }
                        cm.Show(picker, e.Location);
                    }
                }
            }
        }

        private void resetMenu_Click(object sender, System.EventArgs e)
        {
            SetDefaultCustomColor();
        }

        /// <summary>
        /// Asks the palette to restore the default for the currently selected index, then raises
        /// ColorModified with the selection as it reads afterwards. An exception from the reset or
        /// from a ColorModified subscriber is swallowed; if the reset throws, no event is raised.
        /// </summary>
        private void SetDefaultCustomColor()
        {
            try
            {
                _colorPalette.ResetUserDefaultColor(this, SelectedColorIndex);
                ColorPickerEventArgs args = new ColorPickerEventArgs();
                args.Color = SelectedColor;
                args.Selected = true;
                args.ColorIndex = SelectedColorIndex;
                this.OnColorModified(this, args);
            }
            catch
            {
            }

        }
        /// <summary>
        /// Opens the standard colour dialog; on OK the chosen colour is written into the palette at
        /// the list's currently selected index, not necessarily the cell that was right-clicked,
        /// and ColorModified is raised. Cancel changes nothing.
        /// </summary>
        private void modifyColorMenuItem_Click(object sender, System.EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (DialogResult.OK == colorDialog.ShowDialog(this))
            {
                this.SetColor(this.SelectedColorIndex, colorDialog.Color);
                ColorPickerEventArgs args = new ColorPickerEventArgs();
                args.Color = SelectedColor;
                args.Selected = true;
                args.ColorIndex = SelectedColorIndex;
                this.OnColorModified(this, args);
            }
        }

        /// <summary>
        /// Only left clicks become ColorClick; right clicks go through
        /// _colorPickerList_ColorMouseClick instead.
        /// </summary>
        private void _colorPickerList_ColorClick(object sender, ColorPickerEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                OnColorClick(this, e);
            }

        }
        #endregion

        #region Logic
        /// <summary>
        /// One-cell picker holding the reserved button: transparent colour, index -1, text
        /// "Automatic Color", caption from _defaultButtonText. The second reserved button is added
        /// only by UpdateReservedPicker, once the pickers exist.
        /// </summary>
        private ColorPicker BuildReservedPicker()
        {
            int pickerNum = _colorPickerList.ColorPickers.Count;
            ColorPicker picker = new ColorPicker();
            ApplyReservedSettings(ref picker);
            picker.Label.Text = "";
            picker.InitializeColorControls();
            picker.ButtonText = _defaultButtonText;
            Color c = Color.FromArgb(0, 255, 255, 255);
            picker.SetColor(0, 0, c, -1, "Automatic Color");
            picker.AdjustSize();
            return picker;
        }

        /// <summary>
        /// First colour row: cells 0 to 3 hold the four custom colours, 4 and 5 are left empty, 6
        /// and 7 hold black and white; "Custom" is the main label and "Basic" the second label on
        /// row 0.
        /// </summary>
        private ColorPicker BuildStandardPicker()
        {
            int pickerNum = _colorPickerList.ColorPickers.Count;
            ColorPicker picker = new ColorPicker();
            this.ApplyDefaultsToPicker(ref picker);
            int padding4xdpi = 0;
            int padding6xdpi = 0;
            // At 120 DPI and above, 6 more pixels go into both the top and the bottom padding.
            if (Dpi >= 120)
            {
                padding4xdpi = 6;
                padding6xdpi = 6;
            }

            // With the Distinct rule drawn, the top padding shrinks by 2 and the bottom grows by
            // _standardPickerBottomPadding, leaving the gap above the dark-fill picker where
            // SetDistinctLine draws. At 96 DPI: top 2 - 2 = 0 and bottom 3 + 7 = 10.
            if (_drawDistinctLine)
            {
                picker.ColorControlsPadding = new Padding(
                    picker.ColorControlsPadding.Left,
                    picker.ColorControlsPadding.Top - 2 + padding6xdpi,
                    picker.ColorControlsPadding.Right,
                    picker.ColorControlsPadding.Bottom + _standardPickerBottomPadding + padding4xdpi);
            }
            picker.Rows = 1;
            picker.Label2.Text = "Basic";
            picker.LabelPaddingLeft2 = ToDpiInt(_leftLabelPadding);
            picker.Label2Row = 0;

            picker.Label.Text = "Custom";
            // The "Custom" label gets a negative left padding of 82 scaled pixels, while "Basic"
            // uses the normal indent.
            picker.LabelPaddingLeft = ToDpiInt(-82);
            picker.InitializeColorControls();
            Color c = _colorPalette.GetColorAtIndex(47); //idx 47 of 56
            picker.SetColor(0, 0, c, 47, "Custom Color 1");
            c = _colorPalette.GetColorAtIndex(13);
            picker.SetColor(0, 1, c, 13, "Custom Color 2");
            c = _colorPalette.GetColorAtIndex(54);
            picker.SetColor(0, 2, c, 54, "Custom Color 3");
            c = _colorPalette.GetColorAtIndex(39);
            picker.SetColor(0, 3, c, 39, "Custom Color 4");
            picker.SetColor(0, 4, Color.Empty, "");
            picker.SetColor(0, 5, Color.Empty, "");
            c = _colorPalette.GetColorAtIndex(56);
            picker.SetColor(0, 6, c, 56, "Black");
            c = _colorPalette.GetColorAtIndex(55);
            picker.SetColor(0, 7, c, 55, "White");

            picker.AdjustSize();
            return picker;
        }

        /// <summary>
        /// Single row of six grey shades labelled "Borders"; Columns is set to 6 before the cells
        /// are created, replacing the default 8.
        /// </summary>
        private ColorPicker BuildTableBordersPicker()
        {
            int pickerNum = _colorPickerList.ColorPickers.Count;

            ColorPicker picker = new ColorPicker();
            this.ApplyDefaultsToPicker(ref picker);

            picker.Rows = 1;
            picker.Columns = 6;
            picker.Label.Text = "Borders";
            picker.LabelPaddingLeft = ToDpiInt(_leftLabelPadding);
            picker.InitializeColorControls();
            Color c = _colorPalette.GetColorAtIndex(16); //idx16
            picker.SetColor(0, 0, c, 16, "50% Gray");
            c = _colorPalette.GetColorAtIndex(48);
            picker.SetColor(0, 1, c, 48, "35% Gray");
            c = _colorPalette.GetColorAtIndex(15);
            picker.SetColor(0, 2, c, 15, "20% Gray");
            c = _colorPalette.GetColorAtIndex(2);
            picker.SetColor(0, 3, c, 2, "15% Gray");
            c = _colorPalette.GetColorAtIndex(49);
            picker.SetColor(0, 4, c, 49, "Light Gray");
            c = _colorPalette.GetColorAtIndex(11);
            picker.SetColor(0, 5, c, 11, "Ultra Light Gray");
            c = Color.Empty;


            picker.AdjustSize();
            return picker;
        }

        /// <summary>
        /// Single row of five dark colours. With the Distinct rule on, the top padding is 0 so the
        /// row sits just under the rule; the label indent is 2 + 2 + 2 = 6 at 96 DPI.
        /// </summary>
        private ColorPicker BuildDarkFillsTextPicker()
        {
            int pickerNum = _colorPickerList.ColorPickers.Count;
            ColorPicker picker = new ColorPicker();
            this.ApplyDefaultsToPicker(ref picker);

            if (_drawDistinctLine)
            {
                picker.ColorControlsPadding = new Padding(
                    picker.ColorControlsPadding.Left,
                    0,
                    picker.ColorControlsPadding.Right,
                    picker.ColorControlsPadding.Bottom);
            }
            picker.Rows = 1;
            picker.Columns = 5;
            picker.Label.Text = "Dark fills and text";
            picker.Label.TextAlign = ContentAlignment.MiddleLeft;
            picker.LabelPaddingLeft = ToDpiInt(_leftLabelPadding + _leftLabelPaddingAdditional + 2);
            picker.InitializeColorControls();
            Color c = _colorPalette.GetColorAtIndex(9);
            picker.SetColor(0, 0, c, 9, "Dark Blue");
            c = _colorPalette.GetColorAtIndex(3);
            picker.SetColor(0, 1, c, 3, "Dark Orange");
            c = _colorPalette.GetColorAtIndex(38);
            picker.SetColor(0, 2, c, 38, "Dark Green");
            c = _colorPalette.GetColorAtIndex(7);
            picker.SetColor(0, 3, c, 7, "Dark Red");
            c = _colorPalette.GetColorAtIndex(1);
            picker.SetColor(0, 4, c, 1, "Dark Gray");
            picker.AdjustSize();
            return picker;
        }

        /// <summary>
        /// Five-by-five grid with one column per hue: rows 0 and 1 hold ordered shades, row 2
        /// background shades, rows 3 and 4 light and ultra-light shades. "Medium fills" is lowered
        /// by half a cell (9 pixels at 96 DPI) and "Text background" labels row 3.
        /// </summary>
        private ColorPicker BuildOrderedAndBackgroundColoursPicker()
        {
            int pickerNum = _colorPickerList.ColorPickers.Count;
            ColorPicker picker = new ColorPicker();
            this.ApplyDefaultsToPicker(ref picker);
            picker.Rows = 5;
            picker.Columns = 5;
            picker.InitializeColorControls();
            picker.Label.Text = "Medium fills";
            picker.LabelPaddingTop = picker.ColorControlSize.Height / 2;
            picker.LabelPaddingLeft = ToDpiInt(_leftLabelPadding + _leftLabelPaddingAdditional) + 2;
            picker.Label2Row = 3;
            picker.Label2.Text = "Text background";
            picker.LabelPaddingLeft2 = ToDpiInt(_leftLabelPadding + _leftLabelPaddingAdditional) + 2;
            //Row 0
            Color c = _colorPalette.GetColorAtIndex(46);
            picker.SetColor(0, 0, c, 46, "Ordered Blue 1");
            c = _colorPalette.GetColorAtIndex(45);
            picker.SetColor(0, 1, c, 45, "Ordered Orange 1");
            c = _colorPalette.GetColorAtIndex(40);
            picker.SetColor(0, 2, c, 40, "Ordered Green 1");
            c = _colorPalette.GetColorAtIndex(44);
            picker.SetColor(0, 3, c, 44, "Ordered Red 1");
            c = _colorPalette.GetColorAtIndex(53);
            picker.SetColor(0, 4, c, 53, "Ordered Gray 1");
            //Row 1
            c = _colorPalette.GetColorAtIndex(12);
            picker.SetColor(1, 0, c, 12, "Ordered Blue 2");
            c = _colorPalette.GetColorAtIndex(43);
            picker.SetColor(1, 1, c, 43, "Ordered Orange 2");
            c = _colorPalette.GetColorAtIndex(36);
            picker.SetColor(1, 2, c, 36, "Ordered Green 2");
            c = _colorPalette.GetColorAtIndex(6);
            picker.SetColor(1, 3, c, 6, "Ordered Red 2");
            c = _colorPalette.GetColorAtIndex(52);
            picker.SetColor(1, 4, c, 52, "Ordered Gray 2");
            //Row 2
            c = _colorPalette.GetColorAtIndex(10);
            picker.SetColor(2, 0, c, 10, "Background Blue");
            c = _colorPalette.GetColorAtIndex(50);
            picker.SetColor(2, 1, c, 50, "Background Orange");
            c = _colorPalette.GetColorAtIndex(35);
            picker.SetColor(2, 2, c, 35, "Background Green");
            c = _colorPalette.GetColorAtIndex(4);
            picker.SetColor(2, 3, c, 4, "Background Red");
            c = _colorPalette.GetColorAtIndex(51);
            picker.SetColor(2, 4, c, 51, "Background Gray");
            //Row 3
            c = _colorPalette.GetColorAtIndex(14);
            picker.SetColor(3, 0, c, 14, "Light Blue");
            c = _colorPalette.GetColorAtIndex(42);
            picker.SetColor(3, 1, c, 42, "Light Orange");
            c = _colorPalette.GetColorAtIndex(34);
            picker.SetColor(3, 2, c, 34, "Light Green");
            c = _colorPalette.GetColorAtIndex(8);
            picker.SetColor(3, 3, c, 8, "Light Red");
            c = _colorPalette.GetColorAtIndex(49);
            picker.SetColor(3, 4, c, 49, "Light Gray");
            //Row 4
            c = _colorPalette.GetColorAtIndex(5);
            picker.SetColor(4, 0, c, 5, "Ultra Light Blue");
            c = _colorPalette.GetColorAtIndex(41);
            picker.SetColor(4, 1, c, 41, "Ultra Light Orange");
            c = _colorPalette.GetColorAtIndex(37);
            picker.SetColor(4, 2, c, 37, "Ultra Light Green");
            c = _colorPalette.GetColorAtIndex(33);
            picker.SetColor(4, 3, c, 33, "Ultra Light Red");
            c = _colorPalette.GetColorAtIndex(11);
            picker.SetColor(4, 4, c, 11, "Ultra Light Gray");
            picker.AdjustSize();
            return picker;
        }

        /// <summary>
        /// Two rows of eight filled from consecutive palette indices, 17 to 24 for fills on row 0
        /// and 25 to 32 for lines on row 1; the eight columns come from ApplyDefaultsToPicker.
        /// </summary>
        private ColorPicker BuildFillsAndLinesPicker()
        {
            ColorPicker picker = new ColorPicker();
            this.ApplyDefaultsToPicker(ref picker);

            picker.Rows = 2;
            picker.Label.Text = "Bars";
            picker.LabelPaddingLeft = ToDpiInt(_leftLabelPadding);
            picker.InitializeColorControls();
            int colorIdx = 17;
            Color c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 0, c, colorIdx, "Blue Fill");
            colorIdx = 18;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 1, c, colorIdx, "Orange Fill");
            colorIdx = 19;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 2, c, colorIdx, "Green Fill");
            colorIdx = 20;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 3, c, colorIdx, "Red Fill");
            colorIdx = 21;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 4, c, colorIdx, "Fill Color");
            colorIdx = 22;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 5, c, colorIdx, "Fill Color");
            colorIdx = 23;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 6, c, colorIdx, "Fill Color");
            colorIdx = 24;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(0, 7, c, colorIdx, "Fill Color");
            colorIdx = 25;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 0, c, colorIdx, "Blue Line");
            colorIdx = 26;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 1, c, colorIdx, "Orange Line");
            colorIdx = 27;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 2, c, colorIdx, "Green Line");
            colorIdx = 28;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 3, c, colorIdx, "Red Line");
            colorIdx = 29;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 4, c, colorIdx, "Gray Line");
            colorIdx = 30;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 5, c, colorIdx, "Line Colour");
            colorIdx = 31;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 6, c, colorIdx, "Line Colour");
            colorIdx = 32;
            c = _colorPalette.GetColorAtIndex(colorIdx);
            picker.SetColor(1, 7, c, colorIdx, "Line Colour");


            picker.Label2Row = 1;
            picker.Label2.Text = "Lines";
            picker.LabelPaddingLeft2 = ToDpiInt(_leftLabelPadding);
            picker.AdjustSize();
            return picker;
        }

        /// <summary>
        /// Draws a horizontal rule with a centred "Distinct" caption just above picker; both are
        /// created once and only moved on later calls. They are added to the picker list, so their
        /// coordinates are in the list's space.
        /// </summary>
        public void SetDistinctLine(ColorPicker picker)
        {
            int yOffset = 4;
            if (_lineDistinct == null)
            {
                _lineDistinct = new Line();
                _lineDistinct.Color = Color.LightGray;
                _lineDistinct.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                _colorPickerList.Controls.Add(_lineDistinct);
                _labelDistinct = new Label();
                _labelDistinct.Text = "Distinct";
                _labelDistinct.AutoSize = true;
                _labelDistinct.Refresh();
                _labelDistinct.ForeColor = Color.DimGray;
                _labelDistinct.Font = _controlsFont;
                _colorPickerList.Controls.Add(_labelDistinct);
            }
            // AutoSize goes off so the measured text size, plus 5 pixels of width, is kept on
            // every call.
            _labelDistinct.AutoSize = false;
            using (Graphics g = this.CreateGraphics())
            {
                _labelDistinct.Height = (int)g.MeasureString(_labelDistinct.Text, _labelDistinct.Font).Height;
                _labelDistinct.Width = (int)g.MeasureString(_labelDistinct.Text, _labelDistinct.Font).Width + 5;
            }

            // The rule starts one pixel inside the picker's first cell column, runs to
            // LastColorControlX and sits 5 pixels above the picker's top.
            int x = picker.Left + picker.Padding.Left + picker.ColorControlsPadding.Left + 1;
            _lineDistinct.Location = new Point(x, picker.Top - yOffset - 1);
            _lineDistinct.Size = new System.Drawing.Size(picker.LastColorControlX - _lineDistinct.Left, 1);
            _lineDistinct.Visible = true;
            _lineDistinct.BringToFront();
            // The caption is centred on the rule, at its start plus half its width minus half the
            // label width, with its bottom edge at the picker's top.
            _labelDistinct.Location = new Point(x + (picker.LastColorControlX - _lineDistinct.Left) / 2 - _labelDistinct.Width / 2, picker.Top - _labelDistinct.Height);
            _labelDistinct.BringToFront();
        }

        /// <summary>
        /// Draws a vertical rule with a rotated "Ordered" caption beside the ordered rows. Both
        /// belong to this control, not to the list, so the list's own Top and Left are added to
        /// picker coordinates; MainUILoad sets the list's Left to 10 before calling this.
        /// </summary>
        public void SetOrderedLine(ColorPicker picker)
        {
            if (_lineOrdered == null)
            {
                _lineOrdered = new Line();
                _lineOrdered.Color = Color.LightGray;
                _lineOrdered.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                this.Controls.Add(_lineOrdered);
                _labelOrdered = new VerticalLabel();
                _labelOrdered.Text = "Ordered";
                _labelOrdered.AutoSize = true;
                _labelOrdered.ForeColor = Color.DimGray;
                _labelOrdered.Font = _controlsFont;
                this.Controls.Add(_labelOrdered);
            }

            int y = _colorPickerList.Top + picker.Top +
                picker.FirstColorControlY + 1;

            // x is two scaled pixels into the list; with Left 10 at 96 DPI, x is 12 and the rule
            // sits at 11.
            int x = _colorPickerList.Left + ToDpiInt(2);
            int height = picker.LastColorControlY - 3;

            // At 120 DPI and above the rule moves down 1 pixel and grows by 14.
            if (Dpi >= 120)
            {
                y = y + 1;
                height = height + 14;
            }
            _lineOrdered.Location = new Point(x - 1, y);
            _lineOrdered.Size = new System.Drawing.Size(1, height);

            _lineOrdered.Visible = true;
            _lineOrdered.BringToFront();
            // The caption's right edge falls at x + 2, next to the rule, and it is centred on the
            // rule's height.
            _labelOrdered.Location = new Point(x - _labelOrdered.Width + ToDpiInt(2), y + height / 2 - _labelOrdered.Height / 2);
            _labelOrdered.Visible = true;
            _labelOrdered.BringToFront();
        }

        /// <summary>
        /// Vertical rule right of the last column, starting two rows down in the 5x5 picker. At 96
        /// DPI y = Top + 2 + 2 * 18 + 2 * 2 + 1 = Top + 43; it ends at Top + LastColorControlY, so
        /// its length is that value minus y.
        /// </summary>
        public void SetTextBackgroundLine(ColorPicker picker)
        {
            int padding = ToDpiInt(4);
            if (_lineTextBackground == null)
            {
                _lineTextBackground = new Line();
                _lineTextBackground.Color = Color.LightGray;
                _lineTextBackground.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                _colorPickerList.Controls.Add(_lineTextBackground);
            }
            int y = picker.Top + picker.ColorControlsPadding.Top +
                    2 * picker.ColorControlSize.Height + 2 * picker.ColorControlSpaceBetweenRows +
                    ToDpiInt(1);

            int height = picker.Top + picker.LastColorControlY;

            if (Dpi >= 120)
            {
                y = y + 6;
                height = height + 14;
            }

            _lineTextBackground.Location = new Point(picker.LastColorControlX + padding, y);
            _lineTextBackground.Size = new Size(1, height - y);

            _lineTextBackground.Visible = true;
            _lineTextBackground.BringToFront();
        }

        /// <summary>
        /// Rule beside the first two rows of the 5x5 picker: at 96 DPI it starts at Top + 2 + 2 - 1
        /// = Top + 3 and is two cells plus one pixel long, 37 pixels, with 6 more at 120 DPI and
        /// above.
        /// </summary>
        public void SetMediumFillsLine(ColorPicker picker)
        {
            int padding = ToDpiInt(4);
            if (_lineMediumFills == null)
            {
                _lineMediumFills = new Line();
                _lineMediumFills.Color = Color.LightGray;
                _lineMediumFills.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                _colorPickerList.Controls.Add(_lineMediumFills);
            }

            int y = picker.Top + picker.ColorControlSpaceBetweenRows +
                    picker.ColorControlsPadding.Top - 1;

            int plus = 0;
            if (Dpi >= 120)
            {
                plus = plus + 6;
            }

            _lineMediumFills.Location = new Point(picker.LastColorControlX + padding, y);
            _lineMediumFills.Size =
                new Size(1, picker.ColorControlSize.Height * 2 + 1 + plus);

            _lineMediumFills.Visible = true;
            _lineMediumFills.BringToFront();
        }

        /// <summary>
        /// Rule beside the single dark-fill row, one cell minus one pixel long, 17 pixels at 96
        /// DPI. With the Distinct rule on, the picker's top padding is 0, so y = Top + 2 - 1 = Top
        /// + 1.
        /// </summary>
        public void SetDarkFillsLine(ColorPicker picker)
        {
            int padding = ToDpiInt(4);

            if (_lineDarkFill == null)
            {
                _lineDarkFill = new Line();
                _lineDarkFill.Color = Color.LightGray;
                _lineDarkFill.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                _colorPickerList.Controls.Add(_lineDarkFill);
            }
            int y = picker.Top + picker.ColorControlSpaceBetweenRows +
                    picker.ColorControlsPadding.Top - 1;

            int plus = 0;
            if (Dpi >= 120)
            {
                plus = plus + 2;
            }

            _lineDarkFill.Location = new Point(picker.LastColorControlX + padding, y);
            _lineDarkFill.Size =
                new Size(1, picker.ColorControlSize.Height - 1 + plus);

            _lineDarkFill.Visible = true;
            _lineDarkFill.BringToFront();
        }
        #endregion

        #region Main load
        /// <summary>
        /// Loads with tooltips.
        /// </summary>
        public void MainUILoad()
        {
            MainUILoad(true);
        }

        /// <summary>
        /// Builds the panel. It sizes the control and sets up the strip, then adds the six pickers
        /// in a fixed order and sets the height. Last it draws the rules and reapplies the stored
        /// colour selection. The order matters: index 0 is the reserved picker that
        /// UpdateReservedPicker restyles, and index 1 is the standard picker whose custom cells get
        /// the right-click menu.
        /// </summary>
        public void MainUILoad(bool loadToolTips)
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            toolStrip1.AutoSize = false;
            if (_drawOrderedLine)
            {
                // At 96 DPI: 200 + 10 + 3 + 8 = 221 pixels, the 8 making room for the Ordered
                // rule; without it the width is 213.
                this.Width = ToDpiInt(200) + ToDpiInt(5) * 2 + ToDpiInt(3) + ToDpiInt(8);
            }
            else
            {
                this.Width = ToDpiInt(200) + ToDpiInt(5) * 2 + ToDpiInt(3);
            }

            // The strip starts 2 pixels in and is as wide as the control.
            toolStrip1.Left = 2;
            toolStrip1.Width = this.Width;


            // Layout stays suspended while the pickers are added and sizes change; it resumes
            // before the Distinct rule and the side rules are placed.
            this.SuspendLayout();

            _yOffset = 2;
            toolStrip1.Visible = false;
            // The strip shows only when at least one type is registered, and its height then
            // pushes the list down, e.g. 2 + 25 = 27 with a 25-pixel strip.
            if (ListItemsAvailable != ColorPickerListItemTypes.None)
            {
                toolStrip1.Visible = true;
                SetUpPickerTypeCombo();
                _yOffset = _yOffset + toolStrip1.Height;
            }


            int top = _yOffset;
            int left = _xOffset;
            // InitializeComponent already creates the list; this only covers it being null.
            if (_colorPickerList == null) _colorPickerList = new ColorPickerList();

            // The list scales with the same DPI as this control.
            _colorPickerList.Dpi = Dpi;
            _colorPickerList.Location = new Point(left, top);


            // The extra picker is collapsed to zero height so it takes no room in the control.
            _rootColorPicker.Height = 0;
            _rootColorPicker.Refresh();
            // Hidden while the pickers are added and positioned, and shown again near the end.
            _colorPickerList.Visible = false;
            ColorPicker picker;


            picker = BuildReservedPicker();
            _colorPickerList.AddColorPicker(picker);
            picker = BuildStandardPicker();
            _colorPickerList.AddColorPicker(picker);
            ColorPicker darkFillsPicker = BuildDarkFillsTextPicker();
            _colorPickerList.AddColorPicker(darkFillsPicker);
            ColorPicker orderedPicker = BuildOrderedAndBackgroundColoursPicker();
            _colorPickerList.AddColorPicker(orderedPicker);
            picker = BuildTableBordersPicker();
            _colorPickerList.AddColorPicker(picker);
            picker = BuildFillsAndLinesPicker();
            _colorPickerList.AddColorPicker(picker);







            _colorPickerList.BackColor = Color.FloralWhite;
            _colorPickerList.BackColor = Color.White;
            _colorPickerList.HorizontalSeparatorColor = Color.Empty;

            // At 120 DPI and above the control gets 18 scaled pixels more than CalculateHeight.
            if (Dpi >= 120)
            {
                this.Height = this.CalculateHeight() + this.ToDpiInt(18);
            }
            else
            {
                this.Height = this.CalculateHeight();
            }
            this.BackColor = _colorPickerList.BackColor;

            // The list moves right by 10 scaled pixels to leave room for the Ordered caption, and
            // the rule is then placed from the new Left.
            if (_drawOrderedLine)
            {
                _colorPickerList.Left = ToDpiInt(10);
                SetOrderedLine(orderedPicker);
            }

            this.ResumeLayout();

            // Placed after ResumeLayout, from the dark-fill picker's position.
            if (_drawDistinctLine)
            {
                SetDistinctLine(darkFillsPicker);
            }

            if (_drawTextBackgroundLine)
            {
                SetTextBackgroundLine(orderedPicker);
                SetMediumFillsLine(orderedPicker);
                SetDarkFillsLine(darkFillsPicker);
            }
            else
            {
                _leftLabelPaddingAdditional = 0;
            }

            // Final layout pass once all pickers and rules exist.
            _colorPickerList.AdjustColorPickerPositions();

            _colorPickerList.Visible = true;
            // Tooltips can be skipped here and set later through SetToolTips.
            if (loadToolTips) SetToolTips();
            // Reapplies any index stored by an earlier SetSelectedColor; with the starting value,
            // -1 is passed on to the list.
            SetSelectedColor(_selectedColorIndex);
            _uiLoaded = true;
        }
        #endregion
    }
}
