/*
 * Lets the user choose a line style, a color and an on/off state for six border parts: top, inner
 * horizontal, bottom, left, inner vertical and right. The result is kept in a six-entry array
 * indexed by BorderPart. A fixed catalog of 14 pen styles is built first. SetBorderStyle finds a
 * style in that catalog, clones its pen into the part's entry, syncs that part's check box and
 * copies all entries to the preview control. The preview, check box and preset handlers all go
 * through SetBorderStyle, using the line type last clicked in the list and the last picked palette
 * color, and callers read BorderStyles afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Summary description for FormatBordersDialog.
    /// </summary>
    public class FormatBordersDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonOK;
        private OlapControls.PictureCheckBox2 pictureCheckBoxTop;
        private OlapControls.PictureCheckBox2 pictureCheckBoxInsideHorizontal;
        private OlapControls.PictureCheckBox2 pictureCheckBoxBottom;
        private OlapControls.PictureCheckBox2 pictureCheckBoxLeft;
        private OlapControls.PictureCheckBox2 pictureCheckBoxInsideVertical;
        private OlapControls.PictureCheckBox2 pictureCheckBoxRight;
        private System.Windows.Forms.Button buttonPresetNone;
        private System.Windows.Forms.Button buttonPresetOutline;
        private System.Windows.Forms.Button buttonPresetInside;
        private OlapControls.ExtendedListBox listBoxLineType;
        private OlapControls.FormatBorderControl borderFormatPreview1;
        private OlapControls.ColorPickerUICtl colorPickerUICtl1;
        private System.Windows.Forms.Button buttonCancel;
        private LabelWithDivider labelWithDivider1;
        private LabelWithDivider labelWithDivider2;
        private LabelWithDivider labelWithDivider3;

        /// <summary>
        /// Exposes the embedded color picker; the constructor reaches the picker through this
        /// property to call MainUILoad.
        /// </summary>
        public ColorPickerUICtl ColorPicker
        {
            get
            {
                return colorPickerUICtl1;
            }

            set
            {
                colorPickerUICtl1 = value;
            }
        }

        /// <summary>
        /// Returns the live six-entry array indexed by BorderPart, not a copy, so callers see each
        /// part's IsSet, line style, weight, color index and pen as left by the last SetBorderStyle
        /// call.
        /// </summary>
        public BorderStyle[] BorderStyles
        {
            get
            {
                return _borderStyles;
            }
        }

        /// <summary>
        /// Scans the catalog for the first entry whose LineStyle and Weight both match; returns
        /// false and changes nothing when no entry matches. Because the scan stops at the first
        /// hit, pairs defined twice in the catalog, such as indexes 7 and 8, always take the lower
        /// entry's pen. On a match the part gets its own clone of that pen, recolored, and the
        /// preview is refreshed from the whole array.
        /// </summary>
        public bool SetBorderStyle(BorderPart part, SetType IsSet, XlLineStyle lineStyle, XlBorderWeight weight, int colorIndex)
        {
            for (int i = 0; i < _defaultPenStyles.Length; i++)
            {
                if (_defaultPenStyles[i].LineStyle == lineStyle && _defaultPenStyles[i].Weight == weight)
                {

                    // The previous pen belongs to this part's entry alone, so it is released
                    // before being replaced; on the first call for a part the field is still null
                    // from the default struct.
                    if (_borderStyles[(int)part].Pen != null)
                    {
                        _borderStyles[(int)part].Pen.Dispose();
                    }
                    _borderStyles[(int)part].Pen = (Pen)_defaultPenStyles[i].Pen.Clone();
                    _borderStyles[(int)part].LineStyle = lineStyle;
                    _borderStyles[(int)part].Weight = weight;
                    _borderStyles[(int)part].ColorIndex = colorIndex;

                    // A color index of -1 means no palette choice, which is drawn as black; any
                    // other value is looked up in the shared palette.
                    if (colorIndex == -1)
                    {
                        _borderStyles[(int)part].Pen.Color = Color.Black;

                    }
                    else
                    {
                        _borderStyles[(int)part].Pen.Color = ColorPalette.Instance.GetColorAtIndex(colorIndex);
                    }

                    _borderStyles[(int)part].IsSet = IsSet;

                    // Only Set checks the box, and only if it is not already checked; both NotSet
                    // and Undefined leave it unchecked.
                    if (IsSet == SetType.Set)
                    {
                        if (!_pictureCheckBoxes[(int)part].Checked)
                        {
                            _pictureCheckBoxes[(int)part].Checked = true;
                        }
                    }
                    else
                    {
                        _pictureCheckBoxes[(int)part].Checked = false;
                    }

                    SetPreview();

                    return true;
                }
            }
            return false;
        }

        private bool showInnerBordersHorizontal = true;
        /// <summary>
        /// The setter updates the preview at once, but the inner horizontal check box and the
        /// Inside preset button only follow this value in the Load handler, so set it before the
        /// dialog is shown.
        /// </summary>
        public bool ShowInnerBordersHorizontal
        {
            get { return showInnerBordersHorizontal; }
            set 
            { 
                showInnerBordersHorizontal = value;
                borderFormatPreview1.ShowInnerBordersHorizontal = value;
            }
        }

        private bool showInnerBordersVertical = true;
        /// <summary>
        /// Works like ShowInnerBordersHorizontal, but for the inner vertical part and its check
        /// box.
        /// </summary>
        public bool ShowInnerBordersVertical
        {
            get { return showInnerBordersVertical; }
            set 
            { 
                showInnerBordersVertical = value;
                borderFormatPreview1.ShowInnerBordersVertical = value;
            }
        }

        /// <summary>
        /// Copies all six entries, indexes 0 through (int)BorderPart.Right = 5, into the preview.
        /// Since BorderStyle is a struct, the preview holds copies and must get this call after
        /// every change; SetBorderStyle makes it each time.
        /// </summary>
        void SetPreview()
        {
            for (int i = 0; i < (int)BorderPart.Right + 1; i++)
            {

                borderFormatPreview1.PenStyles[i] = _borderStyles[i];

            }
        }


        /// <summary>
        /// Describes one border: either the state of one of the six parts or one entry of the
        /// predefined style catalog.
        /// </summary>
        public struct BorderStyle
        {

            /// <summary>
            /// Tri-state: Set, NotSet, or Undefined for a part whose state is not known yet; a
            /// zeroed struct reads as NotSet.
            /// </summary>
            public SetType IsSet;
            public XlLineStyle LineStyle;
            public XlBorderWeight Weight;
            /// <summary>
            /// Palette index used for the pen color; -1 stands for the black default.
            /// </summary>
            public int ColorIndex;
            public Pen Pen;

            public BorderStyle(XlLineStyle lineStyle, XlBorderWeight weight)
            {
                ColorIndex = -1;
                IsSet = SetType.Undefined;
                LineStyle = XlLineStyle.xlContinuous;
                Weight = XlBorderWeight.xlThin;
                Pen = Pens.Black;
            }
            public BorderStyle(SetType isSet, XlLineStyle lineStyle, XlBorderWeight weight)
            {
                ColorIndex = -1;
                IsSet = isSet;
                LineStyle = XlLineStyle.xlContinuous;
                Weight = XlBorderWeight.xlThin;
                Pen = Pens.Black;
            }
            public new string ToString()
            {
                return "";
            }
        }
        /// <summary>
        /// The numeric value of each part is its index in _borderStyles, _pictureCheckBoxes and the
        /// preview's PenStyles array, so the order of the members matters.
        /// </summary>
        public enum BorderPart
        {
            Top,
            Horizontal,
            Bottom,
            Left,
            Vertical,
            Right
        }
        public struct PenStyles
        {
            public Pen pen;
            public XlBorderWeight Weight;
            public XlLineStyle LineStyle;
            public Color color;
            public int ColorIndex;
        }
        public enum SetType
        {
            NotSet = 0,
            Set = 1,
            Undefined = -1
        }
        public enum XlBorderWeight
        {
            xlMedium = -4138,
            xlHairline = 1,
            xlThin = 2,
            xlThick = 4
        }
        public enum XlLineStyle
        {
            xlLineStyleNone = -4142,
            xlDouble = -4119,
            xlDot = -4118,
            xlDash = -4115,
            xlContinuous = 1,
            xlDashDot = 4,
            xlDashDotDot = 5,
            xlSlantDashDot = 13
        }

        /// <summary>
        /// Current state of each border part, indexed by (int)BorderPart.
        /// </summary>
        private BorderStyle[] _borderStyles = new BorderStyle[6];

        /// <summary>
        /// Catalog entry last chosen in the line list; every handler applies its LineStyle and
        /// Weight. It starts as thin continuous.
        /// </summary>
        private BorderStyle _currentBorderStyle;
        /// <summary>
        /// Palette index for newly applied borders; -1 until the Load handler sets it to 15.
        /// </summary>
        private int _currentColorIndex = -1;
        /// <summary>
        /// Fixed catalog built by InitPens; entries 4, 5, 7 and 9 are never added to the line list.
        /// </summary>
        private BorderStyle[] _defaultPenStyles = new BorderStyle[14];
        /// <summary>
        /// Check box for each border part, indexed by (int)BorderPart; each box's Tag holds the
        /// same BorderPart value.
        /// </summary>
        private PictureCheckBox2[] _pictureCheckBoxes = new PictureCheckBox2[6];

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormatBordersDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must run before the list is filled and before SetBorderStyle, since both read
            // _defaultPenStyles.
            InitPens();

            // The check box array has to be filled before the SetBorderStyle calls below, which
            // set Checked on these boxes.
            pictureCheckBoxTop.Tag = BorderPart.Top;
            _pictureCheckBoxes[(int)BorderPart.Top] = pictureCheckBoxTop;
            pictureCheckBoxInsideHorizontal.Tag = BorderPart.Horizontal;
            _pictureCheckBoxes[(int)BorderPart.Horizontal] = pictureCheckBoxInsideHorizontal;
            pictureCheckBoxBottom.Tag = BorderPart.Bottom;
            _pictureCheckBoxes[(int)BorderPart.Bottom] = pictureCheckBoxBottom;
            pictureCheckBoxLeft.Tag = BorderPart.Left;
            _pictureCheckBoxes[(int)BorderPart.Left] = pictureCheckBoxLeft;
            pictureCheckBoxInsideVertical.Tag = BorderPart.Vertical;
            _pictureCheckBoxes[(int)BorderPart.Vertical] = pictureCheckBoxInsideVertical;
            pictureCheckBoxRight.Tag = BorderPart.Right;
            _pictureCheckBoxes[(int)BorderPart.Right] = pictureCheckBoxRight;

            // The list is multi-column with five rows, so the first column shows catalog entries
            // 0, 1, 6, 11, 12 and the second shows a blank slot followed by 3, 2, 10 and 13.
            listBoxLineType.Items.Clear();
            listBoxLineType.Items.Add(_defaultPenStyles[0]);
            listBoxLineType.Items.Add(_defaultPenStyles[1]);
            listBoxLineType.Items.Add(_defaultPenStyles[6]);
            listBoxLineType.Items.Add(_defaultPenStyles[11]);
            listBoxLineType.Items.Add(_defaultPenStyles[12]);
            // Blank placeholder string at index 5: the draw handler leaves it empty, and clicking
            // it selects the next entry.
            listBoxLineType.Items.Add("");
            listBoxLineType.Items.Add(_defaultPenStyles[3]);
            listBoxLineType.Items.Add(_defaultPenStyles[2]);
            listBoxLineType.Items.Add(_defaultPenStyles[10]);
            listBoxLineType.Items.Add(_defaultPenStyles[13]);

            // Initial state: the four outer borders are set to thin continuous black.
            SetBorderStyle(BorderPart.Top, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Bottom, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Left, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Right, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);

            // The inner borders start as Undefined, which leaves their check boxes unchecked.
            SetBorderStyle(BorderPart.Horizontal, SetType.Undefined, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Vertical, SetType.Undefined, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);

            this.ColorPicker.MainUILoad();

            // Sizes the form around the color picker and adds room below it for the button row
            // plus 16 pixels.
            int height = this.ColorPicker.Height + this.ColorPicker.Top + buttonCancel.Height + 16;
            int width = this.ColorPicker.Left + this.ColorPicker.Width + 8;
            this.ClientSize = new System.Drawing.Size(width, height);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.buttonPresetNone = new System.Windows.Forms.Button();
            this.buttonPresetInside = new System.Windows.Forms.Button();
            this.listBoxLineType = new OlapControls.ExtendedListBox();
            this.buttonPresetOutline = new System.Windows.Forms.Button();
            this.pictureCheckBoxLeft = new OlapControls.PictureCheckBox2();
            this.pictureCheckBoxInsideVertical = new OlapControls.PictureCheckBox2();
            this.pictureCheckBoxRight = new OlapControls.PictureCheckBox2();
            this.pictureCheckBoxBottom = new OlapControls.PictureCheckBox2();
            this.pictureCheckBoxInsideHorizontal = new OlapControls.PictureCheckBox2();
            this.pictureCheckBoxTop = new OlapControls.PictureCheckBox2();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelWithDivider3 = new OlapControls.LabelWithDivider();
            this.labelWithDivider2 = new OlapControls.LabelWithDivider();
            this.labelWithDivider1 = new OlapControls.LabelWithDivider();
            this.colorPickerUICtl1 = new OlapControls.ColorPickerUICtl();
            this.borderFormatPreview1 = new OlapControls.FormatBorderControl();

            this.SuspendLayout();

            // 
            // buttonPresetNone
            // 
            this.buttonPresetNone.Image = global::OlapControls.Properties.Resources.PresetBordersNone;
            this.buttonPresetNone.Location = new System.Drawing.Point(12, 27);
            this.buttonPresetNone.Name = "buttonPresetNone";
            this.buttonPresetNone.Size = new System.Drawing.Size(36, 36);
            this.buttonPresetNone.TabIndex = 0;
            this.buttonPresetNone.UseVisualStyleBackColor = true;
            this.buttonPresetNone.Click += new System.EventHandler(this.buttonPresetNone_Click);
            // 
            // buttonPresetInside
            // 
            this.buttonPresetInside.Image = ((System.Drawing.Image)(OlapControls.Properties.Resources.PresetBordersIndide));
            this.buttonPresetInside.Location = new System.Drawing.Point(99, 27);
            this.buttonPresetInside.Name = "buttonPresetInside";
            this.buttonPresetInside.Size = new System.Drawing.Size(36, 36);
            this.buttonPresetInside.TabIndex = 2;
            this.buttonPresetInside.UseVisualStyleBackColor = true;
            this.buttonPresetInside.Click += new System.EventHandler(this.buttonPresetInside_Click);
            // 
            // listBoxLineType
            // 
            this.listBoxLineType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxLineType.ColumnWidth = 65;
            this.listBoxLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxLineType.FormattingEnabled = true;
            this.listBoxLineType.ItemHeight = 15;
            this.listBoxLineType.Location = new System.Drawing.Point(10, 201);
            this.listBoxLineType.MultiColumn = true;
            this.listBoxLineType.Name = "listBoxLineType";
            this.listBoxLineType.Size = new System.Drawing.Size(130, 75);
            this.listBoxLineType.TabIndex = 10;
            this.listBoxLineType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxLineType_DrawItem);
            this.listBoxLineType.Click += new System.EventHandler(this.listBoxLineType_Click);
            // 
            // buttonPresetOutline
            // 
            this.buttonPresetOutline.Image = global::OlapControls.Properties.Resources.PresetBordersOutline;
            this.buttonPresetOutline.Location = new System.Drawing.Point(55, 27);
            this.buttonPresetOutline.Name = "buttonPresetOutline";
            this.buttonPresetOutline.Size = new System.Drawing.Size(36, 36);
            this.buttonPresetOutline.TabIndex = 1;
            this.buttonPresetOutline.UseVisualStyleBackColor = true;
            this.buttonPresetOutline.Click += new System.EventHandler(this.buttonPresetOutline_Click);
            // 
            // pictureCheckBoxLeft
            // 
            this.pictureCheckBoxLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.pictureCheckBoxLeft.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureCheckBoxLeft.EventBound = false;
            this.pictureCheckBoxLeft.FlatAppearance.BorderSize = 0;
            this.pictureCheckBoxLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureCheckBoxLeft.FrameColor = System.Drawing.Color.Black;
            this.pictureCheckBoxLeft.FrameWidth = 1;
            this.pictureCheckBoxLeft.ID = ((ulong)(0ul));
            this.pictureCheckBoxLeft.Image = global::OlapControls.Properties.Resources.LeftBorder;
            this.pictureCheckBoxLeft.Location = new System.Drawing.Point(132, 283);
            this.pictureCheckBoxLeft.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pictureCheckBoxLeft.Name = "pictureCheckBoxLeft";
            this.pictureCheckBoxLeft.Size = new System.Drawing.Size(22, 22);
            this.pictureCheckBoxLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBoxLeft.TabIndex = 6;
            this.pictureCheckBoxLeft.UseVisualStyleBackColor = false;
            this.pictureCheckBoxLeft.Visible = false;
            this.pictureCheckBoxLeft.Click += new System.EventHandler(this.pictureCheckBox_Click);
            // 
            // pictureCheckBoxInsideVertical
            // 
            this.pictureCheckBoxInsideVertical.Appearance = System.Windows.Forms.Appearance.Button;
            this.pictureCheckBoxInsideVertical.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxInsideVertical.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureCheckBoxInsideVertical.EventBound = false;
            this.pictureCheckBoxInsideVertical.FlatAppearance.BorderSize = 0;
            this.pictureCheckBoxInsideVertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureCheckBoxInsideVertical.FrameColor = System.Drawing.Color.Black;
            this.pictureCheckBoxInsideVertical.FrameWidth = 1;
            this.pictureCheckBoxInsideVertical.ID = ((ulong)(0ul));
            this.pictureCheckBoxInsideVertical.Image = global::OlapControls.Properties.Resources.MiddleBorder;
            this.pictureCheckBoxInsideVertical.Location = new System.Drawing.Point(173, 283);
            this.pictureCheckBoxInsideVertical.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pictureCheckBoxInsideVertical.Name = "pictureCheckBoxInsideVertical";
            this.pictureCheckBoxInsideVertical.Size = new System.Drawing.Size(22, 22);
            this.pictureCheckBoxInsideVertical.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBoxInsideVertical.TabIndex = 7;
            this.pictureCheckBoxInsideVertical.UseVisualStyleBackColor = false;
            this.pictureCheckBoxInsideVertical.Visible = false;
            this.pictureCheckBoxInsideVertical.Click += new System.EventHandler(this.pictureCheckBox_Click);
            // 
            // pictureCheckBoxRight
            // 
            this.pictureCheckBoxRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.pictureCheckBoxRight.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureCheckBoxRight.EventBound = false;
            this.pictureCheckBoxRight.FlatAppearance.BorderSize = 0;
            this.pictureCheckBoxRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureCheckBoxRight.FrameColor = System.Drawing.Color.Black;
            this.pictureCheckBoxRight.FrameWidth = 1;
            this.pictureCheckBoxRight.ID = ((ulong)(0ul));
            this.pictureCheckBoxRight.Image = global::OlapControls.Properties.Resources.RightBorder;
            this.pictureCheckBoxRight.Location = new System.Drawing.Point(214, 283);
            this.pictureCheckBoxRight.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pictureCheckBoxRight.Name = "pictureCheckBoxRight";
            this.pictureCheckBoxRight.Size = new System.Drawing.Size(22, 22);
            this.pictureCheckBoxRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBoxRight.TabIndex = 8;
            this.pictureCheckBoxRight.UseVisualStyleBackColor = false;
            this.pictureCheckBoxRight.Visible = false;
            this.pictureCheckBoxRight.Click += new System.EventHandler(this.pictureCheckBox_Click);
            // 
            // pictureCheckBoxBottom
            // 
            this.pictureCheckBoxBottom.Appearance = System.Windows.Forms.Appearance.Button;
            this.pictureCheckBoxBottom.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxBottom.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureCheckBoxBottom.EventBound = false;
            this.pictureCheckBoxBottom.FlatAppearance.BorderSize = 0;
            this.pictureCheckBoxBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureCheckBoxBottom.FrameColor = System.Drawing.Color.Black;
            this.pictureCheckBoxBottom.FrameWidth = 1;
            this.pictureCheckBoxBottom.ID = ((ulong)(0ul));
            this.pictureCheckBoxBottom.Image = global::OlapControls.Properties.Resources.BottomBorder;
            this.pictureCheckBoxBottom.Location = new System.Drawing.Point(105, 257);
            this.pictureCheckBoxBottom.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pictureCheckBoxBottom.Name = "pictureCheckBoxBottom";
            this.pictureCheckBoxBottom.Size = new System.Drawing.Size(22, 22);
            this.pictureCheckBoxBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBoxBottom.TabIndex = 5;
            this.pictureCheckBoxBottom.UseVisualStyleBackColor = false;
            this.pictureCheckBoxBottom.Visible = false;
            this.pictureCheckBoxBottom.Click += new System.EventHandler(this.pictureCheckBox_Click);
            // 
            // pictureCheckBoxInsideHorizontal
            // 
            this.pictureCheckBoxInsideHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
            this.pictureCheckBoxInsideHorizontal.BackColor = System.Drawing.Color.White;
            pictureCheckBoxInsideHorizontal.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureCheckBoxInsideHorizontal.EventBound = false;
            this.pictureCheckBoxInsideHorizontal.FlatAppearance.BorderSize = 0;
            this.pictureCheckBoxInsideHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureCheckBoxInsideHorizontal.FrameColor = System.Drawing.Color.Black;
            this.pictureCheckBoxInsideHorizontal.FrameWidth = 1;
            this.pictureCheckBoxInsideHorizontal.ID = ((ulong)(0ul));
            this.pictureCheckBoxInsideHorizontal.Image = global::OlapControls.Properties.Resources.CenterBorder;
            this.pictureCheckBoxInsideHorizontal.Location = new System.Drawing.Point(105, 230);
            this.pictureCheckBoxInsideHorizontal.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pictureCheckBoxInsideHorizontal.Name = "pictureCheckBoxInsideHorizontal";
            this.pictureCheckBoxInsideHorizontal.Size = new System.Drawing.Size(22, 22);
            this.pictureCheckBoxInsideHorizontal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBoxInsideHorizontal.TabIndex = 4;
            this.pictureCheckBoxInsideHorizontal.UseVisualStyleBackColor = false;
            this.pictureCheckBoxInsideHorizontal.Visible = false;
            this.pictureCheckBoxInsideHorizontal.Click += new System.EventHandler(this.pictureCheckBox_Click);
            // 
            // pictureCheckBoxTop
            // 
            this.pictureCheckBoxTop.Appearance = System.Windows.Forms.Appearance.Button;
            this.pictureCheckBoxTop.BackColor = System.Drawing.Color.White;
            this.pictureCheckBoxTop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureCheckBoxTop.EventBound = false;
            this.pictureCheckBoxTop.FlatAppearance.BorderSize = 0;
            this.pictureCheckBoxTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictureCheckBoxTop.FrameColor = System.Drawing.Color.Black;
            this.pictureCheckBoxTop.FrameWidth = 1;
            this.pictureCheckBoxTop.ID = ((ulong)(0ul));
            this.pictureCheckBoxTop.Image = global::OlapControls.Properties.Resources.TopBorder;
            this.pictureCheckBoxTop.Location = new System.Drawing.Point(105, 203);
            this.pictureCheckBoxTop.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pictureCheckBoxTop.Name = "pictureCheckBoxTop";
            this.pictureCheckBoxTop.Size = new System.Drawing.Size(22, 22);
            this.pictureCheckBoxTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureCheckBoxTop.TabIndex = 3;
            this.pictureCheckBoxTop.ThreeState = true;
            this.pictureCheckBoxTop.UseVisualStyleBackColor = false;
            this.pictureCheckBoxTop.Visible = false;
            this.pictureCheckBoxTop.Click += new System.EventHandler(this.pictureCheckBox_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(296, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(220, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(70, 24);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.Location = new System.Drawing.Point(6, 178);
            this.labelWithDivider3.Name = "labelWithDivider3";
            this.labelWithDivider3.Size = new System.Drawing.Size(133, 19);
            this.labelWithDivider3.TabIndex = 15;
            this.labelWithDivider3.Text = "Style";
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.Location = new System.Drawing.Point(6, 72);
            this.labelWithDivider2.Name = "labelWithDivider2";
            this.labelWithDivider2.Size = new System.Drawing.Size(132, 14);
            this.labelWithDivider2.TabIndex = 14;
            this.labelWithDivider2.Text = "Borders";
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.Location = new System.Drawing.Point(6, 6);
            this.labelWithDivider1.Name = "labelWithDivider1";
            this.labelWithDivider1.Size = new System.Drawing.Size(133, 15);
            this.labelWithDivider1.TabIndex = 13;
            this.labelWithDivider1.Text = "Preset";
            // 
            // colorPickerUICtl1
            // 
            this.colorPickerUICtl1.BackColor = System.Drawing.Color.White;
            this.colorPickerUICtl1.DefaultButtonText = "No Fill";
            this.colorPickerUICtl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.colorPickerUICtl1.ListItemsSelectedIndex = -1;
            this.colorPickerUICtl1.Location = new System.Drawing.Point(148, 4);
            this.colorPickerUICtl1.Margin = new System.Windows.Forms.Padding(4);
            this.colorPickerUICtl1.Name = "colorPickerUICtl1";
            this.colorPickerUICtl1.SelectedListItem = OlapControls.ColorPickerUICtl.ColorPickerListItemTypes.None;
            this.colorPickerUICtl1.Size = new System.Drawing.Size(218, 278);
            this.colorPickerUICtl1.TabIndex = 11;
            this.colorPickerUICtl1.ColorClick += new System.EventHandler<OlapControls.ColorPickerEventArgs>(this.colorPickerUICtl1_ColorClick);
            // 
            // borderFormatPreview1
            // 
            this.borderFormatPreview1.Location = new System.Drawing.Point(11, 90);
            this.borderFormatPreview1.Margin = new System.Windows.Forms.Padding(4);
            this.borderFormatPreview1.Name = "borderFormatPreview1";
            this.borderFormatPreview1.ShowInnerBordersHorizontal = true;
            this.borderFormatPreview1.ShowInnerBordersVertical = true;
            this.borderFormatPreview1.Size = new System.Drawing.Size(129, 81);
            this.borderFormatPreview1.TabIndex = 9;
            this.borderFormatPreview1.BorderPartClicked += new System.EventHandler<OlapControls.FormatBorderControl.BorderFormatEventArgs>(this.borderFormatPreview1_BorderPartClicked);
            // 
            // FormatBordersDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 311);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.colorPickerUICtl1);
            this.Controls.Add(this.borderFormatPreview1);
            this.Controls.Add(this.listBoxLineType);
            this.Controls.Add(this.buttonPresetInside);
            this.Controls.Add(this.buttonPresetOutline);
            this.Controls.Add(this.buttonPresetNone);
            this.Controls.Add(this.pictureCheckBoxLeft);
            this.Controls.Add(this.pictureCheckBoxInsideVertical);
            this.Controls.Add(this.pictureCheckBoxRight);
            this.Controls.Add(this.pictureCheckBoxBottom);
            this.Controls.Add(this.pictureCheckBoxInsideHorizontal);
            this.Controls.Add(this.pictureCheckBoxTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatBordersDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Format Borders";
            this.Load += new System.EventHandler(this.FormatBordersDialog_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormatBordersDialog_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormatBordersDialog_HelpRequested);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The box's Checked value after the click decides Set or NotSet. Tag gives the part, and
        /// the line type and color come from the current selections.
        /// </summary>
        private void pictureCheckBox_Click(object sender, EventArgs e)
        {
            PictureCheckBox2 pictureCheckBoxSender = (PictureCheckBox2)sender;

            SetType settype;
            if (pictureCheckBoxSender.Checked)
            {
                settype = SetType.Set;
            }
            else
            {
                settype = SetType.NotSet;
            }

            // Applies palette index 15 when no color has been recorded yet; the preset and
            // preview-click handlers use the same fallback.
            int colorIndex = _currentColorIndex;
            if (_currentColorIndex == -1)
            {
                colorIndex = 15;
            }

            SetBorderStyle((BorderPart)pictureCheckBoxSender.Tag, settype, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);

            borderFormatPreview1.Refresh();
        }

        /// <summary>
        /// Clears all six parts, but each entry still receives the current style and color, so the
        /// stored line data stays filled in.
        /// </summary>
        private void buttonPresetNone_Click(object sender, EventArgs e)
        {
            int colorIndex = _currentColorIndex;
            if (_currentColorIndex == -1)
            {
                colorIndex = 15;
            }
            for (int i = 0; i < _borderStyles.Length; i++)
            {
                SetBorderStyle((BorderPart)i, SetType.NotSet, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);
            }
            borderFormatPreview1.Refresh();
        }

        /// <summary>
        /// Sets only the four outer parts and leaves the inner parts as they are.
        /// </summary>
        private void buttonPresetOutline_Click(object sender, EventArgs e)
        {
            int colorIndex = _currentColorIndex;
            if (_currentColorIndex == -1)
            {
                colorIndex = 15;
            }
            SetBorderStyle(BorderPart.Top, SetType.Set, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);
            SetBorderStyle(BorderPart.Left, SetType.Set, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);
            SetBorderStyle(BorderPart.Bottom, SetType.Set, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);
            SetBorderStyle(BorderPart.Right, SetType.Set, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);

            borderFormatPreview1.Refresh();
        }

        /// <summary>
        /// Sets only the two inner parts and leaves the outer parts as they are.
        /// </summary>
        private void buttonPresetInside_Click(object sender, EventArgs e)
        {
            int colorIndex = _currentColorIndex;
            if (_currentColorIndex == -1)
            {
                colorIndex = 15;
            }
            SetBorderStyle(BorderPart.Vertical, SetType.Set, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);
            SetBorderStyle(BorderPart.Horizontal, SetType.Set, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);

            borderFormatPreview1.Refresh();
        }

        /// <summary>
        /// Owner-draws one list cell. The clip and translation let all drawing use item-local
        /// coordinates with (0,0) at the cell's top-left corner.
        /// </summary>
        private void listBoxLineType_DrawItem(object sender, DrawItemEventArgs e)
        {
            int margin = 1;
            Pen pen;
            e.Graphics.SetClip(e.Bounds);
            e.Graphics.TranslateTransform(e.Bounds.Left, e.Bounds.Top);

            e.Graphics.Clear(listBoxLineType.BackColor);
            switch (e.Index)
            {
                case 0:     // no line
                    // Centers the text: a 61-pixel cell with 28-pixel-wide text gives 30 - 14 =
                    // 16.
                    int pos = e.Bounds.Width / 2 - (int)e.Graphics.MeasureString("None", listBoxLineType.Font).Width / 2;
                    e.Graphics.DrawString("None", listBoxLineType.Font, System.Drawing.Brushes.Black, pos, 2);
                    break;
                default:
                    // The placeholder slot is left as the cleared background.
                    if(listBoxLineType.Items[e.Index] is string)
                        return;

                    this.DrawLine(e);
                    break;
            }

            // When the item has focus, a dotted rectangle is drawn 1 pixel inside the cell edges.
            if (((int)e.State & (int)DrawItemState.Focus) > 0)
            {
                pen = new Pen(Color.Black);
                pen.DashStyle = DashStyle.Dot;
                e.Graphics.DrawRectangle(pen, margin, margin, e.Bounds.Width - margin * 2, e.Bounds.Height - margin * 2);
                pen.Dispose();

            }

            e.Graphics.ResetTransform();
            e.Graphics.ResetClip();

        }

        /// <summary>
        /// Draws the entry's own catalog pen across the cell from x = 6 to width - 6, at half the
        /// cell height.
        /// </summary>
        private void DrawLine(DrawItemEventArgs e)
        {
            int margin = 3;
            Pen pen = ((BorderStyle)listBoxLineType.Items[e.Index]).Pen;

            // A double line is drawn as two strokes, one pixel above and one below the middle;
            // with a 15-pixel cell that puts them at y = 6 and y = 8.
            if (((BorderStyle)listBoxLineType.Items[e.Index]).LineStyle != XlLineStyle.xlDouble)
            {
                e.Graphics.DrawLine(pen, margin * 2,
                    e.Bounds.Height / 2,
                    e.Bounds.Width - 2 * margin,
                    e.Bounds.Height / 2);
            }
            else
            {

                e.Graphics.DrawLine(pen, margin * 2,
                    e.Bounds.Height / 2 - 1,
                    e.Bounds.Width - 2 * margin,
                    e.Bounds.Height / 2 - 1);


                e.Graphics.DrawLine(pen, margin * 2,
                    e.Bounds.Height / 2 + 1,
                    e.Bounds.Width - 2 * margin,
                    e.Bounds.Height / 2 + 1);
            }
        }

        /// <summary>
        /// Builds the 14 catalog entries. Each pen starts solid black at width 1, and every case
        /// sets its dash style and line style.
        /// </summary>
        private void InitPens()
        {
            // These locals carry over between iterations: a case that does not set the weight
            // keeps the previous one, so cases 0, 4, 5 and 6 end up thin.
            XlBorderWeight xlBorderWeigth = XlBorderWeight.xlThin;
            XlLineStyle xlBorderStyle = XlLineStyle.xlContinuous;

            _currentBorderStyle = new BorderStyle(SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin);
            _currentBorderStyle.Pen = new Pen(Color.Black);
            _currentBorderStyle.ColorIndex = -1;
            for (int i = 0; i < _defaultPenStyles.Length; i++)
            {
                Pen pen = new Pen(Color.Black);
                pen.Width = 1;

                switch (i)
                {
                    // Entry 0 uses an empty color and the no-line style; the list shows it as the
                    // text "None" instead of drawing it.
                    case 0: // None
                        pen.DashStyle = DashStyle.Solid;
                        pen.Color = Color.Empty;
                        xlBorderStyle = XlLineStyle.xlLineStyleNone;
                        break;
                    case 1:
                        pen.DashStyle = DashStyle.Dot;
                        xlBorderStyle = XlLineStyle.xlDot;
                        xlBorderWeigth = XlBorderWeight.xlHairline;
                        pen.Width = 1;
                        break;
                    case 2:
                        pen.DashStyle = DashStyle.Dash;
                        xlBorderStyle = XlLineStyle.xlDash;
                        xlBorderWeigth = XlBorderWeight.xlThin;
                        break;
                    case 3:
                        pen.DashStyle = DashStyle.Dot;
                        pen.DashPattern = new float[] { 2, 2 };
                        xlBorderStyle = XlLineStyle.xlDot;
                        xlBorderWeigth = XlBorderWeight.xlThin;
                        pen.Width = 1;
                        break;
                    case 4:
                        pen.DashStyle = DashStyle.DashDot;
                        xlBorderStyle = XlLineStyle.xlDashDot;
                        break;

                    case 5:
                        pen.DashStyle = DashStyle.Solid;
                        xlBorderStyle = XlLineStyle.xlDash;
                        break;

                    case 6:
                        pen.DashStyle = DashStyle.Solid;
                        xlBorderStyle = XlLineStyle.xlContinuous;
                        break;

                    case 7:
                        pen.DashStyle = DashStyle.DashDotDot;
                        xlBorderStyle = XlLineStyle.xlDashDotDot;
                        xlBorderWeigth = XlBorderWeight.xlMedium;
                        pen.Width = 2;
                        break;
                    case 8:
                        pen.DashStyle = DashStyle.DashDotDot;
                        xlBorderStyle = XlLineStyle.xlDashDotDot;
                        xlBorderWeigth = XlBorderWeight.xlMedium;
                        pen.Width = 2;
                        break;
                    case 9:
                        pen.DashStyle = DashStyle.DashDot;
                        xlBorderStyle = XlLineStyle.xlDashDot;
                        xlBorderWeigth = XlBorderWeight.xlMedium;
                        pen.Width = 2;
                        break;

                    case 10:
                        pen.DashStyle = DashStyle.Dash;
                        xlBorderStyle = XlLineStyle.xlDash;
                        xlBorderWeigth = XlBorderWeight.xlMedium;
                        pen.Width = 2;
                        break;

                    case 11:
                        pen.DashStyle = DashStyle.Solid;
                        xlBorderStyle = XlLineStyle.xlContinuous;
                        xlBorderWeigth = XlBorderWeight.xlMedium;
                        pen.Width = 2;
                        break;

                    case 12:
                        pen.DashStyle = DashStyle.Solid;
                        xlBorderStyle = XlLineStyle.xlContinuous;
                        xlBorderWeigth = XlBorderWeight.xlThick;
                        pen.Width = 3;
                        break;
                    case 13:
                        pen.DashStyle = DashStyle.Solid;
                        xlBorderStyle = XlLineStyle.xlDouble;
                        xlBorderWeigth = XlBorderWeight.xlThick;
                        pen.Width = 1;
                        break;

                }
                // Only Pen, Weight and LineStyle are filled, so each catalog entry keeps
                // ColorIndex 0 and IsSet NotSet from the zeroed array.
                _defaultPenStyles[i].Pen = pen;
                _defaultPenStyles[i].Weight = xlBorderWeigth;
                _defaultPenStyles[i].LineStyle = xlBorderStyle;
            }
        }

        /// <summary>
        /// Runs after the constructor, so properties set by the caller in between, such as
        /// ShowInnerBorders*, are applied here.
        /// </summary>
        private void FormatBordersDialog_Load(object sender, EventArgs e)
        {
            // The picker shows no selection, but new borders still get palette index 15.
            this.colorPickerUICtl1.SetSelectedColor(-1);
            _currentColorIndex = 15;
            SetPreview();
            borderFormatPreview1.Refresh();

            colorPickerUICtl1.DefaultButtonText = "Default";

            using (Graphics g = this.CreateGraphics())
            {
                // Scales the row height with screen DPI: 0.15625 × 96 = 15 pixels, and 0.15625 ×
                // 120 = 18.75, which rounds to 19.
                this.listBoxLineType.ItemHeight = (int)Math.Round(0.15625 * g.DpiX);
            }

            // Exactly five rows tall, so the ten items form two columns of five.
            listBoxLineType.ClientSize = new System.Drawing.Size(listBoxLineType.ClientSize.Width, 5 * listBoxLineType.ItemHeight);

            // Each column takes about half the list's width, so both columns are visible.
            this.listBoxLineType.ColumnWidth = listBoxLineType.Width / 2 - 4;
            this.listBoxLineType.Refresh();
            this.listBoxLineType.Top = colorPickerUICtl1.Bottom - listBoxLineType.Height; //move the listBox above the OK, Cancel buttons
            this.labelWithDivider3.Top = listBoxLineType.Top - labelWithDivider3.Height;

            ColorDefaults.SetControls(this);

            using (Graphics g = this.CreateGraphics())
            {
                if (g.DpiX >= 120)
                {
                    this.colorPickerUICtl1.Width = colorPickerUICtl1.Width - 5;
                }
            }

            // The Inside preset has nothing to act on when both inner parts are hidden.
            if (!showInnerBordersHorizontal && !showInnerBordersVertical)
            {
                buttonPresetInside.Enabled = false;
            }

            if (!showInnerBordersHorizontal)
            {
                pictureCheckBoxInsideHorizontal.Visible = false;
            }

            if (!showInnerBordersVertical)
            {
                pictureCheckBoxInsideVertical.Visible = false;
            }

        }

        /// <summary>
        /// Toggles the clicked part: Set becomes NotSet, while NotSet and Undefined become Set. The
        /// part's previous style is replaced by the current line type and color.
        /// </summary>
        private void borderFormatPreview1_BorderPartClicked(object sender, FormatBorderControl.BorderFormatEventArgs e)
        {
            BorderStyle borderStyle = _borderStyles[(int)e.BorderParet];

            SetType setType = SetType.Undefined;

            if (borderStyle.IsSet == SetType.Undefined)
            {
                setType = SetType.Set;
            }
            else if (borderStyle.IsSet == SetType.NotSet)
            {
                setType = SetType.Set;
            }
            else if (borderStyle.IsSet == SetType.Set)
            {
                setType = SetType.NotSet;

            }

            int colorIndex = _currentColorIndex;
            if (_currentColorIndex == -1)
            {
                colorIndex = 15;
            }

            SetBorderStyle(e.BorderParet, setType, _currentBorderStyle.LineStyle, _currentBorderStyle.Weight, colorIndex);
            borderFormatPreview1.Refresh();
        }

        /// <summary>
        /// A click on the blank slot, index 5, moves the selection to index 6. The chosen entry is
        /// copied into _currentBorderStyle and shares its Pen with the list item.
        /// </summary>
        private void listBoxLineType_Click(object sender, EventArgs e)
        {
            if (listBoxLineType.Items[listBoxLineType.SelectedIndex] is string)
            {
                listBoxLineType.SelectedIndex = listBoxLineType.SelectedIndex + 1;
            }

            _currentBorderStyle = (BorderStyle)listBoxLineType.Items[listBoxLineType.SelectedIndex];
        }

        /// <summary>
        /// Records the picked palette index; it affects only borders changed later, not parts
        /// already set.
        /// </summary>
        private void colorPickerUICtl1_ColorClick(object sender, ColorPickerEventArgs e)
        {
            _currentColorIndex = this.colorPickerUICtl1.SelectedColorIndex;
        }

        /// <summary>
        /// Callers distinguish OK from Cancel through DialogResult.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void FormatBordersDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CallHelp();
        }


        private void CallHelp()
        {
            string fileName = "TordeNixHelp.Chm";
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            FileInfo fi = new FileInfo(codeBase.Replace("file:///", string.Empty));
            string parentDir = fi.Directory.FullName;
            Help.ShowHelp(this, parentDir + "\\" + fileName, "Format Borders.htm");

        }

        private void FormatBordersDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CallHelp();
            // Marks the event handled, so the default help-button processing stops after the help
            // file is opened.
            e.Cancel = true;
        }

        /// <summary>
        /// Releases the designer component container before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

    }
}
