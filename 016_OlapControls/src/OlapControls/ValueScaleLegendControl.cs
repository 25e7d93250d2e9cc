/*
 * Shows a report's value scale as a gradient panel with its minimum and maximum beneath, and lets
 * the user edit the palette or ask for the colour members. The owner supplies ValueScaleLegend and
 * MemberBrowserSettings. Both setters and the constructor funnel into UpdateLegend, which hands
 * the legend to the panel and refreshes the labels and button caption. Changes leave through two
 * events: ColorsChangedEvent after a confirmed palette dialog, and SelectMembersEvent when the
 * button is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Legend pane of a report with a measure in its colour area: the gradient of the value scale
    /// (ValueScaleLegendPanel) with its minimum and maximum, a button that selects the colour
    /// members and a context menu that opens the palette dialog (ValueScaleLegendDialogBox).
    /// </summary>
    public class ValueScaleLegendControl : UserControl
    {
        public delegate void ColorsChangedDelegate();
        public delegate void SelectMembersDelegate();
        public event ColorsChangedDelegate ColorsChangedEvent;
        public event SelectMembersDelegate SelectMembersEvent;

        private ValueScaleLegend m_valueScaleLegend = new ValueScaleLegend();
        private MemberBrowserSettings m_memberBrowserSettings;
        private ValueScaleLegendPanel m_panel = new ValueScaleLegendPanel();
        private Label m_labelMin = new Label();
        private Label m_labelMax = new Label();
        private Button m_buttonMembers = new Button();

        public ValueScaleLegendControl()
        {
            m_buttonMembers.Dock = DockStyle.Top;
            m_buttonMembers.Height = 22;
            m_buttonMembers.Click += delegate { if (SelectMembersEvent != null) SelectMembersEvent(); };
            m_labelMin.Dock = DockStyle.Left; m_labelMin.AutoSize = true;
            m_labelMax.Dock = DockStyle.Right; m_labelMax.AutoSize = true;
            Panel labels = new Panel();
            labels.Dock = DockStyle.Bottom; labels.Height = 16;
            labels.Controls.Add(m_labelMin);
            labels.Controls.Add(m_labelMax);
            // The fill panel is added first because WinForms docks controls in reverse order of
            // addition, so the top button and bottom labels claim their strips before the panel
            // takes what remains.
            m_panel.Dock = DockStyle.Fill;
            Controls.Add(m_panel);
            Controls.Add(labels);
            Controls.Add(m_buttonMembers);
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Edit Colors...", null, delegate { ShowEditColorsDialog(); });
            ContextMenuStrip = menu;
            // Set on the panel too, since the panel covers the whole area between the button and
            // the labels.
            m_panel.ContextMenuStrip = menu;
            UpdateLegend();
        }

        public ValueScaleLegend ValueScaleLegend
        {
            get { return m_valueScaleLegend; }
            set
            {
                // Null is replaced by a default legend, so UpdateLegend and the dialog never see
                // null.
                m_valueScaleLegend = value ?? new ValueScaleLegend();
                UpdateLegend();
            }
        }

        /// <summary>Settings of the colour area's button; its caption names the legend.</summary>
        public MemberBrowserSettings MemberBrowserSettings
        {
            get { return m_memberBrowserSettings; }
            set
            {
                m_memberBrowserSettings = value;
                UpdateLegend();
            }
        }

        /// <summary>Opens the palette dialog; on OK the legend takes its palette and raises ColorsChangedEvent.</summary>
        public bool ShowEditColorsDialog()
        {
            using (ValueScaleLegendDialogBox dlg = new ValueScaleLegendDialogBox())
            {
                // The dialog works on a copy; on Cancel the current legend is untouched and no
                // event is raised.
                dlg.ValueScaleLegend = new ValueScaleLegend(m_valueScaleLegend);
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                m_valueScaleLegend = dlg.ValueScaleLegend;
            }
            UpdateLegend();
            if (ColorsChangedEvent != null)
                ColorsChangedEvent();
            return true;
        }

        private void UpdateLegend()
        {
            m_panel.ValueScaleLegend = m_valueScaleLegend;
            // Uses group separators and at most two decimals in the current culture, e.g. 1234.567
            // shows as 1,234.57 and 0.5 as 0.5.
            m_labelMin.Text = m_valueScaleLegend.Min.ToString("#,##0.##");
            m_labelMax.Text = m_valueScaleLegend.Max.ToString("#,##0.##");
            m_buttonMembers.Text = m_memberBrowserSettings == null ? "" : m_memberBrowserSettings.ToString();
            m_panel.Invalidate();
        }
    }
}
