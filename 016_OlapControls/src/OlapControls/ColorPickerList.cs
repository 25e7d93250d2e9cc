/*
 * A WinForms user control that stacks ColorPicker controls vertically and treats them as one
 * selection group. AddColorPicker hosts each picker as a child control, subscribes to its click
 * events and lays out the stack again. Selecting through the list, or clicking in a picker, clears
 * the selection in the other pickers. The Selected* properties read from the first picker, in list
 * order, whose SelectedColor is not Color.Empty. Click events from every picker are passed on
 * unchanged through the list's own ColorClick and ColorMouseClick events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace OlapControls
{
	/// <summary>
	/// This creates a control with one or more configurable color pickers
	/// </summary>
	public class ColorPickerList : UserControl
	{
		private List<ColorPicker> _colorPickers = new List<ColorPicker>();
		private int _dpi;
		private Color _horizontalSeparatorColor = Color.Empty;
		private int _spaceBetweenPickers = 20;
		private System.ComponentModel.IContainer components = null;

		public ColorPickerList()
		{
			InitializeComponent();
			DoubleBuffered = true;
		}

		public int Dpi
		{
			get { return _dpi; }
			set { _dpi = value; }
		}
		
		public List<ColorPicker> ColorPickers
		{
			get { return _colorPickers; }
		}
		
		/// <summary>
		/// The picker is added to Controls before layout so that the layout pass sets its Top along
		/// with the existing pickers.
		/// </summary>
		public void AddColorPicker(ColorPicker colorpicker)
		{
			_colorPickers.Add(colorpicker);
			Controls.Add(colorpicker);
			colorpicker.ColorClick += new EventHandler<ColorPickerEventArgs>(colorpicker_ColorClick);
			colorpicker.ColorMouseClick += new EventHandler<MouseEventArgs>(colorpicker_ColorMouseClick);
			AdjustColorPickerPositions();
			colorpicker.Visible = true;
		}

		public Color HorizontalSeparatorColor
		{
			get { return _horizontalSeparatorColor; }
			set { _horizontalSeparatorColor = value; }
		}

		/// <summary>
		/// The picker argument is a zero-based index into the ColorPickers list, so an out-of-range
		/// value throws ArgumentOutOfRangeException from the list indexer.
		/// </summary>
		public void SetColor(int picker, int row, int column, Color color)
		{
			_colorPickers[picker].SetColor(row, column, color);
		}

		public void SetColor(int picker, int row, int column, Color color, int colorIndex)
		{
			_colorPickers[picker].SetColor(row, column, color, colorIndex);
		}

		public void SetColor(int picker, int row, int column, Color color, int colorIndex, string toolTipText)
		{
			_colorPickers[picker].SetColor(row, column, color, colorIndex, toolTipText);
		}

		public void SetColor(int picker, int row, int column, Color color, string toolTipText)
		{
			_colorPickers[picker].SetColor(row, column, color, toolTipText);
		}

		public void SetSelectedColor(int picker, int row, int column)
		{
			// Every picker is cleared first, so after the call only the addressed picker can hold
			// a selection.
			foreach (ColorPicker colorPicker in _colorPickers)
			{
				colorPicker.DeselectAllColors();
			}
			_colorPickers[picker].SetSelectedColor(row, column);
		}

		/// <summary>
		/// This method is used to deselect any selected colors without selecting others
		/// </summary>
		public void DeselectAllColors()
		{
			foreach (ColorPicker colorPicker in _colorPickers)
			{
				colorPicker.DeselectAllColors();
			}
		}

		public void SetSelectedColor(int colorIndex)
		{
			foreach (ColorPicker colorPicker in _colorPickers)
			{
				colorPicker.DeselectAllColors();
			}
			foreach (ColorPicker colorPicker in _colorPickers)
			{
				// The loop stops at the first picker whose SetSelectedColor returns true, so if
				// several pickers hold the index, only the earliest in list order is selected.
				if (colorPicker.SetSelectedColor(colorIndex))
				{
					return;
				}
			}
		}

		public void SetColorForColorIndex(int colorIndex, Color color)
		{
			// Unlike SetSelectedColor(int), this does not stop early: every picker receives the
			// new color.
			foreach (ColorPicker colorPicker in _colorPickers)
			{
				colorPicker.SetColorForColorIndex(colorIndex, color);
			}
		}

		public event EventHandler<ColorPickerEventArgs> ColorClick;

		void colorpicker_ColorClick(object sender, ColorPickerEventArgs e)
		{
			var picker = (ColorPicker)sender;
			// deselect colors in other colorpickers
			foreach (ColorPicker colorPicker in _colorPickers)
			{
				// The sending picker is skipped so the selection it just made survives, while
				// every other picker is cleared before the event is raised again.
				if (!picker.Equals(colorPicker))
				{
					colorPicker.DeselectAllColors();
				}
			}

			// The null check means a click with no subscribers does nothing instead of throwing.
			if (ColorClick != null) ColorClick(sender, e);
		}

		public event EventHandler<MouseEventArgs> ColorMouseClick;

		void colorpicker_ColorMouseClick(object sender, MouseEventArgs e)
		{
			if (ColorMouseClick != null) ColorMouseClick(sender, e);
		}

		public int SpaceBetweenPickers
		{
			get { return _spaceBetweenPickers; }
			// Setting this value does not move anything until AdjustColorPickerPositions runs
			// again.
			set { _spaceBetweenPickers = value; }
		}

		public void SetToolTips()
		{
			foreach (ColorPicker colorpicker in _colorPickers)
			{
				colorpicker.SetToolTips();
			}
		}

		/// <summary>
		/// Adjust position of the color pickers, based on whether any of their headers are displayed
		/// and also adjust the size of the color pickers, based on whether they are scrolling (one of them has a hidden column)
		/// </summary>
		public void AdjustColorPickerPositions()
		{
			int y = 0;

			foreach (ColorPicker colorpicker in _colorPickers)
			{
				colorpicker.AdjustSize();
				colorpicker.Top = y;
				// For two pickers 100 and 80 high with spacing 20, the tops are 0 and 120 and y
				// ends at 220, including the spacing after the last picker.
				y += colorpicker.Height + SpaceBetweenPickers;
				// Width ends as the last picker's width, not the widest one's.
				Width = colorpicker.Width;
			}
			// With no pickers, the height becomes 0.
			Height = y;
		}

		public Color SelectedColor
		{
			get
			{
				for (int i = 0; i < _colorPickers.Count; i++)
				{
					if (_colorPickers[i].SelectedColor != Color.Empty)
					{
						return _colorPickers[i].SelectedColor;
					}
				}
				return Color.Empty;
			}
		}

		public string SelectedColorName
		{
			get
			{
				for (int i = 0; i < _colorPickers.Count; i++)
				{
					if (_colorPickers[i].SelectedColor != Color.Empty)
					{
						return _colorPickers[i].SelectedColorName;
					}
				}
				return String.Empty;
			}
		}

		public int SelectedColorIndex
		{
			get
			{
				for (int i = 0; i < _colorPickers.Count; i++)
				{
					if (_colorPickers[i].SelectedColor != Color.Empty)
					{
						return _colorPickers[i].SelectedColorIndex;
					}
				}
				// 0 is also returned when no picker has a selection.
				return 0;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected void DisposeControls()
		{
			// Disposing a child removes it from Controls, so index 0 always holds the next control
			// until the collection is empty.
			while (Controls.Count > 0)
			{
				Control control = Controls[0];
				control.Dispose();
			}
		}

		private void ColorPickerList_Load(object sender, EventArgs e)
		{
			
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "ColorPickerList";
			Size = new Size(395, 167);
			Load += new EventHandler(ColorPickerList_Load);
			ResumeLayout(false);
		}
	}
}
