// Stand-in for the vendor's Infragistics.Shared and Infragistics.Win base types (SubObjectBase,
// Appearance, DefaultableBoolean, UIElementBorderStyle, ValueList): only what the project's files use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    /// <summary>Base of the objects that carry a Tag (tree nodes).</summary>
    public class SubObjectBase
    {
        public object Tag { get; set; }
    }
}

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised, Rounded1, Rounded4 }

    /// <summary>Colours and image of a control, node or tool; owners listen to Changed.</summary>
    public class Appearance
    {
        private Color _backColor = Color.Empty, _foreColor = Color.Empty, _borderColor = Color.Empty;
        private object _image;

        internal event EventHandler Changed;

        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; OnChanged(); } }
        /// <summary>An Image, or an index or key into the owner's image list.</summary>
        public object Image { get { return _image; } set { _image = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        internal static Image ResolveImage(object image, ImageList list)
        {
            if (image is Image) return (Image)image;
            if (list != null && image is int && (int)image >= 0 && (int)image < list.Images.Count) return list.Images[(int)image];
            if (list != null && image is string && list.Images.ContainsKey((string)image)) return list.Images[(string)image];
            return null;
        }

        internal static Color BorderOf(UIElementBorderStyle style, Appearance appearance)
        {
            if (style == UIElementBorderStyle.None) return Color.Empty;
            if (appearance != null && !appearance.BorderColor.IsEmpty) return appearance.BorderColor;
            return style == UIElementBorderStyle.Default ? Color.Empty : SystemColors.ControlDark;
        }
    }

    /// <summary>The list of choices of a combo tool (the callers fill none).</summary>
    public class ValueList
    {
        public ValueList(int key) { }
    }
}
