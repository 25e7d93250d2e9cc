/*
 * Carries the data for one output cell's micro line chart: its values, a reference series, lower
 * and upper bound series for the normal band, and an optional minimum and maximum for its own
 * scale. The constructor sets every field once, and the getters only read them back.
 * MicroLineArguments gathers one of these per output cell.
 */
using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// One output cell's series of an external micro line: values, reference line, normal band bounds, and its own scale.
    /// </summary>
    internal struct MicroLineArgument
    {
        private readonly Nullable<double>[] m_Values;
        private readonly Nullable<double>[] m_Reference;
        private readonly Nullable<double>[] m_LowerBounds;
        private readonly Nullable<double>[] m_UpperBounds;
        private readonly Nullable<double> m_Minimum;
        private readonly Nullable<double> m_Maximum;

        /// <summary>
        /// No lengths are checked, so the four arrays may differ in length or be null. They are
        /// kept by reference, so a caller's later edits to them show through the getters.
        /// </summary>
        internal MicroLineArgument(Nullable<double>[] Values, Nullable<double>[] Reference, Nullable<double>[] LowerBounds, Nullable<double>[] UpperBounds, Nullable<double> Minimum, Nullable<double> Maximum)
        {
            m_Values = Values;
            m_Reference = Reference;
            m_LowerBounds = LowerBounds;
            m_UpperBounds = UpperBounds;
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

        internal Nullable<double>[] LowerBounds
        {
            get
            {
                return m_LowerBounds;
            }
        }

        internal Nullable<double>[] UpperBounds
        {
            get
            {
                return m_UpperBounds;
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
