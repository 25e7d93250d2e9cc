using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// Represents a structure that stores a Values argument to the MicroBar function
    /// for the microbar chart.
    /// </summary>
    internal struct MicroBarArgument
    {
        private readonly Nullable<double>[] m_Values;

        /// <summary>
        /// Initialize a new instance of the MicroBarArgument type
        /// </summary>
        /// <param name="Values">A nullable array of Values.</param>
        internal MicroBarArgument(Nullable<double>[] Values)
        {
            m_Values = Values;
        }

        /// <summary>
        /// An array of Values that specfy the Y axis values of the microbar
        /// chart.
        /// </summary>
        internal Nullable<double>[] Values
        {
            get
            {
                return m_Values;
            }
        }
    }
}
