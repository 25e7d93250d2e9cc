/*
 * A PictureBox that works as a toggle, or, with RadioButton set, as one of a group of mutually
 * exclusive choices among the PictureCheckBox controls that share its parent. A click sets or
 * flips the private checked flag and repaints. In radio mode it then clears that flag on every
 * other PictureCheckBox sibling. OnPaint draws an inset rectangle with the shared pen while the
 * flag is set. SelectedItemRectangleColor writes into the pen the constructor creates, so the pen
 * must exist before the colour is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;


namespace BraneTiaUI
{
	internal class PictureCheckBox: PictureBox
	{
		bool value_, radioButton = false;
		private System.Drawing.Pen penBorder_;
		Color selectedItemRectangleColor;
		[
		System.ComponentModel.Description("Control behaves like a radion button."),
		System.ComponentModel.Browsable(true) ,
		System.ComponentModel.Category("Behavior")
			]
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
		[
		System.ComponentModel.Category("Appearance"),	
		System.ComponentModel.Browsable(true),
		System.ComponentModel.Description("Color of the check rectangle.")
		] 
		public System.Drawing.Color SelectedItemRectangleColor
		{
			get
			{
				return selectedItemRectangleColor;
			}
			set
			{
				selectedItemRectangleColor = value;
				// The pen is shared with OnPaint, but nothing is invalidated here, so the new
				// colour only shows at the next repaint.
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
				// Unlike a click, this setter neither repaints nor clears siblings, so a caller
				// must call Invalidate and, in radio mode, ResetSiblingControls itself.
				value_ = value;
			}
		}

		public PictureCheckBox()
		{			
			// The 2-pixel width is what the 2- and 3-pixel insets in OnPaint are sized for.
			penBorder_ = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDarkDark, 2f);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// PictureCheckBox
			// 
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// This needs a non-null Parent. It writes value_ directly and invalidates each other
		/// PictureCheckBox, and skips controls of any other type.
		/// </summary>
		public void ResetSiblingControls()
		{
			foreach( Control sibling in this.Parent.Controls)
			{
				if(sibling is PictureCheckBox)
				{
					if(sibling != this)
					{
						((PictureCheckBox)sibling).value_ = false;
						((PictureCheckBox)sibling).Invalidate();
					}
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// With no border style the control draws its own 1-pixel frame. Width and height are
			// reduced by 1 because DrawRectangle covers width+1 by height+1 pixels.
			if(BorderStyle == BorderStyle.None)
			{
				using(Pen borderPen = new Pen(Color.FromArgb(127, 157, 185)))
					e.Graphics.DrawRectangle(borderPen,
					new Rectangle(ClientRectangle.X, ClientRectangle.Y, 
					ClientRectangle.Width - 1, ClientRectangle.Height - 1));
			}

			// For example, a 40x40 client area with BorderStyle.None gives a check rectangle at
			// (3,3) sized 34x34, and with a border it gives (2,2) sized 36x36.
			if(this.value_)
			{
				// to avoid drawing over the borders we don't draw on the edges 
				// of the control.
				if(this.BorderStyle == BorderStyle.None)
					e.Graphics.DrawRectangle(penBorder_, 
						new Rectangle(ClientRectangle.X + 3, ClientRectangle.Y + 3, 
						ClientRectangle.Width - 6, ClientRectangle.Height - 6));
				else
					e.Graphics.DrawRectangle(penBorder_,
						new Rectangle(ClientRectangle.X + 2, ClientRectangle.Y + 2, 
						ClientRectangle.Width - 4, ClientRectangle.Height - 4));
				

			}
		}

		protected override void OnClick(EventArgs e)
		{			
		
			// In radio mode, clicking a box that is already checked keeps it checked. base.OnClick
			// runs last, so Click handlers see the new state.
			if(radioButton==true)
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
			base.OnClick(e);
			
		}
	}
}
