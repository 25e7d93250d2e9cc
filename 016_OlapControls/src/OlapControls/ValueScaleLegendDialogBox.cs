/*
 * Edits one ValueScaleLegend held in m_valueScaleLegend. On Load the legend's palette, stepping,
 * reversal and color-range settings are copied into the controls, then one preview bitmap per
 * palette is built for the owner-drawn palette combo and the min/max labels are formatted. Each
 * control handler writes its single setting straight into the same legend and repaints the preview
 * panel, so changes reach that object as they are made, not only on OK. OK copies every control
 * value once more through SaveSettings and closes with DialogResult.OK, and Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Dialog box for editing palette selection (from value scale legend).
    /// </summary>
    public partial class ValueScaleLegendDialogBox : Form
    {
        public ValueScaleLegendDialogBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts as a default legend. The caller supplies its own through the ValueScaleLegend
        /// property before showing the dialog and reads it through the same property afterwards.
        /// </summary>
        ValueScaleLegend m_valueScaleLegend = new ValueScaleLegend();
        /// <summary>
        /// True only while Load fills the controls, so the CheckedChanged and ValueChanged handlers
        /// return early instead of writing partly loaded control values back into the legend.
        /// </summary>
        bool m_disableEvents = false;

        #region Dialog handlers

        private void ValueScaleLegendDialogBox_Load(object sender, EventArgs e)
        {
            m_disableEvents = true; // So updating preview when edit changed does not read back settings

            // The combo index and ePalette are cast to each other here, in SaveSettings and in
            // UpdatePreview, so the combo's item order must match the enum's order. This
            // assignment raises SelectedIndexChanged, which has no m_disableEvents guard and
            // repaints the preview right away.
            comboBoxPalette.SelectedIndex = (int)m_valueScaleLegend.Palette;
            checkBoxSteppedColors.Checked = m_valueScaleLegend.HasSteppedColors;
            // The spinner's minimum is 2, so a SteppedColorsCount outside its Minimum..Maximum
            // range makes this assignment throw ArgumentOutOfRangeException.
            numericUpDownSteps.Value = m_valueScaleLegend.SteppedColorsCount;
            checkBoxReversed.Checked = m_valueScaleLegend.Reversed;
            checkBoxUseFullColorRange.Checked = m_valueScaleLegend.UseFullColorRange;
            numericUpDownSteps.Enabled = checkBoxSteppedColors.Checked;

            m_disableEvents = false;

            // LoadImages disposes any earlier bitmaps before storing new ones.
            LoadImages();
            SetTitles();
        }

        private void SaveSettings()
        {
            // Copies the palette along with all other settings, even though the handlers already
            // keep the legend current.
            m_valueScaleLegend.Palette = (ValueScaleLegend.ePalette)comboBoxPalette.SelectedIndex;
            m_valueScaleLegend.HasSteppedColors = checkBoxSteppedColors.Checked;
            m_valueScaleLegend.SteppedColorsCount = (int)numericUpDownSteps.Value;
            m_valueScaleLegend.Reversed = checkBoxReversed.Checked;
            m_valueScaleLegend.UseFullColorRange = checkBoxUseFullColorRange.Checked;
            m_valueScaleLegend.SteppedColorsCount = (int)numericUpDownSteps.Value; 
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Settings handlers

        private void comboBoxPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            // The palette is the only setting read here, because the other settings are written by
            // their own handlers.
            m_valueScaleLegend.Palette = (ValueScaleLegend.ePalette)comboBoxPalette.SelectedIndex;

            valueScaleLegendPanel.ValueScaleLegend = m_valueScaleLegend;
            valueScaleLegendPanel.Refresh();
        }

        private void checkBoxSteppedColors_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;

            m_valueScaleLegend.HasSteppedColors = checkBoxSteppedColors.Checked;
            numericUpDownSteps.Enabled = checkBoxSteppedColors.Checked;

            // The count is copied as well, so turning stepping on uses the spinner's current
            // value.
            m_valueScaleLegend.SteppedColorsCount = (int)numericUpDownSteps.Value;

            valueScaleLegendPanel.ValueScaleLegend = m_valueScaleLegend;
            valueScaleLegendPanel.Refresh();
        }

        private void numericUpDownSteps_ValueChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;

            m_valueScaleLegend.SteppedColorsCount = (int)numericUpDownSteps.Value;

            valueScaleLegendPanel.ValueScaleLegend = m_valueScaleLegend;
            valueScaleLegendPanel.Refresh();
        }

        private void checkBoxReversed_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;

            m_valueScaleLegend.Reversed = checkBoxReversed.Checked;

            valueScaleLegendPanel.ValueScaleLegend = m_valueScaleLegend;
            valueScaleLegendPanel.Refresh();
        }

        private void checkBoxUseFullColorRange_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;

            m_valueScaleLegend.UseFullColorRange = checkBoxUseFullColorRange.Checked;

            valueScaleLegendPanel.ValueScaleLegend = m_valueScaleLegend;
            valueScaleLegendPanel.Refresh();
        }

        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Indexed by (int)ePalette, so its length of 12 must cover every value that LoadImages
        /// enumerates and every combo item index.
        /// </summary>
        Bitmap[] m_legendBitmaps = new Bitmap[12]; // One per palette

        #region Images

        private void comboBoxPalette_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            Rectangle BB = e.Bounds;

            if (comboBoxPalette.Items.Count == 0) return;
            // Index is -1 when there is no item to draw, and then only the background and focus
            // rectangle are painted.
            if (e.Index < 0) return;

            e.Graphics.DrawImage(m_legendBitmaps[e.Index], 3, BB.Top);
            using (SolidBrush foreBrush = new SolidBrush(e.ForeColor))
            {
                // Text starts 63 px in, just past the 60-px bitmap, and is centred vertically. For
                // example, a 21-px item with a 13-px font gives a top offset of 4.
                e.Graphics.DrawString(comboBoxPalette.Items[e.Index].ToString(),
                    e.Font, foreBrush, BB.Left + 63, BB.Top + ((BB.Height - e.Font.Height) / 2));
            }
        }

        private void LoadImages()
        {
            foreach (ValueScaleLegend.ePalette iPalette in Enum.GetValues(typeof(ValueScaleLegend.ePalette)))
            {
                // Each preview is a fresh legend spanning -1 to 1, drawn into a 56x12 rectangle
                // inset by 1 px inside a 60x16 bitmap.
                Rectangle rect = new Rectangle(1, 1, 56, 12);
                ValueScaleLegend vsl = new ValueScaleLegend();
                vsl.Min = -1;
                vsl.Max = 1;
                vsl.Palette = iPalette;
                Bitmap bmp = new Bitmap(60, 16);
                Graphics g = Graphics.FromImage(bmp);

                ValueScaleLegendPanel.DrawValueScaleLegendPanel(g, vsl, rect);

                // Palettes whose enum names contain "Light" get a light gray outline on the same
                // rectangle.
                if (iPalette.ToString().Contains("Light"))
                {
                    g.DrawRectangle(Pens.LightGray, rect);
                }
                g.Dispose();

                if (m_legendBitmaps[(int)iPalette] != null)
                {
                    m_legendBitmaps[(int)iPalette].Dispose();
                }
                m_legendBitmaps[(int)iPalette] = bmp;
            }
        }

        #endregion

        /// <summary>
        /// Values beyond ±1000, and whole values, are shown with thousands separators and no
        /// decimals. Other values keep one to three decimals. For example, 1500.7 becomes "1,501",
        /// 2.5 becomes "2.5" and 0.12345 becomes "0.123".
        /// </summary>
        private void SetTitles()
        {
            if (Math.Abs(m_valueScaleLegend.Min) > 1000)
            {
                this.labelMin.Text = String.Format("{0:#,##0}", m_valueScaleLegend.Min);
            }
            else if (Math.Round(m_valueScaleLegend.Min, 0) == m_valueScaleLegend.Min)
            {
                this.labelMin.Text = String.Format("{0:#,##0}", m_valueScaleLegend.Min);
            }
            else
            {
                this.labelMin.Text = String.Format("{0:#,##0.0##}", m_valueScaleLegend.Min);
            }

            if (Math.Abs(m_valueScaleLegend.Max) > 1000)
            {
                this.labelMax.Text = String.Format("{0:#,##0}", m_valueScaleLegend.Max);
            }
            else if (Math.Round(m_valueScaleLegend.Max, 0) == m_valueScaleLegend.Max)
            {
                this.labelMax.Text = String.Format("{0:#,##0}", m_valueScaleLegend.Max);
            }
            else
            {
                this.labelMax.Text = String.Format("{0:#,##0.0##}", m_valueScaleLegend.Max);
            }

            // Right-aligns labelMax with the preview's right edge. The panel offsets are added
            // because the preview sits inside ultraPanel1, so with designer sizes this gives
            // 13+6+284-25=278.
            this.labelMax.Left = this.ultraPanel1.Left + this.valueScaleLegendPanel.Left + this.valueScaleLegendPanel.Width - this.labelMax.Width;
        }
    }
}
