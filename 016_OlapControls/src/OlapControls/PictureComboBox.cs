/*
 * Owner-drawn drop-down list that paints each item as an optional image followed by text.
 * OnDrawItem draws the background, then, for a real item index, the image of a PictureComboBoxItem
 * and the item's ToString text, and finally the focus rectangle. The gap and display properties
 * are read on every draw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
 public class PictureComboBox : ComboBox
 {
  protected int _imageGapLeft = 0;
  protected int _textGapLeft = 0;
  protected bool _displayTextClosed = true;
  protected bool _textVerticallyCentered = true;
 

  public PictureComboBox(): base()
  {
   // Owner drawing routes all painting through OnDrawItem; DropDownList makes the edit area
   // non-editable, so it shows the selected item drawn the same way.
   this.DrawMode = DrawMode.OwnerDrawFixed;
   DropDownStyle=ComboBoxStyle.DropDownList;
  }


  [Category("Appearance")]
  [DefaultValue(0)]
  [Description("The gap between Image and left border of the PictureComboBoxItem.")]
  public int ImageGapLeft
  {
   get { return _imageGapLeft; }
   set { _imageGapLeft=value; }
  }


  [Category("Appearance")]
  [Description("The gap between Text and left border of the PictureComboBoxItem.")]
  [DefaultValue(0)]
  public int TextGapLeft
  {
   get { return _textGapLeft; }
   set { _textGapLeft=value; }
  }

  [Category("Appearance")]
  [DefaultValue(true)]
  [Description("Indicates whether to display text when the ComboBox is closed")]
  public bool DisplayTextClosed
  {
   get { return _displayTextClosed;}
   set 
      { 
         _displayTextClosed=value;
      }
  }

  [Category("Appearance")]
  [DefaultValue(true)]
  [Description("Indicates whether text is displayed vertically centered.")]
  public bool TextVerticallyCentered
  {
   get { return _textVerticallyCentered;}
   set 
      { 
         _textVerticallyCentered=value;
      }
  }

        /// <summary>
        /// Write-only: selects the item whose Text equals the value. Every item must be a
        /// PictureComboBoxItem, or the cast in foreach throws; with duplicates the last match wins,
        /// and no match leaves the selection unchanged.
        /// </summary>
        public string SelectedItem2
        {
            set
            {
                foreach (PictureComboBoxItem pci in this.Items)
                {
                    if (pci.Text == value) this.SelectedItem = pci;
                }
            }
        }

  protected void OnDraw_DrawImage(DrawItemEventArgs e)
  {
   if(Items[e.Index] is PictureComboBoxItem)
   {
    PictureComboBoxItem PCI = (PictureComboBoxItem) Items[e.Index];
    if (PCI.Image != null)
    {
     e.Graphics.DrawImage(PCI.Image, e.Bounds.Left+ _imageGapLeft, e.Bounds.Top);
    }
   }
  }

  protected void OnDraw_DrawText(DrawItemEventArgs e)
  {
   // When DisplayTextClosed is false, text is drawn only on open-list rows whose state is not
   // exactly ComboBoxEdit, so the closed edit area shows just the image.
   if(_displayTextClosed || (DroppedDown && e.State != DrawItemState.ComboBoxEdit) )
   {
    String sCaption = Items[e.Index].ToString();
    PointF location = new PointF(e.Bounds.Left + _textGapLeft, e.Bounds.Top);
    if(_textVerticallyCentered)
    {
     SizeF TextSize = e.Graphics.MeasureString(sCaption, e.Font,(SizeF) e.Bounds.Size);
     // Example: row height 20 and measured text height 14 move the text down 3 pixels.
     location.Y = location.Y + (e.Bounds.Height - TextSize.Height)/2;
    }
    Brush fgbr = new SolidBrush(e.ForeColor);
    try
    {
        e.Graphics.DrawString(sCaption, e.Font, fgbr, location);
    }
    finally
    {
        if (fgbr != null) fgbr.Dispose();
    }
   }
  }

  protected override void OnDrawItem(DrawItemEventArgs e)
  {
   base.OnDrawItem(e);
   e.DrawBackground();

   // Index is -1 when there is no item to draw, such as an empty selection, so only the background
   // and focus rectangle are painted.
   if (e.Index >= 0)
   {
    OnDraw_DrawImage(e);
    OnDraw_DrawText(e);
   }

   e.DrawFocusRectangle();

  }

  protected override void Dispose(bool disposing)
  {
   if(disposing)
   {
   };
   base.Dispose(disposing);
  }
 }
}
