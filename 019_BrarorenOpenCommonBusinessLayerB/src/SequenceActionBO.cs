/*
 * Pairs a sequence id with a SequenceAction value for data contract transfer. Both members are
 * read and written through the properties, and the fields sit at the end of the class. The
 * parameterless constructor leaves the id at 0 and the action at its enum default.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract]
    public class SequenceActionBO
    {
        #region constructors

        public SequenceActionBO()
        {
        }

        public SequenceActionBO(int sequenceId, SequenceAction action)
        {
            m_SequenceId = sequenceId;
            m_Action = action;
        }

        #endregion

        #region "accesseurs/mutateurs"

        [DataMember]
        public int SequenceId
        {
            get { return m_SequenceId; }
            set { m_SequenceId = value; }
        }

        [DataMember]
        public SequenceAction Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        #endregion

        #region "Attributes"

        int m_SequenceId;
        SequenceAction m_Action;

        #endregion
    }
}
