/*
 * Shows cube-build progress in a fixed, always-on-top dialog with a message label, a progress bar
 * and a Cancel button. Any thread can call the public methods. Each one re-invokes itself on the
 * form's thread when needed and swallows every exception. Cancel, or Escape caught through
 * KeyPreview, calls DatasetTransformation.CancelProcess and then hides the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CubeBuilder
{
	public class BuildProgressForm: Form
	{
		#region Delegates

		public delegate void HideFormDelegate();
		public delegate void SetMessageTextDelegate(string message);
		public delegate void SetProgressDelegate(int progress);
		public delegate void ShowDialog2Delegate();

		#endregion

		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar;
		private Label labelMessage;
		private Button buttonCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ultraProgressBar
			// 
			appearance1.BorderColor = System.Drawing.Color.Gray;
			this.ultraProgressBar.Appearance = appearance1;
			this.ultraProgressBar.Location = new System.Drawing.Point(12, 41);
			this.ultraProgressBar.Name = "ultraProgressBar";
			this.ultraProgressBar.Size = new System.Drawing.Size(282, 27);
			this.ultraProgressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
			this.ultraProgressBar.TabIndex = 38;
			this.ultraProgressBar.Text = "[Formatted]";
			this.ultraProgressBar.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 14);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(282, 13);
			this.labelMessage.TabIndex = 39;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(113, 82);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 21);
			this.buttonCancel.TabIndex = 40;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// BuildProgressForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(306, 115);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.ultraProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuildProgressForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Build Cube";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BuildProgressForm_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		public BuildProgressForm()
		{
			InitializeComponent();
		}

		#region Methods

		/// <summary>
		/// Ends a pending ShowDialog2 through DialogResult: Mono leaves the owner window disabled
		/// when a modal form is ended by Hide.
		/// </summary>
		public new void Hide()
		{
			if (Modal)
				DialogResult = DialogResult.Cancel;
			else
				base.Hide();
		}

		public void HideForm()
		{
			try
			{
				// Invoke blocks the caller until this method runs again on the UI thread, where
				// InvokeRequired is false.
				if (InvokeRequired)
				{
					HideFormDelegate d = new HideFormDelegate(HideForm);
					Invoke(d);
				}
				else
				{
					Hide();
				}
			}
			catch
			{
			}
		}

		public void ShowDialog2()
		{
			try
			{
				if (InvokeRequired)
				{
					ShowDialog2Delegate d = new ShowDialog2Delegate(ShowDialog2);
					Invoke(d);
				}
				else
				{
					// The visibility check keeps ShowDialog from running on a form that is already
					// shown. ShowDialog then blocks until the form is hidden.
					if (!Visible)
					{
						ShowDialog();
					}
				}
			}
			catch
			{
			}
		}

		public void SetMessage(string message)
		{
			try
			{
				if (labelMessage.InvokeRequired)
				{
					SetMessageTextDelegate d = new SetMessageTextDelegate(SetMessage);
					Invoke(d, new object[] { message });
				}
				else
				{
					labelMessage.Text = message;
					// Refresh repaints at once, so the text appears even while the UI thread is
					// busy.
					labelMessage.Refresh();
				}
			}
			catch
			{
			}
		}

		public void SetProgress(int progress)
		{
			try
			{
				if (ultraProgressBar.InvokeRequired)
				{
					SetProgressDelegate d = new SetProgressDelegate(SetProgress);
					Invoke(d, new object[] { progress });
				}
				else
				{
					ultraProgressBar.Value = progress;
					ultraProgressBar.Refresh();
				}
			}
			catch
			{
			}

		}

		#endregion

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Cancellation is requested before hiding, and Hide also ends a pending ShowDialog2
			// call.
			DatasetTransformation.CancelProcess();
			this.Hide();
		}

		private void BuildProgressForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				DatasetTransformation.CancelProcess();
				this.Hide();
			}
		}
	}
}
