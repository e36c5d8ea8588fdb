/*
 * Sums every item of an argument list as doubles, and a null or empty list yields 0. A conversion
 * failure on any item is logged at debug level and rethrown, so no partial sum is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Add function
    /// </summary>
    class AdditionFunction : IMathematicalFunction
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
                    for (int i = 0; i < variables.Count; i++)
                    {
                        // Strings are parsed with the invariant culture, so ["1.5", 2, 3] gives
                        // 6.5, and a null item converts to 0 rather than failing.
                        result += Convert.ToDouble(variables[i], NumberFormatInfo.InvariantInfo);
                    }

                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("AdditionFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }

}
