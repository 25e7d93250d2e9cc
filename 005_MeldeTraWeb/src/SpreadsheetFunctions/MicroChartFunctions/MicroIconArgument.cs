using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// Represents an argument to MicroIcon() functions.
    /// Contains the property definitions of each microicon chart
    /// to be rendered.
    /// </summary>
    internal struct MicroIconArgument
    {
        private readonly Nullable<Double> m_Value;
        private readonly Nullable<Double>[] m_Ranges;
        private readonly Nullable<Double> m_Reverse;
        private readonly String[] m_Shapes;
        private readonly Nullable<Double>[] m_Colours;
        /// <summary>
        /// Initialize a new instance of the MicroIconArgument type.
        /// </summary>
        /// <param name="Value">The value of the individual microicon chart.</param>
        /// <param name="Ranges">The value ranges for each icon.</param>
        /// <param name="Reverse">Specifies if the microicon chart is to be reversed.</param>
        /// <param name="Shapes">An array of shapes to use in the rendering of the microicon chart.</param>
        /// <param name="Colours">An array of colours to use in the rendering of the microicon chart.</param>
        internal MicroIconArgument(
            Nullable<double> Value,
            Nullable<Double>[] Ranges,
            Nullable<Double> Reverse,
            String[] Shapes,
            Nullable<Double>[] Colours
            )
        {
            m_Value = Value;
            m_Ranges = Ranges;
            m_Reverse = Reverse;
            m_Shapes = Shapes;
            m_Colours = Colours;
        }

        /// <summary>
        /// The value of the individual microicon chart.
        /// </summary>
        internal Nullable<Double> Value
        {
            get
            {
                return m_Value;
            }
        }

        /// <summary>
        /// The ranged value definitions for the microicon chart.
        /// </summary>
        internal Nullable<Double>[] Ranges
        {
            get
            {
                return m_Ranges;
            }
        }

        /// <summary>
        /// The reverse definition for the microicon chart.
        /// </summary>
        internal Nullable<Double> Reverse
        {
            get
            {
                return m_Reverse;
            }
        }

        /// <summary>
        /// The shape uses in the rendering of the microicon chart.
        /// </summary>
        internal String[] Shapes
        {
            get
            {
                return m_Shapes;
            }
        }

        /// <summary>
        /// The colours used in the rendering of the microicon chart.
        /// </summary>
        internal Nullable<double>[] Colours
        {
            get
            {
                return m_Colours;
            }
        }
    }
}
