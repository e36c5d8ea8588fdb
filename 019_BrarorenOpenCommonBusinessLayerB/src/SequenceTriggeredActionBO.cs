/*
 * Links a trigger, identified by a Guid, to a SequenceActionBO for data contract transfer; both
 * are read and replaced through properties.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// classe holding information about the sequence Trigger Action
    /// </summary>
    [DataContract]
    public class SequenceTriggeredActionBO 
    {
        #region constructors

        public SequenceTriggeredActionBO()
        {        }

        /// <summary>
        /// Keeps the SequenceActionBO reference it is given, so changes to that object show through
        /// SequenceAction; the parameterless constructor leaves it null.
        /// </summary>
        public SequenceTriggeredActionBO(Guid triggerId, SequenceActionBO sequenceAction)
        {
            m_TriggerId = triggerId;
            m_SequenceAction = sequenceAction;
        }

        #endregion

        #region "accesseurs/mutateurs"

        [DataMember]
        public Guid TriggerId
        {
            get { return m_TriggerId; }
            set { m_TriggerId = value; }
        }

        [DataMember]
        public SequenceActionBO SequenceAction
        {
            get { return m_SequenceAction; }
            set { m_SequenceAction = value; }
        }

        #endregion

        #region "Attributes"

        Guid m_TriggerId;
        SequenceActionBO m_SequenceAction;

        #endregion
    }
}
