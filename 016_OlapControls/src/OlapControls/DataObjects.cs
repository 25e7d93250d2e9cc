using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace OlapControls
{
    /// <summary>
    /// This control is used in the Format tab to specify colors for the data points depending on their type
    /// </summary>
    public partial class DataObjects : UserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DataObjects()
        {
            InitializeComponent();
        }

        private static int PICKER_COUNT = 5;
        public enum PickerType { Point = 0, Line, Bar, BordersColor, PointsColor };

        private int _labellPaddingLeft = 2;

        /// <summary>
        /// Used to work with a single list of shared colors (changes to the color palette will be applied to all instances of this control)
        /// </summary>
        private ColorPalette _colorPalette = ColorPalette.Instance;

        /// <summary>
        /// Array of pickers used to specify colors for the types of data points (bars, lines and points)
        /// </summary>
        private ColorPicker[] _pickers = new ColorPicker[PICKER_COUNT];

        /// <summary>
        /// Specifies indexes of colors stored in the color palette for each type of points
        /// </summary>
        private int[][] _colorIndexes = new int[PICKER_COUNT][];

        /// <summary>
        /// Specifies default indexes of colors stored in the color palette for each type of points
        /// </summary>
        private int[][] _defaultColorIndexes = new int[PICKER_COUNT][];

        /// <summary>
        /// The index of the selected color, that is used for the Points color information element
        /// </summary>
        public int ColorPickerPointsColorDefaultColor = -1;

        /// <summary>
        /// The index of the selected color, that is used for the Borders color information element
        /// </summary>
        public int ColorPickerBordersColorDefaultColor = -1;

        #region event args
        public class DataObjectColorPickerEventArgs : ColorPickerEventArgs
        {
            public PickerType PickerType;
        } 
        #endregion
        

        #region dpi
        private void AdjustDpi()
        {
            foreach (Control ct in this.Controls)
            {
                if (!(ct is Line))
                {
                    ct.Top = ToDpiInt(ct.Top);
                    ct.Left = ToDpiInt(ct.Left);
                }
                else
                {
                    ct.Top = ToDpiInt(ct.Top);
                    ct.Left = ToDpiInt(ct.Left);
                    ct.Width = ToDpiInt(ct.Width);
                }
                if (ct is Panel)
                {
                    ct.Width = ToDpiInt(ct.Width);
                    ct.Height = ToDpiInt(ct.Height);
                    foreach (Control ctpanel in ct.Controls)
                    {
                        ctpanel.Top = ToDpiInt(ctpanel.Top);
                        ctpanel.Left = ToDpiInt(ctpanel.Left);
                        if(ctpanel is ColorPicker)
                        {
                            ColorPicker cppanel = (ColorPicker)ctpanel;
                            cppanel.ColorControlSize = new Size(ToDpiInt(cppanel.ColorControlSize.Width), ToDpiInt(cppanel.ColorControlSize.Height));
                            cppanel.ColorControlSpaceBetweenColumns = ToDpiInt(cppanel.ColorControlSpaceBetweenColumns);
                            cppanel.Height = ToDpiInt(cppanel.Height);
                        }
                    }
                }
                if (ct is ColorPicker)
                {
                    ColorPicker cp = (ColorPicker)ct;
                    cp.ColorControlSize = new Size(ToDpiInt(cp.ColorControlSize.Width), ToDpiInt(cp.ColorControlSize.Height));
                    cp.ColorControlSpaceBetweenColumns = ToDpiInt(cp.ColorControlSpaceBetweenColumns);
                    cp.Height = ToDpiInt(cp.Height);
                    cp.AdjustSize();

                }
            }
            label8.Height = ToDpiInt(label8.Height);
            label8.Width = ToDpiInt(label8.Width);
        }
        #endregion

        #region pickers
        /// <summary>
        /// Returns the selected picker
        /// </summary>
        public SelectableColor SelectedColorControl
        {
            get
            {
                SelectableColor selectedColorControl = null;
                foreach (Control ct in _pickers)
                {
                    if (ct is ColorPicker)
                    {
                        selectedColorControl = ((ColorPicker)ct).SelectedColorControl;
                        if (selectedColorControl != null)
                            return selectedColorControl;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// This event is fired when a color is clicked in one of the pickers
        /// </summary>
        public event EventHandler<DataObjectColorPickerEventArgs> ColorClick;
        #endregion

        private void DataObjects_Load(object sender, EventArgs e)
        {
            _pickers[(int)PickerType.Point] = colorPickerPoints;
            _pickers[(int)PickerType.Line] = colorPickerLines;
            _pickers[(int)PickerType.Bar] = colorPickerBars;

            _pickers[(int)PickerType.BordersColor] = colorPickerBordersColor;
            _pickers[(int)PickerType.PointsColor] = colorPickerPointsColor;

            colorPickerBordersColor.ColorControls[0][0].NoFill = true;

            if (Dpi != 96) // Adjust Dpi for Design mode
                AdjustDpi();
            ColorDefaults.SetControls(this); // Set the default colors of the controls

            SetBordersOptions();
            SetPointsOptions();
            SetPointsFillOptions();
            SetupPickerEvents();
            SetDefaultColors();
            this.Refresh();

            _colorPalette.ColorChanged += new EventHandler<ColorPickerEventArgs>(_colorPalette_ColorChanged);
        }

        /// <summary>
        /// Handles color changed in the color palette and updates the appropriate picker
        /// </summary>
        private void _colorPalette_ColorChanged(object sender, ColorPickerEventArgs e)
        {
            foreach (ColorPicker colorPicker in _pickers)
            {
                colorPicker.SetColorForColorIndex(e.ColorIndex, e.Color);
                colorPicker.Refresh();
            }
        }

        /// <summary>
        /// Subscribes to color clicks in the pickers of this control
        /// </summary>
        private void SetupPickerEvents()
        {
            foreach (Control ct in _pickers)
            {
                if (ct is ColorPicker)
                    ((ColorPicker)ct).ColorClick += new EventHandler<ColorPickerEventArgs>(colorPicker_ColorClick);
            }
        }

        /// <summary>Deselects other pickers and fires an even to notify UI designer form interface</summary>
        /// <remarks>This event is handled by the UI Designer form</remarks>
        private void colorPicker_ColorClick(object sender, ColorPickerEventArgs e)
        {
            for(int i = 0; i < _pickers.Length; i++)
            {
                if (!_pickers[i].Equals(sender))
                    _pickers[i].DeselectAllColors();
            }

            PickerType ptType = PickerType.Bar;
            for (int i = 0; i < _pickers.Length; i++)
            {
                if (_pickers[i].SelectedColorIndex != 0) //eg is selected
                    ptType = (PickerType)i;
            }

            DataObjectColorPickerEventArgs args = new DataObjectColorPickerEventArgs();
            args.Color = e.Color;
            args.ColorIndex = e.ColorIndex;
            args.PickerType = ptType;

            if (ColorClick != null)
                ColorClick(sender, args);
        }

        /// <summary> Applies defaults to a color picker</summary>
        private void ApplyDefaultsToPicker(ColorPicker picker)
        {
            int w;
            using (Graphics g = CreateGraphics())
                w = (int)(g.MeasureString("Dark fills and text", Font)).Width; // 0-dpi
            picker.AutoHeight = true;
            picker.AutoWidth = true;
            picker.Label.Font = Font;
            picker.Label2.Font = Font;
            picker.LabelPaddingLeft = ToDpiInt(_labellPaddingLeft); // 0-dpi
            picker.LabelPaddingLeft2 = ToDpiInt(_labellPaddingLeft); // 0-dpi
            picker.ColorControlSize = new Size(ToDpiInt(17), ToDpiInt(17)); // 0-dpi
            picker.ColorControlSpaceBetweenColumns = ToDpiInt(4); // 0-dpi
            picker.ColorControlSpaceBetweenRows = ToDpiInt(3); // 0-dpi
            picker.ColorControlsPadding = new Padding(ToDpiInt(0), ToDpiInt(0), 0, ToDpiInt(0)); // 0-dpi
        }

        /// <summary>
        /// Sets default colors for pickers in this control (uses default color indexes to assign colors from the colors palette). Resets settings for BordersColor and PointsColor pickers.
        /// </summary>
        public void SetDefaultColors()
        {
            int[] defaultColorIndexes = new int[] { 25, 26, 27, 28, 29, 30 };
            _defaultColorIndexes[(int)PickerType.Bar] = new int[] { 17, 18, 19, 20, 21, 22 };
            _defaultColorIndexes[(int)PickerType.Line] = (int[])defaultColorIndexes.Clone();
            _defaultColorIndexes[(int)PickerType.Point] = (int[])defaultColorIndexes.Clone();
            _defaultColorIndexes[(int)PickerType.BordersColor] = new int[] { 16 };
            _defaultColorIndexes[(int)PickerType.PointsColor] = new int[] { 16 };

            for (int i = 0; i < PICKER_COUNT; i++) // all color indexes are set to -1 initially - (not selected)
            {
                _colorIndexes[i] = new int[] { -1, -1, -1, -1, -1, -1 };
            }

            for (int pickerType = 0; pickerType < 3; pickerType++) // point, line, bar colors
            {
                for (int colorIndex = 0; colorIndex < 6; colorIndex++)
                {
                    SetColorIndex((PickerType)pickerType, colorIndex, -1);
                }
            }

            for (int pickerType = (int)PickerType.BordersColor; pickerType < _pickers.Length; pickerType++) // borders and points color colors
            {
                SetColorIndex((PickerType)pickerType, 0, -1);
            }

            radioBordersNone.Checked = true;
            radioPointsSameAsLine.Checked = true;
            radioPointFillVisible.Checked = true;

            SetPointsFillOptions();
            SetPointsOptions();
            SetBordersOptions();
        }

        /// <summary>
        /// Sets pickerType color at colorIndex equal to colorIndex
        /// </summary>
        public void SetColorIndex(PickerType pickerType, int index, int colorIndex)
        {
            _colorIndexes[(int)pickerType][index] = colorIndex;

            if (colorIndex == -1)
                _pickers[(int)pickerType].SetColor(0, index, _colorPalette.GetColorAtIndex(_defaultColorIndexes[(int)pickerType][index]), _defaultColorIndexes[(int)pickerType][index]);
            else
                _pickers[(int)pickerType].SetColor(0, index, _colorPalette.GetColorAtIndex(colorIndex), colorIndex);
        }

        /// <summary>
        /// Returns the index of the color in pickerType at location index
        /// </summary>
        public int GetColorIndex(PickerType pickerType, int index)
        {
            return _colorIndexes[(int)pickerType][index];
        }

        /// <summary>
        /// Returns the color index of the selected color
        /// </summary>
        public int GetSelectedColorIndex()
        {
            for (int pickerType = 0; pickerType < PICKER_COUNT; pickerType++)
            {
                for (int colorIndex = 0; colorIndex < _pickers[pickerType].Columns; colorIndex++)
                {
                    if (_pickers[pickerType].ColorControls[0][colorIndex].Selected)
                        return _colorIndexes[pickerType][colorIndex];
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the color index of the selected color controls to the specified value
        /// </summary>
        public void SetSelectedColorIndex(int colorIndex)
        {
            for (int pickerType = 0; pickerType < PICKER_COUNT; pickerType++)
            {
                for (int cIndex = 0; cIndex < _pickers[pickerType].Columns; cIndex++)
                {
                    if (_pickers[pickerType].ColorControls[0][cIndex].Selected)
                        SetColorIndex((PickerType)pickerType, cIndex, colorIndex);
                }
            }
        }
        
        /// <summary>
        /// Scales a value given at 96 dpi to the current dpi
        /// </summary>
        private int ToDpiInt(int i)
        {
            return (int)(Math.Round((double)i * Dpi / 96));
        }

        /// <summary>
        /// Gets current Dpi
        /// </summary>
        /// <returns>DPI</returns>
        public int Dpi {get{using (Graphics g = CreateGraphics()) return (int)g.DpiX;}}

        #region Borders
        private void radioBordersNone_CheckedChanged(object sender, EventArgs e)
        {
            SetBordersOptions();
        }

        public void SetBordersOptions()
        {
            if (radioBordersNone.Checked)
            {
                colorPickerBordersColor.Enabled = false;
                colorPickerBordersColor.SetColor(0, 0, Color.White, -1);
                colorPickerBordersColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                colorPickerBordersColor.Refresh();
            }
            else
            {
                colorPickerBordersColor.Enabled = true;
                colorPickerBordersColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                if (colorPickerBordersColor.ColorControls[0][0].ColorIndex == -1)
                    SetColorIndex(PickerType.BordersColor, 0, _defaultColorIndexes[(int)PickerType.BordersColor][0]);
                colorPickerBordersColor.Refresh();
            }
        }
        #endregion

        #region Points
        private void radioPointsSameAsLine_CheckedChanged(object sender, EventArgs e)
        {
            SetPointsOptions();
        }

        public void SetPointsOptions()
        {
            if (radioPointsSameAsLine.Checked)
            {
                colorPickerPointsColor.Enabled = false;
                colorPickerPointsColor.SetColor(0, 0, Color.White, -1);
                colorPickerPointsColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                colorPickerPointsColor.Refresh();
            }
            else
            {
                colorPickerPointsColor.Enabled = true;
                colorPickerPointsColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                if(colorPickerPointsColor.ColorControls[0][0].ColorIndex == -1)
                    SetColorIndex(PickerType.PointsColor, 0, _defaultColorIndexes[(int)PickerType.PointsColor][0]);
                colorPickerPointsColor.Refresh();
            }
        }
        #endregion

        #region Fills
        private void radioPointFillVisible_CheckedChanged(object sender, EventArgs e)
        {
            SetPointsFillOptions();
        }

        public void SetPointsFillOptions()
        {
            for (int i = 0; i < colorPickerPoints.ColorControls[0].Count; i++)
            {
                colorPickerPoints.ColorControls[0][i].NoFill = !radioPointFillVisible.Checked;
            }
            colorPickerPoints.Refresh();
        }
        #endregion
    }
}
