/*
 * Turns a PictureBox into a clickable toggle, or, with RadioButton set, into one choice among the
 * sibling PictureCheckBox controls in the same parent. A click sets or flips the checked flag and
 * repaints. Painting draws the image (greyed when disabled), adds a thin frame when BorderStyle is
 * None, and draws an inset rectangle with the owned border pen while checked and enabled. The
 * control owns that pen and disposes it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;


namespace OlapControls
{
	public class PictureCheckBox : System.Windows.Forms.PictureBox
	{
		Pen penBorder_;

		private bool value_ = false;
		private bool radioButton = false;
		[Browsable(true), Category("Behavior"), Description("Control behaves like a radion button.")]
		public bool RadioButton
		{
			get
			{
				return radioButton;
			}
			set
			{
				radioButton = value;
			}
		}

		private Color selectedItemRectangleColor;

        
        [Browsable(true), Description("Color of the check rectangle."), Category("Appearance")]
		public Color SelectedItemRectangleColor
		{
			get
			{
				return selectedItemRectangleColor;
			}
			set
			{
			    selectedItemRectangleColor=value;
				// The new colour shows up on the next repaint, because this setter does not
				// invalidate.
				penBorder_.Color = value;
			}
		}

		public bool Value
		{
			get
			{
				return value_;
			}
			set
			{
				// Setting Value in code repaints but never clears siblings in radio mode; only a
				// click does that.
				value_ = value;
				Invalidate();
			}
		}

		public PictureCheckBox()
		{
			penBorder_ =  new Pen(SystemColors.ControlDarkDark,2);
			DoubleBuffered = false;
		}

		protected override void Dispose(bool disposing)
		{
			// The pen is released only on the disposing path, not during finalization.
			if (disposing && penBorder_ != null)
				penBorder_.Dispose();
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}		


		#endregion

		/// <summary>
		/// Needs a non-null Parent. It writes the field directly instead of going through Value,
		/// invalidates each other PictureCheckBox whatever its RadioButton setting, and skips
		/// controls of any other type.
		/// </summary>
		public void ResetSiblingControls()
		{
			foreach (Object obj in Parent.Controls)
			{
				if (obj is PictureCheckBox)
				{
					if (obj != this)
					{
						((PictureCheckBox)obj).value_=false;
						((PictureCheckBox)obj).Invalidate();
					}
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Enabled)
			{
				base.OnPaint (e);
			}
			else
			{
				// When disabled, a greyed copy of Image is drawn at the origin in place of the
				// normal paint.
				ControlPaint.DrawImageDisabled(e.Graphics,Image,0,0,Color.White);
			}

            // The width and height are reduced by 1 because DrawRectangle covers x through
            // x+width. A 32x32 client therefore gets a frame from 0 to 31 and stays inside the
            // control.
            if (BorderStyle == System.Windows.Forms.BorderStyle.None)
                using (System.Drawing.Pen framePen = new System.Drawing.Pen(Color.FromArgb(127, 157, 185)))
                    e.Graphics.DrawRectangle(framePen, new System.Drawing.Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
            

			// The inset is 3 pixels when this control draws its own frame and 2 pixels otherwise.
			// With BorderStyle None, a 32x32 client gets a rectangle at (3,3) of size 26x26.
			if (value_ && Enabled)
			{
                if (BorderStyle == System.Windows.Forms.BorderStyle.None)
                    e.Graphics.DrawRectangle(penBorder_, new System.Drawing.Rectangle(this.ClientRectangle.X + 3, this.ClientRectangle.Y + 3, this.ClientRectangle.Width - 6, this.ClientRectangle.Height - 6));
                else
                    e.Graphics.DrawRectangle(penBorder_, new System.Drawing.Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4));
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// In radio mode a click always checks, so clicking an already checked control leaves
			// it checked and still clears its siblings.
			if (radioButton == true)
			{
				value_ = true;
				Invalidate();
				ResetSiblingControls();
			}
			else
			{
				value_ = !value_;
				Invalidate();
			}
			// This runs last, so Click handlers already see the new Value.
			base.OnClick (e);
		}

	}
}
