using log4net;
using Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Meter for Hourly Measures with daily Min and Max. Description :
    /// - Memorize lowest and greatest value for each day
    /// - Store hourly value with daily min and max
    /// </summary>
    internal class HourlyWithMinMaxMeter : AMesureMeter, IMinMaxMeter
    {
        private const int DECIMAL_DIGITS_COUNT = 1;

        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.MeasuringEngine");

        internal HourlyWithMinMaxMeter(MeasureConfiguration measureConfiguration)
            : base(measureConfiguration)
        {
        }
        private double m_LastValue = double.NaN;
        private double m_MinValue = double.MaxValue;
        private double m_MaxValue = double.MinValue;
        /// <summary>
        /// Get min of the day
        /// </summary>
        public double Min
        {
            get { return m_MinValue; }
        }
        /// <summary>
        /// Get max of the day
        /// </summary>
        public double Max
        {
            get { return m_MaxValue; }
        }

        /// <summary>
        /// Updates last value and daily min/max; no measure is returned
        /// </summary>
        /// <param name="input">current input value</param>
        /// <returns>mesure to save</returns>
        public override Measure GetMesure(object input)
        {
            // Values are rounded to one decimal, so 21.04 and 20.96 both count as 21.0 for the
            // daily extremes.
            if (input != null && !double.IsNaN((double)input))
            {
                // compare on the last digit
                double roundedValue = Math.Round((double)input, DECIMAL_DIGITS_COUNT);
                // compare to min and max 
                if (roundedValue < m_MinValue)
                {
                    m_MinValue = roundedValue;
                }
                if (roundedValue > m_MaxValue)
                {
                    m_MaxValue = roundedValue;
                }
                m_LastValue = roundedValue;
            }
            return null;
        }
        /// <summary>
        /// Used for ARM init and for delta games management (when the value has already been emitted)
        /// </summary>
        /// <param name="meterValue">last read data</param>
        public override void Reset(object meterValue)
        {
            LOGGER.Debug(string.Format("Reset begin : Daily Min/Max daily: {0}/{1}", m_MinValue, m_MaxValue));
            var lastExtrema = meterValue as HourlyWithMinMaxMeasure;
            // An HourlyWithMinMaxMeasure from an earlier day falls through to nothing and keeps
            // the current extremes; only a dated one from today restores them.
            if (lastExtrema != null && lastExtrema.Date > DateTime.MinValue)
            {
                if (lastExtrema.Date.Date == DateTime.Today.Date)
                {
                    LOGGER.Debug(string.Format("Reset with HourlyWithMinMaxMeasure object"));
                    Dictionary<string, object> extrema = lastExtrema.GetExtremas();

                    if (extrema != null && extrema.Count == 2)
                    {
                        m_MinValue = SerializerTools.ReadData<double>(extrema["min"]);
                        m_MaxValue = SerializerTools.ReadData<double>(extrema["max"]);
                    }
                }
            }
            else
            {
                m_MinValue = double.MaxValue;
                m_MaxValue = double.MinValue;

                // A double becomes the new last value; without one, the previously held last value
                // seeds the range.
                if (meterValue is double)
                {
                    m_LastValue = (double)meterValue;
                    LOGGER.Debug(string.Format("Reset with double value: " + m_LastValue));
                }
                // After a reset the range starts at the last known value, so the day's min and max
                // are never left as sentinels while a value exists.
                if (!double.IsNaN(m_LastValue))
                {
                    m_MinValue = m_LastValue;
                    m_MaxValue = m_LastValue;
                }
            }
            LOGGER.Debug(string.Format("Reset end : Daily Min/Max daily: {0}/{1}", m_MinValue, m_MaxValue));
        }

        /// <summary>
        /// Retourne la donnée mesurée pour le point passé en paramètre.
        /// </summary>
        /// <param name="time"> Heure de la mesure </param>
        public override Measure GetLastMeasure(DateTime time)
        {
            Measure measure = null;
            // Nothing is emitted until a valid reading or Reset has set the last value.
            if (time > DateTime.MinValue && !double.IsNaN(m_LastValue))
            {
                // The daily min and max are not cleared here, so each hourly measure carries the
                // range for the day so far.
                measure = new HourlyWithMinMaxMeasure(time, m_LastValue, m_MinValue, m_MaxValue);
                LOGGER.Debug(string.Format("HourlyWithMinMaxMeter : GetLastMeasure Daily Min/Max daily: {0}/{1}", m_MinValue, m_MaxValue));
            }
            return measure;
        }
    }
}
