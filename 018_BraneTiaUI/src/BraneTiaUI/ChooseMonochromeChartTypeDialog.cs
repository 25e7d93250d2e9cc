/*
 * Lets the user pick a chart type from a list pane, then returns it through ChartType along with
 * which wizard button closed the form. The caller sets DialogType and ChartType before showing the
 * form. The Load handler binds Enter and Escape in standard mode, selects a pane entry based on
 * ChartType and blanks the Parameters array. SelectChart turns a selected entry's Tag string into
 * a ChartType value. A double-click or a wizard button sets DialogResult, which ends a modal
 * ShowDialog, and the caller then reads ChartType and WizarzButtonPressed.
 */
using System;
using System.Windows.Forms;

namespace BraneTiaUI
{
	public partial class ChooseMonochromeChartTypeDialog : System.Windows.Forms.Form
	{
		public enum DialogTypeType
		{
			StandardDialog,
			Wizard
		}
		
		public enum WizardButtonType
		{
			Finish,
			Cancel,
			Previous,
			Next
		}

		/// <summary>
		/// Stays at Finish, the enum's zero value, until a handler below sets it. Previous, Next
		/// and Finish all return DialogResult.OK, so callers must read this to tell them apart.
		/// </summary>
		public WizardButtonType WizarzButtonPressed
		{
			get { return wizarzdButtonPressed; }
			set { wizarzdButtonPressed = value; }
		}
		private WizardButtonType wizarzdButtonPressed;

		public DialogTypeType DialogType
		{
			get { return dialogType_; }
			set { dialogType_ = value; }
		}
		private DialogTypeType dialogType_;

		public BraneTia.SparkRenderer.ChartType ChartType
		{
			get { return chartType_; }
			set { chartType_ = value; }
		}
		/// <summary>
		/// Defaults to SparkLine, so the Load switch has a case to match even if the caller never
		/// sets ChartType.
		/// </summary>
		private BraneTia.SparkRenderer.ChartType chartType_ = BraneTia.SparkRenderer.ChartType.SparkLine;

        public BraneTia.SparkRenderer SparkChartRenderer
        {
            get { return this.sparkChartRenderer; }
        }
        private BraneTia.SparkRenderer sparkChartRenderer;

		public string[] Parameters
		{
			get { return parameters; }
			set { this.parameters = value; }
		}
		/// <summary>
		/// Holds 30 slots by default. The caller may replace the array, even with null, which the
		/// Load handler tolerates.
		/// </summary>
		private string[] parameters = new string[30];


		public ChooseMonochromeChartTypeDialog()
		{
            this.InitializeComponent();
		}

		private void ChooseChartTypeDialog_Load(object sender, System.EventArgs e)
		{
			// In wizard mode AcceptButton and CancelButton stay unset, so Enter and Escape do not
			// close the form.
			if (this.DialogType == DialogTypeType.StandardDialog)
			{
				this.AcceptButton = buttonOK;
				this.CancelButton = buttonCancel;
			}

			// Chart types without a case here leave the pane selection untouched.
			// The pane holds 5 items (Line, Columns, Win Lose, Bar, Pie); Area and BulletGraph have none.
			switch (chartType_)
			{
				case BraneTia.SparkRenderer.ChartType.SparkColumns:
					this.mozPaneCategory.SelectItem(1);
					break;
				case BraneTia.SparkRenderer.ChartType.SparkLine:
					this.mozPaneCategory.SelectItem(0);
					break;
                case BraneTia.SparkRenderer.ChartType.SparkWinLose:
					this.mozPaneCategory.SelectItem(2);
					break;
				case BraneTia.SparkRenderer.ChartType.SparkBar:
					this.mozPaneCategory.SelectItem(3);
					break;
				case BraneTia.SparkRenderer.ChartType.SparkPie:
					this.mozPaneCategory.SelectItem(4);
					break;
            }
			this.SelectDefaultButton();

			// Clears every entry to an empty string on each load, so values from an earlier
			// showing of the same instance do not carry over.
			if (this.parameters!=null)
			{
				for (int i=0; i != this.parameters.Length; i++)
				{
					this.parameters[i] = "";
				}
			}
		}

		private void mozPaneCategory_ItemSelected(object sender, Pabo.MozBar.MozItemEventArgs e)
		{			
			// Each pane item carries its chart name in Tag, set by the designer; for example, the
			// Columns entry has Tag "SparkColumns".
			SelectChart(((Control)e.MozItem).Tag.ToString());
		}

		private void SelectChart(string tagChartType)
		{			
			// A tag that matches no case leaves ChartType unchanged.
			switch (tagChartType)
			{
				case "SparkColumns":
					chartType_ = BraneTia.SparkRenderer.ChartType.SparkColumns;
					break;
				case "SparkLine":
					chartType_ = BraneTia.SparkRenderer.ChartType.SparkLine;
					break;
				case "SparkArea":
					chartType_ = BraneTia.SparkRenderer.ChartType.SparkArea;
					break;
				case "SparkWinLose":
					chartType_ = BraneTia.SparkRenderer.ChartType.SparkWinLose;
					break;
				case "SparkPie":
					chartType_ = BraneTia.SparkRenderer.ChartType.SparkPie;
					break;
				case "SparkBar":
					chartType_ = BraneTia.SparkRenderer.ChartType.SparkBar;
					break;
				case "BulletGraph":
					chartType_ = BraneTia.SparkRenderer.ChartType.BulletGraph;
					break;
            }
			this.SelectDefaultButton();
		}

		private void mozPaneCategory_ItemDoubleClick(object sender, Pabo.MozBar.MozItemClickEventArgs e)
		{
			// Setting DialogResult before Close makes ShowDialog return OK, and recording Next
			// tells a wizard caller to advance.
			this.DialogResult = DialogResult.OK;
			this.wizarzdButtonPressed = WizardButtonType.Next;
			this.Close();
		}
		
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
		}

		private void SelectDefaultButton()
		{
		}
		
		private void pictureCheckBox_DoubleClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.wizarzdButtonPressed = WizardButtonType.Next;
			this.Close();
		} 

		private void buttonWizardCancel_Click(object sender, System.EventArgs e)
		{
			// Assigning DialogResult on a modal form closes it, so no explicit Close is needed
			// here.
			WizarzButtonPressed = WizardButtonType.Cancel;
			DialogResult = DialogResult.Cancel;
		}

		private void buttonWizardBack_Click(object sender, System.EventArgs e)
		{
			WizarzButtonPressed = WizardButtonType.Previous;
			DialogResult = DialogResult.OK;
		}

		private void buttonWizardNext_Click(object sender, System.EventArgs e)
		{
			WizarzButtonPressed = WizardButtonType.Next;
			DialogResult = DialogResult.OK;
		}

		private void buttonWizardFinish_Click(object sender, System.EventArgs e)
		{
			WizarzButtonPressed = WizardButtonType.Finish;
			DialogResult = DialogResult.OK;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components, such as the image list and tooltip, are released only on
			// explicit disposal, not on the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
