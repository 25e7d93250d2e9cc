/*
 * Keeps one format string, m_numberFormat, in step with a set of category pages in two directions.
 * UpdateNumberFormatString reads whichever page is showing, rebuilds the string and raises
 * NumberFormatChangedEvent. UpdateNumberFormatControls goes the other way: it parses the string to
 * pick a page and set its controls, with m_disableEvents raised so the change handlers do not
 * rebuild the string midway. The Load handler fills the lists, reads the option properties once,
 * then parses the current string. So options and an initial NumberFormat must be set before Load;
 * a later NumberFormat needs an explicit UpdateNumberFormatControls call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OlapControls
{
    public partial class NumberFormatControl : UserControl
    {
        #region Events
        /// <summary>
        /// Raised with the rebuilt string after every UpdateNumberFormatString run, even when the
        /// string did not change.
        /// </summary>
        public delegate void NumberFormatChangedDelegate(string numberFormat);
        public event NumberFormatChangedDelegate NumberFormatChangedEvent;

        /// <summary>
        /// Raised only from buttonClose_Click, after a final format update, so handlers see the
        /// last string first.
        /// </summary>
        public delegate void CloseControlDelegate();
        public event CloseControlDelegate CloseControlEvent;
        #endregion

        #region Variables
        /// <summary>
        /// Read only in the Load handler, so setting it afterwards has no effect on the
        /// red-negatives checkbox.
        /// </summary>
        private bool m_supportsNegativeNumbers = true;
        /// <summary>
        /// Decides both how scale suffixes are written and how they are recognised when parsing, so
        /// a string built under one setting may fall through to Custom under the other.
        /// </summary>
        private bool m_useThousandAndMillionChar = true;

        /// <summary>
        /// The shared state both directions work on; starts empty until the host sets NumberFormat
        /// or a page builds it.
        /// </summary>
        private string m_numberFormat = "";
        /// <summary>
        /// Compared without regard to case when parsing, and shown as the first entry of the custom
        /// list.
        /// </summary>
        private string m_generalNumberFormat = "General";

        /// <summary>
        /// Seeds the custom list after the general format entry, so list index 1 is "0" here.
        /// </summary>
        private List<string> m_customFormats = new List<string>()
            { "0", "0.00", "#,##0", "#,##0.00", "0%", "0.00%", 
                    "m/d/yyyy", "dddd, mmmm dd, yyyy", "m/d", "m/d/yy", "mm/dd/yy", "d-mmm", "d-mmm-yy", "mmm-yy", "mmmm-yy", "mmmm d, yyyy"};
        /// <summary>
        /// Matched by position against m_dateFormatSamples: list index i shows sample i and yields
        /// format i, so both lists must keep the same order and length.
        /// </summary>
        private List<string> m_dateFormats = new List<string>()
            { "m/d/yyyy", "dddd, mmmm dd, yyyy", "m/d", "m/d/yy", "mm/dd/yy", "d-mmm", "d-mmm-yy", "mmm-yy", "mmmm-yy", "mmmm d, yyyy"};
        private List<string> m_dateFormatSamples = new List<string>()
            { "3/13/2010", "Saturday, March 13, 2010", "3/13", "3/13/10", "03/13/10", "13-Mar", "13-Mar-10", "Mar-10", "March-10", "March 13, 2010"};
        /// <summary>
        /// Paired by position with m_timeFormatSamples the same way as the date lists.
        /// </summary>
        private List<string> m_timeFormats = new List<string>()
            { "h:mm AM/PM", "h:mm", "h:mm:ss AM/PM", "h:mm:ss"};
        private List<string> m_timeFormatSamples = new List<string>()
            { "5:46 PM", "17:46", "5:46:10 PM", "17:46:10" };

        /// <summary>
        /// Read only at Load to decide whether "Automatic" is the first category.
        /// </summary>
        private bool m_hasAutomaticFormatCategory;

        /// <summary>
        /// Read only at Load; when false the title panel is collapsed to zero height.
        /// </summary>
        private bool m_showTitleBar;

        /// <summary>
        /// Set while code changes controls so their change handlers return early instead of
        /// rebuilding and re-raising the format.
        /// </summary>
        private bool m_disableEvents;
        #endregion

        #region Constructor
        public NumberFormatControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// If true, use "M" for millions and "K" for Thousands. If false, use ","
        /// </summary>
        public bool UseThousandAndMillionChar
        {
            get { return m_useThousandAndMillionChar; }
            set { m_useThousandAndMillionChar = value; }
        }

        public bool SupportsNegativeNumbers
        {
            get { return m_supportsNegativeNumbers; }
            set { m_supportsNegativeNumbers = value; }
        }

        /// <summary>
        /// Whether the Number Format control has the "automatic" category. Some table editors
        /// have the automatic category, others don't.
        /// </summary>
        public bool HasAutomaticFormatCategory
        {
            get { return m_hasAutomaticFormatCategory; }
            set { m_hasAutomaticFormatCategory = value; }
        }

        /// <summary>
        /// The general class that is processed as proper general format number
        /// </summary>
        public string GeneralNumberFormat
        {
            get { return m_generalNumberFormat; }
            set { m_generalNumberFormat = value; }
        }

        public bool ShowTitleBar
        {
            get { return m_showTitleBar; }
            set { m_showTitleBar = value; }
        }

        /// <summary>
        /// Set or get the number format string that is being used
        /// </summary>
        public string NumberFormat
        {
            // Stores the string only; the controls follow it only after UpdateNumberFormatControls
            // runs.
            get { return m_numberFormat; }
            set { m_numberFormat = value; }
        }
        #endregion
        
        private void listBoxNumberFormatCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parsing sets SelectedItem, which lands here; the guard keeps that from rebuilding
            // the string from a half-set page.
            if (m_disableEvents) return;
            // Each category name selects the page of the same meaning; an unlisted item leaves the
            // current page, and the rebuild below still runs.
            if (listBoxNumberFormatCategories.SelectedItem == "Automatic")
            {
                multiPanelNumberFormats.SelectedPage = pageAutomatic;
            }
            else if (listBoxNumberFormatCategories.SelectedItem == "General")
            {
                multiPanelNumberFormats.SelectedPage = pageGeneral;
            }
            else if (listBoxNumberFormatCategories.SelectedItem == "Number")
            {
                multiPanelNumberFormats.SelectedPage = pageNumber;
            }
            else if (listBoxNumberFormatCategories.SelectedItem == "Percentage")
            {
                multiPanelNumberFormats.SelectedPage = pagePercentage;
            }
            else if (listBoxNumberFormatCategories.SelectedItem == "Date")
            {
                multiPanelNumberFormats.SelectedPage = pageDate;
            }
            else if (listBoxNumberFormatCategories.SelectedItem == "Time")
            {
                multiPanelNumberFormats.SelectedPage = pageTime;
            }
            else if (listBoxNumberFormatCategories.SelectedItem == "Custom")
            {
                multiPanelNumberFormats.SelectedPage = pageCustom;
            }

            // Switching category alone changes the format, e.g. picking General sends
            // m_generalNumberFormat at once.
            UpdateNumberFormatString();
        }

        /// <summary>
        /// Send the latest update then close the control
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Rebuilds from the current page so the host has the final string before it handles
            // the close.
            UpdateNumberFormatString();
            if (CloseControlEvent != null) CloseControlEvent();
        }

        /// <summary>
        /// When the user changes the category, text changed etc., this function reruns the NumberFormatString and 
        /// calls the NumberFormatChanged event to send back the results
        /// </summary>
        private void UpdateNumberFormatString()
        {
            // Only the selected page counts; controls on hidden pages keep their values but are
            // ignored.
            if (multiPanelNumberFormats.SelectedPage == pageAutomatic)
            {
                m_numberFormat = "Automatic";
                
            }
            else if (multiPanelNumberFormats.SelectedPage == pageGeneral)
            {
                m_numberFormat = m_generalNumberFormat;
            }
            else if (multiPanelNumberFormats.SelectedPage == pagePercentage)
            {
                // With 2 places dps is "00" and the result is "0.00%"; with 0 it is "0%", never
                // "0.%".
                int decimalPlaces = (int)numericUpDownPercDecimalPlaces.Value;
                string dps = new string('0', decimalPlaces);

                if (dps != "")
                    m_numberFormat = "0." + dps + "%";
                else
                    m_numberFormat = "0%";
            }
            else if (multiPanelNumberFormats.SelectedPage == pageNumber)
            {
                int decimalPlaces = (int)numericUpDownNumberDecimalPlaces.Value;
                string dps = new string('0', decimalPlaces);

                string nf = "";
                // Builds integer part, decimals, scale, then red section in that order. Example: 2
                // places, separator on, Thousands with letter chars gives #,##0.00,"K".
                if (checkBoxUse1000Separator.Checked)
                {
                    nf = "#,##";              
                }
                nf += "0";
                if (dps != "")
                {
                    nf += ".";
                    nf += dps;
                }

                // Index 1 is Thousands and 2 is Millions in the scale combo; each trailing comma
                // divides the shown value by 1000, and the quoted letter is printed after it.
                if (comboBoxScale.SelectedIndex == 1)
                {
                    if (m_useThousandAndMillionChar)
                    {
                        nf += ",\"K\"";
                    }
                    else
                    {
                        nf += ",";
                    }
                }
                else if (comboBoxScale.SelectedIndex == 2)
                {
                    if (m_useThousandAndMillionChar)
                    {
                        nf += ",,\"M\"";
                    }
                    else
                    {
                        nf += ",,";
                    }
                }

                m_numberFormat = nf;

                // Adds a second section holding the same pattern, so the previous example becomes
                // #,##0.00,"K";[Red]#,##0.00,"K"; the parser recognises only this exact repeat.
                if (checkBoxShowNegNumbersInRed.Checked)
                {
                    m_numberFormat += ";[Red]" + m_numberFormat;
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageDate)
            {
                // With no date selected the previous string is kept, but the event below still
                // fires with it.
                if (listBoxDateFormats.SelectedIndex != -1)
                {
                    m_numberFormat = m_dateFormats[listBoxDateFormats.SelectedIndex];
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageTime)
            {
                if (listBoxTimeFormats.SelectedIndex != -1)
                {
                    m_numberFormat = m_timeFormats[listBoxTimeFormats.SelectedIndex];
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageCustom)
            {
                // Passes the text through as typed, without any check.
                m_numberFormat = textBoxCustomNumberFormat.Text;
            }

            // Fires for every page, including when nothing changed.
            if (NumberFormatChangedEvent != null)
            {
                NumberFormatChangedEvent(m_numberFormat);
            }
        }
      
        private void NumberFormatControl_Load(object sender, EventArgs e)
        {
            // Filling the lists and setting their selections would otherwise fire handlers that
            // overwrite m_numberFormat before it is parsed.
            m_disableEvents = true;

            comboBoxScale.SelectedIndex = 0;

            listBoxDateFormats.Items.Clear();
            foreach (string df in m_dateFormatSamples)
            {
                listBoxDateFormats.Items.Add(df);
            }
            // The list shows samples; the selected index is what maps back to m_dateFormats.
            listBoxDateFormats.SelectedIndex = 0;

            listBoxTimeFormats.Items.Clear();
            foreach (string tf in m_timeFormatSamples)
            {
                listBoxTimeFormats.Items.Add(tf);
            }
            listBoxTimeFormats.SelectedIndex = 0;

            listBoxCustomFormatStrings.Items.Clear();
            // Puts the general format first so selecting index 0 below maps to it.
            listBoxCustomFormatStrings.Items.Add(m_generalNumberFormat);
            foreach (string cf in m_customFormats)
            {
                listBoxCustomFormatStrings.Items.Add(cf);
            }
            listBoxCustomFormatStrings.SelectedIndex = 0;

            // Hiding alone would leave the panel's height reserved, so the height is zeroed too.
            if (!m_showTitleBar)
            {
                panelTitle.Height = 0;
                panelTitle.Visible = false;
            }

            // The category list is appended to, not cleared, so the item names must match the
            // strings the selection handler compares.
            if (m_hasAutomaticFormatCategory)
            {
                listBoxNumberFormatCategories.Items.AddRange(new object[] {
                    "Automatic",
                    "General",
                    "Number",
                    "Percentage",
                    "Date",
                    "Time",
                    "Custom"});
            }
            else
            {
                listBoxNumberFormatCategories.Items.AddRange(new object[] {
                    "General",
                    "Number",
                    "Percentage",
                    "Date",
                    "Time",
                    "Custom"});
            }
              
            // Events are still disabled, so this only selects a default; the parse below picks the
            // real category.
            listBoxNumberFormatCategories.SelectedIndex = 0;

            if (!m_supportsNegativeNumbers)
            {
                checkBoxShowNegNumbersInRed.Visible = false;
            }

            // Events are re-enabled before parsing, which itself raises and clears the flag again.
            m_disableEvents = false;
            // Moves the stored string into the controls, overriding the defaults chosen above.
            UpdateNumberFormatControls();
            this.Refresh();
        }

        /// <summary>
        /// Tries, in order, Automatic, the general format, an exact date or time entry, a
        /// percentage, a number pattern, and finally Custom. It sets controls only and does not
        /// raise NumberFormatChangedEvent.
        /// </summary>
        public void UpdateNumberFormatControls()
        {
            m_disableEvents = true;
            // Automatic and general are matched ignoring case; date and time matches below are
            // exact and case-sensitive.
            if (string.Compare(m_numberFormat, "Automatic", true) == 0)
            {
                multiPanelNumberFormats.SelectedPage = pageAutomatic;
                listBoxNumberFormatCategories.SelectedItem = "Automatic";
            }
            else if (string.Compare(m_numberFormat, m_generalNumberFormat, true) == 0)
            {
                multiPanelNumberFormats.SelectedPage = pageGeneral;
                listBoxNumberFormatCategories.SelectedItem = "General";
            }
            else if (m_dateFormats.Contains(m_numberFormat))
            {
                multiPanelNumberFormats.SelectedPage = pageDate;
                listBoxNumberFormatCategories.SelectedItem = "Date";
                listBoxDateFormats.SelectedIndex = m_dateFormats.IndexOf(m_numberFormat);
            }
            else if (m_timeFormats.Contains(m_numberFormat))
            {
                multiPanelNumberFormats.SelectedPage = pageTime;
                listBoxNumberFormatCategories.SelectedItem = "Time";
                listBoxTimeFormats.SelectedIndex = m_timeFormats.IndexOf(m_numberFormat);
            }
            else
            {
                int digits = 0;
                // "0.00%" strips to "0.00" and passes with 2 digits; "0%" strips to "0" with 0. A
                // lone "%" strips to an empty string, which also passes with 0.
                if (m_numberFormat.EndsWith("%")
                    && TestNumberFormat(m_numberFormat.Substring(0, m_numberFormat.Length - 1), out digits))
                {
                    numericUpDownPercDecimalPlaces.Value = digits;
                    multiPanelNumberFormats.SelectedPage = pagePercentage;
                    listBoxNumberFormatCategories.SelectedItem = "Percentage";
                    m_disableEvents = false;
                }
                else
                {
                    // Recognises only the X;[Red]X form built above; any other second section
                    // leaves the checkbox off and the whole string to be tested.
                    string[] reds = m_numberFormat.Split(';');
                    string testString = m_numberFormat;
                    // "[Red]" is five characters, so Substring(5) is the part after it;
                    // "0.00;[Red]0.00" sets the box and continues with "0.00".
                    if (reds != null && reds.Length > 1
                        && reds[1] != null && reds[1].StartsWith("[Red]")
                        && reds[1].Substring(5) == reds[0])
                    {
                        testString = reds[0];
                        checkBoxShowNegNumbersInRed.Checked = true;
                    }
                    else
                    {
                        checkBoxShowNegNumbersInRed.Checked = false;
                    }

                    // Removes the four-character separator prefix, so "#,##0.00" continues as
                    // "0.00".
                    if (testString.StartsWith("#,##"))
                    {
                        checkBoxUse1000Separator.Checked = true;
                        testString = testString.Substring(4);
                    }
                    else
                    {
                        checkBoxUse1000Separator.Checked = false;
                    }

                    // Millions is checked before thousands because a string ending in two commas
                    // also ends in one.
                    if (testString.EndsWith(",,\"M\"") && m_useThousandAndMillionChar
                        || testString.EndsWith(",,") && !m_useThousandAndMillionChar)
                    {
                        comboBoxScale.SelectedIndex = 2;
                        if (!m_useThousandAndMillionChar)
                        {
                            testString = testString.Substring(0, testString.Length - 2);
                        }
                        else
                        {
                            testString = testString.Substring(0, testString.Length - 5);
                        }
                    }
                    else if (testString.EndsWith(",\"K\"") && m_useThousandAndMillionChar
                        || testString.EndsWith(",") && !m_useThousandAndMillionChar)
                    {
                        // Example with letter chars: "0.00,\"K\"" loses its four-character suffix
                        // and continues as "0.00" with Thousands selected.
                        comboBoxScale.SelectedIndex = 1;
                        if (!m_useThousandAndMillionChar)
                        {
                            testString = testString.Substring(0, testString.Length - 1);
                        }
                        else
                        {
                            testString = testString.Substring(0, testString.Length - 4);
                        }
                    }
                    else
                    {
                        comboBoxScale.SelectedIndex = 0;
                    }

                    // What remains must be exactly "0" or "0." plus zeros for the Number page;
                    // otherwise the original full string goes into the custom text box.
                    if (TestNumberFormat(testString, out digits))
                    {
                        numericUpDownNumberDecimalPlaces.Value = digits;
                        multiPanelNumberFormats.SelectedPage = pageNumber;
                        listBoxNumberFormatCategories.SelectedItem = "Number";
                    }
                    else
                    {
                        // Custom shows the whole original string, not the stripped testString.
                        multiPanelNumberFormats.SelectedPage = pageCustom;
                        listBoxNumberFormatCategories.SelectedItem = "Custom";
                        textBoxCustomNumberFormat.Text = m_numberFormat;
                    }
                    m_disableEvents = false;
                }
            }
            m_disableEvents = false;
        }

        /// <summary>
        /// Checks whether the format string is a plain "0" or "0.00..." pattern and counts its decimal places.
        /// </summary>
        private bool TestNumberFormat(string numberFormat, out int digits)
        {
            // State counts characters read: position 0 must be '0', position 1 '.', and every
            // later one '0', each counted as a decimal place.
            int state = 0;
            digits = 0;
            bool decimalFound = false;
            foreach (char c in numberFormat)
            {
                // Example: "0.000" passes with 3 digits; "00" fails at position 1 and "#0" at
                // position 0.
                if ((state == 0 && c != '0') || ((state == 1 && c != '.') || (state >= 2 && c != '0')))
                {
                    return false;
                }
                if (c == '.')
                {
                    decimalFound = true;
                }
                if (state >= 2)
                {
                    digits++;
                }
                state++;
            }
            // Rejects "0." so a bare point is not read as zero decimals; an empty string passes
            // with 0 digits.
            if (decimalFound && digits == 0)
            {
                return false;
            }
            return true;
        }

        private void numericUpDownPercDecimalPlaces_ValueChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void numericUpDownNumberDecimalPlaces_ValueChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void comboBoxScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void checkBoxUse1000Separator_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void listBoxDateFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void listBoxCustomFormatStrings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            // Copies the picked preset into the text box, then rebuilds from it when the Custom
            // page is showing.
            m_disableEvents = true;
            textBoxCustomNumberFormat.Text = listBoxCustomFormatStrings.SelectedItem.ToString();
            m_disableEvents = false;
            UpdateNumberFormatString();
        }

        private void textBoxCustomNumberFormat_TextChanged(object sender, EventArgs e)
        {
            // Like the other handlers this returns early while m_disableEvents is set.
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void listBoxTimeFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }

        private void checkBoxShowNegNumbersInRed_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents) return;
            UpdateNumberFormatString();
        }
    }
}
