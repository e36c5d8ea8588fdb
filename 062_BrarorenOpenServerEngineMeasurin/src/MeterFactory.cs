/*
 * Maps the save policy of a measure configuration to a new meter instance. Each call returns a
 * fresh meter that holds the configuration it was given.
 */
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    internal static class MeterFactory
    {
        /// <summary>
        /// Creation of a meter
        /// </summary>
        /// <param name="measureConfiguration">configuration of the new mesure</param>
        /// <returns>the new meter</returns>
        internal static IMesureMeter CreateMeter(MeasureConfiguration measureConfiguration)
        {
            IMesureMeter result = null;
            // A null configuration yields null, so callers must check the result.
            if (measureConfiguration != null)
            {
                switch (measureConfiguration.MeasurePolicy)
                {
                    case MeasureSavePolicy.Cumulation:
                        result = new CumulationMeter(measureConfiguration);
                        break;
                    case MeasureSavePolicy.HourlyMinMax:
                        result = new HourlyWithMinMaxMeter(measureConfiguration);
                        break;
                    case MeasureSavePolicy.Extrema:
                        result = new ExtremaMeter(measureConfiguration);
                        break;

                    // Every other policy value falls back to BasicMeter, which emits a measure
                    // only when a non-NaN input differs from the previous one.
                    default:
                        result = new BasicMeter(measureConfiguration);
                        break;
                }
            }

            return result;
        }
    }
}
