/*
 * Returns the smallest item of an argument list, with each item read as a double using the
 * invariant culture, and logs and then rethrows any conversion failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Minimum function
    /// </summary>
    class MinimumFunction : IMathematicalFunction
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
            // The seed is set before the null check, so a null or empty list returns
            // Double.MaxValue, unlike the sibling functions here, which return 0.
            double result = Double.MaxValue;
            if (variables != null && variables.Count != default(int))
            {
                try
                {
                    foreach (object variable in variables)
                    {
                        double tmpResult = Convert.ToDouble(variable, NumberFormatInfo.InvariantInfo);
                        // Strict less-than keeps the first of equal values; for [5, 2, 8] the seed
                        // drops to 5 and then to 2.
                        if (tmpResult < result)
                        {
                            result = tmpResult;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("MinimumFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }
}
