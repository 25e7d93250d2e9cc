/*
 * Lists cell border line styles, each drawn as a sample line, with a "None" entry and one blank
 * separator row. InitPens fills a table of fourteen border styles, each with a pen, weight and
 * line style, and the constructor adds ten of them, in a set order, to the list. OnDrawItem paints
 * every row in the item's own coordinates: row 0 as centred "None" text, string rows as empty
 * background, and all others through DrawLine. DrawLine draws the stored pen across the row, or
 * two parallel lines for the double style.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using FormatBordersDialog;

namespace OlapControls
{
    public class LineTypeListBox : ListBox
    {
        /// <summary>
        /// Set by InitPens to a black, continuous, thin style with ColorIndex -1.
        /// </summary>
        private FormatBordersDialog.BorderStyle _currentBorderStyle;
        /// <summary>
        /// The constructor fills the list itself, so the designer neither shows Items nor writes
        /// its entries into form code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ObjectCollection Items
        {
            get
            {
                return base.Items;
            }
        }
        /// <summary>
        /// Indexed by the case numbers in InitPens; only ten of the fourteen are added to the list.
        /// </summary>
        private FormatBordersDialog.BorderStyle[] _defaultPenStyles = new FormatBordersDialog.BorderStyle[14];
        public LineTypeListBox()
        {
           
            // InitPens must run before the Adds, since they read the filled table.
            InitPens();
            DrawMode = DrawMode.OwnerDrawFixed;
            // Rows come out as: 0 none, 1 dotted hairline, 2 continuous thin, 3 continuous medium,
            // 4 continuous thick, 5 blank separator, 6 two-pixel dot, 7 dash, 8 medium dash, 9
            // double.
            this.Items.Add(_defaultPenStyles[0]);
            this.Items.Add(_defaultPenStyles[1]);
            this.Items.Add(_defaultPenStyles[6]);
            this.Items.Add(_defaultPenStyles[11]);
            this.Items.Add(_defaultPenStyles[12]);

            // The empty string is a separator row: OnDrawItem only clears it and draws no line.
            this.Items.Add("");
            this.Items.Add(_defaultPenStyles[3]);
            this.Items.Add(_defaultPenStyles[2]);
            this.Items.Add(_defaultPenStyles[10]);

            this.Items.Add(_defaultPenStyles[13]);
            
        }

        private void InitPens()
        {
            // These two locals carry over between loop passes, and a case that does not set them
            // keeps the previous case's value. For example, case 4 sets no weight and so keeps
            // xlThin from case 3, and case 6 likewise ends up thin.
            XlBorderWeight _borderWeight = XlBorderWeight.xlThin;
            XlLineStyle _lineStyle = XlLineStyle.xlContinuous;

            _currentBorderStyle = new FormatBordersDialog.BorderStyle(SetType.Set,
                XlLineStyle.xlContinuous, XlBorderWeight.xlThin);
            _currentBorderStyle.Pen = new Pen(Color.Black);
            _currentBorderStyle.ColorIndex = -1;

            for (int i = 0; i < _defaultPenStyles.Length; i++)
            {
                Pen p = new Pen(Color.Black);
                p.Width = 1;
                switch (i)
                {
                    case 0: //None
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        // An empty colour gives the None style no visible line; row 0 is drawn as
                        // text anyway.
                        p.Color = Color.Empty;
                        _lineStyle = XlLineStyle.xlLineStyleNone;
                    }
                        break;
                    case 1: //Dotted
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        _lineStyle = XlLineStyle.xlDot;
                        _borderWeight = XlBorderWeight.xlHairline;
                        p.Width = 1;
                    }
                        break;
                    case 2:	//Dash
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        _lineStyle = XlLineStyle.xlDash;
                        _borderWeight = XlBorderWeight.xlThin;
                    }
                        break;
                    case 3:	//Dot 2p
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        // A custom dash pattern of 2 on, 2 off gives a sparser dot than the plain
                        // Dot style of case 1.
                        p.DashPattern = new float[]{2.0F,2.0F};
                        _lineStyle = XlLineStyle.xlDot;
                        _borderWeight = XlBorderWeight.xlThin;
                        p.Width = 1;
                    }
                    break;
                    case 4: //DashDot
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        _lineStyle = XlLineStyle.xlDashDot;
                    }
                    break;
                    case 5:	//xlDash medium
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        _lineStyle = XlLineStyle.xlDash;
                    }
                    break;
                    case 6:	//Continuous thin
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        _lineStyle = XlLineStyle.xlContinuous;
                    }
                    break;
                    case 7: //DashDotDot p
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                        _lineStyle = XlLineStyle.xlDashDotDot;
                        _borderWeight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                    }
                    break;
                    case 8: //DashDotDot
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                        _lineStyle = XlLineStyle.xlDashDotDot;
                        _borderWeight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                    }
                    break;
                    case 9: //DarDot
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        _lineStyle = XlLineStyle.xlDashDot;
                        _borderWeight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                    }
                    break;

                    case 10: //Dash medium
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        _lineStyle = XlLineStyle.xlDash;
                        _borderWeight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                    }
                    break;

                    case 11: //Continuous medium
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        _lineStyle = XlLineStyle.xlContinuous;
                        _borderWeight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                    }
                    break;
                    case 12: //Continuous thick
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        _lineStyle = XlLineStyle.xlContinuous;
                        _borderWeight = XlBorderWeight.xlThick;
                        p.Width = 3;
                    }
                    break;
                    case 13: //Double
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        _lineStyle = XlLineStyle.xlDouble;
                        _borderWeight = XlBorderWeight.xlThick;
                        p.Width = 1;
                    }
                    break;

                }
                // Each table entry's pen, weight and style are written in place.
                this._defaultPenStyles[i].Pen = p;
                this._defaultPenStyles[i].Weight = _borderWeight;
                this._defaultPenStyles[i].LineStyle = _lineStyle;
            }
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            int xoffset = 1;
           
            // Clipping to the item and translating its top-left corner to (0,0) let the drawing
            // code below use item-local coordinates; both are reset at the end.
            e.Graphics.SetClip(e.Bounds);
            e.Graphics.TranslateTransform(
                e.Bounds.Left, e.Bounds.Top);
            e.Graphics.Clear(this.BackColor);

            int x;
            switch (e.Index)
            {
                case 0:
                {
                
                    // Centres "None" horizontally: in a 100 px wide row with text 30 px wide, x =
                    // 50 - 15 = 35.
                    x = e.Bounds.Width / 2 - (int)e.Graphics.MeasureString("None",
                        this.Font).Width / 2;
                    e.Graphics.DrawString("None", this.Font,
                        Brushes.Black, (float)x, 2);
                
                }
                    break;
                default:
                {
                    // The separator row is only cleared to the background colour.
                    if(this.Items[e.Index] is string)
                        return;
                
                    DrawLine(e);
                }
                    break;
            }

            // A dotted focus rectangle inset 1 px from each edge of the item.
            if ((e.State & DrawItemState.Focus) > 0)
            {
                Pen p = new Pen(Color.Black);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                e.Graphics.DrawRectangle(p,
                    xoffset, xoffset,
                    e.Bounds.Width - xoffset * 2,
                    e.Bounds.Height - xoffset * 2);
                p.Dispose();
            }

            e.Graphics.ResetTransform();
            e.Graphics.ResetClip();
            base.OnDrawItem(e);
        }

        private void DrawLine(DrawItemEventArgs e)
        {
            int xoffset = 3;
            Pen p = 
                ((FormatBordersDialog.BorderStyle)this.Items[e.Index]).Pen;

            if (((FormatBordersDialog.BorderStyle)this.Items[e.Index]).LineStyle != 
                XlLineStyle.xlDouble)
            {

                // A single line from x = 6 to width - 6 at half the item height; in a 16 px high
                // row it runs at y = 8.
                e.Graphics.DrawLine(p,
                    xoffset*2, (int)e.Bounds.Height/2,
                    e.Bounds.Width-2*xoffset, (int)e.Bounds.Height/2);
            }
            else
            {
                e.Graphics.DrawLine(p,
                    xoffset*2, (int)e.Bounds.Height/2 - 1,
                    e.Bounds.Width - 2 * xoffset, (int)e.Bounds.Height / 2-1);

                e.Graphics.DrawLine(p,
                    xoffset * 2, (int)e.Bounds.Height / 2 + 1,
                    e.Bounds.Width - 2 * xoffset, (int)e.Bounds.Height / 2+1);
            }
        }
    }
}
