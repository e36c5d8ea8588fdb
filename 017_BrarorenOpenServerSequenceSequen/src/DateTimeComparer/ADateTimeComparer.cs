/*
 * Defines the dispatch shared by the date-time comparers. Subclasses decide which part of the two
 * DateTime values is compared by implementing the six relation methods. Compare picks one of those
 * methods from a ComparisonOperator and always passes dateLeft as the first argument.
 */
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeComparer
{
    /// <summary>
    ///  Compare two DateTime
    /// </summary>
    public abstract class ADateTimeComparer : IDateTimeComparer
    {
        #region Fields

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.SequenceEngine");

        #endregion Fields
        #region Properties

        #endregion Properties

        #region Constructors

        #endregion Constructors


        #region IDateTimeComparer Members


        public abstract bool IsSuperior(DateTime dateLeft, DateTime dateRight);

        public abstract bool IsSuperiorOrEqual(DateTime dateLeft, DateTime dateRight);

        public abstract bool IsInferior(DateTime dateLeft, DateTime dateRight);

        public abstract bool IsInferiorOrEqual(DateTime dateLeft, DateTime dateRight);

        public abstract bool IsEqual(DateTime dateLeft, DateTime dateRight);

        public abstract bool IsNotEqual(DateTime dateLeft, DateTime dateRight);

        /// <summary>
        /// The Time variants of the or-equal operators reuse the plain ones; for example,
        /// TimeSuperiorOrEqual calls IsSuperiorOrEqual. Any operator without a case here is logged
        /// at debug level and yields false.
        /// </summary>
        public bool Compare(DateTime dateLeft, DateTime dateRight, ComparisonOperator comparisonOperation)
        {
            bool eval = false;
            switch (comparisonOperation)
            {
                case ComparisonOperator.Equal:
                    eval = IsEqual(dateLeft, dateRight);
                    break;

                case ComparisonOperator.Inferior:
                    eval = IsInferior(dateLeft, dateRight);
                    break;

                case ComparisonOperator.InferiorOrEqual:
                case ComparisonOperator.TimeInferiorOrEqual:
                    eval = IsInferiorOrEqual(dateLeft, dateRight);
                    break;

                case ComparisonOperator.NotEqual:
                    eval = IsNotEqual(dateLeft, dateRight);
                    break;

                case ComparisonOperator.Superior:
                    eval = IsSuperior(dateLeft, dateRight);
                    break;

                case ComparisonOperator.SuperiorOrEqual:
                case ComparisonOperator.TimeSuperiorOrEqual:
                    eval = IsSuperiorOrEqual(dateLeft, dateRight);
                    break;

                default:
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("this comparison operator doesn't exists");
                    }
                    break;
            }
            return eval;
        }
        #endregion
    }
}
