using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage;
using log4net;
using System;
using System.Xml.Linq;
using System.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
	/// <summary>
	/// This workflow elemnt writes a value to the data model.
	/// </summary>
    public class Assign : State
    {
        #region Private Members

        // Log4net used for this class.
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// The memeber is used to keep the location in data model to which value is to be written.
        /// </summary>
        private String m_DataModelLocation;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for Assign element.
        /// </summary>
        /// <param name="sequenceId">the sequence id in which this State belongs</param>
        /// <param name="xmlNode">This element should contain an Assign element.
        /// The attribute "location" of the Assign element names the data model location to write to,
        /// its inner element should be a variable workflow element whose value is assigned to the DataModel.
        /// </param>
        public Assign(string sequenceId, XElement xmlNode): base( sequenceId, xmlNode )
        {
            if (xmlNode != null)
            {
                XElement actionElement = xmlNode.Element("Assign");
                if (actionElement != null)
                {
                    // Get the DataModelLocation
                    XAttribute dataModelAttrib = actionElement.Attribute("location");
                    // Without a location attribute the write targets a null location.
                    if (dataModelAttrib != null)
                    {
                        m_DataModelLocation = dataModelAttrib.Value;
                    }
                }
            }
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Process method.
        /// </summary>
        /// <param name="doneCallback">The reference to the done callback method.</param>
        /// <param name="sendMessageCallback">The send message callback method.</param>
        public override void Process(DoneEventCallback doneCallback, 
                                     SendMessageCallback sendMessageCallback)
        {
            base.Process(doneCallback, sendMessageCallback);            
            // Prepare for obtaining a write value. There will always be an value provider as inner element (hopefully true).
            XNode variableNode = m_WorkflowXml.Element("Assign").FirstNode;
            // Process inner elements.
            if (variableNode != null)
            {
                // A new value provider is created on every run, so no value is cached between
                // runs.
                IWorkflowElement retElement = SequenceObjectFactory.CreateObject(m_SequenceId, (XElement)variableNode);
                retElement.Process(AssignCB, sendMessageCallback);
            }
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Assign callback is called after getting the value from the "valueprovider". This method distributes the event from "valueprovider".
        /// </summary>
        /// <param name="workflowElement">The sender element of the "valueprovider".</param>
        private void AssignCB(IWorkflowElement workflowElement)
        {
            if (workflowElement != null && workflowElement is IVariableRequest)
            {
                // Get the received data model variable
                IVariable returnVariable = ((IVariableRequest)workflowElement).DataModelResponse;
                switch (workflowElement.ReturnCode)
                {
                    // Other return codes, such as NoRealTimeData, fall to the default case and are
                    // reported like the error codes.
                    case WFElementReturnCode.OK:
                        // Send message and wait for the callback.
                        WriteDataModelMessage gatewayMessage = new WriteDataModelMessage(m_DataModelLocation, returnVariable);
                        Bookmark bookmark = new Bookmark(m_SequenceId, AssignDoneCB);
                        if (m_SendMessageCallback != null)
                        {
                            m_SendMessageCallback(gatewayMessage, bookmark);
                        }
                        else
                        {
                            if (logger.IsDebugEnabled)
                                logger.Debug("AssignDoneCB SendMessageCallback null");
                        }
                        break;
                    case WFElementReturnCode.TimeOut:
                    case WFElementReturnCode.DeviceNotFound:
                        // Report Error to ErrorTransition
                        StateErrorInitialize(workflowElement.ReturnCode);
                        // The null bookmark marks a local completion; no write was sent.
                        AssignDoneCB(null);
                        break;
                    default:
                        StateErrorInitialize(workflowElement.ReturnCode);
                        AssignDoneCB(null);
                        break;
                }
            }
        }
        /// <summary>
        /// Callback methods is called after writing the value to the data model.
        /// </summary>
        /// <param name="bookmark">The bookmark is not used in this case.</param>
        private void AssignDoneCB(Object bookmark)
        {
            if (m_DoneEventCallback != null)
            {
                // Resetting to OK here overwrites the code StateErrorInitialize set when there is
                // no error transition.
                ReturnCode = WFElementReturnCode.OK;
                m_DoneEventCallback(this);
            }
            else
            {
                if (logger.IsDebugEnabled)
                    logger.Debug("AssignDoneCB DoneEventCallback null");
            }
        }
        #endregion
    }
}
