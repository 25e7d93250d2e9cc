/*
 * The pages of a MultiPanel: a page is a panel with a caption (Text); the panel's control
 * collection accepts only pages, docks each added page to fill the panel and shows the first
 * page added; the designer lets pages be edited inside the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OlapControls
{
    [Designer(typeof(ParentControlDesigner))]
    public class MultiPanelPage : Panel
    {
        public MultiPanelPage()
        {
            Dock = DockStyle.Fill;
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
    }

    public class MultiPanelPagesCollection : Control.ControlCollection
    {
        private readonly MultiPanel _owner;

        public MultiPanelPagesCollection(MultiPanel owner)
            : base(owner)
        {
            _owner = owner;
        }

        public override void Add(Control value)
        {
            if (!(value is MultiPanelPage))
                throw new ArgumentException("Only MultiPanelPage controls can be added to a MultiPanel.");
            value.Dock = DockStyle.Fill;
            base.Add(value);
            if (_owner.SelectedPage == null)
                _owner.SelectedPage = (MultiPanelPage)value;
            else
                value.Visible = ReferenceEquals(value, _owner.SelectedPage);
        }
    }

    public class MultiPanelDesigner : ParentControlDesigner
    {
    }
}
