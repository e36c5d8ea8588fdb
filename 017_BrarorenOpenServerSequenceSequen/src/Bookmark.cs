using System;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Class which helps to keep the callback (virtual method name), value and sequence ID when value is requested by other component.
    /// </summary>
    public class Bookmark : IBookmark
    {
        protected Guid m_Id;
        protected string m_SequenceId;
        protected Action<object> m_ContinueAtCallback;
        protected Object m_Payload;
        protected Object m_Response = null;

        #region Public properties
        public Guid Id
        {
            get { return m_Id; }
        }

        public string SequenceId
        {
            get { return m_SequenceId; }
        }

        public Action<Object> ContinueAt
        {
            get { return m_ContinueAtCallback; }
        }

        public object Payload
        {
            get { return m_Payload; }
            set { m_Payload = value;}
        }

        public object Response
        {
            get { return m_Response; }
            set { m_Response = value; }
        }
        #endregion
        #region Constructors

        protected Bookmark() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sequenceID">Sequence id to with this bookmark will be associated.</param>
        /// <param name="callback">Callback to call on when value is received.</param>
        public Bookmark(string sequenceID, Action<Object> callback )
        {
            // A fresh Guid lets replies be matched to this exact request even when one sequence
            // has several pending.
            m_Id = Guid.NewGuid();
            m_SequenceId = sequenceID;
            m_ContinueAtCallback = callback;            
        }
        #endregion Constructors
    }
}
