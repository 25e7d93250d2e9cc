/*
 * Runs the activation work (a call to the licence server) on a worker thread while it shows a
 * progress bar; Result holds what the work returned, Cancelled tells whether the user gave up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Licensing.Dialog
{
    public class ActivationProgressDialog : Form
    {
        /// <summary>
        /// The work run on the worker thread; its return value becomes Result.
        /// </summary>
        public delegate object WorkFunction();

        public WorkFunction Work;
        /// <summary>
        /// Set by the Cancel button; once set, a later completion is ignored and Result stays null.
        /// </summary>
        public bool Cancelled;
        public object Result;

        /// <summary>
        /// Started from OnShown on the UI thread, so its completion handler also runs on the UI
        /// thread and may touch the form.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        public ActivationProgressDialog()
        {
            this.Text = "License activation";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ClientSize = new Size(320, 100);

            Label label = new Label();
            label.Text = "Contacting the license server...";
            label.Location = new Point(12, 12);
            label.AutoSize = true;

            ProgressBar progressBar = new ProgressBar();
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Location = new Point(12, 36);
            progressBar.Size = new Size(296, 18);

            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(233, 66);
            // Cancel only closes the dialog; the worker keeps running Work to its end.
            buttonCancel.Click += delegate { Cancelled = true; Close(); };

            this.Controls.AddRange(new Control[] { label, progressBar, buttonCancel });

            // Work must be assigned before the dialog is shown; an exception it throws is caught
            // by the worker and arrives as e.Error.
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) { e.Result = Work(); };
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // After cancel or close nothing is written back.
                if (Cancelled || IsDisposed) return;
                // A failure of Work is turned into an InternalError ResultWrapper, so the caller
                // gets the same shape as RunActivationLogic's results.
                if (e.Error != null)
                {
                    ActivationClient.ResultWrapper error = new ActivationClient.ResultWrapper();
                    error.ActivationResult = ActivationClient.ActivationResultType.InternalError;
                    error.ErrorMessage = e.Error.Message;
                    Result = error;
                }
                else
                {
                    Result = e.Result;
                }
                // Setting DialogResult closes the modal dialog with OK, so ShowDialog returns OK
                // only when Work finished without cancellation.
                DialogResult = DialogResult.OK;
            };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting here, not in the constructor, keeps the completion from arriving before the
            // dialog is displayed.
            worker.RunWorkerAsync();
        }

        protected override void Dispose(bool disposing)
        {
            // The worker belongs to the form and is disposed with it.
            if (disposing) worker.Dispose();
            base.Dispose(disposing);
        }
    }
}
