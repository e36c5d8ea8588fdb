/*
 * Converts values between kilometres and miles with one fixed factor, dividing by it in one
 * direction and multiplying by it in the other. Negative input throws ArgumentOutOfRangeException.
 */
using System;

namespace Braroren.Framework.Validators.UnitsConverter
{
    public static class SpeedConverter
    {
        /// <summary>
        /// Kilometres per mile, shared by both methods, so changing it changes both directions.
        /// </summary>
        public const double MphConversionFactor = 1.609;

        public static double KilometersToMiles(double kilometers)
        {
            if (kilometers < 0)
            {
                throw new ArgumentOutOfRangeException("kilometers");
            }

            if (kilometers == 0)
            {
                return 0;
            }

            // For example, 16.09 kilometres / 1.609 gives 10 miles.
            return kilometers / MphConversionFactor;
        }

        public static double MilesToKilometers(double miles)
        {
            if (miles < 0)
            {
                throw new ArgumentOutOfRangeException("miles");
            }

            if (miles == 0)
            {
                return 0;
            }

            return miles * MphConversionFactor;
        }
    }
}
