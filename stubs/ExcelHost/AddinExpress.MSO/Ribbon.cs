// Stand-in for Add-in Express (AddinExpress.MSO): ribbon components (tab, group, buttons, split buttons, menus,
// separators, edit/combo boxes, items, labels, button groups, dialog box launchers) as plain state plus their
// OnClick/OnChange/OnAction events, which the host program raises when the user uses its toolbar. Both the
// older (adxrbExcel, largeButton) and the newer (XL, RibbonXControlSizeLarge) enum spellings are there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonOnActionChange_EventHandler(object sender, IRibbonControl Control, string text);

    [Flags]
    public enum ADXRibbons
    {
        adxrbNone = 0, adxrbExcel = 1, adxrbWord = 2, adxrbPowerPoint = 4, adxrbAccess = 8,
        None = adxrbNone, XL = adxrbExcel, Word = adxrbWord, PowerPoint = adxrbPowerPoint, Access = adxrbAccess
    }

    public enum ADXRibbonXControlSize { regular = 0, largeButton = 1, RibbonXControlSizeRegular = regular, RibbonXControlSizeLarge = largeButton }
    public enum ADXRibbonXItemSize { normalItem = 0, largeItem = 1, RibbonXItemSizeNormal = normalItem, RibbonXItemSizeLarge = largeItem }

    /// <summary>What a ribbon callback receives: the control's Id, Tag and context.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
        string Tag { get; }
        object Context { get; }
    }

    public class ADXRibbonControlCollection : CollectionBase
    {
        public ADXRibbonCustomControl this[int index] { get { return (ADXRibbonCustomControl)List[index]; } }
        public int Add(ADXRibbonCustomControl control) { return List.Add(control); }
        public void Remove(ADXRibbonCustomControl control) { List.Remove(control); }
        public bool Contains(ADXRibbonCustomControl control) { return List.Contains(control); }
    }

    /// <summary>The base of every ribbon component.</summary>
    public class ADXRibbonCustomControl : Component, IRibbonControl
    {
        public ADXRibbonCustomControl() { }
        public ADXRibbonCustomControl(IContainer container) : this() { if (container != null) container.Add(this); }

        public string Id { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Description { get; set; } = "";
        public string ScreenTip { get; set; } = "";
        public string SuperTip { get; set; } = "";
        public string KeyTip { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public ADXRibbons Ribbons { get; set; } = ADXRibbons.adxrbExcel;
        public int Image { get; set; } = -1;
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; } = Color.Transparent;
        public Image Glyph { get; set; }
        public ADXRibbonControlCollection Controls { get; } = new ADXRibbonControlCollection();

        string IRibbonControl.Tag { get { return Tag == null ? "" : Tag.ToString(); } }
        /// <summary>
        /// Context is always null in this stub, while Office's IRibbonControl gives the window
        /// whose ribbon holds the control.
        /// </summary>
        object IRibbonControl.Context { get { return null; } }

        /// <summary>The control's picture, from its ImageList or Glyph.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image GetImage()
        {
            if (Glyph != null) return Glyph;
            if (ImageList != null && Image >= 0 && Image < ImageList.Images.Count) return ImageList.Images[Image];
            return null;
        }
    }

    public class ADXRibbonTab : ADXRibbonCustomControl
    {
        public ADXRibbonTab() { }
        public ADXRibbonTab(IContainer container) : base(container) { }
        public string IdMso { get; set; } = "";
    }

    public class ADXRibbonGroup : ADXRibbonCustomControl
    {
        public ADXRibbonGroup() { }
        public ADXRibbonGroup(IContainer container) : base(container) { }
        public string IdMso { get; set; } = "";
    }

    /// <summary>A control that the user can press; the host raises OnClick/OnAction through Click().</summary>
    public class ADXRibbonActionControl : ADXRibbonCustomControl
    {
        public ADXRibbonActionControl() { }
        public ADXRibbonActionControl(IContainer container) : base(container) { }

        public ADXRibbonXControlSize Size { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowImage { get; set; } = true;
        public bool ToggleButton { get; set; }
        public bool Pressed { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>The user clicked the control (toggles Pressed for toggle buttons).</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Click()
        {
            if (ToggleButton) Pressed = !Pressed;
            if (OnClick != null) OnClick(this, this, Pressed);
        }
    }

    public class ADXRibbonButton : ADXRibbonActionControl
    {
        public ADXRibbonButton() { }
        public ADXRibbonButton(IContainer container) : base(container) { }
    }

    public class ADXRibbonSplitButton : ADXRibbonActionControl
    {
        public ADXRibbonSplitButton() { }
        public ADXRibbonSplitButton(IContainer container) : base(container) { }
    }

    public class ADXRibbonMenu : ADXRibbonCustomControl
    {
        public ADXRibbonMenu() { }
        public ADXRibbonMenu(IContainer container) : base(container) { }
        public ADXRibbonXControlSize Size { get; set; }
        public ADXRibbonXItemSize ItemSize { get; set; }
        public bool Dynamic { get; set; }
    }

    public class ADXRibbonMenuSeparator : ADXRibbonCustomControl
    {
        public ADXRibbonMenuSeparator() { }
        public ADXRibbonMenuSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonSeparator : ADXRibbonCustomControl
    {
        public ADXRibbonSeparator() { }
        public ADXRibbonSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonButtonGroup : ADXRibbonCustomControl
    {
        public ADXRibbonButtonGroup() { }
        public ADXRibbonButtonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonLabel : ADXRibbonCustomControl
    {
        public ADXRibbonLabel() { }
        public ADXRibbonLabel(IContainer container) : base(container) { }
    }

    public class ADXRibbonDialogBoxLauncher : ADXRibbonCustomControl
    {
        public ADXRibbonDialogBoxLauncher() { }
        public ADXRibbonDialogBoxLauncher(IContainer container) : base(container) { }

        public event ADXRibbonOnAction_EventHandler OnAction;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Click() { if (OnAction != null) OnAction(this, this, false); }
    }

    public class ADXRibbonItem : Component
    {
        public ADXRibbonItem() { }
        public ADXRibbonItem(IContainer container) : this() { if (container != null) container.Add(this); }
        public string Id { get; set; } = "";
        public string Caption { get; set; } = "";
        public object Tag { get; set; }
        public int Image { get; set; } = -1;
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; } = Color.Transparent;
        public string ScreenTip { get; set; } = "";
        public string SuperTip { get; set; } = "";
        public override string ToString() { return Caption; }
    }

    public class ADXRibbonItemCollection : CollectionBase
    {
        public ADXRibbonItem this[int index] { get { return (ADXRibbonItem)List[index]; } }
        public int Add(ADXRibbonItem item) { return List.Add(item); }
        public void Remove(ADXRibbonItem item) { List.Remove(item); }
    }

    /// <summary>Edit box and combo box: the text the user typed or picked; OnChange tells the add-in.</summary>
    public class ADXRibbonCustomComboBox : ADXRibbonCustomControl
    {
        public ADXRibbonCustomComboBox() { }
        public ADXRibbonCustomComboBox(IContainer container) : base(container) { }

        public string Text { get; set; } = "";
        public bool ShowCaption { get; set; } = true;
        public bool ShowImage { get; set; } = true;
        public string SizeString { get; set; } = "";
        public int MaxLength { get; set; }

        public event ADXRibbonOnActionChange_EventHandler OnChange;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Change(string text)
        {
            Text = text;
            if (OnChange != null) OnChange(this, this, text);
        }
    }

    public class ADXRibbonEditBox : ADXRibbonCustomComboBox
    {
        public ADXRibbonEditBox() { }
        public ADXRibbonEditBox(IContainer container) : base(container) { }
    }

    public class ADXRibbonComboBox : ADXRibbonCustomComboBox
    {
        public ADXRibbonComboBox() { }
        public ADXRibbonComboBox(IContainer container) : base(container) { }
        public ADXRibbonItemCollection Items { get; } = new ADXRibbonItemCollection();
        public ADXRibbonXItemSize ItemSize { get; set; }
    }
}
