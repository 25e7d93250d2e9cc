using System;
using System.Collections.Generic;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// A list of MicroBar from Bar Arguments.
    /// </summary>
    internal class MicroBarArguments : List<MicroBarArgument>
    {
        private readonly Nullable<double> m_Minimum;
        private readonly Nullable<double> m_Maximum;
        private readonly Nullable<double> m_Unit;

        /// <summary>
        /// Iniatilize a new instance of the MicroBarArguments type.
        /// </summary>
        internal MicroBarArguments(
            Nullable<double> Minimum,
            Nullable<double> Maximum,
            Nullable<double> Unit
            )
        {
            m_Minimum = Minimum;
            m_Maximum = Maximum;
            m_Unit = Unit;
        }

        /// <summary>
        /// The minimum value of the microbar chart
        /// </summary>
        internal Nullable<Double> Minimum
        {
            get
            {
                return m_Minimum;
            }
        } 

        /// <summary>
        /// The maximum value of the microbar chart
        /// </summary>
        internal Nullable<Double> Maximum
        {
            get
            {
                return m_Maximum;
            }
        } 

        /// <summary>
        /// The unit of the microbar chart
        /// </summary>
        internal Nullable<Double> Unit
        {
            get
            {
                return m_Unit;
            }
        } 
    }
}
