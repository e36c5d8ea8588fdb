/*
 * Multiplies all items of an argument list together as doubles read with the invariant culture. A
 * null or empty list yields 0, and a conversion failure is logged at debug level and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Multiplication function
    /// </summary>
    class MultiplicationFunction : IMathematicalFunction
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
                    // The product is seeded with the first item and the loop starts at index 1, so
                    // a single item comes back unchanged, and [2, 3, 4] gives 2, then 6, then 24.
                    result = Convert.ToDouble(variables[0], NumberFormatInfo.InvariantInfo);
                    for (int i = 1; i < variables.Count; i++)
                    {
                        result *= Convert.ToDouble(variables[i], NumberFormatInfo.InvariantInfo);
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("MultiplicationFunction Calculate " + e.Message);
                    
                    throw;
                }
            }

            return result;
        }

    }
}
