/*
 * Lets a user pick a spreadsheet-style number format code by category, builds the matching format
 * string, and can also parse an existing string back into the controls. UpdateNumberFormatString
 * reads whichever page is showing, writes m_numberFormat and raises NumberFormatChangedEvent.
 * UpdateNumberFormatControls goes the other way, testing m_numberFormat in a fixed order:
 * Automatic, the general format, the date list, the time list, percentage, number, and finally
 * custom. Each change handler calls UpdateNumberFormatString unless the shared m_disableEvents
 * flag is set; Load and UpdateNumberFormatControls raise that flag while they set controls in
 * code, so those assignments cannot rebuild and overwrite the format being shown. ShowTitleBar,
 * HasAutomaticFormatCategory, SupportsNegativeNumbers and GeneralNumberFormat are read in Load, so
 * they need to be set before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OlapControls
{
    /// <summary>
    /// Adhoc control for number formatting columns and rows.
    /// </summary>
    public partial class NumberFormatControl : UserControl
    {
        #region -- Constructors   -------------------------------------------
        /// <summary>
        /// Only builds the child controls; the list contents and the initial selection are filled
        /// in later, by NumberFormatControl_Load.
        /// </summary>
        public NumberFormatControl()
        {
            InitializeComponent();
        }
        #endregion

        #region -- Public Events          -------------------------------------------
        /// <summary>
        /// Listeners receive the complete format code, for example "#,##0.00", after each rebuild.
        /// </summary>
        public delegate void NumberFormatChangedDelegate(string numberFormat);
        public delegate void CloseControlDelegate();

        /// <summary>
        /// Raised at the end of every UpdateNumberFormatString call, even when the string did not
        /// change, such as when the Date page has no selection.
        /// </summary>
        public event NumberFormatChangedDelegate NumberFormatChangedEvent;
        /// <summary>
        /// Raised only after a click on the title-bar picture, and only after a final rebuild, so
        /// listeners already hold the latest format when the close is signalled.
        /// </summary>
        public event CloseControlDelegate CloseControlEvent;
        #endregion

        #region -- Public Properties -------------------------------------------
        /// <summary>
        /// True if "K" or "M" character can be used for Thousands and Millions
        /// </summary>
        public bool UseThousandAndMillionChar
        {
            // Read on every rebuild and every parse, not just at load. When true, thousands are
            // written as ,"K" and millions as ,,"M"; when false, as a bare , or ,,. Changing it
            // therefore changes which suffixes a later parse will recognise.
            get
            {
                return m_useThousandAndMillionChar;
            }
            set
            {
                m_useThousandAndMillionChar = value;
            }
        }

        /// <summary>
        /// True if negative numbers are supported for the format. Some operations may not
        /// support negative numbers.
        /// </summary>
        public bool SupportsNegativeNumbers
        {
            // Read once in Load, where false hides the red checkbox. Hiding does not clear the
            // box: UpdateNumberFormatString reads Checked whatever the visibility, and
            // UpdateNumberFormatControls still sets it when a parsed code has a [Red] section.
            get
            {
                return m_supportsNegativeNumbers;
            }
            set
            {
                m_supportsNegativeNumbers = value;
            }
        }

        public bool HasAutomaticFormatCategory
        {
            get
            {
                // Read only in Load, to decide whether "Automatic" heads the category list. The
                // parser in UpdateNumberFormatControls recognises "Automatic" either way.
                return m_hasAutomaticFormatCategory;
            }
            set
            {
                m_hasAutomaticFormatCategory = value;
            }
        }

        /// <summary>
        /// The number format string used when the "General" category
        /// is selected.
        /// </summary>
        public string GeneralNumberFormat
        {
            get
            {
                // Also inserted at the top of the custom list in Load, and compared
                // case-insensitively when parsing. Because Automatic is tested first, a value
                // equal to "Automatic" would parse as the Automatic page instead of General.
                return m_generalNumberFormat;
            }
            set
            {
                m_generalNumberFormat = value;
            }
        }

        /// <summary>
        /// If true, show the title bar at the top of the control.
        /// </summary>
        public bool ShowTitleBar
        {
            get
            {
                // Read only in Load. False collapses the title panel to zero height and hides it;
                // the close picture sits inside that panel, so CloseControlEvent cannot then be
                // raised from the UI.
                return m_showTitleBar;
            }
            set
            {
                m_showTitleBar = value;
            }
        }

        /// <summary>
        /// The number format code.
        /// </summary>
        public string NumberFormat
        {
            get
            {
                // Returns the string from the latest rebuild or the last value assigned.
                return m_numberFormat;
            }
            set
            {
                // Only stores the value; the controls follow only when UpdateNumberFormatControls
                // is called, which Load does once. It must be non-null by then, because the parser
                // calls EndsWith on it.
                m_numberFormat = value;
            }
        }
        #endregion

        #region -- Private Events         -------------------------------------------

        /// <summary>
        /// Switches the visible page to match the chosen category, then rebuilds the format from
        /// that page's current settings.
        /// </summary>
        private void listBoxNumberFormatCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            if (listBoxNumberFormatCategories.SelectedItem == "Automatic")
            {
                multiPanelNumberFormats.SelectedPage = pageAutomatic;
            }

            if (listBoxNumberFormatCategories.SelectedItem == "General")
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

            // Runs even when no branch matched; the page is then left as it was, and the rebuild
            // reads that page.
            UpdateNumberFormatString();
        }

        /// <summary>
        /// Wired to the title-bar picture's Click.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            UpdateNumberFormatString();

            if (CloseControlEvent != null)
            {
                CloseControlEvent();
            }
        }

        /// <summary>
        /// Derives m_numberFormat solely from the page now showing, and ignores the other pages'
        /// controls.
        /// </summary>
        private void UpdateNumberFormatString()
        {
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
                // The spinner runs from 0 to 30. For example, 2 builds "0." + "00" + "%" =
                // "0.00%"; 0 produces no zeros, so the else branch gives "0%".
                int numDecimals = (int)numericUpDownPercDecimalPlaces.Value;
                string decimalPlaces = new string('0', numDecimals);
                if (decimalPlaces != "")
                {
                    m_numberFormat = "0." + decimalPlaces + "%";
                }
                else
                {
                    m_numberFormat = "0%";
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageNumber)
            {
                // Built in four steps: optional "#,##" prefix, the required "0", optional "." plus
                // zeros, then an optional scale suffix. For example, separator on, 2 decimals and
                // Thousands with letters gives "#,##0.00,\"K\"".
                int numDecimals = (int)numericUpDownNumberDecimalPlaces.Value;
                string decimalPlaces = new string('0', numDecimals);
                string numberFormat = "";
                if (checkBoxUse1000Separator.Checked)
                {
                    numberFormat = "#,##";
                }
                numberFormat += "0";
                if (decimalPlaces != "")
                {
                    numberFormat += ".";
                    numberFormat += decimalPlaces;
                }

                // Index 1 is "Thousands (K)" and index 2 is "Millions (M)". Each trailing comma
                // scales the value down by a thousand in this format syntax, and the quoted letter
                // prints literally.
                if (comboBoxScale.SelectedIndex == 1)
                {
                    if (m_useThousandAndMillionChar)
                    {
                        numberFormat += ",\"K\"";
                    }
                    else
                    {
                        numberFormat += ",";
                    }
                }
                else if (comboBoxScale.SelectedIndex == 2)
                {
                    if (m_useThousandAndMillionChar)
                    {
                        numberFormat += ",,\"M\"";
                    }
                    else
                    {
                        numberFormat += ",,";
                    }
                }

                m_numberFormat = numberFormat;

                // The section after ';' applies to negative values. For example, "0.00" becomes
                // "0.00;[Red]0.00": the same layout, shown in red.
                if (checkBoxShowNegNumbersInRed.Checked)
                {
                    m_numberFormat = m_numberFormat + ";[Red]" + m_numberFormat;
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageDate)
            {
                // SelectedIndex is -1 when nothing is selected; m_numberFormat then keeps its
                // previous value, and the event still fires.
                if (listBoxDateFormats.SelectedIndex != -1)
                {
                    // The list shows samples from m_dateFormatSamples, and the same index picks
                    // the real code here, so the two lists must stay the same length and order.
                    m_numberFormat = m_dateFormats[listBoxDateFormats.SelectedIndex];
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageTime)
            {
                if (listBoxTimeFormats.SelectedIndex != -1)
                {
                    // Index-aligned with m_timeFormatSamples, as for dates.
                    m_numberFormat = m_timeFormats[listBoxTimeFormats.SelectedIndex];
                }
            }
            else if (multiPanelNumberFormats.SelectedPage == pageCustom)
            {
                // The typed text is used verbatim, with no parsing or checking.
                m_numberFormat = textBoxCustomNumberFormat.Text;
            }

            if (NumberFormatChangedEvent != null)
            {
                NumberFormatChangedEvent(m_numberFormat);
            }
        }

        private void NumberFormatControl_Load(object sender, EventArgs e)
        {
            // Selecting items below raises SelectedIndexChanged; without the flag each selection
            // would rebuild m_numberFormat and overwrite the value that UpdateNumberFormatControls
            // is about to parse.
            m_disableEvents = true;
            // Index 0 is "None".
            comboBoxScale.SelectedIndex = 0;

            listBoxDateFormats.Items.Clear();
            // The list shows sample renderings; the codes themselves stay in m_dateFormats at
            // matching indexes.
            foreach (string item in m_dateFormatSamples)
            {
                string sample = item;
                listBoxDateFormats.Items.Add(sample);
            }
            listBoxDateFormats.SelectedIndex = 0;

            listBoxTimeFormats.Items.Clear();
            foreach (string item in m_timeFormatSamples)
            {
                string sample = item;
                listBoxTimeFormats.Items.Add(sample);
            }
            listBoxTimeFormats.SelectedIndex = 0;

            listBoxCustomFormatStrings.Items.Clear();
            listBoxCustomFormatStrings.Items.Add(m_generalNumberFormat);  // Add this at the top of the list
            foreach (string item in m_customFormats)
            {
                listBoxCustomFormatStrings.Items.Add(item);
            }
            listBoxCustomFormatStrings.SelectedIndex = 0;

            // Setting the height to zero as well as hiding the panel lets the docked split
            // container fill the whole control.
            if (!m_showTitleBar)
            {
                panelTitle.Height = 0;
                panelTitle.Visible = false;
            }

            if (m_hasAutomaticFormatCategory)
            {
                listBoxNumberFormatCategories.Items.AddRange(new object[]
                                                                 {
                                                                     "Automatic",
                                                                     "General",
                                                                     "Number",
                                                                     "Percentage",
                                                                     "Date",
                                                                     "Time",
                                                                     "Custom"
                                                                 });
            }
            else
            {
                listBoxNumberFormatCategories.Items.AddRange(new object[]
                                                                 {
                                                                     "General",
                                                                     "Number",
                                                                     "Percentage",
                                                                     "Date",
                                                                     "Time",
                                                                     "Custom"
                                                                 });
            }

            // With events disabled, this selection does not switch the page;
            // UpdateNumberFormatControls chooses the real page and category next.
            listBoxNumberFormatCategories.SelectedIndex = 0;

            if (!m_supportsNegativeNumbers)
            {
                checkBoxShowNegNumbersInRed.Visible = false;
            }

            // Cleared before the call, since UpdateNumberFormatControls sets and clears the flag
            // itself.
            m_disableEvents = false;
            UpdateNumberFormatControls();

            Refresh();
        }

        /// <summary>
        /// Parses m_numberFormat and sets the category, page and page controls to match, with
        /// events suppressed so nothing is rebuilt during parsing. Order matters: the first
        /// matching test wins, and anything not recognised falls back to Custom with the full text.
        /// </summary>
        public void UpdateNumberFormatControls()
        {
            m_disableEvents = true;
            // Case-insensitive, so "automatic" also selects this page.
            if (String.Compare(m_numberFormat, "Automatic", true) == 0)
            {
                multiPanelNumberFormats.SelectedPage = pageAutomatic;
                listBoxNumberFormatCategories.SelectedItem = "Automatic";
            }
            else if (String.Compare(m_numberFormat, m_generalNumberFormat, true) == 0)
            {
                multiPanelNumberFormats.SelectedPage = pageGeneral;
                listBoxNumberFormatCategories.SelectedItem = "General";
            }
            else if (m_dateFormats.Contains(m_numberFormat))
            {
                // Tested before the custom fallback, so a code such as "m/d/yyyy", which is also
                // in m_customFormats, opens on the Date page. List.Contains is case-sensitive,
                // unlike the two compares above.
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
                int decimalPlaces;
                // Strips the trailing % and checks what remains: "0.00%" leaves "0.00", which
                // gives 2 decimals, and "0%" leaves "0", which gives 0.
                if (m_numberFormat.EndsWith("%") && TestNumberFormat(m_numberFormat.Substring(0, m_numberFormat.Length - 1), out decimalPlaces))
                {
                    // The digit count must be within the spinner's 0 to 30 range, or the
                    // assignment throws.
                    numericUpDownPercDecimalPlaces.Value = decimalPlaces;
                    multiPanelNumberFormats.SelectedPage = pagePercentage;
                    listBoxNumberFormatCategories.SelectedItem = "Percentage";
                    // Each early return clears the flag itself, because the final reset at the end
                    // of the method is skipped.
                    m_disableEvents = false;
                    return;
                }

                string baseFormat = m_numberFormat;

                // A red variant is recognised only when the second section is exactly "[Red]"
                // followed by the first section. For "0.00;[Red]0.00", parts[1].Substring(5) is
                // "0.00", which matches, so the base becomes "0.00".
                string[] parts = m_numberFormat.Split(';');
                baseFormat = m_numberFormat;
                if (parts != null && parts.Length > 1 && parts[1] != null && parts[1].StartsWith("[Red]") && parts[1].Substring(5) == parts[0])
                {
                    baseFormat = parts[0];
                    checkBoxShowNegNumbersInRed.Checked = true;
                }
                else
                {
                    checkBoxShowNegNumbersInRed.Checked = false;
                }

                // Removes the four-character prefix that UpdateNumberFormatString adds. For
                // example, "#,##0.00" leaves "0.00".
                if (baseFormat.StartsWith("#,##"))
                {
                    checkBoxUse1000Separator.Checked = true;
                    baseFormat = baseFormat.Substring(4); // Remove #,##
                }
                else
                {
                    checkBoxUse1000Separator.Checked = false;
                }

                // Millions must be tested before thousands, because ",," also ends with ",".
                // Without letters, "0,," is caught here and trimmed to "0"; testing thousands
                // first would strip one comma and leave "0,".
                if ((baseFormat.EndsWith(",,\"M\"") && m_useThousandAndMillionChar) ||
                    (baseFormat.EndsWith(",,") && !m_useThousandAndMillionChar))
                {
                    comboBoxScale.SelectedIndex = 2;
                    if (!m_useThousandAndMillionChar)
                    {
                        baseFormat = baseFormat.Substring(0, baseFormat.Length - 2); // remove ,,
                    }
                    else
                    {
                        baseFormat = baseFormat.Substring(0, baseFormat.Length - 5); // remove ,,"M"
                    }
                }
                else if ((baseFormat.EndsWith(",\"K\"") && m_useThousandAndMillionChar) ||
                    (baseFormat.EndsWith(",") && !m_useThousandAndMillionChar))
                {
                    comboBoxScale.SelectedIndex = 1;
                    if (!m_useThousandAndMillionChar)
                    {
                        baseFormat = baseFormat.Substring(0, baseFormat.Length - 1); // remove ,
                    }
                    else
                    {
                        // For example, "0.00,\"K\"" minus its four-character suffix leaves "0.00".
                        baseFormat = baseFormat.Substring(0, baseFormat.Length - 4); // remove ,"K"
                    }
                }
                else
                {
                    comboBoxScale.SelectedIndex = 0;
                }

                // After the prefix and suffix are stripped, only "0" or "0." plus zeros counts as
                // a Number format.
                if (TestNumberFormat(baseFormat, out decimalPlaces))
                {
                    numericUpDownNumberDecimalPlaces.Value = decimalPlaces;
                    multiPanelNumberFormats.SelectedPage = pageNumber;
                    listBoxNumberFormatCategories.SelectedItem = "Number";
                    m_disableEvents = false;
                    return;
                }

                // The fallback shows the original full string, red section included. The checkbox
                // and scale settings applied above are left as they were set.
                multiPanelNumberFormats.SelectedPage = pageCustom;
                listBoxNumberFormatCategories.SelectedItem = "Custom";
                textBoxCustomNumberFormat.Text = m_numberFormat;
                m_disableEvents = false;
                return;
            }
            m_disableEvents = false;
        }

        /// <summary>
        /// Accepts only "0" or "0." followed by one or more zeros, and reports in digits how many
        /// zeros follow the point.
        /// </summary>
        private bool TestNumberFormat(string numberFormat, out int digits)
        {
            // 0-leading zero
            // 1-decimal point
            // 2-decimal places
            int mode = 0;
            digits = 0;

            bool valueContainsDecimal = false;
            foreach (char c in numberFormat)
            {
                // Each position has one allowed character: position 0 must be '0', position 1 '.',
                // and every later position '0'. "0.00" passes with digits 2; "00" fails at
                // position 1, and "0,0" fails there too.
                if (((mode == 0 && c != '0')
                    || ((mode == 1) && (c != '.')
                    || ((mode >= 2) && (c != '0')))))
                {
                    return false;
                }

                if (c == '.')
                {
                    valueContainsDecimal = true;
                }

                if (mode >= 2)
                {
                    digits += 1;
                }

                mode++;
            }

            // Rejects "0.", which has a point but no decimal zeros.
            if (valueContainsDecimal && digits == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This handler and the similar ones below do nothing while a code-driven update holds
        /// m_disableEvents, so only user changes rebuild the format.
        /// </summary>
        private void numericUpDownPercDecimalPlaces_ValueChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void numericUpDownNumberDecimalPlaces_ValueChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void comboBoxScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void checkBoxUse1000Separator_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void listBoxDateFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void listBoxCustomFormatStrings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            // Setting the text under the flag keeps the text-changed handler from rebuilding as
            // well; the single update afterwards reads the new text, because the Custom page is
            // the one showing.
            m_disableEvents = true;
            textBoxCustomNumberFormat.Text = listBoxCustomFormatStrings.SelectedItem.ToString();
            m_disableEvents = false;
            UpdateNumberFormatString();
        }

        /// <summary>
        /// Rebuilds on each edit when events are enabled, so listeners see the partly typed format
        /// after every keystroke.
        /// </summary>
        private void textBoxCustomNumberFormat_TextChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void listBoxTimeFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }

        private void checkBoxShowNegNumbersInRed_CheckedChanged(object sender, EventArgs e)
        {
            if (m_disableEvents)
                return;

            UpdateNumberFormatString();
        }
        #endregion

        #region -- Private Members        -------------------------------------------
        private bool m_supportsNegativeNumbers = true;
        private bool m_hasAutomaticFormatCategory = false;
        private bool m_showTitleBar = false;
        private bool m_useThousandAndMillionChar = true;
        /// <summary>
        /// Holds the current format; it is written by the NumberFormat setter and by
        /// UpdateNumberFormatString, and read by the parser.
        /// </summary>
        private string m_numberFormat = "";
        private string m_generalNumberFormat = "General";
        private bool m_disableEvents = false; // used to disable events when loading the form

        /// <summary>
        /// Quick picks for the Custom page, listed after the general format. Choosing one only
        /// fills the text box; a later parse of a date code here still selects the Date page.
        /// </summary>
        private List<string> m_customFormats = new List<string>()
                                                   {
                                                       "0",
                                                       "0.00",
                                                       "#,##0",
                                                       "#,##0.00",
                                                       "0%",
                                                       "0.00%",
                                                       "m/d/yyyy",
                                                       "dddd, mmmm dd, yyyy",
                                                       "m/d",
                                                       "m/d/yy",
                                                       "mm/dd/yy",
                                                       "d-mmm",
                                                       "d-mmm-yy",
                                                       "mmm-yy",
                                                       "mmmm-yy",
                                                       "mmmm d, yyyy"
                                                   };
        /// <summary>
        /// Parallel to m_dateFormatSamples: entry i there is what the user sees for code i here.
        /// </summary>
        private List<string> m_dateFormats = new List<string>(new string[]
                    {
                        "m/d/yyyy",
                        "dddd, mmmm dd, yyyy",
                        "m/d",
                        "m/d/yy",
                        "mm/dd/yy",
                        "d-mmm",
                        "d-mmm-yy",
                        "mmm-yy",
                        "mmmm-yy",
                        "mmmm d, yyyy"
                    });
        /// <summary>
        /// Fixed display text, not produced by formatting a date.
        /// </summary>
        private List<string> m_dateFormatSamples = new List<string>(new string[]
                    {
                        "3/13/2010",
                        "Saturday, March 13, 2010",
                        "3/13",
                        "3/13/10",
                        "03/13/10",
                        "13-Mar",
                        "13-Mar-10",
                        "Mar-10",
                        "March-10",
                        "March 13, 2010"
                    });
        /// <summary>
        /// Parallel to m_timeFormatSamples by index, as with the date lists.
        /// </summary>
        private List<string> m_timeFormats = new List<string>(new string[]
                    {
                        "h:mm AM/PM",
                        "h:mm",
                        "h:mm:ss AM/PM",
                        "h:mm:ss"
                    });
        private List<string> m_timeFormatSamples = new List<string>(new string[]
                    {
                        "5:46 PM",
                        "17:46",
                        "5:46:10 PM",
                        "17:46:10"
                    });
        #endregion
    }
}
