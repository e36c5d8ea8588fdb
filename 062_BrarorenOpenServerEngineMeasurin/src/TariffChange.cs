using log4net;
using System;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Measure for counter of tariff
    /// </summary>
    internal class TariffChange : AEntry
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="date"></param>
        /// <param name="value"></param>
        public TariffChange(DateTime date, object value)
            : base(date, value, false)
        {
        }
        /// <summary>
        /// Constructor with flush state
        /// </summary>
        /// <param name="date"></param>
        /// <param name="value"></param>
        /// <param name="flushed"></param>
        public TariffChange(DateTime date, object value, bool flushed)
            : base(date, value, flushed)
        {
        }
    }
}
