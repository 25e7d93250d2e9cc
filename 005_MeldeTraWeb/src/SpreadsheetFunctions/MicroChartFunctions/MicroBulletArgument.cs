using System;

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// Represents each datapoint for a microbullet chart
    /// </summary>
    internal struct MicroBulletArgument
    {
        private readonly Nullable<Double> m_Value;
        private readonly Nullable<Double>[] m_Ranges;
        private readonly Nullable<Double> m_Reverse;
        private readonly Nullable<Double> m_Reference1;
        private readonly Nullable<Double> m_Reference2;
        private readonly Nullable<Double> m_Projection;

        /// <summary>
        /// Initialize a new instance of the MicroBulletArgument type.
        /// </summary>
        internal MicroBulletArgument(
            Nullable<Double> Value,
            Nullable<Double>[] Ranges,
            Nullable<Double> Reverse,
            Nullable<Double> Reference1,
            Nullable<Double> Reference2,
            Nullable<Double> Projection
            )
        {
            m_Value = Value;
            m_Ranges = Ranges;
            m_Reverse = Reverse;
            m_Reference1 = Reference1;
            m_Reference2 = Reference2;
            m_Projection = Projection;
        }

        /// <summary>
        /// The value of the microbullet chart
        /// </summary>
        internal Nullable<Double> Value
        {
            get
            {
                return m_Value;
            }
        }

        /// <summary>
        /// The ranges of the microbullet chart
        /// </summary>
        internal Nullable<double>[] Ranges
        {
            get
            {
                return m_Ranges;
            }
        }

        /// <summary>
        /// The reverse order of the microbullet chart
        /// </summary>
        internal Nullable<Double> Reverse
        {
            get
            {
                return m_Reverse;
            }
        }

        /// <summary>
        /// The first reference value of the microbullet chart
        /// </summary>
        internal Nullable<double> Reference1
        {
            get
            {
                return m_Reference1;
            }
        }

        /// <summary>
        /// The second reference of the microbullet chart
        /// </summary>
        internal Nullable<Double> Reference2
        {
            get
            {
                return m_Reference2;
            }
        }

        /// <summary>
        /// The projection of the value of the microbullet chart
        /// </summary>
        internal Nullable<Double> Projection
        {
            get
            {
                return m_Projection;
            }
        }
    }
}
