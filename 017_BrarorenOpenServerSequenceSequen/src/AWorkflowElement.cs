using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
	/// <summary>
	/// Base class for all workflow elements.
	/// </summary>
	/// <remarks>
	/// A workflow element in this case is the super-class for every state element card, transition card, operation card or task card.
	/// Every action on the operation console and on the Studio will result in a workflow element.
	/// </remarks>
	public abstract class AWorkflowElement : IWorkflowElement
	{
		#region Private static constants

		// Log4net used for this class.
		private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

		#endregion Private static constants

		#region Private members

		/// <summary>
		/// Return code of a workflow element. E.g. error, dimension exceeded..
		/// </summary>
		private WFElementReturnCode m_WFElementReturnCode;

		/// <summary>
		/// String definition of the sequence in which this element occurs
		/// </summary>
		protected string m_SequenceId;

		/// <summary>
		/// Returns state's unique identifier
		/// </summary>
		protected string m_StateID = string.Empty;

		#endregion Private members

		#region Protected members

		/// <summary>
		/// xmlNode containing this state's definition.
		/// The element name defines the operation or data content to be executed. For a description of the content please see the guide for developers and the schema file in general.
		/// </summary>
		protected XElement m_WorkflowXml;

		/// <summary>
		/// The 'done' callback is used to notify the caller that the work is done.
		/// </summary>
		protected DoneEventCallback m_DoneEventCallback;

		/// <summary>
		/// The 'send data model message' callback is used to request a response.
		/// </summary>
		protected SendMessageCallback m_SendMessageCallback;

		/// <summary>
		/// Workflow element should be ignored if this flag is true. 
		/// </summary>
		protected bool m_Ignore = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected AWorkflowElement()
		{

		}
        #endregion Constructors
        
        #region Public Properties

        /// <summary>
        /// Gets the state element.
        /// </summary>
        /// <value>
        /// Returns the pure workflow element from the xml file.
        /// </value>
        /// <returns>
        /// The current workflow element.
        /// </returns>
        public XElement WorkflowXml
        {
            get { return m_WorkflowXml; }
        }

        /// <summary>
        /// Return's state's workflow element unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        /// <returns>
        /// The id of the element (state).
        /// </returns>
        public string Id
        {
            get { return m_StateID; }
        }

        /// <summary>
        /// Returns sequence id for the state.
        /// </summary>
        /// <value>
        /// The sequence id.
        /// </value>
        /// <returns>
        /// The Id of the Sequence to with this element belongs.
        /// </returns>
        public string SequenceId
        {
            get { return m_SequenceId; }
        }

        /// <summary>
        /// Returns the id of the next workflow element.
        /// </summary>
        /// <value>
        /// The id of the next workflow element.
        /// </value>
        /// <returns>
        /// This can be an element, a next workflow element or an empty string if no further processing is required.
        /// </returns>
        public virtual string NextId
        {
            // The base element has no successor; State overrides this to return the transition
            // target or null, so callers must treat both null and empty as the end.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the type of the next workflow element.
        /// </summary>
        /// <value>
        /// The type of the next workflow element.
        /// </value>
        /// <returns>
        /// The type of the next workflow element as string.
        /// </returns>
        public virtual string NextType
        {
			get { return string.Empty; }
        }

        /// <summary>
        /// Return code of an ASequenceElement. E.g. error, dimension exceeded..
        /// </summary>
        /// <value>
        /// The return code of the current workflow element.
        /// </value>
        /// <returns>
        /// Returns one of the available workflow return codes.
        /// </returns>
        public WFElementReturnCode ReturnCode
        {
            // Subclasses reset this to OK at the start of a run and overwrite it from operand or
            // reply results, so the value is only meaningful after the done callback fires.
            get { return m_WFElementReturnCode; }
            set { m_WFElementReturnCode = value; }
        }

        /// <summary>
        /// The Element will invoke this callback when done.
        /// </summary>
        public DoneEventCallback DoneEventCb
        {
            get { return m_DoneEventCallback; }
        }

        /// <summary>
        /// The Element will invoke this callback to send a message
        /// </summary>
        public SendMessageCallback SendMessageCb
        {
            get { return m_SendMessageCallback; }
        }

        /// <summary>
        /// Returns whether this element should be ignored
        /// </summary>
        public bool Ignore
        {
            get
            {
                return m_Ignore;
            }
        }
        #endregion Public Properties        

        #region Constructors

		/// <summary>
		/// The workflow element constructor.
		/// </summary>
		/// <param name="sequenceId">The sequence id to which this workflow element belongs.</param>
		/// <param name="xmlNode">
		/// The content of this Xml element is defining the operation of this element.
		/// </param>
		/// <remarks>
		/// This is a constructor and not a process. The processing itself will be initiated by the sequence engine.
		/// </remarks>
        protected AWorkflowElement(string sequenceId, XElement xmlNode)
        {
            // get the node name
            if (xmlNode != null)
            {
                // Populating the id of this element
                XAttribute elementId = xmlNode.Attribute("id");
                // Without an id attribute the element keeps an empty id, which is also the payload
                // a subscribing event stores in its bookmark.
                if (elementId != null)
                {
                    m_StateID = elementId.Value;
                }
                
                // Set the ignore flag if available
                XAttribute booleanAttribute = xmlNode.Attribute("ignore");
                if (booleanAttribute != null)
                {
                    // Any value Boolean.Parse rejects, such as "yes" or "1", leaves the element
                    // active rather than ignored.
                    try { m_Ignore = Boolean.Parse(booleanAttribute.Value); }
                    catch { m_Ignore = false; }
                }
            }
            else
            {
                // A null node is tolerated here so that construction does not throw, but
                // subclasses that read m_WorkflowXml later will fail on it.
                if (logger.IsDebugEnabled)
                    logger.Debug("AState intialization error the xmlElment is null ");
            }

            // Both fields are assigned after the attribute parsing, so the id and ignore flag come
            // only from the node, never from the sequence id.
            m_SequenceId = sequenceId;
            m_WorkflowXml = xmlNode;
        }
        #endregion Constructors

        /// <summary>
        /// Does nothing and never calls the done callback, so a subclass that does not override
        /// this leaves its caller waiting.
        /// </summary>
        public virtual void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            // Not implemented
        }
    }
}
