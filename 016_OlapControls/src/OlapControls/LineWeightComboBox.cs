/*
 * A drop-down list of the chart line weights (in points), each item drawn as a line of that
 * thickness with its caption. The list is the fixed set of weights; LineWeight selects the
 * nearest one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public class LineWeightComboBox : ComboBox
    {
        private static readonly double[] Weights = { 0.25, 0.5, 0.75, 1, 1.5, 2.25, 3, 4.5, 6 };
        private double _lineWeight = 0.75;

        public LineWeightComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            EnsureItems();
        }

        /// <summary>
        /// The designer may have filled the list with its own copies; the list always holds the
        /// weight table.
        /// </summary>
        private void EnsureItems()
        {
            bool same = Items.Count == Weights.Length;
            for (int i = 0; same && i < Weights.Length; i++)
                same = Items[i] is double && (double)Items[i] == Weights[i];
            if (same) return;
            Items.Clear();
            foreach (double w in Weights) Items.Add(w);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            EnsureItems();
            LineWeight = _lineWeight;
        }

        public double LineWeight
        {
            get
            {
                if (SelectedIndex >= 0 && SelectedIndex < Weights.Length)
                    return Weights[SelectedIndex];
                return _lineWeight;
            }
            set
            {
                EnsureItems();
                int best = 0;
                for (int i = 1; i < Weights.Length; i++)
                    if (Math.Abs(Weights[i] - value) < Math.Abs(Weights[best] - value)) best = i;
                _lineWeight = Weights[best];
                SelectedIndex = best;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Weights.Length)
            {
                double w = Weights[e.Index];
                Color fore = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                string text = w.ToString() + " pt";
                int textWidth = 45;
                using (Pen pen = new Pen(Enabled ? fore : SystemColors.GrayText, (float)Math.Max(1, w * e.Graphics.DpiX / 72.0)))
                    e.Graphics.DrawLine(pen, e.Bounds.Left + 3, e.Bounds.Top + e.Bounds.Height / 2, e.Bounds.Right - textWidth, e.Bounds.Top + e.Bounds.Height / 2);
                TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(e.Bounds.Right - textWidth + 4, e.Bounds.Top, textWidth - 4, e.Bounds.Height),
                    Enabled ? fore : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
        }
    }
}
