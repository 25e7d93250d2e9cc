/*
 * Owner-drawn combo box that shows a single item: the current colour as a swatch with its palette
 * name or [R,G,B] text. The native list is replaced by a tabbed colour picker popup, opened when
 * the reflected CBN_DROPDOWN notification arrives (under Mono, when DropDown is raised). The
 * popup is created lazily by the TabbedColorPicker getter. Until then every property reads and writes local fields and the five
 * local palettes; on creation those stored values are replayed into the popup, and from then on
 * the properties forward to it. Colours travel as long codes: 1 to 56 select a standard palette
 * entry, 100 and up are PickerColor RGB codes, and -1 means none or the extension button.
 */
namespace OfficePickers.ColorPicker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using OfficePickers.Util;

    /// <summary>
    /// MS Office color picker
    /// </summary>
    [DefaultProperty("Color"),
     ToolboxItem(true),
     Description("Displays a list of colors in a drop down menu to select color from"),
     ToolboxBitmap(typeof(MicroChartsColorPickerPerf), "MicroChartsColorPicker"),
     DefaultEvent("SelectedColorChanged")]
    public class MicroChartsColorPickerPerf : ComboBox
    {
        #region Field Storage

        private const int WM_USER = 0x0400;
        /// <summary>
        /// WinForms sends a parent's WM_COMMAND back to the child control as WM_REFLECT +
        /// WM_COMMAND, that is 0x2000 + 0x0111 = 0x2111, which is the message WndProc watches for.
        /// </summary>
        private const int WM_REFLECT = WM_USER + 0x1C00;
        private const int WM_COMMAND = 0x0111;
        /// <summary>
        /// Notification code carried in the high word of wParam when the list is about to open.
        /// </summary>
        private const int CBN_DROPDOWN = 7;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The excel colors as Long, kept until the tabbed color picker is created
        /// </summary>
        private long[] excelColorsLong_;

        /// <summary>
        /// The currently selected palette color
        /// </summary>
        private PickerColor selectedCutomColor_;

        /// <summary>
        /// The color palette mode
        /// </summary>
        public MicroChartsTabbedColorPicker.ModeType mode_;

        /// <summary>
        /// The drop down color picker
        /// </summary>
        private MicroChartsTabbedColorPicker tabbedColorPicker;

        /// <summary>
        /// A List of all Colorpalettes
        /// </summary>
        private List<PickerColor>[] colors = new List<PickerColor>[5];


        /// <summary>
        /// The currently selected Color
        /// </summary>
        private Color selectedColor_ = Color.Empty;

        /// <summary>
        /// The currently selected Color as Long
        /// </summary>
        private long selectedColorIndexLong_ = 1;

        /// <summary>
        /// The currently selected Color index
        /// </summary>
        private int selectedColorIndex_ = -1;

        /// <summary>
        /// The Color of the extension buttons color-button.
        /// </summary>
        [Description("Color of the extension buttons color-button."),
         Category("ExtensionButton")]
        private Color extensionButtonColor_ = Color.Gold;

        #endregion

        /// <summary>
        /// Public constructor
        /// </summary>
        public MicroChartsColorPickerPerf()
        {
            // InitializeComponent gives the native list a 1-pixel drop-down, so it barely shows;
            // the popup opened from WndProc takes its place.
            this.InitializeComponent();

            // These assignments must be after the initialization! otherwise the 2nd tabbedColorPicker will be initialized
            this.Items.Add("Color");
            // The single item gives OnDrawItem an index 0 to paint, and selecting it makes the
            // closed box draw it.
            this.SelectedIndex = 0;
            // Owner drawing sends all painting of that item to OnDrawItem.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // No popup exists yet, so these setters only write the stored fields and do not create
            // it.
            this.ExtensionButtonSelected = false;
            this.SelectedColorIndex = 0;
            // Slot 0 is the standard palette. Codes 1 to 56 index it and SelectNearestColor
            // searches it. Slot 4 is the Empty palette, whose Color.Empty entries
            // SetSelectedColorLongL fills with custom colours. Each palette comes from its own
            // ColorPalettes instance.
            this.colors[0] = new ColorPalettes().GetPalette(ColorPalettes.Palette.ExcelStandard);
            this.colors[1] = new ColorPalettes().GetPalette(ColorPalettes.Palette.Distinct);
            this.colors[2] = new ColorPalettes().GetPalette(ColorPalettes.Palette.Ordered);
            this.colors[3] = new ColorPalettes().GetPalette(ColorPalettes.Palette.DualOrdered);
            this.colors[4] = new ColorPalettes().GetPalette(ColorPalettes.Palette.Empty);
        }

        #region Initialize

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on explicit disposal, while base.Dispose
            // runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DropDownHeight = 1;
            this.DropDownWidth = 1;
            this.IntegralHeight = false;
            this.ItemHeight = 16;
            this.Size = new Size(90, 21);

            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="startingColor">Color to highlight</param>
        public MicroChartsColorPickerPerf(Color startingColor)
            : this()
        {
            this.ExtensionButtonSelected = false;
        }

        #region Events

        /// <summary>
        /// Occurs when the SelectedColor property value changes.
        /// </summary>
        [Description("Occurs when the value of the Color property changes."),
         Category("Behavior")]
        public event EventHandler SelectedColorChanged;

        /// <summary>
        ///  Occurs when a Color button or the "Custom Color..." Button is clicked.
        /// </summary>
        public event EventHandler ColorClick;

        /// <summary>
        /// Occurs when the extension button is clicked.
        /// </summary>
        public event EventHandler ExtensionButtonClick;
        #endregion
        
        #region Properties
        /// <summary>
        /// The Selected Color
        /// </summary>
        public Color SelectedColor
        {
            // Before the popup exists, the colour comes from the stored fields, with the extension
            // button colour taking precedence when that button is selected and has a colour.
            // Afterwards it comes from the popup's current picker: its extension colour when that
            // button is selected and coloured, otherwise its SelectedColor. It is Color.Empty when
            // there is no current picker or a selected extension button has no colour. Testing the
            // field rather than the property keeps this getter from creating the popup.
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    if (this.ExtensionButtonSelected && this.ExtensionButtonHasColor)
                    {
                        return this.ExtensionButtonColor;
                    }

                    return this.selectedColor_;
                }
                else
                {
                    if (this.TabbedColorPicker.SelectedColorPicker != null)
                    {
                        if (this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonSelected)
                        {
                            if (this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonHasColor)
                            {
                                return this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonColor;
                            }
                        }
                        else
                        {
                            return this.TabbedColorPicker.SelectedColorPicker.SelectedColor;
                        }
                    }

                    return Color.Empty;
                }
            }
        }


        /// <summary>
        /// Encodes the popup's selection as a long code, creating the popup if needed. The standard
        /// picker (excelPicker_) maps its SelectedIndex through ColorPalettes.ExcelColorMap, and an
        /// index the map does not hold is caught and gives -1. Any other picker, and a coloured
        /// extension button, give PickerColor.RGBToLong, so 100 or more. No current picker, an
        /// empty selection or an uncoloured extension button give -1.
        /// </summary>
        public long GetSelectedColorIndexLong()
        {
            Color col = Color.Empty;

            if (this.TabbedColorPicker.SelectedColorPicker != null)
            {
                if (this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonSelected)
                {
                    if (this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonHasColor)
                    {
                        col = this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonColor;
                    }
                }
                else
                {
                    col = this.TabbedColorPicker.SelectedColorPicker.SelectedColor;

                    // An empty selection returns before the map lookup, so -1 here means nothing
                    // is chosen.
                    if (col == Color.Empty)
                    {
                        return -1;
                    }

                    if (this.TabbedColorPicker.SelectedColorPicker == this.TabbedColorPicker.excelPicker_)
                    {
                        try
                        {
                            return ColorPalettes.ExcelColorMap[this.TabbedColorPicker.SelectedColorPicker.SelectedIndex];
                        }
                        catch
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        col = this.TabbedColorPicker.SelectedColorPicker.SelectedColor;
                    }
                }

                if (col != Color.Empty)
                {
                    return PickerColor.RGBToLong(col);
                }
            }

            return -1;
        }

        /// <summary>
        /// Get the nearest Color from the dropdown list to a give input Color
        /// </summary>
        /// <param name="inputColor">Input Color</param>
        /// <returns>Nearest Color from dropdown list</returns>
        public Color SelectNearestColor(Color inputColor)
        {
            // Searches only the standard palette colors[0] by straight-line distance in RGB space.
            // It keeps the first entry with the smallest distance; ties keep the earlier entry
            // because the test is strict. As a side effect, selectedCutomColor_ is set to the
            // winning entry, which OnDrawItem uses for the label. Example: input (250,0,0) against
            // an entry (255,0,0) gives sqrt(25) = 5.
            double r1 = Convert.ToDouble(inputColor.R);
            double g1 = Convert.ToDouble(inputColor.G);
            double b1 = Convert.ToDouble(inputColor.B);

            // 500 exceeds the largest possible distance, sqrt(3 × 255²) ≈ 441.7, so the first
            // entry always replaces it. Only an empty palette leaves Color.Empty as the result.
            double minDistance = 500;

            Color ret = Color.Empty;

            // We look in all predefined base colors
            for (int i = 0; i < this.colors[0].Count; i++)
            {
                Color colorBase = this.colors[0][i].Color;
                double rr = Math.Pow(Convert.ToDouble(colorBase.R) - r1, 2);

                double gg = Math.Pow(Convert.ToDouble(colorBase.G) - g1, 2);

                double bb = Math.Pow(Convert.ToDouble(colorBase.B) - b1, 2);

                double distance = Math.Sqrt(bb + gg + rr);

                // An exact match cannot be beaten, so the loop stops there.
                if (distance == 0)
                {
                    ret = colorBase;
                    this.selectedCutomColor_ = this.colors[0][i];
                    break;
                }
                else
                {
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        ret = colorBase;
                        this.selectedCutomColor_ = this.colors[0][i];
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Set the Color from by the color as Long
        /// </summary>
        /// <param name="colorLong">the new Color as Long</param>
        /// <returns>index of the new  Color or -1 if no Color was changed</returns>
        private long SetSelectedColorLongL(long colorLong)
        {
            // Decodes a long code into the stored selection; it is used only before the popup
            // exists. Clearing selectedColor_ first means any path that finds no colour leaves it
            // empty. The return value becomes selectedColorIndexLong_ through the
            // SelectedColorIndexLong setter, so a -1 result is stored as -1.
            this.selectedColor_ = Color.Empty;

            // -1 selects the extension button only when its style is Button. The result is then
            // the RGB code of the button's colour, or -1 if the button has none.
            if ((colorLong == -1) && (this.ExtensionButtonStyle == LabledColorPicker.ExtensionButtonStyleType.Button))
            {
                // ExtensionButton selected
                this.ExtensionButtonSelected = true;

                if (this.ExtensionButtonHasColor)
                {
                    return PickerColor.RGBToLong(this.ExtensionButtonColor);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                this.ExtensionButtonSelected = false;
            }

            // only excel standard colors
            if (colorLong >= 1 && colorLong <= 56)
            {
                // Codes 1 to 56 are palette positions: code 1 picks colors[0][0] and code 56 picks
                // colors[0][55]. This branch ignores Mode.
                this.selectedColor_ = this.colors[0][(int)colorLong - 1].Color;
                this.selectedCutomColor_ = this.colors[0][(int)colorLong - 1];
                this.selectedColorIndexLong_ = colorLong;
                return this.selectedColorIndexLong_;
            }
            else
            {
                // any custom color
                if (colorLong >= 100)
                {
                    // Convert colour Long value to RGB value
                    Color inputColor = PickerColor.LongToRGB(colorLong);

                    // Codes from 100 up are RGB codes. In Excel2003 mode the colour snaps to the
                    // nearest standard entry, but the caller's code is kept, so
                    // SelectedColorIndexLong returns that code rather than the snapped colour's.
                    if (this.Mode == MicroChartsTabbedColorPicker.ModeType.Excel2003)
                    {
                        this.selectedColor_ = this.SelectNearestColor(inputColor);
                        this.selectedColorIndexLong_ = colorLong;
                        return this.selectedColorIndexLong_;
                    }
                    else
                    {
                        // Other modes accept the colour unchanged if any of the five palettes
                        // holds it exactly.
                        for (int i = 0; i < this.colors.GetLength(0); i++)
                        {
                            for (int j = 0; j < this.colors[i].Count; j++)
                            {
                                if (inputColor == this.colors[i][j].Color)
                                {
                                    this.selectedColor_ = inputColor;
                                    this.selectedColorIndexLong_ = colorLong;
                                    return this.selectedColorIndexLong_;
                                }
                            }
                        }

                        // Otherwise the colour takes the first Color.Empty slot of the last
                        // palette; this is what makes the Empty palette a store for custom
                        // colours. Once every slot is used, the code falls through to -1.
                        for (int i = 0; i < this.colors[this.colors.GetLength(0) - 1].Count; i++)
                        {
                            if (this.colors[this.colors.GetLength(0) - 1][i].Color == Color.Empty)
                            {
                                this.colors[this.colors.GetLength(0) - 1][i] = new PickerColor(inputColor);
                                this.selectedColor_ = inputColor;
                                this.selectedColorIndexLong_ = colorLong;
                                return this.selectedColorIndexLong_;
                            }
                        }
                    }
                }
            }

            // Codes below 1 (but -1 for the button), 57 to 99, and custom colours that found no
            // free slot end here.
            return -1;
        }

        /// <summary>
        /// Forwards the code to the popup, creating it if needed, and returns 1 whatever the popup
        /// did with it.
        /// </summary>
        public long SetSelectedColorIndexLong(long colorLong)
        {
            this.TabbedColorPicker.SetSelectedColorLong(colorLong);

            return 1;
        }

        /// <summary>
        /// The Selected Color as Long 
        /// has to be 1 for black other colors are not applied
        /// </summary>
        public long SelectedColorIndexLong
        {
            // Before the popup exists, the getter returns the stored code. Afterwards it
            // re-encodes the popup's current selection, so the value read back comes from that
            // state rather than from what was last set.
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.selectedColorIndexLong_;
                }
                else
                {
                    return this.GetSelectedColorIndexLong();
                }
            }

            // Before the popup exists, the code is decoded locally and whatever
            // SetSelectedColorLongL returns is stored; afterwards the code goes straight to the
            // popup.
            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.selectedColorIndexLong_ = this.SetSelectedColorLongL(value);
                }
                else
                {
                    this.SetSelectedColorIndexLong(value);
                }
            }
        }

        /// <summary>
        /// Replaces the standard palette. Each entry is read as a PickerColor RGB code (100 + R +
        /// 256·G + 65536·B), so 100 is black. Entries are named "Color 1", "Color 2" and so on, and
        /// OnDrawItem shows that name as the label. The array is kept so the TabbedColorPicker
        /// getter can pass it on at creation. Once the popup exists, the array goes only to the
        /// popup and the local palette stays as it was.
        /// </summary>
        public void SetExcelColorArray(long[] colorsLong)
        {
            if (this.tabbedColorPicker == null)
            {
                this.colors[0].Clear();

                for (int i = 0; i < colorsLong.GetLength(0); i++)
                {
                    PickerColor col = new PickerColor(colorsLong[i]);
                    col.ToolTip = "Color " + (i + 1).ToString();
                    this.colors[0].Add(col);
                }
                this.excelColorsLong_ = colorsLong;
            }
            else
            {
                this.TabbedColorPicker.SetExcelColorArray(colorsLong);
            }
        }

        /// <summary>
        /// Get/Set the color palette mode
        /// </summary>
        [
        Category("Appearance"), Description("If mode is Excel2003 only the excel-palette picker will be displayed")
        ]
        public MicroChartsTabbedColorPicker.ModeType Mode
        {
            // Kept in mode_ until the popup exists, then read from and written to the popup.
            // SetSelectedColorLongL reads it to choose between snapping to the nearest colour and
            // exact matching.
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.mode_;
                }
                else
                {
                    return this.TabbedColorPicker.Mode;
                }
            }

            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.mode_ = value;
                }
                else
                {
                    this.TabbedColorPicker.Mode = value;
                }
            }
        }

        public void SetColor(int index, Color color, string name, int excelIndex)
        {
            // Acts on the popup's current picker, creating the popup first if needed; the same
            // holds for SelectedCustomColors below.
            this.TabbedColorPicker.SelectedColorPicker.SetColor(index, color, name, excelIndex);
        }

        public PickerColor[] SelectedCustomColors()
        {
            return this.TabbedColorPicker.SelectedColorPicker.SelectedCustomColors;
        }

        public int SelectedColorIndex
        {
            // Before the popup exists, this is only a stored number with no link to the colour.
            // Afterwards it is the current picker's SelectedIndex, or -1 when there is no current
            // picker.
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.selectedColorIndex_;
                }
                else
                {
                    if (this.TabbedColorPicker.SelectedColorPicker != null)
                    {
                        return this.TabbedColorPicker.SelectedColorPicker.SelectedIndex;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            set
            {
                // A value set while the popup exists but has no current picker is dropped.
                if (this.tabbedColorPicker == null)
                {
                    this.selectedColorIndex_ = value;
                }
                else
                {
                    if (this.TabbedColorPicker.SelectedColorPicker != null)
                    {
                        this.TabbedColorPicker.SelectedColorPicker.SelectedIndex = value;
                    }
                }
            }
        }

        /// <summary>
        /// The drop down color picker, created on first use with the stored settings
        /// </summary>
        public MicroChartsTabbedColorPicker TabbedColorPicker
        {
            // Creates the popup on first access and replays every stored setting into it. The
            // field is assigned before the replay so that each property setter below sees a popup
            // and forwards to it instead of writing its field again. HasAutomaticColorItem runs
            // after ExtensionButtonStyle and ExtensionButtonHasColor. Now reaching the popup, it
            // sets the style to Button or NoButton and clears HasColor, so its stored value
            // decides both.
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    this.tabbedColorPicker = new MicroChartsTabbedColorPicker();
                    this.ExtensionButtonStyle = this.extensionButtonStyle_;
                    this.ExtensionButtonColor = this.extensionButtonColor_;
                    this.ExtensionButtonHasColor = this.extensionButtonHasColor_;
                    this.HasAutomaticColorItem = this.hasAutomaticColorItem;
                    this.Mode = this.mode_;
                    // An array is passed on only if one was given through SetExcelColorArray.
                    if (this.excelColorsLong_ != null)
                    {
                        this.tabbedColorPicker.SetExcelColorArray(this.excelColorsLong_);
                    }

                    this.ExtensionButtonText = this.extensionButtonText_;
                    // The stored colour code is applied before ExtensionButtonSelected, and that
                    // flag reaches only colorPickers_[0].
                    this.SelectedColorIndexLong = this.selectedColorIndexLong_;
                    this.tabbedColorPicker.SetSelectedColorLong(this.selectedColorIndexLong_);
                    this.ExtensionButtonSelected = this.extensionButtonSelected_;
                    // Popup events go through the handlers below, so subscribers receive this
                    // control as sender.
                    this.tabbedColorPicker.SelectedColorChanged += new EventHandler(this.HandleSelectedColorChanged);
                    this.tabbedColorPicker.ColorClick += new MouseEventHandler(this.HandleColorClick);
                }

                return this.tabbedColorPicker;
            }
        }

        /// <summary>
        /// The currently selected color picker of the drop down
        /// </summary>
        public LabledColorPicker ColorPicker
        {
            // Both accessors create the popup if needed.
            get
            {
                return this.TabbedColorPicker.SelectedColorPicker;
            }

            set
            {
                this.TabbedColorPicker.SelectedColorPicker = value;
            }
        }
        #endregion

        #region Raise Events

        /// <summary>
        /// Raises the SelectedColorChanged event
        /// </summary>
        /// <param name="e">EventArgs</param>
        public void OnSelectedColorChanged(EventArgs e)
        {
            // Raised from the popup's SelectedColorChanged through HandleSelectedColorChanged.
            if (this.SelectedColorChanged != null)
            {
                this.SelectedColorChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the ColorClick event
        /// </summary>
        /// <param name="e">EventArgs</param>
        public void OnColorClick(MouseEventArgs e)
        {
            // Subscribers run before the popup closes. Only a left click closes it; other buttons
            // leave it open.
            if (this.ColorClick != null)
            {
                this.ColorClick(this, e);
            }

            if (e.Button == MouseButtons.Left)
            {
                this.TabbedColorPicker.CloseFrm();
            }
        }
        #endregion

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        #region Raise Extension Button Events
        /// <summary>
        /// Raises the ExtensionButtonClickEventHandler
        /// </summary>
        /// <param name="e">EventArgs</param>
        public void OnExtensionButtonClick(EventArgs e)
        {
            // Handlers run first, then Refresh repaints the swatch and label, and then the popup
            // closes.
            if (this.ExtensionButtonClick != null)
            {
                this.ExtensionButtonClick(this, e);
            }

            this.Refresh();
            this.TabbedColorPicker.CloseFrm();
        }
        #endregion

        #region Handle Events
        /// <summary>
        /// Handles the SelectedColorChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSelectedColorChanged(object sender, EventArgs e)
        {
            // The popup's arguments are replaced by EventArgs.Empty, and OnSelectedColorChanged
            // sends this control as sender.
            this.OnSelectedColorChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the ColorClick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleColorClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnColorClick(e);
        }

        /// <summary>
        /// Handles the ExtensionButtonClick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleExtensionButtonClick(object sender, EventArgs e)
        {
            this.OnExtensionButtonClick(EventArgs.Empty);
        }
        #endregion

        #region Controls Managment

        
        /// <summary>
        /// Shows the color dialog control
        /// </summary>
        private void ShowDropDown()
        {
            // Reading TabbedColorPicker creates and configures the popup on the first drop-down.
            // It is shown for this control with offsets 0 and the control's height.
            if (this.TabbedColorPicker != null)
            {
                this.TabbedColorPicker.Show(this, 0, this.Height);
            }
        }

        /// <summary>
        /// Paints the only item: a square swatch of SelectedColor, a border, and either the
        /// extension button text or the colour's label. The label comes from selectedCutomColor_,
        /// which is refreshed here from the popup's first selected custom colour. Before the popup
        /// exists, it is taken from the standard palette when the stored code is 1 to 56 and
        /// nothing is cached yet. If the popup lookup throws, the exception is ignored and the
        /// previous entry stays.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // An index of -1 is skipped, so nothing is drawn for it.
            if (e.Index > -1)
            {
                var customColorBorder = Color.LightGray;
                if (!(this.tabbedColorPicker == null))
                {
                    try
                    {
                        this.selectedCutomColor_ = this.TabbedColorPicker.SelectedColorPicker.SelectedCustomColors[0];
                    }
                    catch
                    {
                        // ignored
                    }
                }
                else
                {
                    if (this.selectedCutomColor_ == null)
                    {
                        if (this.SelectedColorIndexLong <= 56 && this.SelectedColorIndexLong > 0)
                        {
                            this.selectedCutomColor_ = this.colors[0][(int)this.SelectedColorIndexLong - 1];
                        }
                    }
                }

                // Shrinking width and height by 1 keeps the focus rectangle's right and bottom
                // edges inside the item, because DrawRectangle covers one pixel more than its
                // size.
                var drawRectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                // The swatch is a square as wide as the item is tall, inset by 1 pixel. For a
                // 16-pixel item it is 14×14 at (X+1, Y+1), inside a 15×15 border drawn from (X,
                // Y).
                var colorRectangle = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
                // A disabled control shows a light gray swatch whatever the colour; an enabled one
                // shows white for Color.Empty.
                if (this.Enabled)
                {
                    if (this.SelectedColor == Color.Empty)
                    {
                        e.Graphics.FillRectangle(Brushes.White, colorRectangle);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.SelectedColor), colorRectangle);
                    }
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(customColorBorder), colorRectangle);
                }

                var borderRectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Height - 1, e.Bounds.Height - 1);

                e.Graphics.DrawRectangle(new Pen(CustomColors.ButtonBorder), borderRectangle);
                // The extension text is drawn at a fixed x of 23 pixels, and only while its button
                // is selected and a button style is set.
                if ((this.ExtensionButtonStyle != LabledColorPicker.ExtensionButtonStyleType.NoButton) && this.ExtensionButtonSelected)
                {
                    if (this.Enabled)
                    {
                        e.Graphics.DrawString(
                            this.ExtensionButtonText,
                            this.Font,
                            Brushes.Black,
                            23,
                            e.Bounds.Y + 1);
                    }
                    else
                    {
                        e.Graphics.DrawString(
                            this.ExtensionButtonText,
                            this.Font,
                            new SolidBrush(customColorBorder),
                            23,
                            e.Bounds.Y + 1);
                    }
                }

                // The colour label is drawn at x 28, and only while the extension button is not
                // selected.
                if (!this.ExtensionButtonSelected)
                {
                    string showText = "";

                    if (this.selectedCutomColor_ != null)
                    {
                        if (this.selectedCutomColor_.ToolTip != "")
                        {
                            showText = this.selectedCutomColor_.ToolTip;
                        }
                    }

                    // With no palette name, the label falls back to RGB values, e.g. "[10,20,30]".
                    // For Color.Empty it reads "[0,0,0]" because its components are zero.
                    if (showText == "")
                    {
                        Color col = this.SelectedColor;
                        showText = "[" + col.R + "," + col.G + "," + col.B + "]";
                    }


                    if (this.Enabled)
                    {
                        e.Graphics.DrawString(showText, this.Font, Brushes.Black, 28, e.Bounds.Y + 1);
                    }
                    else
                    {
                        e.Graphics.DrawString(
                            showText,
                            this.Font,
                            new SolidBrush(customColorBorder),
                            28,
                            e.Bounds.Y + 1);
                    }
                }

                // A dotted rectangle around the whole item marks keyboard focus.
                if ((e.State & DrawItemState.Focus) != 0)
                {
                    using (var pen = new Pen(CustomColors.FocusDashedBorder, 1.0f))
                    {
                        pen.DashStyle = DashStyle.Dot;
                        e.Graphics.DrawRectangle(pen, drawRectangle);
                    }
                }
            }
        }

        /// <summary>
        /// Returns bits 16 to 31 of n, e.g. 0x00070000 gives 7. The mask stops a negative n from
        /// spreading its sign bits into the result.
        /// </summary>
        public static int HIWORD(int n)
        {
            return ((n >> 16) & 0xffff);
        }

        protected override void WndProc(ref Message m)
        {
            // Catching the reflected CBN_DROPDOWN and returning without calling base.WndProc keeps
            // the native list from handling the open and shows the popup instead. Every other
            // message goes to the base.
            if (m.Msg == (WM_REFLECT + WM_COMMAND))
            {
                if (HIWORD((int)m.WParam) == CBN_DROPDOWN)
                {
                    ShowDropDown();
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Mono raises DropDown without sending the reflected CBN_DROPDOWN, so the popup is shown
        /// from here as well; on Windows WndProc has already taken the message and this is not
        /// reached.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            ShowDropDown();
            // Mono's own (1-pixel) list would keep the mouse grab and swallow the next click.
            this.BeginInvoke(new MethodInvoker(() => this.DroppedDown = false));
        }
        #endregion

        #region Extension Button Properties

        /// <summary>
        /// Color of the extension buttons color-button.
        /// </summary>
        public Color ExtensionButtonColor
        {
            // Stored locally until the popup exists. After that it is read from the first picker
            // and written to every picker, so the first picker stands for all of them.
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.extensionButtonColor_;
                }
                else
                {
                    return this.TabbedColorPicker.colorPickers_[0].ExtensionButtonColor;
                }
            }

            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.extensionButtonColor_ = value;
                }
                else
                {
                    foreach (LabledColorPicker lcp in this.TabbedColorPicker.colorPickers_)
                    {
                        lcp.ExtensionButtonColor = value;
                    }
                }
            }
        }

        /// <summary>
        /// Extension button includes a Color button
        /// </summary>
        [Description("Extension button includes a color button"),
         Category("ExtensionButton")]
        public bool extensionButtonHasColor_ = false;
        /// <summary>
        /// Same pattern as ExtensionButtonColor: the field until the popup exists, then the first
        /// picker is read and all pickers are written. SelectedColor uses this flag to decide
        /// whether the extension button carries a colour.
        /// </summary>
        public bool ExtensionButtonHasColor
        {
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.extensionButtonHasColor_;
                }
                else
                {
                    return this.TabbedColorPicker.colorPickers_[0].ExtensionButtonHasColor;
                }
            }

            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.extensionButtonHasColor_ = value;
                }
                else
                {
                    foreach (LabledColorPicker lcp in this.TabbedColorPicker.colorPickers_)
                    {
                        lcp.ExtensionButtonHasColor = value;
                    }
                }
            }
        }

        /// <summary>
        /// Extension button is an automatic-Color button
        /// </summary>
        private bool hasAutomaticColorItem = false;
        /// <summary>
        /// The value is always stored, and it is the only thing read back. With a popup present,
        /// true makes the extension button a Button without colour and false removes it (NoButton).
        /// Before that, the translation happens when the TabbedColorPicker getter replays this
        /// value.
        /// </summary>
        public bool HasAutomaticColorItem
        {
            get
            {
                return this.hasAutomaticColorItem;
            }

            set
            {
                this.hasAutomaticColorItem = value;
                if (this.tabbedColorPicker != null)
                {
                    if (value)
                    {
                        this.ExtensionButtonStyle = LabledColorPicker.ExtensionButtonStyleType.Button;
                        this.ExtensionButtonHasColor = false;
                    }
                    else
                    {
                        this.ExtensionButtonStyle = LabledColorPicker.ExtensionButtonStyleType.NoButton;
                        this.ExtensionButtonHasColor = false;
                    }
                }
            }
        }
        /// <summary>
        /// Text of the extension button
        /// </summary>
        [Description("Text of the extension button"),
         Category("ExtensionButton")]
        public string extensionButtonText_;
        /// <summary>
        /// Same pattern as ExtensionButtonColor: the field until the popup exists, then the first
        /// picker is read and every picker is written.
        /// </summary>
        public string ExtensionButtonText
        {
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.extensionButtonText_;
                }
                else
                {
                    return this.TabbedColorPicker.colorPickers_[0].ExtensionButtonText;
                }
            }

            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.extensionButtonText_ = value;
                }
                else
                {
                    foreach (LabledColorPicker lcp in this.TabbedColorPicker.colorPickers_)
                    {
                        lcp.ExtensionButtonText = value;
                    }
                }
            }
        }

        /// <summary>
        /// Style of the extension button: NoButton, Button or Label
        /// </summary>
        [Description(" Style of the extension button: NoButton, Button or Label."),
         Category("ExtensionButton")]
        public LabledColorPicker.ExtensionButtonStyleType extensionButtonStyle_;
        /// <summary>
        /// SetSelectedColorLongL treats -1 as the extension button only when this is Button.
        /// OnDrawItem draws the extension text only when it is not NoButton.
        /// </summary>
        public LabledColorPicker.ExtensionButtonStyleType ExtensionButtonStyle
        {
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.extensionButtonStyle_;
                }
                else
                {
                    return this.TabbedColorPicker.colorPickers_[0].ExtensionButtonStyle;
                }
            }

            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.extensionButtonStyle_ = value;
                }
                else
                {
                    foreach (LabledColorPicker lcp in this.TabbedColorPicker.colorPickers_)
                    {
                        lcp.ExtensionButtonStyle = value;
                    }
                }
            }
        }
        /// <summary>
        /// Stored flag used until the popup exists; the TabbedColorPicker getter replays it last.
        /// </summary>
        public bool extensionButtonSelected_ = false;
        /// <summary>
        /// The getter reads the popup's current picker, while the setter writes only
        /// colorPickers_[0].
        /// </summary>
        public bool ExtensionButtonSelected
        {
            get
            {
                if (this.tabbedColorPicker == null)
                {
                    return this.extensionButtonSelected_;
                }
                else
                {
                    return this.TabbedColorPicker.SelectedColorPicker.ExtensionButtonSelected;
                }
            }

            set
            {
                if (this.tabbedColorPicker == null)
                {
                    this.extensionButtonSelected_ = value;
                }
                else
                {
                    this.TabbedColorPicker.colorPickers_[0].ExtensionButtonSelected = value;
                }
            }
        }
        #endregion

    }
}
