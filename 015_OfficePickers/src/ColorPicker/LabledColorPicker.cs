/*
 * Implements a colour grid with an optional text label beside each row and an optional extension
 * strip above the grid, drawn either as a caption with an underline or as a clickable button.
 * SetSize turns the label and strip dimensions into the base grid's LeftBorder and TopBorder
 * offsets, so the grid cells are drawn to the right of the labels and below the strip. OnPaint
 * lets the base draw the grid, then draws the strip and the row labels on top. Mouse handlers
 * hit-test against buttonRect_, which only PaintButton sets, to track hover and selection and to
 * raise the click, double-click and ButtonSelectionChanged events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
	public class LabledColorPicker : OfficeColorPicker
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// SetSize runs while extensionButtonStyle_ still holds its default NoButton, so TopBorder
		/// starts at 0. The two fields below are assigned directly, so no second SetSize call
		/// happens.
		/// </summary>
		public LabledColorPicker() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SetSize();
			extensionButtonStyle_ = ExtensionButtonStyleType.NoButton;
			extensionButtonHeight_ = 20;
		}

		bool extensionButtonHotTrack_ = false;
		bool extensionButtonSelected_ = false;
		bool extensionButtonHasColor_ = false;
		Rectangle buttonRect_ = new Rectangle();
		Color extensionButtonColor_ = Color.Gold;
		string extensionButtonText_ = "";
		int extensionButtonHeight_;
		ExtensionButtonStyleType extensionButtonStyle_;
		int extensionButtonPaddingTop_ = 2;
		int extensionButtonPaddingBottom_ = 4;
		int extensionButtonPaddingLeft_ = 5;
		int extensionButtonPaddingRight_ = 5;
		int rowLabelWidth_ = 50;
		int rowLabelPaddingRight_ = 5;
		int rowLabelPaddingLeft_ = 5;
		HorizontalAlignment rowLabelAlign_ = HorizontalAlignment.Left;
		/// <summary>
		/// Row labels, indexed by row number. The Rows setter reallocates this array, which
		/// discards every label set before it.
		/// </summary>
		ColorPickerLabel[] rowPickerLabels_ = new ColorPickerLabel[100];

		public enum ExtensionButtonStyleType
		{
			NoButton,
			Label,
			Button,
			None = NoButton
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// LabledColorPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ButtonSize = new System.Drawing.Size(22, 22);
			this.ColumnsPadding = 1;
			this.Name = "LabledColorPicker";
			this.RowPadding = 1;
			this.SelectedColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.Size = new System.Drawing.Size(193, 233);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LabledColorPicker_MouseClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabledColorPicker_MouseMove);
			this.SelectedColorChanged += new System.EventHandler(this.LabledColorPicker_SelectedColorChanged);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LabledColorPicker_MouseDoubleClick);
			this.MouseLeave += new System.EventHandler(this.LabledColorPicker_MouseLeave);
			this.EnabledChanged += new System.EventHandler(this.LabledColorPicker_EnabledChanged);
			this.ResumeLayout(false);
		}
		#endregion

		[Category("ExtensionButton"),
			Description("true if the extensionButton is selected")]
		public bool ExtensionButtonSelected
		{
			get { return extensionButtonSelected_; }
			set 
			{ 
				// In Button style, selecting the extension button also calls Deselect, so the
				// strip and a grid cell are not both shown as selected.
				extensionButtonSelected_ = value;
				if (ExtensionButtonStyle == ExtensionButtonStyleType.Button)
				{
					if (value) Deselect();
				}
				
			}		
		}

		[Category("ExtensionButton"),
			Description("Color of the extension buttons color-button.")]
		public Color ExtensionButtonColor
		{
			get { return extensionButtonColor_; }
			set { extensionButtonColor_ = value; }
			
		}	

		[Category("ExtensionButton"),
			Description("Extension button includes a color button")]
		public bool ExtensionButtonHasColor
		{
			get { return extensionButtonHasColor_; }
			set { extensionButtonHasColor_ = value; }
			
		}	

		[Category("ExtensionButton"),
			Description("Text of the extension button")]
		public string ExtensionButtonText
		{
			get { return extensionButtonText_; }
			set { extensionButtonText_ = value; }
			
		}


		/// <summary>
		/// The height and style setters call SetSize at once; the padding setters do not, but
		/// PaintButton calls SetSize on every paint, so TopBorder catches up at the next repaint.
		/// </summary>
		[Category("ExtensionButton"),
			Description("Height of the extension button")]
		public int ExtensionButtonHeight
		{
			get { return extensionButtonHeight_; }
			set { extensionButtonHeight_ = value; 
				  SetSize();
			}

		}

		[Category("ExtensionButton"),
			Description("Top-Padding of the extension button")]
		public int ExtensionButtonPaddingTop
		{
			get { return extensionButtonPaddingTop_; }
			set { extensionButtonPaddingTop_ = value; }

		}

		[Category("ExtensionButton"),
			Description("Bottom-Padding of the extension button")]
		public int ExtensionButtonPaddingBottom
		{
			get { return extensionButtonPaddingBottom_; }
			set { extensionButtonPaddingBottom_ = value; }

		}

		[Category("ExtensionButton"),
			Description("Left-Padding of the extension button")]
		public int ExtensionButtonPaddingLeft
		{
			get { return extensionButtonPaddingLeft_; }
			set { extensionButtonPaddingLeft_ = value; }

		}

		[Category("ExtensionButton"),
			Description("Right padding of the extension button")]
		public int ExtensionButtonPaddingRight
		{
			get { return extensionButtonPaddingRight_; }
			set { extensionButtonPaddingRight_ = value; }

		}

		[Category("ExtensionButton"),
			Description(" Style of the extension button: NoButton, Button or Label.")]
		public ExtensionButtonStyleType ExtensionButtonStyle
		{
			get { return extensionButtonStyle_; }
			set 
			{ 
				extensionButtonStyle_ = value; 
				SetSize();
			}
		}

		[Category("Data"),
		Description("Horizonatal align of row-labels")]
		public HorizontalAlignment RowLabelAlign
		{
			get { return rowLabelAlign_; }
			set { rowLabelAlign_ = value; }
		}

		[Category("Data"),
		Description("width of label area")]
		public int RowLabelWidth
		{
			get { return rowLabelWidth_; }
			set { rowLabelWidth_ = value;
				  SetSize();
			}
		}

		[Category("Data"),
		Description("right padding of row labels")]
		public int RowLabelPaddingRight
		{
			get { return rowLabelPaddingRight_; }
			set { rowLabelPaddingRight_ = value;
				SetSize();
			}
		}

		[Category("Data"),
		Description("left padding of row labels")]
		public int RowLabelPaddingLeft
		{
			get { return rowLabelPaddingLeft_; }
			set { rowLabelPaddingLeft_ = value;
				SetSize();
			}
		}

		public int Rows
		{
		    get { return base.Rows; }
			set { base.Rows=value; 
				  // Labels are not copied over, so call SetRowLabel again after changing Rows.
				  rowPickerLabels_ = new ColorPickerLabel[value];
			}

		}

		
		/// <summary>
		/// With the defaults (label width 50, left and right padding 5 each) LeftBorder is 60. When
		/// a strip is shown (default height 20, top padding 2, bottom padding 4) TopBorder is 26;
		/// with NoButton it is 0.
		/// </summary>
		public void SetSize()
		{
			LeftBorder = rowLabelPaddingLeft_ + rowLabelPaddingRight_ + rowLabelWidth_;
			if (extensionButtonStyle_ != ExtensionButtonStyleType.NoButton)
			{
				TopBorder = extensionButtonHeight_ + ExtensionButtonPaddingTop + ExtensionButtonPaddingBottom;
			}else
			{
                TopBorder = 0;
			}
		}

		public override Size CalculatedSize
		{
			get
			{
				Size size = base.CalculatedSize;

				return size;
			}


		}

		/// <summary>
		/// Same as CalculatedSize, with each dimension multiplied by testScaleFactor and truncated
		/// to an int.
		/// </summary>
		public Size CalculatedScaledSize
		{
			get
			{
				Size size = base.CalculatedSize;
			
				size.Height = (int)(size.Height*testScaleFactor);
				size.Width = (int)(size.Width*testScaleFactor);
				return size;
			}


		}


		public override void RefreshSize()
		{
		    Height = CalculatedSize.Height;			
			Width = CalculatedSize.Width;
		}

		public void SetRowLabel(int row, string text)
		{
			// Rows outside 0 to Rows-1 are ignored without an error. Setting a row again replaces
			// its label.
			if (row < Rows && row > -1)
			{
				ColorPickerLabel label = new ColorPickerLabel();
				label.position_ = row;
				label.text_ = text;
				rowPickerLabels_[row] = label;
				Refresh();
			}
		}


		/// <summary>
		/// buttonRect_ is assigned only here, so the mouse handlers hit-test against the rectangle
		/// from the latest paint. It stays empty until the first paint with a strip shown.
		/// </summary>
		private void PaintButton(PaintEventArgs e)
		{
			
			SetSize();
			if (extensionButtonStyle_ == ExtensionButtonStyleType.NoButton)
			{
				return;
			}

			// The strip runs across the control's calculated width minus the left and right
			// padding, starting at ExtensionButtonPaddingTop.
			buttonRect_ = new Rectangle(ExtensionButtonPaddingLeft, ExtensionButtonPaddingTop,
				CalculatedSize.Width - ExtensionButtonPaddingLeft - ExtensionButtonPaddingRight,
				extensionButtonHeight_);

			if (ExtensionButtonStyle == ExtensionButtonStyleType.Button)
			{
				// Selected: filled with SelectionFillColor and outlined in
				// SelectionAndHoverBorderColor. Hovered but not selected: filled with
				// HoverFillColor.
				if (ExtensionButtonSelected)
					using (SolidBrush brush = new SolidBrush(this.SelectionFillColor))
						e.Graphics.FillRectangle(brush, buttonRect_);
				e.Graphics.DrawRectangle(Pens.DarkGray, buttonRect_.Left,
					buttonRect_.Top, buttonRect_.Width, buttonRect_.Height);
				if (extensionButtonHotTrack_ || ExtensionButtonSelected)
					using (Pen pen = new Pen(SelectionAndHoverBorderColor))
						e.Graphics.DrawRectangle(pen, buttonRect_);
				if (extensionButtonHotTrack_ && !ExtensionButtonSelected)
					using (SolidBrush brush = new SolidBrush(this.HoverFillColor))
						e.Graphics.FillRectangle(brush, buttonRect_.Left,
							buttonRect_.Top, buttonRect_.Width, buttonRect_.Height);
			}

			if (extensionButtonStyle_ ==  ExtensionButtonStyleType.Label)
			{
				e.Graphics.DrawLine(Pens.DarkGray, buttonRect_.Left,buttonRect_.Bottom,
					buttonRect_.Left + buttonRect_.Width, buttonRect_.Bottom);

			}

			if (extensionButtonText_ != "")
			{
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				// The transform is reset and the rectangle is scaled by DpiX/96 by hand, so the
				// text is laid out in device pixels. At 144 DPI the factor is 1.5, so an X of 5
				// becomes 7.5. A DpiX/96 scale is then reapplied for the drawing that follows.
				e.Graphics.ResetTransform();

				RectangleF r = buttonRect_;
				r.X   = r.X * e.Graphics.DpiX / 96 ;
				r.Y   = r.Y * e.Graphics.DpiX / 96 ;

				r.Width   = r.Width   * e.Graphics.DpiX / 96;
				r.Height  = r.Height  * e.Graphics.DpiX / 96;

				e.Graphics.DrawString(extensionButtonText_,Font,Brushes.Black, r, format);
				format.Dispose();
				e.Graphics.ScaleTransform(e.Graphics.DpiX / 96, e.Graphics.DpiX / 96);

			}

			// The colour swatch is a square with side Height-4, set 2 pixels in from the strip's
			// top-left corner, so it fits inside the outline.
			if (ExtensionButtonHasColor == true)
				e.Graphics.FillRectangle(new SolidBrush(ExtensionButtonColor), 
					buttonRect_.Left+2, buttonRect_.Top+2, buttonRect_.Height-4, buttonRect_.Height-4);

			
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Size s;
			Point pos = new Point();

			// The base grid is painted first, so the strip and the labels are drawn over it.
			base.OnPaint (e);

			PaintButton(e);

			for(int i=0; i < Rows; ++i)
			{
				if (rowPickerLabels_[i] != null)
				{
					ColorPickerLabel label = rowPickerLabels_[i];					
					s = TextRenderer.MeasureText(label.text_, this.Font);
					Rectangle r = GetRowPositionRect(i);
					// Centres the text vertically in the row's rectangle from GetRowPositionRect.
					pos.Y = r.Top + r.Height/2 - s.Height/2;

					// Horizontal placement within the label column, with a text width of 30,
					// padding 5 and width 50: Left gives X=5, Right gives 5+50-30=25, Center gives
					// 5+25-15=15.
					if (RowLabelAlign == HorizontalAlignment.Left)
						pos.X = rowLabelPaddingLeft_;

					if (RowLabelAlign == HorizontalAlignment.Right)
						pos.X = rowLabelPaddingLeft_ + rowLabelWidth_ - s.Width;

					if (RowLabelAlign == HorizontalAlignment.Center)
						pos.X = rowLabelPaddingLeft_ + rowLabelWidth_/2 - s.Width / 2;

					// As in PaintButton, the position is scaled by DpiX/96 without a transform,
					// and above 96 DPI it is pushed 4 pixels further right. The DpiX/96 scale is
					// restored afterwards for any later drawing.
					e.Graphics.ResetTransform();
					float posX = pos.X * e.Graphics.DpiX / 96;
					float posY = pos.Y * e.Graphics.DpiX / 96 ;
					if (e.Graphics.DpiX > 96)
						posX += 4;
					using (SolidBrush brush = new SolidBrush(ForeColor))
						e.Graphics.DrawString(label.text_, this.Font, brush, posX,posY);
					e.Graphics.ScaleTransform(e.Graphics.DpiX / 96, e.Graphics.DpiX / 96);
				}
			}
		}	
		
		/// <summary>
		/// Holds one row label. SetRowLabel fills position_ and text_; OnPaint reads only text_ and
		/// draws it in the control's Font and ForeColor.
		/// </summary>
		public class ColorPickerLabel
		{
			public int position_;
			public string text_;
			public Color color_ = Color.Black;
			public int align_;
			public Font font_;
		}

		private void LabledColorPicker_Paint(object sender, PaintEventArgs e)
		{
		}

		private void LabledColorPicker_MouseMove(object sender, MouseEventArgs e)
		{
			// Hover is cleared on every move; a repaint happens while the pointer is inside the
			// strip or when it has just left it.
			bool wasHotTrack = extensionButtonHotTrack_;
			extensionButtonHotTrack_ = false;
			if (buttonRect_.Contains(e.Location))
			{
				extensionButtonHotTrack_ = true;
				Refresh();
			}
			else if (wasHotTrack)
				Refresh();

		}

		[Category("ExtensionButton"),
			Description("occurs if the extension button is clicked")]
		public void OnExtensionButtonClick(EventArgs e)
		{
			// Runs only when ExtensionButtonClick has at least one handler. It then raises the
			// event, marks the strip selected and raises SelectedColorChanged.
			if (ExtensionButtonClick != null)
			{
				ExtensionButtonClick(this,EventArgs.Empty);
				ExtensionButtonSelected = true;
				OnSelectedColorChanged(EventArgs.Empty);
			}

		}

		[Category("ExtensionButton"),
			Description("occurs if the extension button is double-clicked")]
		public void OnExtensionButtonDoubleClick(EventArgs e)
		{
			if (ExtensionButtonDoubleClick != null)
			{
				ExtensionButtonDoubleClick(this,EventArgs.Empty);
				
			}

		}


		private void LabledColorPicker_MouseClick(object sender, MouseEventArgs e)
		{
			if (CheckExtensionButtonClick(e))
			{
				OnExtensionButtonClick(EventArgs.Empty);
			}
		}

		private bool CheckExtensionButtonClick(MouseEventArgs e)
		{
			// Every click first clears the strip's selection, so clicking anywhere outside it
			// deselects it. The result is true only for a click inside the strip in Button style.
			ExtensionButtonSelected = false;
			if (ExtensionButtonStyle == ExtensionButtonStyleType.Button)
				if (buttonRect_.Contains(e.Location))
				{
					// Setting _currentSelected to -1 before ExtensionButtonSelected makes the
					// strip, not a grid cell, the current selection.
					_currentSelected = -1;
					ExtensionButtonSelected = true;
					OnButtonSelectionChanged(EventArgs.Empty);
					Refresh();
				}
			return ExtensionButtonSelected;
		}

		public event EventHandler ButtonSelectionChanged;

		[Category("ExtensionButton"),
			Description("occurs if the extension button is selected or deselected")]
		public void OnButtonSelectionChanged(EventArgs e)
		{
			// Repaints before raising the event, so handlers see the control already redrawn.
			Refresh();
			if (ButtonSelectionChanged != null)
				ButtonSelectionChanged(this, e);
		}

		private void LabledColorPicker_MouseLeave(object sender, EventArgs e)
		{
			if (extensionButtonHotTrack_)
			{
				extensionButtonHotTrack_ = false;
				Refresh();
			}
		}

		public event EventHandler ExtensionButtonClick;
		public event EventHandler ExtensionButtonDoubleClick;

		/// <summary>
		/// A double-click repeats the same hit test and selection step as a single click.
		/// </summary>
		private void LabledColorPicker_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (CheckExtensionButtonClick(e))
			{
				OnExtensionButtonDoubleClick(EventArgs.Empty);
			}
		}

		public void CloseFrm()
		{
			// Only hides the containing form; the form is neither closed nor disposed. Does
			// nothing if the control is not on a form.
			Form orifrm = this.FindForm() ;
            if (orifrm != null) orifrm.Hide();
		}

		private void LabledColorPicker_EnabledChanged(object sender, EventArgs e)
		{
			Enabled = Enabled;
			Refresh();
		}

		private void LabledColorPicker_SelectedColorChanged(object sender, EventArgs e)
		{

		}



	}
}
