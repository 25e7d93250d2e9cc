/*
 * An owner-drawn ListBox that paints each entry as an optional icon from an assigned ImageList
 * followed by its text. Its outer 6 pixels answer hit-tests as window borders, so the user can
 * resize the list from any edge or corner. OnDrawItem casts every entry to AutoCompleteListItem,
 * so only that type may be added. The ListBox uses the item's ToString, which returns its Text,
 * wherever text is needed outside drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
	public class AutoCompleteList : ListBox
	{
		private ImageList m_ImageList;

		public ImageList 
		ImageList
		{
			get { return m_ImageList; }
			set { m_ImageList = value; }
		}

		public AutoCompleteList()
		{
			// OwnerDrawFixed makes the ListBox call OnDrawItem for every row, with all rows the
			// same height.
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		/// <summary>
		/// Makes the base ListBox sort callable from outside the control.
		/// </summary>
		public void Sort()
		{
			base.Sort();
		}

		#region Mouse/Cursor handling

		private const int WM_NCHITTEST = 0x0084;
	
		private const int HTLEFT = 10;
		private const int HTRIGHT = 11;
		private const int HTTOP = 12;
		private const int HTTOPLEFT = 13;
		private const int HTTOPRIGHT = 14;
		private const int HTBOTTOM = 15;
		private const int HTBOTTOMLEFT = 16;
		private const int HTBOTTOMRIGHT = 17;
		private const int HTCAPTION = 0x0002;
	
		private const int MOUSEAWARE_BORDERWIDTH = 6;// the cursor receives resizing cursor when it is within this amount of pixels of a side

		/// <summary>
		/// The base WndProc runs first so the default hit-test result exists. The code then
		/// replaces it only when the cursor is within 6 pixels of an edge. Corners are tested
		/// before sides, so they take priority. Example with Width 100: a point at client (97, 2)
		/// passes the first test (97 &gt; 94 and 2 &lt; 6) and reports HTTOPRIGHT.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			base.WndProc(ref m);

			if (m.Msg == WM_NCHITTEST)
			{
				// For WM_NCHITTEST, lParam carries screen coordinates: X in the low 16 bits and Y
				// in the high 16 bits. Casting each to short keeps negative positions, such as
				// those on a monitor left of the primary one, as negative numbers.
				int x = m.LParam.ToInt32();
				short cursorPosY = (short)(x >> 16);
				short cursorPosX = (short)(x);
				Point cursorOnForm = this.PointToClient(new Point(cursorPosX,cursorPosY));

				if(cursorOnForm.X > this.Width-MOUSEAWARE_BORDERWIDTH && cursorOnForm.Y < MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTTOPRIGHT;
				else if(cursorOnForm.X < MOUSEAWARE_BORDERWIDTH && cursorOnForm.Y < MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTTOPLEFT;
				else if(cursorOnForm.X > this.Width-MOUSEAWARE_BORDERWIDTH && cursorOnForm.Y > this.Height-MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTBOTTOMRIGHT;
				else if(cursorOnForm.X < MOUSEAWARE_BORDERWIDTH && cursorOnForm.Y > this.Height-MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTBOTTOMLEFT;
				else if(cursorOnForm.Y > this.Height-MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTBOTTOM;
				else if(cursorOnForm.Y < MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTTOP;
				else if(cursorOnForm.X > this.Width-MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTRIGHT;
				else if(cursorOnForm.X < MOUSEAWARE_BORDERWIDTH ) 
					m.Result = (IntPtr)HTLEFT;
			}
		} 
		#endregion Mouse/Cursor handling

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
	        e.DrawBackground();
			e.DrawFocusRectangle();
			Rectangle rect = e.Bounds;

			{
				Size imageSize = m_ImageList != null ? m_ImageList.ImageSize : Size.Empty;

				// The count guard skips drawing when the list is empty. The cast below throws if
				// an entry is not an AutoCompleteListItem.
				if (Items.Count > 0)
				{
					AutoCompleteListItem item = (AutoCompleteListItem)Items[e.Index];
					using (SolidBrush brush = new SolidBrush(e.ForeColor))
					if(m_ImageList != null && item.ImageIndex != -1) 
						{
							m_ImageList.Draw(e.Graphics,rect.Left,rect.Top,item.ImageIndex);
							// The text starts one image width to the right so it sits beside the
							// icon. Items with ImageIndex -1 start their text at the left edge
							// instead.
							e.Graphics.DrawString(item.Text, e.Font, brush, rect.Left + imageSize.Width, rect.Top);
						}
					else
						{
							e.Graphics.DrawString(item.Text, e.Font, brush, rect.Left , rect.Top);
						}
				}
			}
 			
			
			base.OnDrawItem (e);
		}
	} 

	/// <summary>
	/// A list entry that pairs display text with an ImageList index, where -1 means no icon, and an
	/// arbitrary Tag for the caller's own data.
	/// </summary>
	public class AutoCompleteListItem 
	{
		private int m_ImageIndex;
		private object m_Tag;
		private string m_Text;

		/// <summary>
		/// The constructors chain down to the full one, so the defaults are empty text, image index
		/// -1 and a null tag.
		/// </summary>
		public AutoCompleteListItem() : this("") {}

		public AutoCompleteListItem(string text) : this(text, -1) {}

		public AutoCompleteListItem(string text, int index) : this(text, index, null) {}

		public AutoCompleteListItem(string text, int index, object tag) 
		{
			m_Text = text;
			m_ImageIndex = index;
			m_Tag = tag;		
		}

		public override string ToString() 
		{
			return m_Text;
		}

		public int ImageIndex 
		{
			get { return m_ImageIndex; }
			set { m_ImageIndex = value; }
		}
	
		public object Tag 
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}
	
		public string Text 
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}
}
