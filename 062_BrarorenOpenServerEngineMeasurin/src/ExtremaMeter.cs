/*
 * Tracks the lowest and highest input for the current hour and the current day, rounding each
 * input to one decimal digit. GetMesure only updates these four running values and always returns
 * null. Values leave the meter only through GetLastMeasure, which builds one ExtremaMeasure
 * carrying the hourly and daily pairs and then clears the hourly pair. The daily pair is cleared
 * or restored only through Reset.
 */
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Meter for daily min and max values. Description :
    /// - Memorize lowest and greatest value for each day and for each hour
    /// - Store hourly and daily Max and Min values in one entry
    /// </summary>
    internal class ExtremaMeter : AMesureMeter, IMinMaxMeter
    {
        /// <summary>
        /// Inputs are rounded before comparing, so 12.34 and 12.26 both become 12.3 and count as
        /// the same extreme.
        /// </summary>
        private const int DECIMAL_DIGITS_COUNT = 1;

        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.MeasuringEngine");

        internal ExtremaMeter(MeasureConfiguration measureConfiguration)
            : base(measureConfiguration)
        {
        }
        private double m_LastValue = double.NaN;
        /// <summary>
        /// MaxValue and MinValue mean no value yet: the first input is below MaxValue and above
        /// MinValue, so it becomes both the minimum and the maximum.
        /// </summary>
        private double m_DailyMinValue = double.MaxValue;
        private double m_DailyMaxValue = double.MinValue;
        private double m_HourlyMinValue = double.MaxValue;
        private double m_HourlyMaxValue = double.MinValue;

        public double Min
        {
            get { return m_DailyMinValue; }
        }

        public double Max
        {
            get { return m_DailyMaxValue; }
        }

        public override Measure GetMesure(object input)
        {
            // Null and NaN inputs are ignored. A boxed value that is not a double makes the cast
            // throw.
            if (input != null && !double.IsNaN((double)input))
            {
                // compare on the last digit
                double roundedValue = Math.Round((double)input, DECIMAL_DIGITS_COUNT);
                // compare to min and max 
                if (roundedValue < m_DailyMinValue)
                {
                    m_DailyMinValue = roundedValue;
                }
                if (roundedValue > m_DailyMaxValue)
                {
                    m_DailyMaxValue = roundedValue;
                }
                if (roundedValue < m_HourlyMinValue)
                {
                    m_HourlyMinValue = roundedValue;
                }
                if (roundedValue > m_HourlyMaxValue)
                {
                    m_HourlyMaxValue = roundedValue;
                }

                m_LastValue = roundedValue;
                LOGGER.Debug(string.Format("ExtremaMeter : Get new value {0}", roundedValue));
            }
            // Always null, because this meter emits only through GetLastMeasure.
            return null;
        }

        /// <summary>
        /// Used for ARM init and for delta games management (when the value has already been emitted)
        /// </summary>
        /// <param name="meterValue">ExtremaMeasure or last read data</param>
        public override void Reset(object meterValue)
        {
            var lastExtrema = meterValue as ExtremaMeasure;
            // An ExtremaMeasure with a real date restores only the daily pair, and only if it is
            // dated today and holds exactly two extremes. One from an earlier day leaves all four
            // values unchanged.
            if (lastExtrema != null && lastExtrema.Date > DateTime.MinValue)
            {
                if (lastExtrema.Date.Date == DateTime.Today.Date)
                {
                    Dictionary<string, object> extrema = lastExtrema.GetExtremas();

                    if (extrema != null && extrema.Count == 2)
                    {
                        // Both keys must be "min" and "max". Any other two-entry dictionary makes
                        // the indexer throw KeyNotFoundException.
                        m_DailyMinValue = SerializerTools.ReadData<double>(extrema["min"]);
                        m_DailyMaxValue = SerializerTools.ReadData<double>(extrema["max"]);
                    }
                }
            }
            else if (meterValue is Extrema)
            {
                // A bare Extrema seeds both the hourly and the daily pairs with its bounds.
                m_HourlyMaxValue = (meterValue as Extrema).Maximum;
                m_HourlyMinValue = (meterValue as Extrema).Minimum;
                m_DailyMinValue = m_HourlyMinValue;
                m_DailyMaxValue = m_HourlyMaxValue;
            }
            else
            {
                // Any other input clears only the daily pair. The hourly pair keeps its values.
                m_DailyMinValue = double.MaxValue;
                m_DailyMaxValue = double.MinValue;
            }
            LOGGER.Debug(string.Format("ExtremaMeter : Reset Daily Min/Max daily: {0}/{1}", m_DailyMinValue, m_DailyMaxValue));
            LOGGER.Debug(string.Format("ExtremaMeter : Reset Hourly Min/Max : {0}/{1}", m_HourlyMinValue, m_HourlyMaxValue));
        }

        /// <summary>
        /// Retourne la donnée mesurée pour le point passé en paramètre.
        /// </summary>
        /// <param name="time"> Heure de la mesure </param>
        public override Measure GetLastMeasure(DateTime time)
        {
            // The measure is stamped one hour before the given time, so 14:00 gives 13:00. Times
            // up to one hour after DateTime.MinValue map to MinValue, which avoids an out-of-range
            // subtraction, and the check below then rejects them.
            time = time > DateTime.MinValue.AddHours(1) ? time.AddHours(-1) : DateTime.MinValue;
            Measure measure = null;
            // No measure is built while the hourly minimum is still the sentinel, that is, when no
            // input has arrived since the last emission.
            if (time > DateTime.MinValue && m_HourlyMinValue != double.MaxValue)
            {
                var extremaH = new Extrema(m_HourlyMinValue, m_HourlyMaxValue);
                measure = new ExtremaMeasure(time, extremaH, m_DailyMinValue, m_DailyMaxValue);
                LOGGER.Debug(string.Format("ExtremaMeter : GetLastMeasure Daily Min/Max daily: {0}/{1}", m_DailyMinValue, m_DailyMaxValue));
                LOGGER.Debug(string.Format("ExtremaMeter : GetLastMeasure Hourly Min/Max : {0}/{1}", m_HourlyMinValue, m_HourlyMaxValue));
                // The hourly pair is cleared after emitting so the next hour starts empty, while
                // the daily pair carries on.
                m_HourlyMinValue = double.MaxValue;
                m_HourlyMaxValue = double.MinValue;
            }
            return measure;
        }
    }
}
