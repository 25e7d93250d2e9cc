/*
 * Edits the options of a cube project in a dialog: the query timeout, the culture, whether the
 * query runs automatically, and one text field for each public instance field of CubeDateTimeInfo.
 * The constructor builds the rows, adding the date-time rows by reflection. The CubeProject setter
 * copies the project's values into the controls, and Accept copies them back. The CubeProject
 * property must be assigned before Accept runs, because Accept writes into m_cubeProject.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using JaldeRix;

namespace CubeBuilder
{
    /// <summary>
    /// Options of a cube project: query timeout, culture, automatic query refresh and the level names
    /// and member-name templates that the time dimension wizard uses.
    /// </summary>
    public class CubeProjectForm : Form
    {
        private CubeProject m_cubeProject;
        private NumericUpDown numericTimeout;
        private ComboBox comboBoxCulture;
        private CheckBox checkBoxAutoRefresh;
        /// <summary>
        /// Public instance fields of CubeDateTimeInfo, found by reflection. Index i pairs each
        /// field with m_dateTimeTextBoxes[i], so the two arrays share order and length. The setter
        /// casts every field value to string, so each field must be a string.
        /// </summary>
        private readonly FieldInfo[] m_dateTimeFields = typeof(CubeDateTimeInfo).GetFields(BindingFlags.Public | BindingFlags.Instance);
        private readonly TextBox[] m_dateTimeTextBoxes;

        public CubeProjectForm()
        {
            DialogLayout.Begin(this, "Cube Project Options");
            numericTimeout = DialogLayout.Row(this, "Query timeout (s):", new NumericUpDown());
            // A NumericUpDown defaults to a Maximum of 100, so this is raised to let long timeouts
            // fit.
            numericTimeout.Maximum = 100000;
            comboBoxCulture = DialogLayout.Row(this, "Culture:", new ComboBox());
            // Offers specific culture names such as "en-US". The combo box also accepts typed
            // text, which Accept checks.
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                comboBoxCulture.Items.Add(culture.Name);
            checkBoxAutoRefresh = DialogLayout.Row(this, "", DialogLayout.Check("Run the query after each change", true));
            m_dateTimeTextBoxes = new TextBox[m_dateTimeFields.Length];
            for (int i = 0; i < m_dateTimeFields.Length; i++)
                m_dateTimeTextBoxes[i] = DialogLayout.Row(this, m_dateTimeFields[i].Name + ":", DialogLayout.Text(""));
            DialogLayout.End(this, Accept);
        }

        public CubeProject CubeProject
        {
            get { return m_cubeProject; }
            set
            {
                m_cubeProject = value;
                // Assigning a Value outside Minimum..Maximum throws, so the project's timeout is
                // clamped first: 250000 shows as 100000 and -5 shows as 0.
                numericTimeout.Value = Math.Max(0, Math.Min(numericTimeout.Maximum, value.QueryTimeOut));
                comboBoxCulture.Text = value.CultureName;
                checkBoxAutoRefresh.Checked = value.AutoRefreshSQL;
                // A project with no date-time info shows the defaults of a fresh CubeDateTimeInfo.
                CubeDateTimeInfo dateTimeInfo = value.CubeDateTimeInfo ?? new CubeDateTimeInfo();
                for (int i = 0; i < m_dateTimeFields.Length; i++)
                    m_dateTimeTextBoxes[i].Text = (string)m_dateTimeFields[i].GetValue(dateTimeInfo);
            }
        }

        /// <summary>
        /// Returns false when the culture text is not accepted, and in that case nothing in the
        /// project is changed. Otherwise it writes every value back and returns true.
        /// </summary>
        private bool Accept()
        {
            try
            {
                // The new CultureInfo is built only as a check: an unknown name throws
                // ArgumentException, and CultureNotFoundException derives from it.
                new CultureInfo(comboBoxCulture.Text);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Unknown culture: " + comboBoxCulture.Text, Global.AppName);
                return false;
            }
            m_cubeProject.QueryTimeOut = (int)numericTimeout.Value;
            m_cubeProject.CultureName = comboBoxCulture.Text;
            m_cubeProject.AutoRefreshSQL = checkBoxAutoRefresh.Checked;
            // A new object is filled from the text boxes, so the project gets a fresh instance
            // rather than having its old one edited.
            CubeDateTimeInfo dateTimeInfo = new CubeDateTimeInfo();
            for (int i = 0; i < m_dateTimeFields.Length; i++)
                m_dateTimeFields[i].SetValue(dateTimeInfo, m_dateTimeTextBoxes[i].Text);
            m_cubeProject.CubeDateTimeInfo = dateTimeInfo;
            return true;
        }
    }
}
