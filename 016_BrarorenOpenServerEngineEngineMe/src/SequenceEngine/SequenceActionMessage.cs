/*
 * Asks the sequence engine to act on one sequence identified by number. It is filled either by the
 * id-and-action constructor or, through MessageFactory, by LoadXmlContent reading the sequenceID
 * attribute. The XML path never assigns Action, so such messages keep the enum's default value.
 */
using System;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// Message for sequence action
    /// </summary>
    public class SequenceActionMessage : AGatewayMessageBase, ISequenceMessage
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.EngineMessage");

        private int m_SequenceId;

        /// <summary>
        /// Constructor
        /// </summary>
        public SequenceActionMessage() : base() { }

        /// <summary>
        /// Constructor with id and action
        /// </summary>
        /// <param name="id">Sequence Id</param>
        /// <param name="action">Sequence action</param>
        public SequenceActionMessage(int id, SequenceAction action)
        {
            m_SequenceId = id;
            // Action has a private setter, so this constructor is the only place it receives a
            // value.
            Action = action;
        }
        /// <summary>
        /// Sequence Id
        /// </summary>
        public int SequenceId
        {
            get { return m_SequenceId; }
            // Derived types may change the id; other code can only read it.
            protected set { m_SequenceId = value; }
        }

        /// <summary>
        /// Action to perform on sequence
        /// </summary>
        public SequenceAction Action
        {
            get;
            private set;
        }

        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            m_SequenceId = GetSequenceId(xmlNode);
        }

        private int GetSequenceId(XElement xmlNode)
        {
            // A missing or empty attribute skips parsing and leaves the id at 0.
            string sequenceIdString = GetStringAttributeValue(xmlNode, "sequenceID", String.Empty);
            int sequenceId = 0;
            if (!String.IsNullOrEmpty(sequenceIdString))
            {
                try
                {
                    // A bad value such as "x1" throws, is logged below, and leaves 0, the same
                    // result as a missing attribute.
                    sequenceId = Int32.Parse(sequenceIdString);
                }
                catch (Exception ex)
                {
                    logger.Error("SequenceActionMessage GetSequenceId Int.Parse error " + sequenceIdString + " " + ex.Message, ex);
                }
            }
            return sequenceId;
        }
    }
}
