/*
 * Holds the target of a workflow transition: the id of the next element and, optionally, its type,
 * read from an XML element or given directly. StartState exposes these values as NextId and
 * NextType. WhileControlFlow builds a transition from its Transition child when its condition is
 * false. A missing attribute leaves the matching value null.
 */
using System;
using System.Xml.Linq;
using log4net;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class Transition : ITransition
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// the target of the transition.
        /// </summary>
        protected String m_TargetId;
        public String TargetId { get { return m_TargetId; } }

        /// <summary>
        /// the type of the target id.
        /// </summary>
        private String m_TargetType;
        public String TargetType { get { return m_TargetType; } }

        /// <summary>
        /// The basic workflow transition constructor.
        /// </summary>
        /// <param name="xmlNode">the xml element defining the transition.</param>
        public Transition(XElement xmlNode)
        {
            if (xmlNode != null)
            {
                // For <Transition target="S2" type="State"/>, TargetId becomes S2 and TargetType
                // becomes State.
                XAttribute targetId = xmlNode.Attribute("target");
                if (targetId != null)
                {
                    m_TargetId = targetId.Value;
                }
                XAttribute targetType = xmlNode.Attribute("type");
                if (targetType != null)
                {
                    m_TargetType = targetType.Value;
                }
            }
            else
            {
                // Logged at error level; both values stay null.
                logger.Error("Transition intialization error the xmlElment is null");
            }
        }

        /// <summary>
        /// Builds a transition from values already known; an empty id is not stored and is logged
        /// as an error.
        /// </summary>
        public Transition(String targetId, String targetType)
        {
            if (!String.IsNullOrEmpty(targetId))
            {
                m_TargetId = targetId;
            }
            else
            {
                logger.Error("Transition intialization error the target id is null");
            }
            if (!String.IsNullOrEmpty(targetId))
            {
                m_TargetType = targetType;
            }
            else
            {
                logger.Error("Transition intialization error the target id is null");
            }
        }
    }
}
