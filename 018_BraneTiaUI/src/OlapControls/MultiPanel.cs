/*
 * A panel that stacks page controls and shows one at a time. Its child collection is created as a
 * MultiPanelPagesCollection bound to the panel. Assigning SelectedPage makes that child visible
 * while hiding every other child. Each paint fills the client area with the back colour.
 */
using System.ComponentModel; 
using System.Drawing; 
using System.Drawing.Design; 
using System.Windows.Forms; 
using System.Windows.Forms.Design;

namespace OlapControls
{
    #region MultiPanel

    [ToolboxBitmap(typeof(MultiPanel), "multipanel")]
    [Designer(typeof(MultiPanelDesigner))]
    public class MultiPanel : Panel 
    { 
        #region Constructor 
        public MultiPanel() 
        {
        }
        #endregion 
        #region Toolbox support /

        private MultiPanelPage _selectedPage;
        public MultiPanelPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                // A null value is stored but leaves every child's visibility as it was; a page
                // that is not among Controls still causes all children to be hidden.
                _selectedPage = value;
                if (_selectedPage != null)
                {
                    foreach (System.Windows.Forms.Control ctrl in Controls)
                    {
                        if (ReferenceEquals(ctrl, _selectedPage))
                        {
                            ctrl.Visible = true;
                        }
                        else
                        {
                            ctrl.Visible = false;
                        }
                    }
                }
                
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
        }
        #endregion 
        #region ControlCollection 
        /// <summary>
        /// Windows Forms returns this collection from Controls, so children added in code or by the
        /// designer go through MultiPanelPagesCollection.
        /// </summary>
        protected override ControlCollection CreateControlsInstance()
        {
            return new MultiPanelPagesCollection(this);
        }





        #endregion 
    }
    #endregion 
}
