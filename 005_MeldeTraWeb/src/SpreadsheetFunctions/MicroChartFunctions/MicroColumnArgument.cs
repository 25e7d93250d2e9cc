/*
 * Holds the data for one output cell's micro column chart: the value series, a reference series,
 * and an optional minimum and maximum for that cell's own scale. The constructor sets every field
 * once, and the getters only read them back. MicroColumnArguments collects one of these per output
 * cell.
 */
using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// One output cell's series of external micro columns: values, reference line and its own scale.
    /// </summary>
    internal struct MicroColumnArgument
    {
        private readonly Nullable<double>[] m_Values;
        private readonly Nullable<double>[] m_Reference;
        private readonly Nullable<double> m_Minimum;
        private readonly Nullable<double> m_Maximum;

        /// <summary>
        /// Both arrays are kept by reference, so later edits to the caller's arrays show through
        /// Values and Reference. A default instance holds null arrays and null bounds.
        /// </summary>
        internal MicroColumnArgument(Nullable<double>[] Values, Nullable<double>[] Reference, Nullable<double> Minimum, Nullable<double> Maximum)
        {
            m_Values = Values;
            m_Reference = Reference;
            m_Minimum = Minimum;
            m_Maximum = Maximum;
        }

        internal Nullable<double>[] Values
        {
            get
            {
                return m_Values;
            }
        }

        internal Nullable<double>[] Reference
        {
            get
            {
                return m_Reference;
            }
        }

        internal Nullable<double> Minimum
        {
            get
            {
                return m_Minimum;
            }
        }

        internal Nullable<double> Maximum
        {
            get
            {
                return m_Maximum;
            }
        }
    }
}
