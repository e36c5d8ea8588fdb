/*
 * Computes date and time arithmetic for a sequence step that has exactly two operands. The
 * constructor reads the operator and the date component from integer XML attributes. Evaluate
 * reads each operand's value, picks a calculation overload from the operands' declared types and
 * subtypes, and stores the outcome as a "DateTime" variable. Results that come back as a TimeSpan
 * are folded into a DateTime by GetDateTimeResult, and GetTimeSpanValue turns DateTime-shaped
 * operands into TimeSpans. The result is cached after the first evaluation, so later calls return
 * the same variable without reading the operands again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.DateTimeFunction;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class DateTimeMathematicalOperation : ABaseOperation
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        /// <summary>
        /// Set from the "type" attribute; when the attribute is absent it keeps the enum's default
        /// (zero) value.
        /// </summary>
        private MathematicalOperator m_OperationType;
        /// <summary>
        /// Set from the "component" attribute and passed only to the overloads that take two
        /// DateTimes or a DateTime and an integer; an absent attribute leaves the default value.
        /// </summary>
        private DateTimeComponent m_DateTimeComponent;

        #region Constructors

        public DateTimeMathematicalOperation(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            XAttribute operationTypeAttribute = xmlNode.Attribute("type");
            if (operationTypeAttribute != null)
            {
                // The value must be an integer in invariant culture, such as "2"; anything else
                // makes int.Parse throw out of the constructor. The integer is cast without a
                // range check, so undefined enum values are kept as they are.
                int operationTypeInt = int.Parse(operationTypeAttribute.Value, NumberFormatInfo.InvariantInfo);
                m_OperationType = (MathematicalOperator)operationTypeInt;
            }
            
            XAttribute dateComponentAttribute = xmlNode.Attribute("component");
            if (dateComponentAttribute != null)
            {
                int dateComponentint = int.Parse(dateComponentAttribute.Value, NumberFormatInfo.InvariantInfo);
                m_DateTimeComponent = (DateTimeComponent)dateComponentint;
            }
        }

        #endregion Constructors

        #region Protected Methods

        protected override IVariable Evaluate()
        {
            // A cached result skips the whole computation, so operand values are read only on the
            // first call that produces a result.
            if (m_OperationResult == null)
            {
                // Null operand values are left out of this list, so positions here match
                // m_Operands only when every operand yields a value.
                List<object> operands = new List<object>();

                foreach (IVariableWorkflowElement operand in m_Operands)
                {
                    object operandValue = operand.DataModelResponse.Evaluate();

                    if (operandValue != null)
                    {
                        operands.Add(operandValue);
                    }
                }

                // Any other operand count leaves m_OperationResult null, and null is returned.
                if (m_Operands.Count == 2)
                {
                    // The result type is always "DateTime"; even a pure TimeSpan outcome is stored
                    // as a DateTime built by GetDateTimeResult.
                    String operationResultType = "DateTime";
                    // Stays DateTime.MinValue when no branch matches or a calculation throws, and
                    // that value then becomes the stored result.
                    DateTime operationResultValue = DateTime.MinValue;
                    TimeSpan timeSpanIntermediateResult = TimeSpan.MinValue;

                    try
                    {
                        // Left operand is a DateTime
                        if (m_Operands[0].DataModelResponse.VariableType == "DateTime")
                        {
                            // For a full date and time on the left, the right operand's declared
                            // type chooses the overload: TimeSpan, DateTime (full or time of day)
                            // or Integer.
                            if (m_Operands[0].DataModelResponse.VariableSubType == DateModelSubType.DATE_TIME)
                            {
                                switch (m_Operands[1].DataModelResponse.VariableType)
                                {
                                    case "TimeSpan":
                                        // Passing true keeps the day count when a TimeSpan-typed
                                        // value arrives as a DateTime: a DateTime on the 3rd at
                                        // 04:05:06 becomes 3.04:05:06.
                                        TimeSpan secondTimeSpanOperand = GetTimeSpanValue(operands[1], true);
                                        operationResultValue = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate((DateTime)operands[0], secondTimeSpanOperand);
                                        break;
                                    case "DateTime":
                                        if (m_Operands[1].DataModelResponse.VariableSubType == DateModelSubType.DATE_TIME)
                                        {
                                            operationResultValue = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate((DateTime)operands[0], (DateTime)operands[1], m_DateTimeComponent);
                                        }
                                        else if (m_Operands[1].DataModelResponse.VariableSubType == DateModelSubType.TIME)
                                        {
                                            // A time-only right operand contributes just its
                                            // hours, minutes and seconds; its date part is
                                            // dropped.
                                            TimeSpan secondTimeSpanOperand1 = GetTimeSpanValue(operands[1], false);
                                            operationResultValue = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate((DateTime)operands[0], secondTimeSpanOperand1);
                                        }
                                        break;
                                    case "Integer":
                                        // The right value is cast directly to int, so it must
                                        // already be boxed as an int or the catch below logs an
                                        // InvalidCastException.
                                        operationResultValue = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate((DateTime)operands[0], (int)operands[1], m_DateTimeComponent);
                                        break;
                                    default:
                                        // Unsupported right types are only logged at debug level,
                                        // and the result keeps its MinValue default.
                                        if (logger.IsDebugEnabled == true)
                                        {
                                            logger.Debug("Impossible to realize the DateTime mathematical operation the variable type is not supported " + m_Operands[1].DataModelResponse.VariableType);
                                        }
                                        break;
                                }
                            }
                            else if (m_Operands[0].DataModelResponse.VariableSubType == DateModelSubType.TIME)
                            {
                                // A time-only left operand is reduced to its time of day before
                                // every calculation in this block.
                                switch (m_Operands[1].DataModelResponse.VariableType)
                                {
                                    case "TimeSpan":
                                        // Time of day combined with a TimeSpan gives a TimeSpan,
                                        // which is converted back to a DateTime for storage.
                                        timeSpanIntermediateResult = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate(GetTimeSpanValue(operands[0], false), GetTimeSpanValue(operands[1], true));
                                        operationResultValue = GetDateTimeResult(timeSpanIntermediateResult);
                                        break;
                                    case "DateTime":
                                        if (m_Operands[1].DataModelResponse.VariableSubType == DateModelSubType.DATE_TIME)
                                        {
                                            // A time of day with a full DateTime on the right uses
                                            // the overload that returns a DateTime directly.
                                            operationResultValue = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate(GetTimeSpanValue(operands[0], false), (DateTime)operands[1]);
                                        }
                                        if (m_Operands[1].DataModelResponse.VariableSubType == DateModelSubType.TIME)
                                        {
                                            timeSpanIntermediateResult = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate(GetTimeSpanValue(operands[0], false), GetTimeSpanValue(operands[1], false));
                                            operationResultValue = GetDateTimeResult(timeSpanIntermediateResult);
                                        }
                                        break;
                                    default:
                                        if (logger.IsDebugEnabled == true)
                                        {
                                            logger.Debug("Impossible to realize the DateTime mathematical operation the variable type is not supported " + m_Operands[1].DataModelResponse.VariableType);
                                        }
                                        break;
                                }
                            }
                        }

                        // This check is separate from the DateTime block above, but an operand has
                        // only one declared type, so at most one block computes a value.
                        if (m_Operands[0].DataModelResponse.VariableType == "TimeSpan")
                        {
                            switch (m_Operands[1].DataModelResponse.VariableType)
                            {
                                case "TimeSpan":
                                    timeSpanIntermediateResult = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate(GetTimeSpanValue(operands[0], true), GetTimeSpanValue(operands[1], true));
                                    operationResultValue = GetDateTimeResult(timeSpanIntermediateResult);
                                    break;
                                case "DateTime":
                                    if (m_Operands[1].DataModelResponse.VariableSubType == DateModelSubType.DATE_TIME)
                                    {
                                        // Here the left value is cast straight to TimeSpan instead
                                        // of going through GetTimeSpanValue, so a DateTime-shaped
                                        // value throws InvalidCastException, which the catch below
                                        // logs.
                                        operationResultValue = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate((TimeSpan)operands[0], (DateTime)operands[1]);
                                    }
                                    if (m_Operands[1].DataModelResponse.VariableSubType == DateModelSubType.TIME)
                                    {
                                        timeSpanIntermediateResult = DateTimeFunctions.GetDateTimeFunction(m_OperationType).Calculate(GetTimeSpanValue(operands[0], true), GetTimeSpanValue(operands[1], false));
                                        operationResultValue = GetDateTimeResult(timeSpanIntermediateResult);
                                    }
                                    break;
                                default:
                                    if (logger.IsDebugEnabled == true)
                                    {
                                        logger.Debug("Impossible to realize the DateTime mathematical operation the variable type is not supported " + m_Operands[1].DataModelResponse.VariableType);
                                    }
                                    break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors from casts or calculations are logged and not rethrown; execution
                        // continues and stores whatever result value was reached.
                        logger.Error("Impossible to realize the DateTime mathematical operation.", e);
                    }

                    if (m_OperationResult == null)
                    {
                        // Converted to text by the converter for the "DateTime" type and wrapped
                        // in a new variable that later calls return.
                        m_OperationResult = new DataModelVariable(operationResultType, ObjectDescriptor.GetConverter(operationResultType).ConvertToString(operationResultValue));
                    }
                }
            }

            return m_OperationResult;
        }

        /// <summary>
        /// Folds a TimeSpan into a DateTime with a fixed year and month: a positive day count goes
        /// into the day of month and the time of day is copied, so 2.03:04:05 becomes the 2nd at
        /// 03:04:05. Otherwise day 1 of a different fixed year is used. Milliseconds are dropped in
        /// both cases.
        /// </summary>
        private static DateTime GetDateTimeResult(TimeSpan timeSpan)
        {
            if (timeSpan.Days != 0 && timeSpan.Days > 0)
            {
                return new DateTime(1998, 1, timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
            else
            {
                return new DateTime(1999, 1, 1, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
        }

        /// <summary>
        /// Returns a TimeSpan unchanged; a DateTime becomes hours, minutes and seconds, plus its
        /// day of month as whole days when includeDays is true (the 3rd at 04:05:06 gives
        /// 3.04:05:06, or 04:05:06 without days). Any other type, including null, returns
        /// TimeSpan.MinValue.
        /// </summary>
        private static TimeSpan GetTimeSpanValue(object value, bool includeDays)
        {
            TimeSpan result = TimeSpan.MinValue;

            if (value is TimeSpan)
            {
                result = (TimeSpan)value;
            }
            else if (value is DateTime)
            {
                DateTime dateTimeConvert = (DateTime)value;

                if (includeDays == true)
                {
                    result = new TimeSpan(dateTimeConvert.Day, dateTimeConvert.Hour, dateTimeConvert.Minute, dateTimeConvert.Second);
                }
                else
                {
                    result = new TimeSpan(dateTimeConvert.Hour, dateTimeConvert.Minute, dateTimeConvert.Second);
                }
            }
            return result;
        }

        #endregion Protected Methods
    }
}
