/*
 * Maps each supported operator value to one shared function object and hands it out on request.
 * The static constructor fills the table once, before first use, and every caller of the same
 * operator receives the same instance. Sharing works because the registered function classes hold
 * no instance fields. An operator with no entry yields null rather than an exception, so callers
 * must handle that case.
 */
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalFunction
{
    /// <summary>
    /// Returns a mathematical function
    /// </summary>
    public static class MathematicalFunctions
    {
        #region PROPERTIES
        /// <summary>
        /// Map containing all mathematical functions
        /// </summary>
        private static Dictionary<MathematicalOperator, IMathematicalFunction> m_MathematicalFunctions = new Dictionary<MathematicalOperator, IMathematicalFunction>();

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Static constructor
        /// </summary>
        static MathematicalFunctions()
        {
            // Dictionary.Add throws on a duplicate key, so registering the same operator twice
            // would make the type initializer fail, and every later use of this class would then
            // throw.
            m_MathematicalFunctions.Add(MathematicalOperator.Abs, new AbsoluteFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Add, new AdditionFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Cos, new CosinusFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Div, new DivisionFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Max, new MaximumFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Min, new MinimumFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Mul, new MultiplicationFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Sin, new SinusFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Sub, new SubtractionFunction());
            m_MathematicalFunctions.Add(MathematicalOperator.Tan, new TangentFunction());

        }
        #endregion

        #region METHODS

        /// <summary>
        /// Returns an mathematical function according to the mathematical operator
        /// </summary>
        /// <param name="mathematicalOperator">Mathematical operator</param>
        /// <returns>Mathematical function</returns>
        public static IMathematicalFunction GetMathematicalFunction(MathematicalOperator mathematicalOperator)
        {
            IMathematicalFunction result = null;
            m_MathematicalFunctions.TryGetValue(mathematicalOperator, out result);
            return result;
        }

        #endregion


    }
}
