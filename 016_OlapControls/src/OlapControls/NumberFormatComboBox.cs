/*
 * A combo box whose drop-down is a NumberFormatControl, with the combo's Text kept equal to the
 * control's NumberFormat in both directions. Text changes are pushed into the control. A format
 * picked in the control is written back to Text, but an empty choice is ignored. Opening the
 * drop-down reloads the control from Text and refreshes it. The remaining properties forward to
 * the control and store nothing of their own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CustomComboBox;

namespace OlapControls
{
	public class NumberFormatComboBox : CustomComboBox.CustomComboBox
	{
		NumberFormatControl m_numberFormatControl;
		public NumberFormatComboBox()
		{
			m_numberFormatControl = new NumberFormatControl();
            // The control raises these two events: one when a format is chosen and one when it
            // asks to be closed.
            m_numberFormatControl.NumberFormatChangedEvent += new NumberFormatControl.NumberFormatChangedDelegate(m_numberFormatControl_NumberFormatSelectedEvent);
            m_numberFormatControl.CloseControlEvent += new NumberFormatControl.CloseControlDelegate(m_numberFormatControl_CloseControlEvent);
			m_numberFormatControl.NumberFormat = this.Text;
			m_numberFormatControl.ShowTitleBar = true;
			this.DropDownControl = m_numberFormatControl;
			this.DropDownSizeMode = SizeMode.UseControlSize;
			this.DropDown += new EventHandler(NumberFormatComboBox_DropDown);
		}


		/// <summary>
		/// The control is updated before the base raises TextChanged, so handlers of that event
		/// already see the new format in the control.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			m_numberFormatControl.NumberFormat = this.Text;
			base.OnTextChanged(e);
		}

        public bool UseThousandAndMillionChar
        {
            get { return m_numberFormatControl.UseThousandAndMillionChar; }
            set { m_numberFormatControl.UseThousandAndMillionChar = value; }
        }
        

		public string GeneralNumberFormat
		{
			get
			{
				return m_numberFormatControl.GeneralNumberFormat;
			}
			set
			{
				m_numberFormatControl.GeneralNumberFormat = value;
			}
		}

        /// <summary>
        /// Hidden from designer serialization, so the format is not written into form designer
        /// code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string NumberFormat
		{
			get { return m_numberFormatControl.NumberFormat; }
			// The setter updates the control, refreshes its display, and then sets Text. Setting
			// Text passes through OnTextChanged and pushes the same value into the control again.
			set 
			{
				m_numberFormatControl.NumberFormat = value;
				this.m_numberFormatControl.UpdateNumberFormatControls();
				this.Text = value;
			}
		}

		/// <summary>
		/// If true, the generalcategory has a Auomatic category
		/// </summary>
		public bool HasAutomaticFormatCategory
		{
			get { return m_numberFormatControl.HasAutomaticFormatCategory; }
			set { m_numberFormatControl.HasAutomaticFormatCategory = value; }
		}

		/// <summary>
		/// Ist die NummberEingeschränkt auf nur Auswahl in positiven Zahlen
		/// </summary>
		public bool SupportsNegativeNumbers
		{
			get { return m_numberFormatControl.SupportsNegativeNumbers; }
			set { m_numberFormatControl.SupportsNegativeNumbers = value; }
		}


		/// <summary>
		/// Closes the drop-down by sending an Escape keystroke to the focused window, the same as
		/// the user pressing Escape.
		/// </summary>
		void m_numberFormatControl_CloseControlEvent()
		{
			//Close the control
			SendKeys.Send("{ESC}");
		}

		/// <summary>
		/// A null or empty format leaves Text and the current format unchanged.
		/// </summary>
		private void m_numberFormatControl_NumberFormatSelectedEvent(string numberFormat)
		{
            if (!String.IsNullOrEmpty(numberFormat))
			    this.Text = numberFormat;
		}

 
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NumberFormatComboBox
			// 
			this.DropDown += new System.EventHandler(this.NumberFormatComboBox_DropDown);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Re-syncing on every open shows what was typed into the box, even when the drop-down's
		/// own copy of the format is stale.
		/// </summary>
		private void NumberFormatComboBox_DropDown(object sender, EventArgs e)
		{
			m_numberFormatControl.NumberFormat = this.Text;
			m_numberFormatControl.UpdateNumberFormatControls();
		}


	}
}
