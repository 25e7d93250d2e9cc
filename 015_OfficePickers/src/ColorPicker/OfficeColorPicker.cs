/*
 * Renders a configurable grid of color swatches as a Windows Forms control and turns mouse input
 * into single-swatch, row or column selections. OnPaint is the layout engine: each paint computes
 * every swatch rectangle in 96-dpi units, applies row separators and stores the rectangles in
 * buttons_. The mouse handlers hit-test those rectangles after scaling the pointer back by the
 * same DPI factor, so hit testing only works after a first paint. Selection and hover live in
 * index fields shared by the mouse handlers, the selection getters and the paint code. Any change
 * to SelectedColor raises SelectedColorChanged and, in group mode, clears sibling pickers; the
 * control can also float in a popup form and let users replace a swatch through a color dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OfficePickers.Util;
using OlapControls;
using Gdi = System.Drawing.Imaging;

namespace OfficePickers.ColorPicker
{
	/// <summary>
	/// The control keeps swatch colors in colors_, their last painted rectangles in buttons_, and
	/// selection and hover as indices into those arrays; every public selection property is derived
	/// from these indices, so they must stay consistent with the current Rows and Columns.
	/// </summary>
	[ToolboxItem(true), Description("Provides color picker control that could be used in a model or non-model form."), DefaultProperty("Color"),
	ToolboxBitmap(typeof(OfficeColorPicker), "OfficeColorPicker"), DefaultEvent("SelectedColorChanged")]
	public class OfficeColorPicker : UserControl
	{
		/// <summary>
		/// DPI scale of the last paint, DpiX divided by 96. It starts at 1, so mouse coordinates
		/// pass through unchanged before the first paint, and TransFormPoint divides by it to bring
		/// pointer positions back into layout units.
		/// </summary>
		protected float testScaleFactor = 1.0F;
		public static readonly int PreferredHeight = 120;
		public static readonly int PreferredWidth = 146;
		#region private variables
		private Color selectedColor_ = System.Drawing.Color.Black;
		private Color selectionBorderColor_ = System.Drawing.Color.Black;
		private Color selectionFillColor_ = System.Drawing.Color.Transparent;
		private Color selectionAndHoverBorderColor_ = System.Drawing.Color.DarkBlue;
		private Color selectionAndHoverFillColor_ = System.Drawing.Color.Transparent;
		private Color hoverBorderColor_ = System.Drawing.Color.DarkGray;
		private Color hoverFillColor_ = System.Drawing.Color.Transparent;
		[Description("Marker Color when hovering over "), Category("Behavior")]
		private Color markerHoverColor_ = System.Drawing.Color.Black;
		private Color markerRowHoverColor_ = System.Drawing.Color.LightGray;
		private Color markerSelectionColor_ = System.Drawing.Color.Transparent;
		private Color disabledBorderColor_ = System.Drawing.Color.DarkGray;
		private Color disabledButtonColor_ = System.Drawing.Color.LightGray;
		private Color disabledButtonBorderColor_ = System.Drawing.Color.DarkGray;
		private Color disabledBackColor_ = System.Drawing.Color.LightGray;
		/// <summary>
		/// Outer margin before the picker area; the grid itself starts at LeftBorder plus
		/// PickerAreaPaddingLeft, 3 + 5 = 8 pixels with these defaults.
		/// </summary>
		private int leftBorder_ = 3;
		private int topBorder_ = 3;
		/// <summary>
		/// Full cell size; the drawn swatch is this size shrunk by ButtonPaddingX and
		/// ButtonPaddingY on each side, 25 - 2·3 = 19 pixels with the defaults.
		/// </summary>
		private Size buttonSize_ = new Size(25, 25);
		private int buttonPaddingX_ = 3;
		private int buttonPaddingY_ = 3;
		private int columnPadding_ = 0;
		private int rowPadding_ = 0;
		/// <summary>
		/// Assigning columns_ or rows_ directly would leave colors_ and buttons_ sized for the old
		/// grid; the Columns and Rows setters reallocate both.
		/// </summary>
		private int columns_ = 8;
		private int rows_ = 8;
		private int rowSeparatorPaddingLeft_ = 5;
		private int rowSeparatorPaddingRight_ = 5;
		private int pickerAreaPaddingRight_ = 5;
		private int pickerAreaPaddingLeft_ = 5;
		private int pickerAreaPaddingBottom_ = 5;
		private int pickerAreaPaddingTop_ = 5;
		private Color pickerAreaColor_ = System.Drawing.Color.White;
		/// <summary>
		/// Index of the swatch under the pointer, or -1. In Row mode it holds the first swatch
		/// index of the hovered row instead of the swatch itself.
		/// </summary>
		private int _currentHotTrack = -1;
		/// <summary>
		/// Index of the selected swatch, or -1. In Row mode CheckMouseClick stores the first index
		/// of the clicked row here, e.g. 16 for the third row of an 8-column grid.
		/// </summary>
		protected int _currentSelected = -1;
		/// <summary>
		/// First swatch index of a row chosen through its marker in SingleOrRow mode, or -1. It is
		/// cleared whenever a single swatch is clicked, and a value here suppresses the per-swatch
		/// selection highlight in OnPaint.
		/// </summary>
		protected int _currentRowSelected = -1;
		/// <summary>
		/// First swatch index of the row whose marker is hovered, or -1; OnPaint divides it by the
		/// column count to get the row number.
		/// </summary>
		protected int _currentRowHotTrack = -1;
		private int rowMarkerWidth_ = 5;
		private int rowMarkerHeight_ = 8;
		private Color rowMarkerBackColor_ = System.Drawing.Color.Gray;
		private int rowMarkerPaddingColorButtons_ = 6;
		/// <summary>
		/// Read by CalculatedSize, which adds every separator's padding to the height, and by
		/// OnPaint, which matches position_ against row numbers; callers edit it through
		/// RowSeparators().
		/// </summary>
		protected List<Separator> rowSeparators_ = new List<Separator>();
		private SelectionModeType selectionMode_;
		private ButtonModeType buttonMode_;
		private bool groupSelectionMode_;
		private bool allowModifyColorContextMenu_;
		/// <summary>
		/// Popup created by Show. A swatch click hides it and drops the reference, so each Show
		/// builds a new one.
		/// </summary>
		private ContextMenuForm _contextForm;
		/// <summary>
		/// Set only by Show(Control, Point); OpenMoreColorsDialog raises this control's form after
		/// its dialog closes.
		/// </summary>
		private Control _parentControl;
		private PickerColor[] colors_;
		/// <summary>
		/// Hit-test rectangles written by OnPaint, one per swatch plus one extra slot. They are
		/// empty until the control has been painted, so no click or hover can match before then.
		/// </summary>
		private Rectangle[] buttons_;
		private RowSelectionStyleType rowSelectionStyle_;
		private int rowMarkerPaddingBorder_;
		/// <summary>
		/// Owns the tooltip, so Dispose releases it together with the container.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip colorToolTip;
		private System.Windows.Forms.ColorDialog colorDialog;
		#endregion

		#region Event members
		[Description("Occurs when the value of the Color property changes."), Category("Behavior")]
		public event EventHandler SelectedColorChanged;
		[Category("Behavior"), Description("Occurs when a Color is double clicked.")]
		public event System.Windows.Forms.MouseEventHandler ColorClick;
		[Description("Occurs before the modify-color dialog will be called."), Category("Behavior")]
		public event EventHandler BeforeModifycolorDialogShow;
		[Category("Behavior"), Description("Occurs after the modify-color dialog was  called.")]
		public event EventHandler AfterModifycolorDialogShow;
		[Category("Behavior"), Description("Occurs when a Color is double clicked.")]
		public event EventHandler ColorDoubleClick;
		#endregion

		#region public properties
		[Description("The color selected in the picker"), DefaultValue(typeof(System.Drawing.Color), "System.Drawing.Color.Black"), Category("Data")]
		public System.Drawing.Color SelectedColor
		{
			get { return this.selectedColor_; }
			// The setter raises the change notification on every assignment, even when the value
			// is unchanged, and does not move SelectedIndex to a matching swatch.
			set
			{
				this.selectedColor_ = value;
				this.OnSelectedColorChanged(EventArgs.Empty);
			}
		}

		[Description("The zero-based index of the color selected in the dialog rows..columns"), Category("Data"), DefaultValue(-1)]
		public int SelectedIndex
		{
			get { return this._currentSelected; }
			set
			{
				// Accepts -1 through colors_.Length - 1 and silently ignores anything else. -1
				// clears the index but leaves SelectedColor as it was, while a valid index also
				// copies that swatch's color into SelectedColor and so raises
				// SelectedColorChanged.
				if (value >= -1 && value < this.colors_.Length)
				{
					this._currentSelected = value;
					if (value > -1)
						this.SelectedColor = this.colors_[this._currentSelected].Color;
				}
			}
		}

		[Description("Border Color of the current selection "), Category("Behavior")]
		public Color SelectionBorderColor
		{
			get { return selectionBorderColor_; }
			set { selectionBorderColor_ = value; }
		}

		[Category("Behavior"), Description("Fill color of the current selection  ")]
		public Color SelectionFillColor
		{
			get { return selectionFillColor_; }
			set { selectionFillColor_ = value; }
		}

		[Description("Border Color of the current selection when hovering over   "), Category("Behavior")]
		public Color SelectionAndHoverBorderColor
		{
			get { return selectionAndHoverBorderColor_; }
			set { selectionAndHoverBorderColor_ = value; }
		}

		[Description("Fill Color of the current selection when hovering over   "), Category("Behavior")]
		public Color SelectionAndHoverFillColor
		{
			get { return selectionAndHoverFillColor_; }
			set { selectionAndHoverFillColor_ = value; }
		}

		[Description("Border Color when hovering over "), Category("Behavior")]
		public Color HoverBorderColor
		{
			get { return hoverBorderColor_; }
			set { hoverBorderColor_ = value; }
		}

		[Description("Fill Color when hovering over "), Category("Behavior")]
		public Color HoverFillColor
		{
			get { return hoverFillColor_; }
			set { hoverFillColor_ = value; }
		}

		[Description(" hover color of the (row) marker "), Category("Behavior")]
		public Color MarkerHoverColor
		{
			get { return this.markerHoverColor_; }
			set { this.markerHoverColor_ = value; }
		}

		[Description("Marker Color when hovering over in Row mode "), Category("Behavior")]
		public Color MarkerRowHoverColor
		{
			get { return this.markerRowHoverColor_; }
			set { this.markerRowHoverColor_ = value; }
		}

		[Description("Marker Selection  Color"), Category("Behavior")]
		public Color MarkerSelectionColor
		{
			get { return this.markerSelectionColor_; }
			set { this.markerSelectionColor_ = value; }
		}

		[Description("Border Color of disabled color buttons"), Category("Behavior")]
		public Color DisabledBorderColor
		{
			get { return disabledBorderColor_; }
			set { disabledBorderColor_ = value; }
		}

		[Description("Color of disabled color buttons"), Category("Behavior")]
		public Color DisabledButtonColor
		{
			get { return disabledButtonColor_; }
			set { disabledButtonColor_ = value; }
		}

		[Description("Not in use"), Category("Behavior")]
		public Color DisabledButtonBorderColor
		{
			get { return disabledButtonBorderColor_; }
			set { disabledButtonBorderColor_ = value; }
		}

		[Description("Not in use"), Category("Behavior")]
		public Color DisabledBackColor
		{
			get { return disabledBackColor_; }
			set { disabledBackColor_ = value; }
		}
		#endregion

		#region public properties with lazy-layout i.e. where the prop-setter triggers recalculation of positions
		public int LeftBorder
		{
			// A change takes effect at the next paint, when OnPaint recomputes every swatch
			// rectangle; nothing here repaints.
			get { int output = leftBorder_; return output; }
			set { leftBorder_ = value; }
		}

		/// <summary>
		/// Left edge of the first swatch column: the outer border plus the picker-area padding.
		/// </summary>
		private int GetLeftBorder()
		{
			return this.LeftBorder + this.PickerAreaPaddingLeft;
		}

		private int GetTopBorder()
		{
			return this.TopBorder + this.PickerAreaPaddingTop;
		}

		public int TopBorder
		{
			get { return topBorder_; }
			set { topBorder_ = value; }
		}

		public int SelectedExcelIndex
		{
			get
			{
				// Maps the selected grid position through ColorPalettes.ExcelColorMap; -1 when
				// nothing is selected or the position lies beyond the map.
				if (this._currentSelected > -1 && this._currentSelected < ColorPalettes.ExcelColorMap.Length)
				{
					return ColorPalettes.ExcelColorMap[this._currentSelected];
				}
				else
					return -1;
			}
			set
			{
				// Searches for the first grid position whose map entry equals value, bounded by
				// both the grid size and the map length; if none matches, the selection is left
				// untouched.
				for (int i = 0; i < this.Rows * this.Columns && i < ColorPalettes.ExcelColorMap.Length; i++)
				{
					if (value == ColorPalettes.ExcelColorMap[i])
					{
						this._currentSelected = i;
						// A matched value of -1 or less still moves the selection index, but the
						// loop stops without copying a color or raising SelectedColorChanged.
						if(value <= -1) break;
						this.SelectedColor = this.colors_[this._currentSelected].Color;
						return;
					}
				}
			}
		}

		[Browsable(false)]
		public string ColorName
		{
			get
			{
				// Falls back to "Custom" when nothing is selected or the index is past the name
				// table. The name is looked up by grid position, so it does not follow colors
				// changed through SetColor.
				String colorName = "Custom";
				if (this._currentSelected > -1 && this._currentSelected < CustomColors.SelectableColorsNames.Length)
				{
					colorName = CustomColors.SelectableColorsNames[this._currentSelected];
				}
				return colorName;
			}
		}

		[Description("The size of each displayed color-button"), Category("Appearance")]
		public Size ButtonSize
		{
			get { return this.buttonSize_; }
			set { this.buttonSize_ = value; }
		}

		[Description("Vertical padding between the border and the drawn color rectangle of each color button."), Category("Appearance")]
		public int ButtonPaddingX
		{
			get { return this.buttonPaddingX_; }
			set
			{
				// Padding is accepted only while it leaves a positive swatch width. With a
				// 25-pixel button the limit is 25 / 2 - 1 = 11, so 10 is the largest value taken,
				// and larger values are dropped without error. Set ButtonSize first, because the
				// check uses the current size.
				if (value < this.buttonSize_.Width / 2 - 1)
					this.buttonPaddingX_ = value;
			}
		}

		[Description("Horizontal padding between the border and the drawn color rectangle of each color button."), Category("Appearance")]
		public int ButtonPaddingY
		{
			get { return this.buttonPaddingY_; }
			set
			{
				// Same rule against the button height; out-of-range values are ignored.
				if (value < this.buttonSize_.Height / 2 - 1)
					this.buttonPaddingY_ = value;
			}
		}

		[Description("Padding between each column"), Category("Appearance")]
		public int ColumnsPadding
		{
			get { return this.columnPadding_; }
			set { this.columnPadding_ = value; }
		}

		[Description("Padding between each row"), Category("Appearance")]
		public int RowPadding
		{
			get { return this.rowPadding_; }
			set { this.rowPadding_ = value; }
		}

		[Description("Number of columns of color buttons"), Category("Data")]
		public int Columns
		{
			get { return this.columns_; }
			// Reallocates colors_ and buttons_ and refills every swatch with the default color, so
			// any colors, names or palette set earlier are lost; the selection indices are not
			// reset.
			set { this.columns_ = value; this.SetDimensions(); }
		}

		[Description("Number of rows of color buttons"), Category("Data")]
		public int Rows
		{
			get { return this.rows_; }
			set { this.rows_ = value; this.SetDimensions(); }
		}

		public virtual Size CalculatedSize
		{
			get
			{
				Size size = new Size();
				// Width is the left grid edge plus one cell and one column gap per column, plus
				// marker space for each side that shows a marker. With the defaults this is 8 +
				// 8·0 + 8·25 = 208, and MarkerLeft or MarkerRight adds 5 + 0 + 6 = 11 for a total
				// of 219.
				size.Width = this.GetLeftBorder() + this.columns_ * this.columnPadding_ + this.columns_ * this.buttonSize_.Width;
				if (this.rowSelectionStyle_ == RowSelectionStyleType.MarkerLeft)
					size.Width += this.rowMarkerWidth_ + this.rowMarkerPaddingBorder_ + this.rowMarkerPaddingColorButtons_;
				if (this.rowSelectionStyle_ == RowSelectionStyleType.MarkerRight)
					size.Width += this.rowMarkerWidth_ + this.rowMarkerPaddingBorder_ + this.rowMarkerPaddingColorButtons_;
				if (this.rowSelectionStyle_ == RowSelectionStyleType.MarkerBoth)
					size.Width += (this.rowMarkerWidth_ + this.rowMarkerPaddingBorder_ + this.rowMarkerPaddingColorButtons_) * 2;
				// Height adds every separator's padding but not PickerAreaPaddingBottom. The
				// defaults give 8 + 8·0 + 8·25 = 208, and a separator with padding 10 makes it
				// 218.
				size.Height = this.GetTopBorder() +
				   this.rows_ * this.rowPadding_ + this.rows_ * this.buttonSize_.Height;

				foreach (Separator s in rowSeparators_)
				{
					size.Height += s.padding_;
				}
				return size;
			}
		}
		#endregion

		#region  Properties that influence drawing and hence need a call to this.Refresh() in the prop-setter
		[Description("Selection mode : Single, Row, SingleOrRow"), Category("Behavior")]
		public SelectionModeType SelectionMode
		{
			get { return this.selectionMode_; }
			// Unlike ButtonMode, changing the mode does not repaint; the new highlight style
			// appears at the next paint.
			set { this.selectionMode_ = value; }
		}

		[Description("Button mode : Rectangle or Ellipse"), Category("Appearance")]
		public ButtonModeType ButtonMode
		{
			get { return this.buttonMode_; }
			set { this.buttonMode_ = value; this.Refresh(); }
		}
		#endregion

		#region properties that return info about current selection
		[Description("Column position of Selection, readonly"), Category("Data")]
		public int Column
		{
			get
			{
				// Column and Row split the flat index by the column count: index 19 in an 8-column
				// grid is column 19 % 8 = 3 and row 19 / 8 = 2.
				if (this._currentSelected > -1)
					return this._currentSelected % this.columns_;
				else
					return -1;
			}
		}

		[Description("Row position of Selection, readonly"), Category("Data")]
		public int Row
		{
			get
			{
				// A swatch selection wins over a marker-selected row, which is used only when no
				// swatch is selected.
				if (this._currentSelected > -1)
					return this._currentSelected / this.columns_;
				else if (this._currentRowSelected > -1)
					return this._currentRowSelected / this.columns_;
				else
					return -1;
			}
		}

		public Color[] SelectedColors
		{
			get
			{
				// Returns null when neither a swatch nor a row is selected. The branches are
				// tested in order: Single always returns one color, SingleOrRow returns one when a
				// swatch is selected, and any marker-selected row returns the whole row, even in
				// Column mode.
				if (this._currentSelected < 0 && this._currentRowSelected < 0)
					return null;
				if (this.selectionMode_ == SelectionModeType.Single)
				{
					Color[] colors = new Color[1];
					colors[0] = this.colors_[this._currentSelected].Color;
					return colors;
				}
				else if (this.selectionMode_ == SelectionModeType.SingleOrRow && this._currentSelected > -1)
				{
					Color[] colors = new Color[1];
					colors[0] = this.colors_[this._currentSelected].Color;
					return colors;
				}
				else if (this.selectionMode_ == SelectionModeType.Row || this._currentRowSelected > -1)
				{
					// The row comes from Row, so Columns colors are taken starting at Row·Columns;
					// in an 8-column grid with Row 2 that is indices 16 through 23.
					Color[] colors = new Color[this.columns_];
					for (int i = 0; i < this.columns_; i++)
					{
						colors[i] = this.colors_[this.Row * this.columns_ + i].Color;
					}
					return colors;
				}
				else if (this.selectionMode_ == SelectionModeType.Column)
				{
					// Column mode returns Rows colors, stepping by the column count; column 3 of
					// an 8 × 8 grid gives indices 3, 11, ..., 59.
					Color[] colors = new Color[this.rows_];
					for (int i = 0; i < this.rows_; i++)
					{
						colors[i] = this.colors_[i * this.columns_ + Column].Color;
					}
					return colors;
				}
				return null;
			}
		}

		public PickerColor[] SelectedCustomColors
		{
			get
			{
				// Mirrors SelectedColors but returns the PickerColor objects held in colors_, so
				// edits to them change the grid.
				if (this._currentSelected < 0 && this._currentRowSelected < 0)
					return null;
				if (this.selectionMode_ == SelectionModeType.Single)
				{
					PickerColor[] colors = new PickerColor[1];
					colors[0] = this.colors_[this._currentSelected];
					return colors;
				}
				else if (this.selectionMode_ == SelectionModeType.SingleOrRow && this._currentSelected > -1)
				{
					PickerColor[] colors = new PickerColor[1];
					colors[0] = this.colors_[this._currentSelected];
					return colors;
				}
				else if (this.selectionMode_ == SelectionModeType.Row || this._currentRowSelected > -1)
				{
					PickerColor[] colors = new PickerColor[this.columns_];
					for (int i = 0; i < this.columns_; i++)
					{
						colors[i] = this.colors_[this.Row * this.columns_ + i];
					}
					return colors;
				}
				else if (this.selectionMode_ == SelectionModeType.Column)
				{
					PickerColor[] colors = new PickerColor[this.rows_];
					for (int i = 0; i < this.rows_; i++)
					{
						colors[i] = this.colors_[i * this.columns_ + Column];
					}
					return colors;
				}
				return null;
			}
		}
		#endregion

		#region simple PUBLIC properties

		[Description("Left padding of row separators"), Category("Appearance")]
		public int RowSeparatorPaddingLeft
		{
			get { return this.rowSeparatorPaddingLeft_; }
			set { this.rowSeparatorPaddingLeft_ = value; }
		}

		[Description("Right padding of row separators"), Category("Appearance")]
		public int RowSeparatorPaddingRight
		{
			get { return this.rowSeparatorPaddingRight_; }
			set { this.rowSeparatorPaddingRight_ = value; }
		}

		public bool GroupSelectionMode
		{
			get
			{
				return groupSelectionMode_;
			}
			set { this.groupSelectionMode_ = value; }
		}

		[Description("right padding of picker area"), Category("Appearance")]
		public int PickerAreaPaddingRight
		{
			get { return this.pickerAreaPaddingRight_; }
			set { this.pickerAreaPaddingRight_ = value; }
		}

		[Description("left padding of picker area"), Category("Appearance")]
		public int PickerAreaPaddingLeft
		{
			get { return this.pickerAreaPaddingLeft_; }
			set { this.pickerAreaPaddingLeft_ = value; }
		}

		[Description("bottom padding of picker area"), Category("Appearance")]
		public int PickerAreaPaddingBottom
		{
			get { return this.pickerAreaPaddingBottom_; }
			set { this.pickerAreaPaddingBottom_ = value; }
		}

		[Description("top padding of picker area"), Category("Appearance")]
		public int PickerAreaPaddingTop
		{
			get { return this.pickerAreaPaddingTop_; }
			set { this.pickerAreaPaddingTop_ = value; }
		}

		[Description(" backcolor of  picker area"), Category("Appearance")]
		public Color PickerAreaColor
		{
			get { return this.pickerAreaColor_; }
			set { this.pickerAreaColor_ = value; }
		}

		[Description("right clicking a color button will open a popup menu where a color dialog can be opened to modify the color of the clicked color button."), Category("Behavior")]
		public bool AllowModifyColorContextMenu
		{
			get { return allowModifyColorContextMenu_; }
			set { allowModifyColorContextMenu_ = value; }
		}
		#endregion

		#region internal property getters/setters
		private Rectangle GetPickerAreaRect()
		{
			int width;
			if (RowSelectionStyle == RowSelectionStyleType.MarkerRight)
			{
				// The picker area runs from LeftBorder to PickerAreaPaddingRight past the last
				// column. With MarkerRight the marker space is subtracted, because OnPaint fills
				// that strip separately in RowMarkerBackColor.
				width = this.CalculatedSize.Width - this.GetLeftBorder() + this.PickerAreaPaddingRight + this.PickerAreaPaddingLeft - rowMarkerWidth_ - rowMarkerPaddingBorder_ - RowMarkerPaddingColorButtons;
			}
			else
			{
				width = this.CalculatedSize.Width - this.GetLeftBorder() + this.PickerAreaPaddingRight + this.PickerAreaPaddingLeft;
			}
			// GetLeftBorder minus PickerAreaPaddingLeft is LeftBorder, so the area starts at the
			// outer border. Without markers and with the defaults: width 208 - 8 + 5 + 5 = 210 and
			// height 208 - 8 + 5 = 205, giving (3, 3, 210, 205).
			return new Rectangle(this.GetLeftBorder() - this.PickerAreaPaddingLeft, this.GetTopBorder() - this.PickerAreaPaddingTop,
					width, this.CalculatedSize.Height - this.GetTopBorder() + this.PickerAreaPaddingBottom);
		}

		/// <summary>
		/// No range check: an index outside colors_ throws, unlike GetPickerColor, which returns
		/// null.
		/// </summary>
		public Color GetColor(int index)
		{
			return colors_[index].Color;
		}

		public int GetColorsCount()
		{
			return this.colors_.Length;
		}

		public int CurrentHotTrack
		{
			get { return _currentHotTrack; }
			set { _currentHotTrack = value; }
		}

		public RowSelectionStyleType RowSelectionStyle
		{
			get { return this.rowSelectionStyle_; }
			set { this.rowSelectionStyle_ = value; }
		}

		public int RowMarkerWidth
		{
			get { return this.rowMarkerWidth_; }
			set { this.rowMarkerWidth_ = value; }
		}

		public int RowMarkerHeight
		{
			get { return this.rowMarkerHeight_; }
			set { this.rowMarkerHeight_ = value; }
		}

		public Color RowMarkerBackColor
		{
			get { return this.rowMarkerBackColor_; }
			set { this.rowMarkerBackColor_ = value; }
		}

		public int RowMarkerPaddingColorButtons
		{
			get { return this.rowMarkerPaddingColorButtons_; }
			set { this.rowMarkerPaddingColorButtons_ = value; }
		}

		public int RowMarkerPaddingBorder
		{
			get { return this.rowMarkerPaddingBorder_; }
			set { this.rowMarkerPaddingBorder_ = value; }
		}

		/// <summary>
		/// Returns the live list, so adding or removing separators changes the layout at the next
		/// paint.
		/// </summary>
		public List<Separator> RowSeparators()
		{
			return this.rowSeparators_;
		}

		#endregion

		#region constructors: first has to be called by the others
		public OfficeColorPicker()
		{
			InitializeComponent();
			// Initialize colors

			SetDimensions();
			// Sets a static color shared by every picker, not just this instance.
			CustomColors.ButtonHoverDark = System.Drawing.Color.DarkGray;
			// User painting with all painting done in WM_PAINT and optimized double buffering lets
			// OnPaint redraw the whole grid on every mouse move without flicker; ResizeRedraw
			// repaints on every resize.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
		}

		private void SetDimensions()
		{
			// Sizes both arrays from the current grid. buttons_ gets one slot more than colors_,
			// and the hit-test loops walk all of it.
			this.colors_ = new PickerColor[this.columns_ * this.rows_];
			this.buttons_ = new Rectangle[this.columns_ * this.rows_ + 1];
			this.SetDefaultColors();
		}

		public OfficeColorPicker(Color startingColor)
			: this()
		{
			// Raises SelectedColorChanged during construction, before any handler can be attached;
			// SelectedIndex stays -1 even if the color is in the grid.
			this.SelectedColor = startingColor;
		}
		#endregion

		#region SHOW methods
		public void Show(Control parent, int left, int top)
		{
			this.Show(parent, new Point(left, top));
		}

		public void Show(int left, int top)
		{
			this.Show(new Point(left, top));
		}

		/// <summary>
		/// Each call builds a new ContextMenuForm hosting this control, 5 pixels taller than the
		/// calculated size. This overload passes the control itself as owner and does not record a
		/// parent.
		/// </summary>
		public void Show(Point startLocation)
		{
			this._contextForm = new ContextMenuForm();
			this._contextForm.SetContainingControl(this);
			this._contextForm.Height = this.CalculatedSize.Height + 5;
			this._contextForm.Show(this, startLocation, this.CalculatedSize.Width);
		}

		public void Show(Control parent, Point startLocation)
		{
			// Remembering the parent lets OpenMoreColorsDialog bring the parent's form forward
			// after its modal dialog; this overload also widens the popup by 5 pixels.
			this._parentControl = parent;
			this._contextForm = new ContextMenuForm();
			this._contextForm.SetContainingControl(this);
			this._contextForm.Height = this.CalculatedSize.Height + 5;
			this._contextForm.Show(parent, startLocation, this.CalculatedSize.Width + 5);
		}
		#endregion

		#region public event methods
		public void OnSelectedColorChanged(EventArgs e)
		{
			// In group mode every sibling picker in the same parent is deselected. Deselect raises
			// no event, so the siblings do not call back into this method.
			if (this.Parent != null && this.GroupSelectionMode)
			{
				for (int i = 0; i < this.Parent.Controls.Count; i++)
				{
					if (this.Parent.Controls[i] is OfficeColorPicker)
					{
						OfficeColorPicker o = (OfficeColorPicker)this.Parent.Controls[i];
						if (!this.Equals(o))
						{
							o.Deselect();
						}
					}
				}
			}
			// Repaints before notifying, so handlers run after the new highlight has been drawn.
			this.Refresh();
			if (this.SelectedColorChanged != null)
				SelectedColorChanged(this, e);
		}

		public void OnColorClick(MouseEventArgs e)
		{
			if (this.ColorClick != null)
				ColorClick(this, (MouseEventArgs)e);
		}

		public void OnBeforeModifyColorDialogShown(EventArgs e)
		{
			if (this.BeforeModifycolorDialogShow != null)
				BeforeModifycolorDialogShow(this, e);
		}

		public void OnAfterModifyColorDialogShown(EventArgs e)
		{
			if (this.AfterModifycolorDialogShow != null)
				AfterModifycolorDialogShow(this, e);
		}

		public void OnColorDoubleClick(EventArgs e)
		{
			// Handlers always receive EventArgs.Empty, whatever e was passed.
			if (this.ColorDoubleClick != null)
				ColorDoubleClick(this, EventArgs.Empty);
		}
		#endregion

		#region public methods
		public PickerColor GetPickerColor(int index)
		{
			// Returns null instead of throwing for an out-of-range index.
			if (index > -1 && index < this.colors_.Length)
				return colors_[index];
			else return null;
		}

		public PickerColor[] GetColors()
		{
			return this.colors_;
		}

		public void SetColor(int index, Color color, String name)
		{
			// Out-of-range indices are ignored. The PickerColor is changed in place and nothing
			// repaints, so call Refresh after a batch of changes.
			if (index > -1 && index < this.colors_.Length)
			{
				this.colors_[index].Color = color;
				this.colors_[index].ToolTip = name;
			}
		}

		/// <summary>
		/// Finds the swatch with the smallest Euclidean RGB distance to inputColor, ignoring alpha.
		/// The start value 500 exceeds the largest possible distance, √(3·255²) ≈ 441.7, so any
		/// non-empty grid yields a match; an empty grid returns Color.Empty.
		/// </summary>
		public Color SelectNearestColor(Color inputColor)
		{
			double r = System.Convert.ToDouble(inputColor.R);
			double g = System.Convert.ToDouble(inputColor.G);
			double b = System.Convert.ToDouble(inputColor.B);
			double d = 500;
			System.Drawing.Color selectedColor = System.Drawing.Color.Empty;
			for (int i = 0; i < this.colors_.Length; i++)
			{
				System.Drawing.Color color = this.colors_[i].Color;
				double r_ = Math.Pow(System.Convert.ToDouble(color.R) - r, 2);
				double g_ = Math.Pow(System.Convert.ToDouble(color.G) - g, 2);
				double b_ = Math.Pow(System.Convert.ToDouble(color.B) - b, 2);
				double d_ = Math.Sqrt(b_ + g_ + r_);
				// An exact match stops the scan; otherwise a strictly smaller distance is needed,
				// so ties keep the earlier swatch. For (250, 0, 0), a swatch (255, 0, 0) at
				// distance 5 beats (128, 0, 0) at distance 122.
				if (d_ == 0)
				{
					selectedColor = color;
					break;
				}
				else if (d_ < d)
				{
					d = d_;
					selectedColor = color;
				}
			}
			// Assigning SelectedColor raises SelectedColorChanged. SetColorSelection then moves
			// the index to the first swatch with an equal Color, and a second notification
			// follows, so handlers run twice per call.
			this.SelectedColor = selectedColor;
			this.SetColorSelection(selectedColor);
			this.OnSelectedColorChanged(EventArgs.Empty);
			return selectedColor;
		}

		public void SetColor(int index, Color color, String name, int excelIndex)
		{
			if (index > -1 && index < this.colors_.Length)
			{
				this.colors_[index].Color = color;
				this.colors_[index].ToolTip = name;
				this.colors_[index].ExcelIndex = excelIndex;
			}
		}

		public void SetColor(int row, int column, Color color, String name)
		{
			if (row >= 0 && column >= 0 && row < this.rows_ && column < this.columns_)
			{
				// Row and column map to the flat index row·Columns + column; row 2, column 3 in 8
				// columns is 19. Out-of-range positions are ignored.
				this.SetColor(row * this.columns_ + column, color, name);
			}
		}

		public Rectangle GetRowPositionRect(int row)
		{
			// Returns the painted rectangle of the row's first swatch; callers use only its Top
			// and Bottom. There is no range check, and the rectangle is empty before the first
			// paint.
			return this.buttons_[row * this.columns_];
		}

		public virtual void RefreshSize()
		{
			// Resizes the control to its calculated layout; the 356 × 239 design size from
			// InitializeComponent stays until this runs or the host resizes the control.
			this.Height = this.CalculatedSize.Height;
			this.Width = this.CalculatedSize.Width;
		}

		public void Deselect()
		{
			// Clears selection and row hover but leaves swatch hover, and raises no event;
			// OnSelectedColorChanged relies on that when clearing siblings.
			this._currentSelected = -1;
			this._currentRowSelected = -1;
			this._currentRowHotTrack = -1;
			this._currentRowHotTrack = -1;
			this.Refresh();
		}

		public void SetPalette(ColorPalettes.Palette palette)
		{
			// Copies only colors, by position, up to the shorter of the palette and the grid.
			// Names and tooltips stay, extra swatches keep their colors, and nothing repaints.
			ColorPalettes cp = new ColorPalettes();
			List<PickerColor> myPalette = cp.GetPalette(palette);
			for (int i = 0; i < myPalette.Count && i < this.colors_.GetLength(0); i++)
			{
				this.colors_[i].Color = myPalette[i].Color;
			}
		}
		#endregion

		#region private helpers
		private void SetDefaultColors()
		{
			Color defaultColor = Color.Aquamarine;
			for (int i = 0; i < this.colors_.Length; i++)
			{
				// Each slot gets its own PickerColor, so SetColor on one swatch does not change
				// another.
				this.colors_[i] = new PickerColor(defaultColor);
			}
		}

		private void SetColorSelection(System.Drawing.Color color)
		{
			for (int i = 0; i < this.colors_.Length; i++)
			{
				// Uses Color equality, which compares names and known-color state as well as ARGB,
				// so a named color and an ARGB color with the same channels do not match. If no
				// swatch matches, the index is left unchanged.
				if (object.Equals(colors_[i].Color, color))
				{
					this._currentSelected = i;
					this._currentHotTrack = -1;
					break;
				}
			}
			this.Refresh();
		}
		#endregion

		#region EVENT OVERRIDES
		protected System.Drawing.Point TransFormPoint(Point point)
		{
			// Converts device pixels from mouse events back into the 96-dpi layout units OnPaint
			// draws in. At 144 dpi the factor is 1.5, so (150, 75) becomes (100, 50); the integer
			// cast truncates toward zero.
			point.X = (int)(point.X * (1.0f / this.testScaleFactor));
			point.Y = (int)(point.Y * (1.0f / this.testScaleFactor));
			return point;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point point = TransFormPoint(e.Location);
			base.OnMouseMove(e);
			// Hover is recomputed from scratch on every move, and the control repaints at the end
			// of each move.
			this._currentRowHotTrack = -1;
			this._currentHotTrack = -1;

			Rectangle rect;
			for (int i = 0; i < this.buttons_.Length; i++)
			{
				// Both branches test the full cell; the tooltip follows the swatch under the
				// pointer.
				if (this.SelectionMode == SelectionModeType.SingleOrRow)
				{
					rect = new Rectangle(this.buttons_[i].Left, this.buttons_[i].Top,
												this.buttons_[i].Width, this.buttons_[i].Height);
				}
				else
					rect = this.buttons_[i];
				if (rect.Contains(point))
				{
					this._currentHotTrack = i;
					this.colorToolTip.SetToolTip(this, this.colors_[this._currentHotTrack].ToolTip);
					break;
				}
			}

			// Row markers are hit-tested only when no swatch is hovered. The pointer must lie
			// strictly between the row's top and bottom and inside a marker band. With the
			// defaults the right band is x between 208 and 208 + 5 + 6 + 0 = 219, and the left
			// band is x between 8 - 11 = -3 and 8.
			if (_currentHotTrack == -1 && this.selectionMode_ == SelectionModeType.SingleOrRow)
			{
				for (int i = 0; i < this.Rows; i++)
				{
					Rectangle rowRect = this.GetRowPositionRect(i);
					if (point.Y > rowRect.Top && point.Y < rowRect.Bottom)
					{
						if (this.RowSelectionStyle == RowSelectionStyleType.MarkerRight || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
						{
							if (point.X > this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) &&
								point.X < this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) + this.RowMarkerWidth
									  + this.RowMarkerPaddingColorButtons + this.RowMarkerPaddingBorder)
							{
								// Stores the first swatch index of the row, i·Columns, not the row
								// number.
								this._currentRowHotTrack = i * this.Columns;
								break;
							}
						}
						if (this.RowSelectionStyle == RowSelectionStyleType.MarkerLeft || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
						{
							if (point.X < this.GetLeftBorder() &&
								point.X > this.GetLeftBorder() - this.RowMarkerWidth
									  - this.RowMarkerPaddingBorder - this.RowMarkerPaddingColorButtons)
							{
								this._currentRowHotTrack = i * this.Columns;
								break;
							}
						}
					}
				}
			}
			// Row mode treats any pointer over a row, from the left marker to
			// CalculatedSize.Width, as hovering the whole row and stores the row's first index in
			// _currentHotTrack; the second loop adds marker hover on top.
			if (this.selectionMode_ == SelectionModeType.Row)
			{
				this._currentRowHotTrack = -1;
				for (int i = 0; i < this.Rows; i++)
				{
					Rectangle rowRect = this.GetRowPositionRect(i);
					if (point.Y > rowRect.Top && point.Y < rowRect.Bottom &&
											 point.X > this.GetLeftBorder() - this.RowMarkerPaddingColorButtons - this.RowMarkerWidth)
					{

						if (point.X < this.CalculatedSize.Width)
						{
							this._currentHotTrack = i * this.Columns;
							break;
						}
					}
				}
				for (int i = 0; i < this.Rows; i++)
				{
					Rectangle rowRect = this.GetRowPositionRect(i);
					if (point.Y > rowRect.Top && point.Y < rowRect.Bottom)
					{
						if (this.RowSelectionStyle == RowSelectionStyleType.MarkerRight || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
						{
							if (point.X > this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) &&
								point.X < this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) + this.RowMarkerWidth
									  + this.RowMarkerPaddingColorButtons + this.RowMarkerPaddingBorder)
							{
								this._currentRowHotTrack = i * this.Columns;
								break;
							}
						}
						if (this.RowSelectionStyle == RowSelectionStyleType.MarkerLeft || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
						{
							if (point.X < this.GetLeftBorder() &&
								point.X > this.GetLeftBorder() - this.RowMarkerWidth
									  - this.RowMarkerPaddingBorder - this.RowMarkerPaddingColorButtons)
							{
								this._currentRowHotTrack = i * this.Columns;
								break;
							}
						}
					}
				}
			}
			this.Refresh();
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// ColorDoubleClick is raised only when the double click lands on a swatch or row.
			bool goodClick = this.CheckMouseClick((MouseEventArgs)e, false);
			if (goodClick)
				this.OnColorDoubleClick(EventArgs.Empty);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			Point point = this.TransFormPoint(e.Location);
			// A left click always raises ColorClick, even when it misses every swatch.
			if (e.Button == MouseButtons.Left)
			{
				this.CheckMouseClick((MouseEventArgs)e, false);
				this.OnColorClick(e);
			}
			else
			{
				// Other buttons select without changing SelectedColor or raising
				// SelectedColorChanged, and raise ColorClick only on a hit.
				bool isClickInColors = this.CheckMouseClick((MouseEventArgs)e, true);

				if (isClickInColors)
				{
					// The Modify menu appears only for a right click on a single swatch with
					// AllowModifyColorContextMenu set; the second CheckMouseClick then applies the
					// selection with events.
					if (e.Button == MouseButtons.Right && this.AllowModifyColorContextMenu && this._currentSelected > -1)
					{
						ContextMenu menu = new ContextMenu();
						menu.MenuItems.Add("&Modify...");
						menu.MenuItems[0].Click += new System.EventHandler(this.ModifyColorMenu_Click);
						menu.Show(this, point);
						this.CheckMouseClick((MouseEventArgs)e, false);
					}
					this.OnColorClick(e);
				}
			}
		}

		private void ModifyColorMenu_Click(object sender, EventArgs e)
		{
			// Uses a fresh ColorDialog rather than the colorDialog field. The Before event is
			// raised before the dialog shows, and the After event is always raised after it,
			// whether the user confirmed or cancelled.
			ColorDialog dialog = new ColorDialog();
			OnBeforeModifyColorDialogShown(EventArgs.Empty);

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// On OK the swatch at the current selection takes the new color and an empty
				// tooltip, and SelectedColor follows. SelectedColorChanged then fires twice before
				// a synthetic ColorClick with MouseButtons.None at (1, 1).
				this.SetColor(this._currentSelected, dialog.Color, "");
				this.SelectedColor = dialog.Color;
				this.OnSelectedColorChanged(EventArgs.Empty);
				this.Refresh();
				this.OnColorClick(new MouseEventArgs(MouseButtons.None, 1, 1, 1, 0));
			}
			OnAfterModifyColorDialogShown(EventArgs.Empty);
		}

		/// <summary>
		/// Shared hit test for clicks. It updates the selection indices, sets SelectedColor unless
		/// noEvent is true, repaints, and returns whether a swatch or row was hit; noEvent also
		/// suppresses the row-change notifications.
		/// </summary>
		private bool CheckMouseClick(MouseEventArgs e, bool noEvent)
		{

			bool output = false;
			Point point = this.TransFormPoint(e.Location);
			Rectangle rect;
			// Only SingleOrRow clears the swatch selection up front, so a miss there falls through
			// to the row markers; in the other modes a miss leaves the previous selection.
			if (this.selectionMode_ == SelectionModeType.SingleOrRow)
				this._currentSelected = -1;
			for (int i = 0; i < this.buttons_.Length; i++)
			{
				if (this.SelectionMode == SelectionModeType.SingleOrRow)
				{
					// In SingleOrRow the clickable area is narrowed by ButtonPaddingX on each
					// side: a cell at x = 8 with width 25 and padding 3 accepts x from 11 through
					// 29.
					rect = new Rectangle(this.buttons_[i].Left + this.buttonPaddingX_, this.buttons_[i].Top,
												this.buttons_[i].Width - this.buttonPaddingX_ * 2, this.buttons_[i].Height);
				}
				else
					rect = this.buttons_[i];
				if (rect.Contains(point))
				{
					this._currentRowSelected = -1;
					this._currentSelected = i;
					if (!noEvent)
						this.SelectedColor = this.colors_[i].Color;
					this.colorToolTip.SetToolTip(this, this.colors_[i].ToolTip);
					// A swatch hit closes the popup opened by Show and drops the reference; a
					// row-marker hit leaves it open.
					if (this._contextForm != null)
						this._contextForm.Hide();
					this._contextForm = null;
					output = true;
					break;
				}

			}

			if (this._currentSelected == -1 && this.selectionMode_ == SelectionModeType.SingleOrRow)
			{
				for (int i = 0; i < this.Rows; i++)
				{
					Rectangle rowRect = this.GetRowPositionRect(i);
					if (point.Y > rowRect.Top && point.Y < rowRect.Bottom)
					{
						if (this.RowSelectionStyle == RowSelectionStyleType.MarkerRight || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
						{
							if (point.X > this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) &&
								point.X < this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) + this.RowMarkerWidth
									  + this.RowMarkerPaddingColorButtons + this.RowMarkerPaddingBorder)
							{
								this._currentRowSelected = i * this.Columns;
								if (!noEvent)
									this.OnSelectedColorChanged(EventArgs.Empty);
								output = true;
								break;
							}
						}
						if (this.RowSelectionStyle == RowSelectionStyleType.MarkerLeft || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
						{
							if (point.X < this.GetLeftBorder() &&
								point.X > this.GetLeftBorder() - this.RowMarkerWidth
									  - this.RowMarkerPaddingBorder - this.RowMarkerPaddingColorButtons)
							{
								this._currentRowSelected = i * this.Columns;
								if (!noEvent)
									this.OnSelectedColorChanged(EventArgs.Empty);
								output = true;
								break;
							}
						}
					}
				}
			}
			// In Row mode a swatch click first sets SelectedColor to that swatch, then this block
			// moves _currentSelected to the row's first index. As a result SelectedColor keeps the
			// clicked swatch's color while SelectedIndex points at the row start. The accepted x
			// range runs from the left marker to past the right marker.
			if (this.selectionMode_ == SelectionModeType.Row)
			{
				for (int i = 0; i < this.Rows; i++)
				{
					Rectangle rowRect = this.GetRowPositionRect(i);
					if (point.Y > rowRect.Top && point.Y < rowRect.Bottom)
					{
						if (point.Y > rowRect.Top && point.Y < rowRect.Bottom &&
							 point.X > this.GetLeftBorder() - this.RowMarkerPaddingColorButtons - this.RowMarkerWidth &&
							 point.X < this.GetLeftBorder() + (this.Columns * (this.buttonSize_.Width + this.ColumnsPadding) - this.ColumnsPadding) + this.RowMarkerWidth
								  + this.RowMarkerPaddingColorButtons + this.RowMarkerPaddingBorder)
						{
							this._currentSelected = i * this.Columns;
							if (!noEvent)
								this.OnSelectedColorChanged(EventArgs.Empty);
							output = true;
							break;
						}
					}
				}
			}
			this.Refresh();
			return output;
		}


		/// <summary>
		/// Seeds the shared colorDialog with SelectedColor and returns its Color whatever the
		/// dialog result. When the control is hosted in a ContextMenuForm, that form owns the
		/// dialog and stays Locked while the dialog is open.
		/// </summary>
		private System.Drawing.Color OpenMoreColorsDialog()
		{
			this.colorDialog.Color = this.SelectedColor;
			Form f = this.FindForm();
			ContextMenuForm floatingForm = f as ContextMenuForm;
			if (floatingForm != null)
			{
				floatingForm.Locked = true;
				this.colorDialog.ShowDialog(floatingForm);
				// Raises the form of the parent recorded by Show(Control, Point) once the dialog
				// closes.
				if (this._parentControl != null)
					this._parentControl.FindForm().BringToFront();
				floatingForm.Locked = false;
			}
			else
				this.colorDialog.ShowDialog(this);
			return this.colorDialog.Color;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the control clears both hover states so no highlight stays behind.
			this._currentHotTrack = -1;
			this._currentRowHotTrack = -1;
			this.Refresh();
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			using (Brush brush = new SolidBrush(BackColor))
			{
				// Fills only the invalidated clip, with BackColor or, while disabled,
				// DisabledBackColor.
				if (Enabled)
					pevent.Graphics.FillRectangle(brush, pevent.ClipRectangle);
				else
					pevent.Graphics.FillRectangle(new SolidBrush(this.DisabledBackColor), pevent.ClipRectangle);
			}
		}

		private void DrawRowBorder(int row, Graphics graphics, Brush brush)
		{
			// -1 means no row, so callers can pass an unset index.
			if (row < 0)
				return;
			// The band spans all columns without the trailing gap. With the defaults it is 8·(25 +
			// 0) - 0 = 200 pixels wide and one cell high, placed at the row's painted top.
			Rectangle rect = new Rectangle(this.GetLeftBorder(), this.GetRowPositionRect(row).Top,
															(this.buttonSize_.Width + this.columnPadding_) * this.columns_ - this.ColumnsPadding,
															this.buttonSize_.Height);
			if (this.buttonMode_ == ButtonModeType.Rectangle)
				graphics.FillRectangle(brush, rect);
			else
				graphics.FillRectangle(brush, rect);
		}

		private void DrawColumnBorder(int col, Graphics graphics, Brush brush)
		{
			// Negative columns are skipped; OnPaint passes -1 % Columns = -1 when nothing is
			// hovered.
			if (col < 0)
				return;
			// Column c starts at the left grid edge plus c cells and gaps, so with the defaults
			// column 2 begins at 8 + 2·25 = 58. Ellipse mode fills an ellipse over the band.
			Rectangle rect = new Rectangle(this.GetLeftBorder() + (this.buttonSize_.Width + this.columnPadding_) * col, this.GetTopBorder(),
															this.buttonSize_.Width,
															(this.buttonSize_.Height + this.rowPadding_) * this.rows_);
			if (this.buttonMode_ == ButtonModeType.Rectangle)
				graphics.FillRectangle(brush, rect);
			else
				graphics.FillEllipse(brush, rect);
		}

		private void DrawRowSelection(int row, Graphics graphics, Pen pen)
		{
			// Outlines the same band that DrawRowBorder fills; both button modes draw a rectangle.
			Rectangle rect = new Rectangle(this.GetLeftBorder(), this.GetRowPositionRect(row).Top,
														(this.buttonSize_.Width + this.columnPadding_) * this.columns_ - this.columnPadding_, this.buttonSize_.Height);

			if (this.buttonMode_ == ButtonModeType.Rectangle)
				graphics.DrawRectangle(pen, rect);
			else
				graphics.DrawRectangle(pen, rect);
		}

		private void DrawRowMarker(int row, Graphics graphics, Color color)
		{
			// The marker is centred on the row's inset swatch area: its top is the row top plus
			// ButtonPaddingY, and its height is the cell minus both paddings, 25 - 6 = 19 with the
			// defaults.
			Rectangle rect = new Rectangle(this.GetLeftBorder(), this.GetRowPositionRect(row).Top + this.ButtonPaddingY,
														(this.buttonSize_.Width + this.columnPadding_) * this.columns_ - this.columnPadding_, this.buttonSize_.Height - this.ButtonPaddingY * 2);

			if (this.RowSelectionStyle == RowSelectionStyleType.MarkerRight || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
			{
				// The right marker is a triangle with its point toward the grid at GetLeftBorder +
				// RowMarkerPaddingColorButtons + band width and its base RowMarkerWidth further
				// right, RowMarkerHeight tall. With the defaults the point is at 8 + 6 + 200 = 214
				// and the base at 219, spanning 8 pixels around the row middle.
				graphics.FillPolygon(new SolidBrush(color), new Point[] {
							  new Point(this.GetLeftBorder() + this.RowMarkerPaddingColorButtons + rect.Width,rect.Top+ rect.Height/2),
							  new Point(this.GetLeftBorder() + this.RowMarkerPaddingColorButtons + rect.Width + this.RowMarkerWidth, rect.Top+ rect.Height/2-this.RowMarkerHeight/2),
							  new Point(this.GetLeftBorder() + this.RowMarkerPaddingColorButtons + rect.Width + this.RowMarkerWidth, rect.Top+ rect.Height/2 + this.RowMarkerHeight/2),
							  new Point(this.GetLeftBorder() + this.RowMarkerPaddingColorButtons + rect.Width,rect.Top+ rect.Height/2)});
			}
			if (this.RowSelectionStyle == RowSelectionStyleType.MarkerLeft || this.RowSelectionStyle == RowSelectionStyleType.MarkerBoth)
			{
				// The left marker points toward the grid at GetLeftBorder -
				// RowMarkerPaddingColorButtons, and its base lies RowMarkerWidth further left,
				// spanning the full inset height rather than RowMarkerHeight.
				graphics.FillPolygon(new SolidBrush(color), new Point[] {
				new Point(this.GetLeftBorder() - this.RowMarkerPaddingColorButtons - this.RowMarkerWidth,rect.Top),
				new Point(this.GetLeftBorder() - this.RowMarkerPaddingColorButtons,rect.Top+rect.Height/2),
				new Point(this.GetLeftBorder() - this.RowMarkerPaddingColorButtons,rect.Top+rect.Height/2),
				new Point(this.GetLeftBorder() - this.RowMarkerPaddingColorButtons - this.RowMarkerWidth,rect.Bottom)});
			}
		}

		private void DrawColumnSelection(int col, Graphics graphics, Pen pen)
		{
			Rectangle rect = new Rectangle(this.GetLeftBorder() + (this.buttonSize_.Width + this.columnPadding_) * col, this.GetTopBorder(),
															this.buttonSize_.Width,
															(this.buttonSize_.Height + this.rowPadding_) * this.rows_);

			if (this.buttonMode_ == ButtonModeType.Rectangle)
				graphics.DrawRectangle(pen, rect);
			else
				graphics.DrawEllipse(pen, rect);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.ScaleTransform(1.0F, 1.0F);
			// All drawing is scaled by DpiX / 96, so layout values stay in 96-dpi units; 120 dpi
			// gives 1.25. The factor is kept for TransFormPoint, which ties mouse hit tests to the
			// last paint.
			this.testScaleFactor = e.Graphics.DpiX / 96;
			e.Graphics.ScaleTransform(this.testScaleFactor, this.testScaleFactor);
			// rowIndex counts the rows started so far. sumOfColorSeparatorHeights is the running y
			// offset of the current row below the top grid edge, with rows and separator gaps
			// included.
			int rowIndex = 0;
			int sumOfColorSeparatorHeights = 0;
			int x = 0;
			int rowCount = 0;
			bool firstPass = false;

			//background picker area
			e.Graphics.FillRectangle(new SolidBrush(this.PickerAreaColor), this.GetPickerAreaRect());
			// With MarkerRight the marker strip to the right of the picker area is filled in
			// RowMarkerBackColor, one pixel wider than the marker plus its border padding.
			if (this.SelectionMode == SelectionModeType.Row || this.SelectionMode == SelectionModeType.SingleOrRow)
			{
				if (this.RowSelectionStyle == RowSelectionStyleType.MarkerRight)
				{
					e.Graphics.FillRectangle(new SolidBrush(this.RowMarkerBackColor),
															new Rectangle(this.GetPickerAreaRect().Left + this.GetPickerAreaRect().Width,
																						this.GetPickerAreaRect().Top,
																						this.RowMarkerWidth + this.RowMarkerPaddingBorder + 1,
																						this.GetPickerAreaRect().Height));
				}
			}


			// Hover position as row and column; with nothing hovered the index is -1, which gives
			// column -1.
			int rowHotTrack = this._currentHotTrack / this.columns_;
			int colHotTrack = this._currentHotTrack % this.columns_;
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			// draw the hottrack rect

			if (this.Enabled)
			{
				// Fill passes run before the swatches so the bands sit underneath them; outlines
				// follow the swatch loop so they sit on top.
				if (this.selectionMode_ == SelectionModeType.Row)
				{
					// draw hot track row rectangle
					if (this._currentHotTrack > -1)
					{
						this.DrawRowBorder(rowHotTrack, e.Graphics, new System.Drawing.SolidBrush(this.HoverFillColor));
						this.DrawRowMarker(rowHotTrack, e.Graphics, this.MarkerRowHoverColor);
					}
					// draw selection rect
					if (rowHotTrack == this.Row && this._currentSelected != -1)
						this.DrawRowBorder(this.Row, e.Graphics, new System.Drawing.SolidBrush(this.SelectionAndHoverFillColor));
					else if (_currentSelected >= -1)
						this.DrawRowBorder(this.Row, e.Graphics, new System.Drawing.SolidBrush(this.SelectionFillColor));
					if (this._currentRowHotTrack > -1)
					{
						this.DrawRowMarker(rowHotTrack, e.Graphics, this.MarkerHoverColor);
					}
				}
				// SingleOrRow fills a marker-selected row only while no single swatch is selected,
				// and marks the row of a hovered swatch with MarkerRowHoverColor.
				if (this.selectionMode_ == SelectionModeType.SingleOrRow)
				{
					rowHotTrack = this._currentRowHotTrack / this.columns_;
					// draw hot track row rectangle
					if (this._currentRowHotTrack > -1)
					{
						this.DrawRowBorder(rowHotTrack, e.Graphics, new System.Drawing.SolidBrush(this.HoverFillColor));
						this.DrawRowMarker(rowHotTrack, e.Graphics, this.MarkerHoverColor);
					}
					// draw selection rect
					if (rowHotTrack == this.Row && this._currentSelected == -1)
						this.DrawRowBorder(this.Row, e.Graphics, new System.Drawing.SolidBrush(this.SelectionAndHoverFillColor));
					else if (this._currentSelected == -1)
						this.DrawRowBorder(this.Row, e.Graphics, new System.Drawing.SolidBrush(this.SelectionFillColor));

					if (this._currentHotTrack > -1)
					{
						this.DrawRowMarker(this._currentHotTrack / this.columns_, e.Graphics, this.MarkerRowHoverColor);
					}
				}
				if (this.selectionMode_ == SelectionModeType.Column)
				{
					if (this._currentHotTrack > -1)
						this.DrawColumnBorder(colHotTrack, e.Graphics, new System.Drawing.SolidBrush(this.HoverFillColor));
					if (colHotTrack == this.Column)
						this.DrawColumnBorder(this.Column, e.Graphics, new System.Drawing.SolidBrush(this.SelectionAndHoverFillColor));
					else
						this.DrawColumnBorder(this.Column, e.Graphics, new System.Drawing.SolidBrush(this.SelectionFillColor));
				}
			}
			int w = this.buttonSize_.Width;
			int h = this.buttonSize_.Height;
			// Lays out and paints every swatch row by row. x restarts at each row, and the row's y
			// is the top grid edge plus sumOfColorSeparatorHeights.
			for (int j = 0; j < this.colors_.Length; j++)
			{
				bool hotTrack = j == this._currentHotTrack;
				bool selected = j == this._currentSelected;
				if (_currentHotTrack == -1)
					hotTrack = false;
				// Per-swatch hover and selection highlights exist only in Single and SingleOrRow,
				// because Row and Column modes highlight through the bands instead. A
				// marker-selected row also hides the swatch selection.
				if (selectionMode_ != SelectionModeType.Single && selectionMode_ != SelectionModeType.SingleOrRow)
				{
					hotTrack = false;
					selected = false;
				}
				if (_currentRowSelected > -1)
					selected = false;
				e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
				// A new row begins at the first swatch and after every columns_ swatches. Each
				// later row moves down by one cell plus RowPadding, plus the padding of a
				// separator whose position_ equals the row number.
				if (rowCount == columns_ || !firstPass)
				{
					rowCount = 0;
					x = 0;
					int rowPosAdjust = 0;

					int extraRowHeight = 0;
					if (firstPass)
					{
						extraRowHeight = h;
						rowPosAdjust = h + rowPadding_;
					}
					else
					{
						rowPosAdjust = 0;
						extraRowHeight = 0;
					}
					int rowMarkerSpacing = 0;
					// Example with the defaults and one separator at position 1 with padding 10:
					// row 0 sits at y = 8 and row 1 at 8 + 25 + 0 + 10 = 43. If several separators
					// share a position, each is drawn but only the last one's padding offsets the
					// row.
					foreach (Separator nsep in rowSeparators_)
					{
						// test to see If ColorSeparator is for this row

						if (nsep.position_ == rowIndex)
						{
							rowMarkerSpacing = nsep.padding_;
							if (nsep.lineType_ == 1)
							{
								// Line type 1 draws a line midway through the gap above the row.
								// In the example this is 8 + 0 + 25 + (0 + 10) / 2 = 38, drawn at
								// 39, between row 0's bottom at 33 and row 1's top at 43. Other
								// line types only reserve space.
								int ypos = this.GetTopBorder() + sumOfColorSeparatorHeights + extraRowHeight + (rowPadding_ + rowMarkerSpacing) / 2;
								// For a separator above the first row the band is filled with
								// BackColor instead of drawing a line.
								if (!firstPass)
								{
									e.Graphics.FillRectangle(new SolidBrush(this.BackColor),
										this.RowSeparatorPaddingLeft, this.TopBorder - 1,
										this.CalculatedSize.Width - this.RowSeparatorPaddingRight - this.RowSeparatorPaddingLeft,
										 (int)(rowMarkerSpacing * 1.0F + 2)
										  );
								}
								else
									e.Graphics.DrawLine(new Pen(nsep.lineColor_, nsep.lineWeight_), this.RowSeparatorPaddingLeft, ypos + 1, this.CalculatedSize.Width - this.RowSeparatorPaddingRight - x, ypos + 1);
							}

							// A label needs both text and a font. Text is drawn in device pixels,
							// so the transform is reset and positions are multiplied by the scale
							// factor by hand, with a small nudge above 96 dpi. The scale is then
							// restored for the swatches that follow.
							if (nsep.label_ != "" && nsep.font_ != null)
							{
								if (firstPass)
								{
									e.Graphics.ResetTransform();
									SizeF m = e.Graphics.MeasureString(nsep.label_, nsep.font_);
									float x_ = this.GetLeftBorder() - 6 * testScaleFactor;
									// Places the text so its bottom sits on the separator line,
									// half the line weight down.
									float y_ = (this.GetTopBorder() + 1 + sumOfColorSeparatorHeights + extraRowHeight + (rowPadding_ + rowMarkerSpacing) / 2
											  + nsep.lineWeight_ / 2 - (int)m.Height) * testScaleFactor;
									if (e.Graphics.DpiX > 96)
									{
										x_ += 6F;
										y_ += 4F;
									}
									e.Graphics.DrawString(nsep.label_, nsep.font_, new SolidBrush(Color.Black), x_, y_);
									e.Graphics.ScaleTransform(this.testScaleFactor, this.testScaleFactor);
								}
								else
								{
									e.Graphics.ResetTransform();
									float x_ = this.GetLeftBorder() - 6 * testScaleFactor;
									// A label on the first row sits at the top of the picker area.
									float y_ = (this.GetTopBorder() - this.PickerAreaPaddingTop + 1) * testScaleFactor;
									if (e.Graphics.DpiX > 96)
									{
										x_ += 6F;
										y_ += 2F;
									}
									e.Graphics.DrawString(nsep.label_, nsep.font_, new SolidBrush(Color.Black), x_, y_);
									e.Graphics.ScaleTransform(this.testScaleFactor, this.testScaleFactor);
								}
							}
						} // end if
					} // end foreach
					// Both branches add the same amount; the accumulated offset becomes the y of
					// every swatch in this row.
					if (firstPass)
						sumOfColorSeparatorHeights += (rowPosAdjust + rowMarkerSpacing);
					else
						sumOfColorSeparatorHeights += rowPosAdjust + (int)(rowMarkerSpacing * 1.0F);
					rowIndex++;
					firstPass = true;
				} // end if rowcount == columns_ !fistpass

				Rectangle r = this.buttons_[j];
				// PaintColor returns the full cell rectangle in layout units, and storing it in
				// buttons_ is what the mouse handlers hit-test against.
				r = this.PaintColor(e.Graphics, this.colors_[j].Color, hotTrack, selected, x + GetLeftBorder(), sumOfColorSeparatorHeights + GetTopBorder());
				x += (w + columnPadding_);
				rowCount++;
				this.buttons_[j] = r;
			}

			if (this.Enabled)
			{
				// Outlines are drawn as hover first, then selection, then selection-and-hover, so
				// the last matching pen wins where they overlap.
				if (this.selectionMode_ == SelectionModeType.Row)
				{

					// drawing borders ...
					//if the current hottrack
					if (this._currentHotTrack > -1)
						this.DrawRowSelection(rowHotTrack, e.Graphics, new System.Drawing.Pen(this.HoverBorderColor));
					if (this.Row > -1)
						this.DrawRowSelection(this.Row, e.Graphics, new System.Drawing.Pen(this.SelectionBorderColor));
					if (this.Row > -1 && rowHotTrack == this.Row)
						this.DrawRowSelection(this.Row, e.Graphics, new System.Drawing.Pen(this.SelectionAndHoverBorderColor));

				}
				if (this.selectionMode_ == SelectionModeType.SingleOrRow)
				{
					rowHotTrack = this._currentRowHotTrack / this.columns_;
					// draw hot track row rectangle
					if (this._currentRowHotTrack > -1)
						this.DrawRowSelection(rowHotTrack, e.Graphics, new System.Drawing.Pen(this.HoverBorderColor));
					// draw selection rect
					if (this.Row > -1 && this._currentSelected == -1)
						this.DrawRowSelection(this.Row, e.Graphics, new System.Drawing.Pen(this.SelectionBorderColor));
					if (this.Row > -1 && rowHotTrack == this.Row && this._currentSelected == -1)
						this.DrawRowSelection(this.Row, e.Graphics, new System.Drawing.Pen(this.SelectionAndHoverBorderColor));
				}
				if (this.selectionMode_ == SelectionModeType.Column)
				{
					// draw hot track column rectangle
					if (this._currentHotTrack > -1)
						this.DrawColumnSelection(colHotTrack, e.Graphics, new System.Drawing.Pen(this.HoverBorderColor));
					if (this.Column > -1)
						this.DrawColumnSelection(this.Column, e.Graphics, new System.Drawing.Pen(this.SelectionBorderColor));
				}
			}
		}

		/// <summary>
		/// Draws a text button 8 cell heights wide and 22 high at (x, y), highlighted when slot 40
		/// is hovered or selected, and records its rectangle in buttons_[40] for hit tests.
		/// </summary>
		protected void PaintMoreColorsButton(Graphics graphics, int x, int y)
		{
			Rectangle rect = new Rectangle(x, y, 8 * this.buttonSize_.Height - 1, 22);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			Font boldFont10 = new Font("Arial", 8, System.Drawing.FontStyle.Regular);
			bool isSelected = this._currentSelected == 40;
			bool isOver = this._currentHotTrack == 40;

			using (Brush overBrush = new System.Drawing.SolidBrush(CustomColors.ButtonHoverLight))
			{
				using (Brush selectedBrush = new System.Drawing.SolidBrush(CustomColors.ButtonHoverDark))
				{
					using (Pen overBorderPen = new Pen(CustomColors.SelectedBorder))
					{
						using (Pen borderPen = new Pen(CustomColors.ButtonBorder))
						{
							if (this.Enabled)
							{
								if (isOver)
								{
									graphics.FillRectangle(overBrush, rect);
									graphics.DrawRectangle(overBorderPen, rect);
								}
								else if (isSelected)
								{
									graphics.FillRectangle(selectedBrush, rect);
									graphics.DrawRectangle(overBorderPen, rect);
								}
							}
						}
					}
				}
			}
			graphics.DrawString("More Colors...", boldFont10, Brushes.Black, rect, format);
			format.Dispose();
			boldFont10.Dispose();
			this.buttons_[40] = rect;
		}

		/// <summary>
		/// Paints one cell at (x, y) and returns its full rectangle. The cell rectangle is the hit
		/// area and highlight, and the color rectangle is inset by the button paddings: at (8, 8)
		/// with the defaults they are (8, 8, 25, 25) and (11, 11, 19, 19).
		/// </summary>
		private Rectangle PaintColor(Graphics graphics, System.Drawing.Color color, bool hotTrack, bool selected, int x, int y)
		{
			//select rect includes checkmark
			//color rect is filled to full selectRect width
			Rectangle colorRect, selectRect;

			colorRect = new Rectangle(x + this.buttonPaddingX_, y + this.buttonPaddingY_, this.buttonSize_.Width - this.buttonPaddingX_ * 2, this.buttonSize_.Height - this.buttonPaddingY_ * 2);
			selectRect = new Rectangle(x, y, this.buttonSize_.Width, this.buttonSize_.Height);

			var selectedHotTrackBrush = new SolidBrush(this.SelectionFillColor);
			// True only when the cell is both selected and hovered.
			var isHottrack = !selected ? false : hotTrack;
			// brushes

			using (var colorBrush = new System.Drawing.SolidBrush(color))
			{
				using (Brush overBrush = new System.Drawing.SolidBrush(this.HoverFillColor))
				{
					using (Brush overSelectedBrush = new System.Drawing.SolidBrush(this.SelectionAndHoverFillColor))
					{
						using (Pen selectedPen = new Pen(this.SelectionBorderColor))
						{
							using (Pen borderPen = new System.Drawing.Pen(CustomColors.ButtonBorder))
							{

								// background inner  color cell
								if (this.SelectionMode == SelectionModeType.Single)
								{
									if (this.Enabled)
										graphics.FillRectangle(new SolidBrush(this.PickerAreaColor), selectRect);
									else
										graphics.FillRectangle(new SolidBrush(this.DisabledBackColor), selectRect);
								}
								// background outer color cell hot track and selection fill colors
								if (this.Enabled)
								{
									// The fill picks one state. Selected and hovered uses
									// SelectionAndHoverFillColor with a SelectionBorderColor
									// outline, hover alone uses HoverFillColor, and selection
									// alone uses SelectionFillColor.
									if (isHottrack)
									{
										if (this.buttonMode_ == ButtonModeType.Rectangle)
										{
											graphics.FillRectangle(overSelectedBrush, selectRect);
											graphics.DrawRectangle(selectedPen, selectRect);
										}
										else
										{
											graphics.FillEllipse(overSelectedBrush, selectRect);
											graphics.DrawEllipse(selectedPen, selectRect);
										}
									}
									else if (hotTrack)
									{
										if (this.buttonMode_ == ButtonModeType.Rectangle)
											graphics.FillRectangle(overBrush, selectRect);
										else
											graphics.FillEllipse(overBrush, selectRect);
									}
									else if (selected)
									{
										if (this.buttonMode_ == ButtonModeType.Rectangle)
											graphics.FillRectangle(selectedHotTrackBrush, selectRect);
										else
											graphics.FillEllipse(selectedHotTrackBrush, selectRect);
									}
								}
								// color cell
								if (this.buttonMode_ == ButtonModeType.Rectangle)
								{
									// While disabled, swatches hide their real color behind
									// DisabledButtonColor.
									if (this.Enabled)
									{
										graphics.FillRectangle(colorBrush, colorRect);
										graphics.DrawRectangle(borderPen, colorRect);
									}
									else
									{
										graphics.FillRectangle(new SolidBrush(this.DisabledButtonColor), colorRect);
										graphics.DrawRectangle(new Pen(this.DisabledButtonBorderColor), colorRect);
									}

								}
								else
								{
									if (this.Enabled)
									{
										graphics.FillEllipse(colorBrush, colorRect);
										graphics.DrawEllipse(borderPen, colorRect);
									}
									else
									{
										graphics.FillEllipse(new SolidBrush(this.DisabledButtonColor), colorRect);
										graphics.DrawEllipse(new Pen(this.DisabledButtonBorderColor), colorRect);
									}
								}

								// background outer color cell hot track and selection (borders) colors
								if (this.Enabled)
								{
									Pen p = System.Drawing.Pens.Black; // just so that the compiler does not complain about p being used without being initialized

									// The final outline pen follows the same precedence,
									// selection-and-hover over hover over selection, and
									// overwrites the outline drawn with the fill.
									if (hotTrack && selected != false)
										p = new Pen(this.SelectionAndHoverBorderColor);
									else if (hotTrack)
										p = new Pen(this.HoverBorderColor);
									else if (selected)
										p = new Pen(this.SelectionBorderColor);

									if (hotTrack || isHottrack || selected)
									{
										if (this.buttonMode_ == ButtonModeType.Rectangle)
											graphics.DrawRectangle(p, selectRect);
										else
											graphics.DrawEllipse(p, selectRect);
									}
								}
							}
						}
					}
				}
			}
			return selectRect;
		}
		#endregion

		private void OfficeColorPicker_Load(object sender, EventArgs e)
		{

		}

		protected override void Dispose(bool disposing)
		{
			// Disposing the container releases the tooltip created in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tooltip delays are in milliseconds: a tip shows after 0.5 s and hides after 5 s. The 356
		/// × 239 size is a design size that RefreshSize replaces.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.colorToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// colorToolTip
			// 
			this.colorToolTip.AutoPopDelay = 5000;
			this.colorToolTip.InitialDelay = 500;
			this.colorToolTip.ReshowDelay = 1000;
			// 
			// OfficeColorPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "OfficeColorPicker";
			this.Size = new System.Drawing.Size(356, 239);
			this.Load += new System.EventHandler(this.OfficeColorPicker_Load);
			this.ResumeLayout(false);
		}

		#region AUXILIARY CLASSES
		/// <summary>
		/// Describes a gap inserted above the grid row numbered position_. padding_ pixels are
		/// added to the layout, lineType_ 1 draws a line of lineWeight_ in lineColor_, and label_
		/// is drawn only when it is non-empty and font_ is not null.
		/// </summary>
		[Serializable]
		public class Separator
		{
			public int padding_;
			public int lineType_;
			public int position_;
			public int lineWeight_;
			public string label_ = "";
			public Color lineColor_;
			public Font font_;
			/// <summary>
			/// Without a label and font no text is drawn, since label_ stays empty and font_ stays
			/// null.
			/// </summary>
			public Separator(int position, int padding, int lineType, int lineweight, System.Drawing.Color lineColor)
			{
				this.position_ = position;
				this.lineType_ = lineType;
				this.padding_ = padding;
				this.lineWeight_ = lineweight;
				this.lineColor_ = lineColor;
			}

			public Separator(int position, int padding, int lineType, int lineweight, System.Drawing.Color lineColor, String label, Font font)
			{
				this.position_ = position;
				this.lineType_ = lineType;
				this.padding_ = padding;
				this.lineWeight_ = lineweight;
				this.lineColor_ = lineColor;
				this.label_ = label;
				this.font_ = font;
			}
		}

		public enum ButtonModeType
		{
			Rectangle,
			Ellipse,
			Navigation = Rectangle
		}

		/// <summary>
		/// Single selects one swatch, Row whole rows, Column whole columns, and SingleOrRow either
		/// a swatch or a row through its marker. None and Index are the names the chart dialogs use
		/// for Single and SingleOrRow.
		/// </summary>
		public enum SelectionModeType
		{
			Single,
			Row,
			Column,
			SingleOrRow,
			None = Single,
			Index = SingleOrRow
		}

		#endregion
	}
}
