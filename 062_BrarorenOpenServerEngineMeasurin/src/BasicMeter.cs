using System;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Meter for default logic. Description :
    /// - Storing input value without error
    /// </summary>
    internal class BasicMeter : AMesureMeter
    {
        internal BasicMeter(MeasureConfiguration measureConfiguration)
            : base(measureConfiguration)
        {
        }
        /// <summary>
        /// Starting at -1 means the first reading is always emitted unless it is exactly -1.
        /// </summary>
        private double m_LastValue = -1;
        /// <summary>
        /// store values in data storage if value is different from last value storage
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override Measure GetMesure(object input)
        {
            if (input != null)
            {
                double inputValue = (double)input;
                if (!double.IsNaN(inputValue))
                {
                    // Only a changed value is stored; a repeat of the last value returns null, so
                    // no measure is saved.
                    if (m_LastValue != inputValue)
                    {
                        m_LastValue = inputValue;
                        // The measure is stamped with the local time of the call, not the time the
                        // reading was taken.
                        return new Measure(DateTime.Now, input);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Used for Meter reset with a given value
        /// </summary>
        /// <param name="meterValue">last read data</param>
        public override void Reset(object meterValue)
        {
            // Values that are not a boxed double are ignored and the last value is left as it was.
            if (meterValue is double)
            {
                m_LastValue = (double)meterValue;
            }
        }
    }
}
