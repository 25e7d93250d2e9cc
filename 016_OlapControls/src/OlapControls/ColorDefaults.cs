/*
 * Gives check boxes, radio buttons and pickers on a form one shared dark-gray text color, and
 * exposes the shared default colors as settable static fields. SetControls visits the parent's
 * direct children and, for panels and group boxes, their direct children too, so controls nested
 * deeper are left unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
    public static class ColorDefaults
    {

        public static void SetControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Panel || c is GroupBox)
                {
                    foreach (Control o in c.Controls)
                    {
                        SetControl(o);
                    }
                }
                SetControl(c);
            }
        }

        /// <summary>
        /// Inside this class, Control on the right of an assignment names the color field below,
        /// not the control type.
        /// </summary>
        private static void SetControl(Control control)
        {
            if (control is CheckBox || control is RadioButton || control is GraphicalPicker)
            {
                control.ForeColor = Control;
            }

            if (control is ExtendedRadioButton)
            {
                ((ExtendedRadioButton)control).ForeColor = Control;
            }

            if (control is ExtendedCheckBox)
            {
                ((ExtendedCheckBox)control).ForeColor = Control;
            }
        }

        public static Color         Control = Color.FromArgb(64, 64, 64);
        public static Color         Label = Color.FromArgb(64, 64, 64);
        public static Color         Line = Color.FromArgb(211, 211, 211);
        public static Color         DisabledColor = Color.FromArgb(211, 211, 211);
    }
}
