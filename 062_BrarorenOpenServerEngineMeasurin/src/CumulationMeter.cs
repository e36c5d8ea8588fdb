using log4net;
using System;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Meter for cumulation logic. Description :
    /// - Storing input value after subtraction with the previous input value
    /// </summary>
    internal class CumulationMeter : AMesureMeter
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.MeasuringEngine");

        private DateTime m_LastMesureDate = DateTime.MinValue;
        internal CumulationMeter(MeasureConfiguration measureConfiguration)
            : base(measureConfiguration)
        {
        }
        /// <summary>
        /// Zero doubles as "no previous reading", so the first input only primes the meter; a real
        /// counter value of 0 is never diffed.
        /// </summary>
        private double m_LastValue = 0;
        /// <summary>
        /// store difference between the input value and last input value
        /// </summary>
        /// <param name="input">current input</param>
        /// <returns>mesure to save</returns>
        public override Measure GetMesure(object input)
        {
            Measure measure = null;
            DateTime now = DateTime.Now;
            if (input != null)
            {
                double inputValue = (double)input;
                if ((m_LastValue != 0) && (!double.IsNaN(m_LastValue)) && (!double.IsNaN(inputValue)) && m_LastValue != inputValue)
                {
                    double diff = inputValue - m_LastValue;
                    // A drop in the counter, e.g. after a rollover or replacement, is stored as
                    // zero consumption rather than a negative value.
                    if (diff < 0 || double.IsNaN(diff))
                    {
                        diff = 0;
                    }
                    // Two measures in the same second get distinct timestamps: the second one is
                    // moved forward by 1 s. Month and year are not compared.
                    if (m_LastMesureDate.Day == now.Day
                        && m_LastMesureDate.Hour == now.Hour
                        && m_LastMesureDate.Minute == now.Minute
                        && m_LastMesureDate.Second == now.Second)
                    {
                        now = now.AddSeconds(1);
                    }
                    m_LastMesureDate = now;
                    measure = new CumulationMeasure(now, diff);
                }
                // The last value is updated even when nothing is emitted, so the next difference
                // starts from this reading.
                m_LastValue = inputValue;
            }
            return measure;
        }

        /// <summary>
        /// Used for Meter reset with a given value (ancien timestamp, delta game)
        /// </summary>
        /// <param name="meterValue">last read data</param>
        public override void Reset(object meterValue)
        {
            if (meterValue is double)
            {
                m_LastValue = (double)meterValue;
            }
        }
    }
}
