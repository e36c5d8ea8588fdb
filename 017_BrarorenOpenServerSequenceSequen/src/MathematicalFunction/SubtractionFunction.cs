using System;
using System.Collections.Generic;
using log4net;
using System.Globalization;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Subtracts every later operand from the first, for example [10, 3, 2] gives 5.
    /// </summary>
    class SubtractionFunction : IMathematicalFunction
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Constructor
        /// </summary>
        public SubtractionFunction()
        {

        }

        /// <summary>
        /// Function that calculates a mathematical function (subtraction) on a list of variables 
        /// </summary>
        /// <param name="variables">the list of varaibles to use for the calculation</param>
        /// <returns>the result of the calculation in a float value. Return 0 if the function cannot apply the function</returns>
        public double Calculate(List<object> variables)
        {
            double result = 0;
            // A null or empty list gives 0 and throws nothing.
            if (variables != null && variables.Count > 0)
            {
                try
                {
                    // Invariant culture, so "1.5" is read the same whatever the server locale.
                    result = Convert.ToDouble(variables[0], NumberFormatInfo.InvariantInfo);
                    for (int index = 1; index < variables.Count; index++)
                    {
                        result -= Convert.ToDouble(variables[index], NumberFormatInfo.InvariantInfo);
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("SubtractionFunction Calculate " + e.Message);
                    }
                    // Conversion errors are logged and then rethrown, so the 0 fallback covers
                    // only empty input.
                    throw;
                }
            }
            return result;
        }
    }
}
