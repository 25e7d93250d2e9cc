/*
 * A Label that draws an etched horizontal line in the space its text leaves free. PlaceLine
 * measures the text, uses GetHorizontalAlignment to decide which side the line runs on, picks a
 * vertical position from TextAlign, and leaves Gap pixels between text and line. Centered text
 * gets a line segment on each side.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace System.Windows.Forms
{
	// LabelWithDivider.cs
	// Extended Label that supports Gap between text and divider line.
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(LabelWithDivider))]
	public class LabelWithDivider : Label
	{

		private int m_gap;

		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Appearance")]
		[Description("Gap between text and divider line.")]
		public int Gap
		{
			get { return m_gap; }
			set
			{
				m_gap = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The line is drawn before the base paint, so the label text is painted over it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			PlaceLine(e.Graphics);

			base.OnPaint(e);
		}

		protected void PlaceLine(Graphics g)
		{
			SizeF size = g.MeasureString(this.Text, this.Font);
			int x1 = 0;
			int x2 = this.Width;

			// Example: width 200, text 60 wide, gap 5. Left gives 65 to 200, right gives 0 to 135,
			// and center gives 0 to 65 plus, below, 135 to 200.
			switch (GetHorizontalAlignment())
			{
				case HorizontalAlignment.Left:
					x1 = (int)size.Width + m_gap;
					break;
				case HorizontalAlignment.Right:
					x2 = this.Width - (int)size.Width - m_gap;
					break;
				case HorizontalAlignment.Center:
					x2 = (this.Width - (int)size.Width) / 2 - m_gap;
					break;
			}

			// Top alignments keep the line at half the text height; middle uses half the control
			// height.
			int y = (int)(size.Height / 2);

			if (TextAlign == ContentAlignment.MiddleLeft
				|| TextAlign == ContentAlignment.MiddleCenter
				|| TextAlign == ContentAlignment.MiddleRight)
			{
				y = this.Height / 2;
			}
			else if (TextAlign == ContentAlignment.BottomLeft
				|| TextAlign == ContentAlignment.BottomCenter
				|| TextAlign == ContentAlignment.BottomRight)
			{
				y = this.Height - (int)(size.Height / 2) - 2;
			}

			Draw3DLine(g, x1, y, x2, y);

			if (TextAlign == ContentAlignment.TopCenter
				|| TextAlign == ContentAlignment.MiddleCenter
				|| TextAlign == ContentAlignment.BottomCenter)
			{
				x1 = (this.Width + (int)size.Width) / 2 + m_gap;
				x2 = this.Width;

				Draw3DLine(g, x1, y, x2, y);
			}
		}

		/// <summary>
		/// With RightToLeft set, left and right alignments swap, so the line stays on the side away
		/// from the text.
		/// </summary>
		protected HorizontalAlignment GetHorizontalAlignment()
		{
			if (TextAlign == ContentAlignment.TopLeft
				|| TextAlign == ContentAlignment.MiddleLeft
				|| TextAlign == ContentAlignment.BottomLeft)
			{
				if (RightToLeft == RightToLeft.Yes)
					return HorizontalAlignment.Right;
				else
					return HorizontalAlignment.Left;
			}
			else if (TextAlign == ContentAlignment.TopRight
				|| TextAlign == ContentAlignment.MiddleRight
				|| TextAlign == ContentAlignment.BottomRight)
			{
				if (RightToLeft == RightToLeft.Yes)
					return HorizontalAlignment.Left;
				else
					return HorizontalAlignment.Right;
			}

			return HorizontalAlignment.Center;
		}

		/// <summary>
		/// A dark line with a light line one pixel below gives the etched look.
		/// </summary>
		protected void Draw3DLine(Graphics g, int x1, int y1, int x2, int y2)
		{
			g.DrawLine(SystemPens.ControlDark, x1, y1, x2, y2);
			g.DrawLine(SystemPens.ControlLightLight, x1, y1 + 1, x2, y2 + 1);
		}

	}
}
