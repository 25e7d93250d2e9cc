/*
 * Wraps a colour palette control as the drop-down part of an owner-drawn combo box, so the closed
 * box paints a swatch of the chosen colour beside its name. A click in the palette is forwarded to
 * OnColorClick, which raises SelectedColorChanged and then ColorClick, repaints, and closes the
 * drop-down with a simulated Escape key. The selected colour always lives in the palette control,
 * and this class only reads it back when painting. The DropDownStyle and DrawMode properties are
 * hidden and read-only, so the owner-drawn, list-only layout cannot be changed from outside.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using CustomComboBox;

namespace OlapControls
{
    public class ComboBoxColorPicker : CustomComboBox.CustomComboBox
    {
        
     
        #region Fields
        
        //
        // Color UI CTL
        //
        private ColorPickerUICtl _colorPicker = new ColorPickerUICtl();
        /// <summary>
        /// Text shown instead of the colour name when it is not null or empty; see OnDrawItem for
        /// the fallback order.
        /// </summary>
        private string _displayText = "";
        #endregion

        #region Methods

        public ComboBoxColorPicker()
        {
            // A drop-down list with fixed owner-draw makes OnDrawItem paint the closed box, so the
            // swatch and name appear instead of a list item.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            base.DrawMode = DrawMode.OwnerDrawFixed;

            // The palette's MainUILoad runs only outside design mode.
            if (!this.DesignMode)
            {
                _colorPicker.MainUILoad(false);
            }
            DropDownControl = _colorPicker ;
            DropDownSizeMode = SizeMode.UseControlSize;

             // Every palette click passes through _colorPicker_ColorClick to OnColorClick.
             _colorPicker.ColorClick += new EventHandler<ColorPickerEventArgs>(_colorPicker_ColorClick);
             _colorPicker.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }


        void _colorPicker_ColorClick(object sender, ColorPickerEventArgs e)
        {
           
            this.OnColorClick(e);
        
        }

        #region SelectedColor


        [Category("Behavior")]
        [Description("Occurs when the value of the Color property changes.")]
        public event EventHandler SelectedColorChanged;

        /// <summary>
        /// There is no setter: the colour is read from the palette each time, and SetColor or a
        /// palette click changes it.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                if (_colorPicker != null)
                {
                    return _colorPicker.SelectedColor;
                }
                else
                    return Color.Empty;
            }
        }

        #region DisplayText

        public string DisplayText
        {
            get
            {
                return _displayText;
            }

            // Invalidate queues a repaint, so the new text shows on the next paint.
            set
            {
                _displayText = value;
                this.Invalidate();
            }
        }
        #endregion
        #region ColorPicker

        public ColorPickerUICtl ColorPicker
        {
            get
            {
                return _colorPicker;
            }
        }

        #endregion
        /// <summary>
        /// Raises the event before repainting, so handlers see the new colour while the box may
        /// still show the old one.
        /// </summary>
        public void OnSelectedColorChanged(EventArgs e)
        {
            if (SelectedColorChanged != null)
                SelectedColorChanged(this, e);
            this.Refresh();
        }


        public event EventHandler ColorClick;

        /// <summary>
        /// Order matters: SelectedColorChanged fires first, then ColorClick, then the box repaints,
        /// and the Escape keystroke closes the open drop-down last.
        /// </summary>
        public void OnColorClick(EventArgs e)
        {
            OnSelectedColorChanged(e);


            if (ColorClick != null)
                ColorClick(this, e);
            this.Refresh();

            //force close
            SendKeys.Send("{ESC}");
        }


        public event EventHandler ExtensionButtonClick;

        public void OnExtensionButtonClick(EventArgs e)
        {
            if (ExtensionButtonClick != null)
                ExtensionButtonClick(this, e);
            this.Refresh();
        }


        /// <summary>
        /// Selects a palette entry by its index and repaints, so the swatch follows at once.
        /// </summary>
        public void SetColor(int colorIndex)
        {

            _colorPicker.SetSelectedColor(colorIndex);
            this.Refresh();
        }
        #endregion

        #endregion

      
        #region WindowsControlOverrides

        /// <summary>
        /// The hidden read-only shadows below stop the designer from changing or saving these
        /// settings; the constructor and OnCreateControl set them through base.
        /// </summary>
        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AllowResizeDropDown
        {
            get
            {
                return base.AllowResizeDropDown;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle
        {
            get
            {
                return base.DropDownStyle;
            }
        }

        /// <summary>
        /// Reports ItemHeight rather than the base drop-down height.
        /// </summary>
        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int DropDownHeight
        {
            get
            {
                return this.ItemHeight;
            }
        }


        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            // A square swatch inset 2 px from the item's top-left corner, sized from the item
            // height; for a 20 px high item it is 15 x 15 at (X+2, Y+2).
            Rectangle r2 = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height - 5, e.Bounds.Height - 5);

            if (this.Enabled)
            {
               

                using (Pen p = new Pen(Color.LightGray, 1))
                {
                    using (Brush b = new SolidBrush(this.SelectedColor))
                    {
                        e.Graphics.FillRectangle(b, r2);
                    }
                    e.Graphics.DrawRectangle(p, r2);
                }



            }
            else
            {
                using (Pen p = new Pen(Color.Gray, 1))
                {
                    using (Brush b = new SolidBrush(SystemColors.ControlDark))
                    {
                        e.Graphics.FillRectangle(b, r2);
                    }

                    e.Graphics.DrawRectangle(p, r2);
                }


            }
            string displayStr;

            if (_colorPicker != null)
            {
                displayStr = "";

                // Text choice: DisplayText if set; otherwise, for a colour with alpha 0, the
                // palette's DefaultButtonText or "(None)"; otherwise the palette's colour name.
                if (!string.IsNullOrEmpty(_displayText))
                {
                    displayStr = _displayText;
                }
                else
                {
                    if (_colorPicker.SelectedColor.A == 0) 
                    {
                        //
                        // If there is a default button string specified then use that
                        //
                        if (!string.IsNullOrEmpty(this.ColorPicker.DefaultButtonText))
                        {
                            displayStr = this.ColorPicker.DefaultButtonText;
                        }
                        else
                        {
                            displayStr = "(None)";
                        }
                    }
                    else
                    {
                        displayStr = _colorPicker.SelectedColorName  ;
                    }
                }

            if (this.Enabled)
            {
                // The text starts at a fixed x of 20, just right of the swatch, so the swatch
                // width and this offset must change together.
                e.Graphics.DrawString(displayStr, this.Font, Brushes.Black, 20, e.Bounds.Y + 1);
            }
            else
            {
                using (Brush myBrush = new SolidBrush(SystemColors.ControlDark))
                {
                    e.Graphics.DrawString(displayStr, this.Font, myBrush, 20, e.Bounds.Y + 1);
                }
            }

           }
        }

        /// <summary>
        /// The palette is disposed before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.ColorPicker.Dispose();
            base.Dispose(disposing);
        }


        protected override void OnCreateControl()
        {
            // Owner-draw and a fixed-size drop-down are applied again here, just before the base
            // creation logic runs, because the public setters are hidden.
            base.DrawMode = DrawMode.OwnerDrawFixed;
            base.AllowResizeDropDown = false;
            base.OnCreateControl();
        }
 

        #endregion
    }
}
