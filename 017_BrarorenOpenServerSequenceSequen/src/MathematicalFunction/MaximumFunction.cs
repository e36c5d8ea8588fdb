/*
 * Returns the largest item of an argument list, with each item read as a double using the
 * invariant culture. A null or empty list yields 0, and a conversion failure on any item is logged
 * at debug level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Maximum function
    /// </summary>
    class MaximumFunction : IMathematicalFunction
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
                    // Starting from the lowest finite double means any finite item above it
                    // replaces it, so all-negative input such as [-3, -7] gives -3 rather than the
                    // initial 0.
                    result = Double.MinValue;
                    foreach (object variable in variables)
                    {
                        double tmpResult = Convert.ToDouble(variable, NumberFormatInfo.InvariantInfo);
                        if (tmpResult > result)
                        {
                            result = tmpResult;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("MaximumFunction Calculate " + e.Message);

                    throw;
                }
            }

            return result;
        }

    }
}
