/*
 * Lets the user pick one of three enhancements with radio buttons and reports the choice through
 * BIEnhancement. AddBackButton gives the chosen wizard page a Back button whose DialogResult.Retry
 * marks a step back rather than a finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeRix
{
    /// <summary>
    /// The business intelligence wizard's first page: choose a bin dimension, a time dimension or
    /// time intelligence. The chosen wizard's Back button returns here.
    /// </summary>
    public class AddBusinessIntelligenceForm : Form
    {
        public enum eBIEnhancement { eBIBinDim, eTimeDimenstion, eTimeIntelligence };

        private RadioButton radioButtonBinDimension, radioButtonTimeDimension, radioButtonTimeIntelligence;

        public AddBusinessIntelligenceForm()
        {
            DialogLayout.Begin(this, "Add Business Intelligence");
            FormBorderStyle = FormBorderStyle.Sizable;
            // The time dimension button is checked first, so it is the preselected choice.
            radioButtonTimeDimension = DialogLayout.Row(this, "", new RadioButton());
            radioButtonTimeDimension.Text = "Create a time dimension";
            radioButtonTimeDimension.Checked = true;
            radioButtonBinDimension = DialogLayout.Row(this, "", new RadioButton());
            radioButtonBinDimension.Text = "Create a bin dimension";
            radioButtonTimeIntelligence = DialogLayout.Row(this, "", new RadioButton());
            radioButtonTimeIntelligence.Text = "Add time intelligence";
            DialogLayout.End(this, null);
        }

        public eBIEnhancement BIEnhancement
        {
            get
            {
                if (radioButtonBinDimension.Checked)
                    return eBIEnhancement.eBIBinDim;
                if (radioButtonTimeIntelligence.Checked)
                    return eBIEnhancement.eTimeIntelligence;
                // The time dimension is also the answer when neither of the other buttons is
                // checked.
                return eBIEnhancement.eTimeDimenstion;
            }
            set
            {
                // Exactly one button ends up checked for any of the three values.
                radioButtonBinDimension.Checked = value == eBIEnhancement.eBIBinDim;
                radioButtonTimeDimension.Checked = value == eBIEnhancement.eTimeDimenstion;
                radioButtonTimeIntelligence.Checked = value == eBIEnhancement.eTimeIntelligence;
            }
        }

        /// <summary>A wizard page opened from this form gets a Back button that returns DialogResult.Retry.</summary>
        internal static void AddBackButton(Form wizardPage)
        {
            Button back = new Button();
            back.Text = "< Back";
            back.DialogResult = DialogResult.Retry;
            // The page must hold a control named "buttonCancel"; Back is placed on the same row at
            // the left edge.
            Control cancel = wizardPage.Controls["buttonCancel"];
            back.SetBounds(12, cancel.Top, 75, 23);
            // The & binds tighter than the |, so this keeps Cancel's anchoring without Right and
            // adds Left. A Cancel anchored Bottom|Right gives a Back anchored Bottom|Left, which
            // stays at the lower left when the page is resized.
            back.Anchor = cancel.Anchor & ~AnchorStyles.Right | AnchorStyles.Left;
            wizardPage.Controls.Add(back);
        }
    }
}
