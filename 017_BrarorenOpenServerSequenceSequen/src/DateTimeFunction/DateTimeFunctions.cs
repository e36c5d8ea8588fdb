/*
 * Maps each MathematicalOperator to the shared IDateTimeFunction that performs it. The static
 * constructor registers Addition for ADD and Substraction for SUBTRACT, and GetDateTimeFunction
 * looks one of them up.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeFunction
{
    public static class DateTimeFunctions
    {
        #region Private Attributes
        private static Dictionary<MathematicalOperator, IDateTimeFunction> m_DateTimeFunctions = null;
        #endregion

        #region Constructor
        static DateTimeFunctions()
        {
            m_DateTimeFunctions = new Dictionary<MathematicalOperator, IDateTimeFunction>();

            m_DateTimeFunctions.Add(MathematicalOperator.ADD, new Addition());
            m_DateTimeFunctions.Add(MathematicalOperator.SUBTRACT, new Substraction());
        }
        #endregion

        #region public Methods
        public static IDateTimeFunction GetDateTimeFunction(MathematicalOperator mathematicalOperator)
        {
            IDateTimeFunction dateTimeFunctionRule = null;

            // Any other operator finds no entry, and TryGetValue leaves the result null, so
            // callers receive null rather than an exception.
            m_DateTimeFunctions.TryGetValue(mathematicalOperator, out dateTimeFunctionRule);

            return dateTimeFunctionRule;
        }
        #endregion
    }
}
