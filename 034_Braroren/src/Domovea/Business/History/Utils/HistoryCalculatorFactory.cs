using System;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils.Energy;
using Braroren.Domovea.Business.History.Utils.Extrema;
using Braroren.Domovea.Business.History.Utils.Fluid;
using Braroren.Domovea.Business.History.Utils.Temperature;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Utils
{
    /// <summary>
    /// Create a new instance of <see cref="IHistoryCalculator{T}"/> by measure or by measure type
    /// </summary>
    public static class HistoryCalculatorFactory
    {
        /// <summary>
        /// Create a new instance of <see cref="IHistoryCalculator{T}"/> by using the measure type
        /// </summary>
        /// <typeparam name="T">the type of the value</typeparam>
        /// <param name="measure">The measure.</param>
        /// <returns>The instance of <see cref="IHistoryCalculator{T}"/> interface <see langword="class" />.</returns>
        /// <exception cref="System.ArgumentNullException">If measure is null</exception>
        /// <exception cref="System.NotSupportedException">If the type of the measure has not value calculator</exception>
        public static IHistoryCalculator<T> Create<T>(Measure measure) where T : struct
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            // Each measure type maps to one calculator; the cast gives null, not an exception,
            // when T does not match the calculator's value type.
            switch (measure.Type)
            {
                case MeasureType.Water:
                case MeasureType.Gas:
                    return new FluidHistoryCalculator() as IHistoryCalculator<T>;
                case MeasureType.Energy:
                    return new EnergyHistoryCalculator() as IHistoryCalculator<T>;
                case MeasureType.Temperature:
                    return new TemperatureHistoryCalculator() as IHistoryCalculator<T>;
                case MeasureType.Humidity:
                case MeasureType.Luminosity:
                case MeasureType.CO2:
                case MeasureType.WindSpeed:
                    return new ExtremaHistoryCalculator() as IHistoryCalculator<T>;
                default:
                    // Any measure type not listed above, including ones added later, ends here
                    // until it gets a case.
                    throw new NotSupportedException("The measure property type is supported");
            }
        }
    }
}
