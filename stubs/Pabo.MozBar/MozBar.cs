// Stand-in for the Pabo.MozBar control library: a pane that stacks selectable items (image and
// text) and raises ItemSelected on a click or SelectItem and ItemDoubleClick on a double-click.
// Only the members 018's chart-type dialogs use.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pabo.MozBar
{
    /// <summary>
    /// Hosts selectable items in a pane and lays them out in a column. Adding an item through Items
    /// sets its Pane, adds it as a child control and lays the pane out again; removing the selected
    /// item, or clearing the list, clears the selection. OnLayout stacks the items from the top
    /// with 2 pixels between them, each as wide as the client area less 4 and shifted by the scroll
    /// position: three 24-pixel items in a 200-pixel pane at scroll 0 sit at y 2, 28 and 54, each
    /// 196 wide. A left click on an item calls the pane's SelectItem, which sets SelectedItem,
    /// repaints the old and the new item, and raises ItemSelected even when that item was already
    /// selected. A double-click with any button raises ItemDoubleClick. Each item paints with the
    /// selected colours, else the focus colours while the mouse is over it, else the pane's back
    /// colour, and draws its own image for that state, else that index in the pane's ImageList,
    /// else no image.
    /// </summary>
    public enum MozTextAlign
    {
        Right,
        Center
    }

    public delegate void MozItemEventHandler(object sender, MozItemEventArgs e);

    public delegate void MozItemClickEventHandler(object sender, MozItemClickEventArgs e);

    public class MozItemEventArgs : EventArgs
    {
        public MozItemEventArgs(MozItem item)
        {
            MozItem = item;
        }

        public MozItem MozItem { get; private set; }
    }

    public class MozItemClickEventArgs : EventArgs
    {
        public MozItemClickEventArgs(MozItem item, MouseButtons button)
        {
            MozItem = item;
            Button = button;
        }

        public MozItem MozItem { get; private set; }

        public MouseButtons Button { get; private set; }
    }

    /// <summary>Colours of an item in its focus (mouse over) and selected states.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MozItemColors
    {
        internal MozItemColors(MozPane owner)
        {
            _owner = owner;
        }

        private readonly MozPane _owner;
        private Color _focusBackground = Color.White;
        private Color _focusBorder = SystemColors.Highlight;
        private Color _selectedBackground = SystemColors.ControlLight;
        private Color _selectedBorder = SystemColors.ControlDark;

        public Color FocusBackground { get { return _focusBackground; } set { _focusBackground = value; _owner.Invalidate(true); } }
        public Color FocusBorder { get { return _focusBorder; } set { _focusBorder = value; _owner.Invalidate(true); } }
        public Color SelectedBackground { get { return _selectedBackground; } set { _selectedBackground = value; _owner.Invalidate(true); } }
        public Color SelectedBorder { get { return _selectedBorder; } set { _selectedBorder = value; _owner.Invalidate(true); } }
    }

    /// <summary>The image of an item per state: an image of its own, else an index in the pane's ImageList.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MozItemImages
    {
        internal MozItemImages(MozItem owner)
        {
            _owner = owner;
        }

        private readonly MozItem _owner;
        private int _normal = -1, _focus = -1, _selected = -1;
        private Image _normalImage, _focusImage, _selectedImage;

        public int Normal { get { return _normal; } set { _normal = value; _owner.Invalidate(); } }
        public int Focus { get { return _focus; } set { _focus = value; _owner.Invalidate(); } }
        public int Selected { get { return _selected; } set { _selected = value; _owner.Invalidate(); } }
        public Image NormalImage { get { return _normalImage; } set { _normalImage = value; _owner.Invalidate(); } }
        public Image FocusImage { get { return _focusImage; } set { _focusImage = value; _owner.Invalidate(); } }
        public Image SelectedImage { get { return _selectedImage; } set { _selectedImage = value; _owner.Invalidate(); } }
    }

    /// <summary>The pane's items, in display order.</summary>
    public class MozItemCollection : CollectionBase
    {
        internal MozItemCollection(MozPane owner)
        {
            _owner = owner;
        }

        private readonly MozPane _owner;

        public MozItem this[int index]
        {
            get { return (MozItem)List[index]; }
        }

        public int Add(MozItem item)
        {
            return List.Add(item);
        }

        public void AddRange(MozItem[] items)
        {
            foreach (MozItem item in items)
                Add(item);
        }

        public void Remove(MozItem item)
        {
            if (List.Contains(item))
                List.Remove(item);
        }

        public int IndexOf(MozItem item)
        {
            return List.IndexOf(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            MozItem item = (MozItem)value;
            item.Pane = _owner;
            _owner.Controls.Add(item);
            _owner.PerformLayout();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            MozItem item = (MozItem)value;
            if (_owner.SelectedItem == item)
                _owner.SelectedItem = null;
            _owner.Controls.Remove(item);
            item.Pane = null;
            _owner.PerformLayout();
        }

        protected override void OnClearComplete()
        {
            _owner.SelectedItem = null;
            _owner.Controls.Clear();
            _owner.PerformLayout();
        }
    }

    /// <summary>A vertical list of selectable items.</summary>
    public class MozPane : Panel, ISupportInitialize
    {
        public MozPane()
        {
            _items = new MozItemCollection(this);
            _itemColors = new MozItemColors(this);
            AutoScroll = true;
            BackColor = Color.White;
        }

        private readonly MozItemCollection _items;
        private readonly MozItemColors _itemColors;
        private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;
        private ImageList _imageList;
        private MozItem _selectedItem;
        private const int Padding_ = 2;

        public event MozItemEventHandler ItemSelected;
        public event MozItemClickEventHandler ItemDoubleClick;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemCollection Items { get { return _items; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemColors ItemColors { get { return _itemColors; } }

        public ImageList ImageList { get { return _imageList; } set { _imageList = value; Invalidate(true); } }

        public new ButtonBorderStyle BorderStyle { get { return _borderStyle; } set { _borderStyle = value; Invalidate(); } }

        [Browsable(false)]
        public MozItem SelectedItem
        {
            get { return _selectedItem; }
            internal set
            {
                MozItem old = _selectedItem;
                _selectedItem = value;
                if (old != null) old.Invalidate();
                if (value != null) value.Invalidate();
            }
        }

        /// <summary>Selects the item at index in Items and raises ItemSelected.</summary>
        public void SelectItem(int index)
        {
            if (index < 0 || index >= _items.Count)
                throw new ArgumentOutOfRangeException("index");
            SelectItem(_items[index]);
        }

        internal void SelectItem(MozItem item)
        {
            SelectedItem = item;
            if (ItemSelected != null)
                ItemSelected(this, new MozItemEventArgs(item));
        }

        internal void OnItemDoubleClick(MozItem item, MouseButtons button)
        {
            if (ItemDoubleClick != null)
                ItemDoubleClick(this, new MozItemClickEventArgs(item, button));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // the items stand one under the other in the order of Items, as wide as the pane
            int y = Padding_ + AutoScrollPosition.Y;
            int width = ClientSize.Width - 2 * Padding_;
            foreach (MozItem item in _items)
            {
                item.SetBounds(Padding_, y, Math.Max(width, 1), item.Height);
                y += item.Height + Padding_;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderStyle != ButtonBorderStyle.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, _borderStyle);
        }

        void ISupportInitialize.BeginInit()
        {
            SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeLayout(true);
        }
    }

    /// <summary>One item of a MozPane: an image with its text beside (Right) or below (Center) it.</summary>
    [ToolboxItem(false)]
    public class MozItem : Control
    {
        public MozItem()
        {
            _images = new MozItemImages(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(90, 24);
        }

        private readonly MozItemImages _images;
        private MozTextAlign _textAlign = MozTextAlign.Center;
        private bool _mouseOver;

        internal MozPane Pane { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemImages Images { get { return _images; } }

        public MozTextAlign TextAlign { get { return _textAlign; } set { _textAlign = value; Invalidate(); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Pane != null && e.Button == MouseButtons.Left)
                Pane.SelectItem(this);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (Pane != null)
                Pane.OnItemDoubleClick(this, e.Button);
        }

        private Image StateImage(bool selected)
        {
            Image own;
            int index;
            if (selected) { own = _images.SelectedImage; index = _images.Selected; }
            else if (_mouseOver) { own = _images.FocusImage; index = _images.Focus; }
            else { own = _images.NormalImage; index = _images.Normal; }
            if (own != null)
                return own;
            ImageList list = Pane != null ? Pane.ImageList : null;
            if (list != null && index >= 0 && index < list.Images.Count)
                return list.Images[index];
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool selected = Pane != null && Pane.SelectedItem == this;
            Color back = Pane != null ? Pane.BackColor : BackColor;
            Color border = Color.Empty;
            if (Pane != null && selected)
            {
                back = Pane.ItemColors.SelectedBackground;
                border = Pane.ItemColors.SelectedBorder;
            }
            else if (Pane != null && _mouseOver)
            {
                back = Pane.ItemColors.FocusBackground;
                border = Pane.ItemColors.FocusBorder;
            }
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, ClientRectangle);
            if (!border.IsEmpty)
            {
                using (Pen p = new Pen(border))
                    g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }

            Image image = StateImage(selected);
            Rectangle textRect;
            if (_textAlign == MozTextAlign.Right)
            {
                int x = 3;
                if (image != null)
                {
                    g.DrawImage(image, x, (Height - image.Height) / 2, image.Width, image.Height);
                    x += image.Width + 4;
                }
                textRect = new Rectangle(x, 0, Math.Max(Width - x, 0), Height);
                TextRenderer.DrawText(g, Text, Font, textRect, ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            else
            {
                int y = 2;
                if (image != null)
                {
                    g.DrawImage(image, (Width - image.Width) / 2, y, image.Width, image.Height);
                    y += image.Height + 2;
                }
                textRect = new Rectangle(0, y, Width, Math.Max(Height - y, 0));
                TextRenderer.DrawText(g, Text, Font, textRect, ForeColor,
                    TextFormatFlags.HorizontalCenter | (image == null ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top) | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
