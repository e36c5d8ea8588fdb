/*
 * Computes the tangent of the first item of an argument list, read as an angle in degrees. A null
 * or empty list yields 0, and a conversion error is logged at debug level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Tangent function
    /// </summary>
    class TangentFunction : IMathematicalFunction
    {
        #region PROPERTIES
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        #endregion

        #region CONSTRUCTOR



        #endregion

        public double Calculate(List<object> variables)
        {
            double result = 0;
            if (variables != null && variables.Count != default(int))
            {
                try
                {
                    result = Convert.ToDouble(variables[0], NumberFormatInfo.InvariantInfo);
                    // After conversion to radians, 45 gives a value just under 1 because of
                    // floating-point error, which the two-decimal rounding in
                    // MathematicalOperation turns into 1.
                    result = Math.Tan((result * Math.PI) / 180);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("TangentFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }
}
