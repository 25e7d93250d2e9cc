/*
 * Shows a handled error to the user in three parts: what happened, how the user is affected and
 * what the user can do.
 */
using System;
using System.Windows.Forms;

namespace UnhandledExceptionManager
{
    /// <summary>
    /// Builds a single message from three texts; the first text also serves as the window caption.
    /// </summary>
    public class HandledExceptionManager
    {
        public enum UserErrorDefaultButton
        {
            Button1,
            CancelButton
        }

        public static DialogResult MessageBox(string whatHappened, string howUserAffected, string whatUserCanDo, MessageBoxButtons buttons, MessageBoxIcon icon, UserErrorDefaultButton defaultButton)
        {
            // The three parts are separated by blank lines, so each shows as its own paragraph.
            string text = whatHappened + Environment.NewLine + Environment.NewLine + howUserAffected + Environment.NewLine + Environment.NewLine + whatUserCanDo;
            MessageBoxDefaultButton button = MessageBoxDefaultButton.Button1;
            // CancelButton makes the last button the default. For example, YesNoCancel gets
            // Button3 (Cancel) and YesNo gets Button2 (No); OK alone, and any other button set,
            // keeps Button1.
            if (defaultButton == UserErrorDefaultButton.CancelButton)
            {
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel:
                    case MessageBoxButtons.RetryCancel:
                    case MessageBoxButtons.YesNo:
                        button = MessageBoxDefaultButton.Button2;
                        break;
                    case MessageBoxButtons.YesNoCancel:
                    case MessageBoxButtons.AbortRetryIgnore:
                        button = MessageBoxDefaultButton.Button3;
                        break;
                }
            }
            return System.Windows.Forms.MessageBox.Show(text, whatHappened, buttons, icon, button);
        }
    }
}
