/*
 * Turns a ListBox into a column of owner-drawn buttons. Each item gets a filled background, a
 * square or rounded border, an optional image, an optional extension glyph at the right end, and a
 * red wavy underline when the item reports an error. Hovering drives selection: MouseMove selects
 * the item under the pointer, records whether the pointer is over the extension area, and sets the
 * cursor and balloon tooltip. Click and DoubleClick read that state and raise either the button
 * event or the extension event. Brushes and pens are cached in fields; property setters null them
 * and DrawItem rebuilds them. Items implementing IButtonListItemFormat supply bold state, colors
 * and error text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace ButtonControls
{
    public class ButtonListBox : ListBox
    {
        #region Constructor and Destructor
        /// <summary>
        /// Sets the default colors to match the DefaultValue attributes, then switches to fixed
        /// owner drawing so every item is painted by ButtonListBox_DrawItem.
        /// </summary>
        public ButtonListBox()
        {
            // Runs first because it creates the tooltip and attaches the draw and mouse handlers.
            InitializeComponent();

            selectedBackgroundColor = Color.FromArgb(193, 210, 238);
            unselectedBackgroundColor = Color.FromArgb(224, 232, 246);
            selectedBorderColor = Color.FromArgb(49, 106, 197);
            unselectedBorderColor = Color.FromArgb(152, 180, 226);

            roundCorners = true;

            base.DrawMode = DrawMode.OwnerDrawFixed;
            // ItemHeight also sets the width of the extension hit area and the step used for event
            // screen points, so changing it moves those too.
            ItemHeight = 20;
        }

        /// <summary>
        /// Frees the cached GDI brushes and pens. fontText is skipped when it is the control's own
        /// Font, which DrawItem copies from the draw event and which the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                if (selectedColorBrush != null)
                    selectedColorBrush.Dispose();
                if (unselectedColorBrush != null)
                    unselectedColorBrush.Dispose();
                if (selectedBorderPen != null)
                    selectedBorderPen.Dispose();
                if (unselectedBorderPen != null)
                    unselectedBorderPen.Dispose();
                // fontText can be a Bold or Regular copy made in DrawItem; only such a copy is
                // owned here.
                if (fontText != null && fontText != Font)
                    fontText.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Events

        /// <summary>
        /// Raised from MouseMove when the hovered item has no error text; the handler receives the
        /// item and fills args.Text, which becomes the tooltip.
        /// </summary>
        [Category("Tool Tip"), Browsable(true), Description("Get Tool Tip text.")]
        public event GetToolTipTextEventHandler GetTooltipText;

        /// <summary>
        /// All four click events carry the same arguments: a screen point at the item's lower-left
        /// edge, the item and its index.
        /// </summary>
        [Category("Action"), Browsable(true), Description("Occurs when a button is double-clicked.")]
        public event ButtonDoubleClickEventHandler ButtonDoubleClick;

        [Category("Action"), Browsable(true), Description("Occurs when an extension button is double-clicked.")]
        public event ExtensionButtonDoubleClickEventHandler ExtensionButtonDoubleClick;

        [Category("Action"), Browsable(true), Description("Occurs when a button is clicked.")]
        public event ButtonClickEventHandler ButtonClick;

        [Category("Action"), Browsable(true), Description("Occurs when an extension button is clicked.")]
        public event ExtensionButtonClickEventHandler ExtensionButtonClick;

        #endregion
        #region Internal fields

        /// <summary>
        /// Owns the tooltip, so disposing it releases the tooltip as well.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Color selectedBackgroundColor;
        private Color unselectedBackgroundColor;
        private Color selectedBorderColor;
        private Color unselectedBorderColor;

        /// <summary>
        /// Built lazily in DrawItem from the matching color field; null means stale and forces a
        /// rebuild on the next paint.
        /// </summary>
        private Brush selectedColorBrush = null;
        private Brush unselectedColorBrush = null;

        private Pen selectedBorderPen = null;
        private Pen unselectedBorderPen = null;

        /// <summary>
        /// Font used for item text, following e.Font and replaced with a Bold or Regular copy when
        /// an item's bold state differs.
        /// </summary>
        private Font fontText = null;

        /// <summary>
        /// Written by MouseMove and MouseLeave and read by the Click and DoubleClick handlers to
        /// choose between the extension event and the button event.
        /// </summary>
        private bool isMouseOverExtensionButton = false;

        /// <summary>
        /// Resolved from imageList and imageIndex on the first draw where the index is valid, then
        /// reused for later draws.
        /// </summary>
        private Image image = null;

        private System.Windows.Forms.ToolTip toolTip;
        private int buttonWidth = 0;
        /// <summary>
        /// Last hovered index for which the tooltip was rebuilt, so tooltip work happens only when
        /// the pointer moves to a different item or off all items (-1).
        /// </summary>
        private int selectedItemIndexPrev = -1;

        #endregion
        #region Properties

        public bool IsMouseOverExtensionButton
        {
            get { return isMouseOverExtensionButton; }
            set { isMouseOverExtensionButton = value; }
        }

        /// <summary>
        /// The setter nulls the cached brush so the next paint rebuilds it. DrawItem may still
        /// replace this color with the color from an IButtonListItemFormat item.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("Color of the selected button."),
        DefaultValue(typeof(Color), "193,210,238")]
        public Color SelectedBackgroundColor
        {
            get { return selectedBackgroundColor; }
            
            set 
            {
                if (selectedBackgroundColor != value)
                {
                    selectedBackgroundColor = value;
                    selectedColorBrush = null;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Same pattern: a change drops the cached brush and repaints.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("Color of the unselected button.")]
        [DefaultValue(typeof(Color), "224, 232, 246")]
        public Color UnselectedBackgroundColor
        {
            get { return unselectedBackgroundColor; }
            
            set 
            {
                if (unselectedBackgroundColor != value)
                {
                    unselectedBackgroundColor = value;
                    unselectedColorBrush = null;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A change drops the cached pen; the next DrawItem creates a pen with the new color.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("Color of the selected button border."),
        DefaultValue(typeof(Color), "49, 106, 197")]
        public Color SelectedBorderColor
        {
            get { return selectedBorderColor; }
            
            set 
            {
                if (selectedBorderColor != value)
                {
                    selectedBorderColor = value;
                    selectedBorderPen = null;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Same as SelectedBorderColor, but for the border of buttons that are not selected.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("Color of the unselected button border."),
        DefaultValue(typeof(Color), "152, 180, 226")]
        public Color UnselectedBorderColor
        {
            get { return unselectedBorderColor; }
            
            set 
            {
                if (unselectedBorderColor != value)
                {
                    unselectedBorderColor = value;
                    unselectedBorderPen = null;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The image list is read in DrawItem only while no image has been resolved yet.
        /// </summary>
        [Category("Behavior"), Browsable(true), Description("ImageList control from which the button image is taken.")]
        public ImageList ImageList
        {
            get { return imageList; }

            set
            {
                if (imageList != value)
                {
                    imageList = value;
                    this.Invalidate();
                }
            }
        }
        private ImageList imageList = null;

        /// <summary>
        /// Used together with ImageList; the image is taken only when 0 &lt;= index &lt;
        /// Images.Count is met by the check in DrawItem.
        /// </summary>
        [Category("Behavior"), Browsable(true), Description("Index of the button image.")]
        public int ImageIndex
        {
            get { return imageIndex; }

            set
            {
                if (imageIndex != value)
                {
                    imageIndex = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// -1 means no image.
        /// </summary>
        private int imageIndex = -1;

        [Category("Behavior"), Browsable(true), Description("Text shown when the list box is empty.")]
        public string EmptyListText
        {
            get { return emptyListText; }

            set
            {
                if (emptyListText != value)
                {
                    emptyListText = value;
                    this.Invalidate();
                }
            }
        }
        private string emptyListText = "";

        /// <summary>
        /// When true, DrawButton adds the glyph and MouseMove treats the rightmost ItemHeight
        /// pixels as the extension area.
        /// </summary>
        [Category("Behavior"), Browsable(true), Description("Shows an extension button."), 
        DefaultValue(typeof(bool), "false")]
        public bool ExtensionButton
        {
            get { return extensionButton; }

            set
            {
                if (extensionButton != value)
                {
                    extensionButton = value;
                    this.Invalidate();
                }
            }
        }
        private bool extensionButton = false;

        [Category("Behavior"), Browsable(true), Description("Paint the button with round corners."),
        DefaultValue(typeof(bool), "true")]
        public bool RoundCorners
        {
            get { return roundCorners; }

            set
            {
                if (roundCorners != value)
                {
                    roundCorners = value;
                    this.Invalidate();
                }
            }
        }
        private bool roundCorners;

        /// <summary>
        /// Hidden from the designer and from IntelliSense so the owner-draw mode set in the
        /// constructor is not changed by accident; it only forwards to the base.
        /// </summary>
        [Browsable(false),
        EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override DrawMode DrawMode
        {
            get { return base.DrawMode; }
            set { base.DrawMode = value; }
        }

        #endregion
        #region Draw methods

        /// <summary>
        /// Draws a zigzag between two points on the same row. For start.X=3 and end.X=13, x takes
        /// 3, 7 and 11, giving points (3,y) (5,y+2) (7,y) (9,y+2) (11,y) (13,y+2). Spans of 4
        /// pixels or less fall back to a straight line.
        /// </summary>
        void DrawWave(Graphics graphics, Point start, Point end, Pen pen)
        {
            if (end.X - start.X > 4)
            {
                ArrayList points = new ArrayList();
                for (int x = start.X; x <= end.X - 2; x += 4)
                {
                    points.Add(new Point(x, start.Y));
                    points.Add(new Point(x+2, start.Y+2));
                }
                Point [] pointsArr = (Point[])points.ToArray(typeof(Point));
                graphics.DrawLines(pen, pointsArr);
            }
            else
            {
                graphics.DrawLine(pen, start, end);
            }
        }

        /// <summary>
        /// Outlines one button. Rounded mode draws four 4×4 quarter arcs at the corners, starting
        /// at 180, 270, 0 and 90 degrees and each sweeping 90, then joins them with edges inset 3
        /// pixels from each corner. Both branches cover x..x+width and y..y+height.
        /// </summary>
        void DrawButton(Graphics graphics, Pen pen, int x, int y, int width, int height)
        {
            Debug.Assert(pen != null);
            
            if (roundCorners)
            {
                graphics.DrawArc(pen, x, y, 4, 4, 180, 90);
                graphics.DrawArc(pen, x + width - 4, y, 4, 4, 270, 90);
                graphics.DrawArc(pen, x + width - 4, y + height - 4, 4, 4, 0, 90);
                graphics.DrawArc(pen, x, y + height - 4, 4, 4, 90, 90);
                graphics.DrawLine(pen, x + 3, y, x + width - 3, y);
                graphics.DrawLine(pen, x + 3, y + height, x + width - 3, y + height);
                graphics.DrawLine(pen, x, y + 3, x, y + height - 3);
                graphics.DrawLine(pen, x + width, y + 3, x + width, y + height - 3);
            }
            else
            { // Straight corners
                graphics.DrawRectangle(pen, x, y, width, height);
            }
            if (extensionButton)
            { // Draw extension button
                // The glyph sits in a height×height square at the right end of the button,
                // centred, in the control's ForeColor.
                System.Windows.Forms.TextRenderer.DrawText(graphics, "\uF080",
                     new Font("Wingdings 3", 9), new Rectangle(x + width - height, y,
                        height, height), this.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            }
        }

        #endregion
        #region Event methods

        /// <summary>
        /// Sets up the balloon tooltip and subscribes the draw, mouse and click handlers that hold
        /// all of the control's behavior.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            this.SuspendLayout();
            // 
            // toolTip
            // 
            toolTip.IsBalloon = true;

            // 
            // ButtonListBox
            // 
            this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ButtonListBox_DrawItem);
            this.DoubleClick += new System.EventHandler(this.ButtonListBox_DoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ButtonListBox_MouseMove);
            this.MouseLeave += new System.EventHandler(this.ButtonListBox_MouseLeave);
            this.Click += new System.EventHandler(this.ButtonListBox_Click);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Paints one item. Steps: read the item's format, update the color fields and caches, pick
        /// bold or regular, resolve the image, draw the fill and border by selection state, draw
        /// the image and text, then draw the error wave.
        /// </summary>
        private void ButtonListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // With no items, or with index -1, there is nothing to paint.
            if (Items.Count == 0 || e.Index == -1)
                return;

            // Draw items
            string itemText = Items[e.Index].ToString();
            // Items that do not implement the interface use the control ForeColor, regular weight
            // and no error.
            OlapControls.IButtonListItemFormat item = Items[e.Index] as OlapControls.IButtonListItemFormat;

            buttonWidth = e.Bounds.Width;

            if (fontText != e.Font)
            {
                fontText = e.Font;
            }

            Color foreColor = ForeColor;
            bool isBold;
            string errorString;
            if (item != null)
            {
                isBold = item.isBold();
                errorString = item.getError();
                // Item colors apply only while ForeColor is not Color.Gray. Under gray, the text
                // stays gray and the button keeps the last colors stored in the fields.
                if (foreColor != Color.Gray)
                {
                    foreColor = item.getColor();
                    // Item colors are written into the same fields as the public properties, so
                    // they persist for later items. Each real change nulls only the affected brush
                    // or pen.
                    if (selectedBackgroundColor != item.getSelectedButtonBackgoundColor())
                    {
                        selectedBackgroundColor = item.getSelectedButtonBackgoundColor();
                        selectedColorBrush = null;
                    }
                    if (selectedBorderColor != item.getSelectedButtonBorderColor())
                    {
                        selectedBorderColor = item.getSelectedButtonBorderColor();
                        selectedBorderPen = null;
                    }
                    if (unselectedBackgroundColor != item.getUnselectedButtonBackgoundColor())
                    {
                        unselectedBackgroundColor = item.getUnselectedButtonBackgoundColor();
                        unselectedColorBrush = null;
                    }
                    if (unselectedBorderColor != item.getUnselectedButtonBorderColor())
                    {
                        unselectedBorderColor = item.getUnselectedButtonBorderColor();
                        unselectedBorderPen = null;
                    }
                }
            }
            else
            {
                errorString = "";
                isBold = false;
            }

            // Rebuilds any cache that a property setter or the color sync above cleared.
            if (selectedColorBrush == null)
            {
                selectedColorBrush = new SolidBrush(selectedBackgroundColor);
            }
            if (unselectedColorBrush == null)
            {
                unselectedColorBrush = new SolidBrush(unselectedBackgroundColor);
            }
            if (selectedBorderPen == null)
            {
                selectedBorderPen = new Pen(selectedBorderColor);
            }
            if (unselectedBorderPen == null)
            {
                unselectedBorderPen = new Pen(unselectedBorderColor);
            }

            // Only the exact Regular and Bold styles are switched; a style with other bits such as
            // Italic is left as it is.
            FontStyle fontStyle = fontText.Style;

            if (isBold)
            {
                if (fontStyle == FontStyle.Regular)
                {
                    fontStyle = FontStyle.Bold;
                    fontText = new Font(fontText, fontStyle);
                }
            }
            else
            {
                if (fontStyle == FontStyle.Bold)
                {
                    fontStyle = FontStyle.Regular;
                    fontText = new Font(fontText, fontStyle);
                }
            }

            if (image == null)
            {
                if (imageIndex != -1 && imageList != null && imageList.Images.Count > imageIndex)
                {
                    image = imageList.Images[imageIndex];
                }
            }

            // The fill is inset 2 pixels and the border 1 pixel, so the border rings the fill. For
            // bounds (0,0,100,20) the fill is (2,2,96,17) and the border spans x 1..98 and y
            // 1..19.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            { // Selected
                // Fill
                e.Graphics.FillRectangle(selectedColorBrush, e.Bounds.X + 2, e.Bounds.Y + 2,
                    e.Bounds.Width - 4, e.Bounds.Height - 3);
                // Draw borders
                DrawButton(e.Graphics,
                    selectedBorderPen, e.Bounds.X + 1, e.Bounds.Y + 1,
                    e.Bounds.Width - 3, e.Bounds.Height - 2);
            }
            else
            { // Unselected
                // Fill
                e.Graphics.FillRectangle(unselectedColorBrush, e.Bounds.X + 2, e.Bounds.Y + 2,
                    e.Bounds.Width - 4, e.Bounds.Height - 3);
                // Draw borders
                DrawButton(e.Graphics,
                    unselectedBorderPen, e.Bounds.X + 1, e.Bounds.Y + 1,
                    e.Bounds.Width - 3, e.Bounds.Height - 2);
            }
            // Draw text
            if (image != null && e.Bounds.Width > (ExtensionButton ? ItemHeight : 0) + image.Width)
            {
                // The image is drawn only if the item is wider than the image plus the extension
                // square. It is centred vertically: ItemHeight 20 and image height 16 give an
                // offset of (20-16)/2+1 = 3. The text then starts after the image and loses the
                // extension square from its width.
                e.Graphics.DrawImage(image, e.Bounds.X + 3, e.Bounds.Y + (ItemHeight - image.Height) / 2 + 1);
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, itemText, fontText,
                        new Rectangle(e.Bounds.X + 2 + image.Width, e.Bounds.Y, 
                            e.Bounds.Width - image.Width - 2 - (ExtensionButton ? ItemHeight : 0), e.Bounds.Height - 2),
                        foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags. WordEllipsis);
            }
            else
            {
                // Without an image, the text starts 2 pixels in and leaves room for the extension
                // square when one is shown; WordEllipsis trims long text.
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, itemText, fontText,
                        new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 1, 
                            e.Bounds.Width - 2 - (ExtensionButton ? ItemHeight : 0), e.Bounds.Height - 2),
                        foreColor, TextFormatFlags.VerticalCenter|TextFormatFlags.WordEllipsis);
            }

            // The wave runs 4 pixels above the item's bottom and is inset 3 pixels from both
            // sides.
            if (errorString != "")
            {
                DrawWave(e.Graphics,
                    new Point(e.Bounds.X + 3, e.Bounds.Y + e.Bounds.Height - 4),
                    new Point(e.Bounds.X + e.Bounds.Width - 3, e.Bounds.Y + e.Bounds.Height - 4),
                    Pens.Red);
            }
        }

        /// <summary>
        /// Handles hover: finds the item under the pointer, classifies the pointer position,
        /// selects the item and refreshes the tooltip when the hovered index changes.
        /// </summary>
        private void ButtonListBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is ButtonListBox)
            {
                int index = IndexFromPoint(new Point(e.X, e.Y));
                // The extension area is measured against the control Width, not the item bounds,
                // and counts only when the pointer is over an item.
                if (extensionButton && index != -1
                    && e.X > Width - ItemHeight && e.X < Width)
                { // Mouse is over extension button
                    isMouseOverExtensionButton = true;
                    Cursor = Cursors.Default;
                }
                else
                {
                    isMouseOverExtensionButton = false;
                    if (index == -1)
                    {
                        Cursor = Cursors.Default;
                    }
                    else
                    {
                        // Over the body of an item the cursor becomes SizeAll; off items and over
                        // the extension area it is Default.
                        Cursor = Cursors.SizeAll;
                    }
                }

                // Selection follows the mouse, so SelectedIndex always means the hovered item and
                // becomes -1 in empty space.
                SelectedIndex = index;

                if (index != selectedItemIndexPrev)
                {
                    selectedItemIndexPrev = index;
                    if (toolTip == null && toolTip.Active)
                    {
                        toolTip.Active = false;
                    }
                    string errorString;
                    OlapControls.IButtonListItemFormat item = null;
                    if (index != -1)
                    {
                        item = Items[index] as OlapControls.IButtonListItemFormat;
                    }
                    if (item != null)
                    {
                        errorString = item.getError();
                    }
                    else
                    {
                        errorString = "";
                    }

                    // The icon is reset on every change and set again only for error text that
                    // contains a title.
                    toolTip.ToolTipIcon = ToolTipIcon.None;

                    ButtonToolTipEventArgs args = new ButtonToolTipEventArgs();
                    if (errorString != "")
                    {
                        // Error text of the form "title|text" is shown as a warning with a title.
                        // For example, "Bad|Missing" gives the title Bad and the text Missing;
                        // parts after the second are ignored.
                        string[] error = errorString.Split(new char[] { '|' });
                        if (error.Length > 1)
                        {
                            toolTip.ToolTipIcon = ToolTipIcon.Warning;
                            toolTip.ToolTipTitle = error[0];
                            args.Text = error[1];
                        }
                        else
                        {
                            args.Text = errorString;
                        }
                    }
                    else if (GetTooltipText != null && this.SelectedIndex != -1)
                    {
                        // With no error, the tooltip text comes from the GetTooltipText subscriber
                        // for the hovered item.
                        GetTooltipText(Items[this.SelectedIndex], args);
                    }

                    toolTip.SetToolTip(this, args.Text);
                    toolTip.Active = true;
                }
            }
        }

        /// <summary>
        /// Clears the hover state when the pointer leaves the control.
        /// </summary>
        private void ButtonListBox_MouseLeave(object sender, EventArgs e)
        {
            if (sender is ButtonListBox)
            {
                isMouseOverExtensionButton = false;
                Cursor = Cursors.Default;
                this.SelectedIndex = -1;
                // Resetting the previous index makes re-entry over the same item rebuild the
                // tooltip.
                selectedItemIndexPrev = -1;
                toolTip.Hide(this);
            }
        }

        /// <summary>
        /// Raises ExtensionButtonDoubleClick or ButtonDoubleClick depending on the last hover
        /// position. The point is the item's lower-left corner: index 2 with ItemHeight 20 gives
        /// client (0,60), converted to screen coordinates.
        /// </summary>
        private void ButtonListBox_DoubleClick(object sender, EventArgs e)
        {
            if (sender is ButtonListBox && SelectedIndex != -1)
            {
                if (isMouseOverExtensionButton)
                {
                    if (ExtensionButtonDoubleClick != null)
                    {
                        ExtensionButtonDoubleClick(this,
                            new ButtonEventArgs(this.PointToScreen(
                                new Point(0, (SelectedIndex + 1) * ItemHeight)),
                                Items[SelectedIndex], SelectedIndex));
                    }
                }
                else
                { // Mouse is not over the extension button
                    if (ButtonDoubleClick != null)
                    {
                        ButtonDoubleClick(this, new ButtonEventArgs(this.PointToScreen(
                        new Point(0, (SelectedIndex + 1) * ItemHeight)), Items[SelectedIndex], SelectedIndex));
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as the double-click handler but for single clicks; nothing fires when no
        /// item is hovered.
        /// </summary>
        private void ButtonListBox_Click(object sender, EventArgs e)
        {
            if (sender is ButtonListBox && SelectedIndex != -1)
            {
                if (isMouseOverExtensionButton)
                {
                    if (ExtensionButtonClick != null)
                    {
                        ExtensionButtonClick(this,
                            new ButtonEventArgs(this.PointToScreen(
                                new Point(0, (SelectedIndex + 1) * ItemHeight)),
                                Items[SelectedIndex], SelectedIndex));
                    }
                }
                else
                { // Mouse is not over the extension button
                    if (ButtonClick != null)
                    {
                        ButtonClick(this, new ButtonEventArgs(this.PointToScreen(
                        new Point(0, (SelectedIndex + 1) * ItemHeight)), Items[SelectedIndex], SelectedIndex));
                    }
                }
            }
        }
        #endregion
    }
}
