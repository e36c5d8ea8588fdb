using System;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Identiy measure for tariff change of the day
    /// </summary>
    internal class SubscriptionTariffChange : AEntry
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="date"></param>
        /// <param name="value"></param>
        public SubscriptionTariffChange(DateTime date, object value)
            : base(date, value, false)
        {
        }

        /// <summary>
        /// Constructor with flush state
        /// </summary>
        /// <param name="date"></param>
        /// <param name="value"></param>
        /// <param name="flushed"></param>
        public SubscriptionTariffChange(DateTime date, object value, bool flushed)
            : base(date, value, flushed)
        {
        }
    }
}
