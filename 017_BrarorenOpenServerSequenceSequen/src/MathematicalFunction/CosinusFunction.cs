/*
 * Computes the cosine of the first item of an argument list, read as an angle in degrees. A null
 * or empty list yields 0, and a conversion error is logged at debug level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Cosinus function
    /// </summary>
    class CosinusFunction : IMathematicalFunction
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
                    // Degrees are turned into radians before Math.Cos, so an input of 60 becomes
                    // about 1.047 radians and gives about 0.5.
                    result = Math.Cos((result * Math.PI) / 180);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("CosinusFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }
}
