using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// One output cell's series of an external win/lose chart.
    /// </summary>
    internal struct MicroWinLoseArgument
    {
        private readonly Nullable<double>[] m_Values;

        internal MicroWinLoseArgument(Nullable<double>[] Values)
        {
            m_Values = Values;
        }

        internal Nullable<double>[] Values
        {
            get
            {
                return m_Values;
            }
        }
    }
}
