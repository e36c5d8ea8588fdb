/*
 * Adapts a SequenceDataBO to IVariable so the sequence workflow can read and write it. Every
 * property reads the wrapped business object directly, and the VariableValue setter writes its
 * CurrentValue. Anyone holding DataBO, such as the data manager's save buffer, therefore sees a
 * change at once, with nothing copied.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.Data
{
    public class SequenceData : IVariable
    {
        public SequenceData(SequenceDataBO sequenceDataBO)
        {
            m_SequenceDataBO = sequenceDataBO;
        }

        public SequenceDataBO DataBO
        {
            get
            {
                return m_SequenceDataBO;
            }
        }

        #region IVariable Members

        /// <summary>
        /// Add get accessor to read the constant property
        /// </summary>
        public bool Constant
        {
            get
            {
                return m_SequenceDataBO.Constant;
            }
        }

        /// <summary>
        /// The business object's integer id is exposed as text, which is why the manager turns id
        /// strings back into ints before its lookups.
        /// </summary>
        public string Id
        {
            get { return m_SequenceDataBO.Id.ToString(); }
        }

        public string VariableType
        {
            get { return m_SequenceDataBO.DataType; }
        }

        public string VariableValue
        {
            get
            {
                return m_SequenceDataBO.CurrentValue;
            }
            set
            {
                m_SequenceDataBO.CurrentValue = value;
            }
        }

        public int VariableSubType
        {
            get
            {
                return m_SequenceDataBO.DataSubType;
            }
        }

        /// <summary>
        /// Turns the stored text into a typed object with the converter named by DataType. When
        /// DataType is null, the raw CurrentValue string is returned unchanged.
        /// </summary>
        public object Evaluate()
        {
		if(m_SequenceDataBO.DataType != null)
		{
            		return ObjectDescriptor.GetConverter(m_SequenceDataBO.DataType).ConvertFromString(m_SequenceDataBO.CurrentValue);
		}
		else
		{
            		return m_SequenceDataBO.CurrentValue;
		}
        }

        #endregion

        private SequenceDataBO m_SequenceDataBO;
    }
}
