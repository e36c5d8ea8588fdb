/*
 * Gateway message that adds to the read message a variable to store at that location. The variable
 * is kept only when it is non-null and the location is non-empty; otherwise DataModelVar returns
 * null.
 */
using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage
{
    public class WriteDataModelMessage : ReadDataModelMessage
    {
        private IVariable m_ToStore;

        public IVariable DataModelVar
        {
            get { return m_ToStore; }
        }
        
        public WriteDataModelMessage(String location, IVariable dataModelVariable) : base(location)
        {
            if (dataModelVariable != null && !String.IsNullOrEmpty(location))
            {
                this.m_ToStore = dataModelVariable;
            }
        }

    }
}
