/*
 * Computes the sine of the first item of an argument list, read as an angle in degrees. A null or
 * empty list yields 0, and a conversion error is logged at debug level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Sinus function
    /// </summary>
    class SinusFunction : IMathematicalFunction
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
                    // The degree value is scaled by pi over 180 before Math.Sin, so 30 gives about
                    // 0.5; items after the first are ignored.
                    result = Math.Sin((result * Math.PI) / 180);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("SinusFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }
}
