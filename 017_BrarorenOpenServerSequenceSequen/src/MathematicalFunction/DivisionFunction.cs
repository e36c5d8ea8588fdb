/*
 * Divides the first item of an argument list by each later item in turn, with all items read as
 * doubles using the invariant culture. A null or empty list yields 0 and a single item is returned
 * unchanged. A zero divisor stops the calculation with an exception instead of producing an
 * infinite result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Division function
    /// </summary>
    class DivisionFunction : IMathematicalFunction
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
                    // Division runs left to right, so [10, 4, 2] gives 10 / 4 = 2.5, then 2.5 / 2
                    // = 1.25.
                    for (int i = 1; i < variables.Count; i++)
                    {
                        double divisor = Convert.ToDouble(variables[i], NumberFormatInfo.InvariantInfo);
                        if (divisor != default(int))
                        {
                            result /= divisor;
                        }
                        else
                        {
                            if (logger.IsDebugEnabled)
                                logger.Debug("DivisionFunction Calculate Impossible to divide by zero");
                            
                            // This exception is raised inside the try block, so the catch below
                            // logs it a second time and then rethrows it unchanged.
                            throw new InvalidOperationException("DivisionFunction Calculate Impossible to divide by zero");
                        }
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("DivisionFunction Calculate " + e.Message);

                    throw; 
                }
            }

            return result;
        }

    }
}
