using Braroren.Domovea.Business.History.Enums;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    /// <summary>
    /// Static class that contains usefull methods to determine best scale values
    /// </summary>
    public static class ScaleStepHelper
    {
        /// <synthesis>
        /// Compute the best maximum value of the chart.
        /// Increase the value based on a multiple of the Y axis scale.
        /// </synthesis>
        /// <returns>
        /// The maximum value of the chart.
        /// Native chart maximum is extended to be a multiple of YAxisInterval
        /// </returns>
        public static double ComputeBestMaximumYAxisValue(double maximum, double YAxisInterval)
        {
            // If the maximum is already a multiple, one more interval is added so the top is never
            // on the data. For example, with max 40 and interval 10 the result is 50; with max 43
            // it is also 50.
            var bestMax = System.Math.Ceiling(maximum / YAxisInterval) * YAxisInterval;
            if (maximum >= bestMax)
            {
                bestMax += YAxisInterval;
            }
            return bestMax;
        }

        /// <synthesis>
        /// Compute the best minimum value of the chart.
        /// Decrease the value based on a multiple of the Y axis scale.
        /// </synthesis>
        /// <returns>
        /// The minimum value of the chart.
        /// Native chart minimum is extended to be a multiple of YAxisInterval
        /// </returns>
        public static double ComputeBestMinimumYAxisValue(double minimum, double YAxisInterval)
        {
            // The mirror of the maximum: min 20 with interval 10 gives 10, and min 23 gives 20.
            var bestMin = System.Math.Floor(minimum / YAxisInterval) * YAxisInterval;
            if (minimum <= bestMin)
            {
                bestMin -= YAxisInterval;
            }

            return bestMin;
        }

        /// <summary>
        /// Compute the best fit number depending on the measure type.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="measureType"></param>
        /// <returns></returns>
        public static double ComputeBestFitNumber(double range, MeasureType measureType)
        {
            switch (measureType)
            {
                case MeasureType.CO2:
                    // CO2 always uses a fixed step of 100, whatever the range.
                    return 100d;                

                case MeasureType.Gas:
                    return GetGasStep(range);

                case MeasureType.Water:
                    return GetWaterStep(range);

                default:
                    return GetCommonStep(range);
            }
        }

        /// <summary>
        /// Get best value common
        /// </summary>
        /// <FeatureID>CDC-DOMOVEA-008_1</FeatureID>
        private static double GetCommonStep(double range)
        {
            // Range bounds are inclusive: a range of exactly 5 uses a step of 1, and anything over
            // 50 uses 20, however large.
            double number;
            if (range <= 5)
            {
                number = 1;
            }
            else if (range <= 10)
            {
                number = 2;
            }
            else if (range <= 20)
            {
                number = 5;
            }
            else if (range <= 50)
            {
                number = 10;
            }
            else
            {
                number = 20;
            }
            return number;
        }

        /// <summary>
        /// Get best value gas
        /// </summary>
        /// <FeatureID>CDC-DOMOVEA-008_1</FeatureID>
        private static double GetGasStep(double range)
        {
            // There is a jump from 250 to 2000 above a range of 1500.
            double number;
            if (range <= 10)
            {
                number = 2;
            }
            else if (range <= 50)
            {
                number = 10;
            }
            else if (range <= 250)
            {
                number = 50;
            }
            else if (range <= 1500)
            {
                number = 250;
            }
            else if (range <= 10000)
            {
                number = 2000;
            }
            else
            {
                number = 20000;
            }
            return number;
        }

        /// <summary>
        /// Get best value water
        /// </summary>
        /// <FeatureID>CDC-DOMOVEA-008_1</FeatureID>
        private static double GetWaterStep(double range)
        {
            // Compared with gas, water has no 250 step: ranges from 250 to 10000 all use 2000.
            double number;
            if (range <= 10)
            {
                number = 2;
            }
            else if (range <= 50)
            {
                number = 10;
            }
            else if (range <= 250)
            {
                number = 50;
            }
            else if (range <= 10000)
            {
                number = 2000;
            }
            else if (range <= 100000)
            {
                number = 20000;
            }
            else if (range <= 1000000)
            {
                number = 200000;
            }
            else if (range <= 10000000)
            {
                number = 2000000;
            }
            else
            {
                number = 20000000;
            }
            return number;
        }
    }
}
