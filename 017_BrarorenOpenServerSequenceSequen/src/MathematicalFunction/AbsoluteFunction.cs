/*
 * Returns the absolute value of the first item of an argument list as a double. A null or empty
 * list yields 0, and a conversion error is logged at debug level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Abs function
    /// </summary>
    class AbsoluteFunction : IMathematicalFunction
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
                    // Only the first item is read, and the invariant format means a string such as
                    // "-2.5" parses with a dot separator, giving 2.5 after Math.Abs.
                    result = Convert.ToDouble(variables[0], NumberFormatInfo.InvariantInfo);
                    result = Math.Abs(result);
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("AbsoluteFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }
}
