/*
 * Reads one variable, either by asking the data model at a location or by wrapping a variable
 * given up front. When a location is known, Process sends a ReadDataModelMessage with a bookmark.
 * ThreatDataValueRequest handles the reply, stores the IVariable and reports done. DataModelVar
 * and DataModelResponse both expose the stored variable.
 */
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Read data model element implementation, Obj of this class is created and processed by the workflow
    /// </summary>
    public class ReadDataModel : AWorkflowElement, IVariableWorkflowElement, IVariableRequest
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        private IVariable m_RequestResponse;

        /// <summary>
        /// Taken from the location attribute or the string constructor; when it is empty, Process
        /// falls back to the preset variable.
        /// </summary>
        private string m_DataModelLocation;

        public IVariable DataModelVar
        {
            get { return m_RequestResponse; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sequenceId"></param>
        /// <param name="xmlNode"></param>
        public ReadDataModel(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            //Get the location attribute
            if (xmlNode != null)
            {
                XAttribute locationAttribute = xmlNode.Attribute("location");
                if (locationAttribute != null)
                {
                    m_DataModelLocation = locationAttribute.Value;
                }
            }
        }

        /// <summary>
        /// The sequence id is passed to the base here, so the bookmark built in Process carries it.
        /// </summary>
        public ReadDataModel(string sequenceId, string dataLocation)
            : base(sequenceId, null)
        {
            m_DataModelLocation = dataLocation;
        }

        /// <summary>
        /// Holds a ready variable, so with no location set, Process reports done from it without
        /// sending a read.
        /// </summary>
        public ReadDataModel(IVariable variable)
        {
            if (variable != null)
            {
                m_RequestResponse = variable;
            }
        }

        /// <summary>
        /// Read data model implementation
        /// </summary>
        /// <param name="doneCallback"></param>
        /// <param name="sendMessageCallback"></param>
        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;
            // Nothing happens without a send callback, even when a variable is already held; only
            // a debug line is written.
            if (m_SendMessageCallback != null)
            {
                var bookmark = new Bookmark(m_SequenceId, ThreatDataValueRequest);
                // The location decides the path: a non-empty location sends a read and waits, and
                // an empty one completes in this call.
                if (!string.IsNullOrEmpty(m_DataModelLocation))
                {
                    var readDataModelMessage = new ReadDataModelMessage(m_DataModelLocation);
                    m_SendMessageCallback(readDataModelMessage, bookmark);
                }
                else
                {
                    if (m_RequestResponse != null)
                    {
                        m_DoneEventCallback(this);
                    }
                    else
                    {
                        // No location and no variable leaves nothing to read, so the state
                        // finishes with Error.
                        ReturnCode = WFElementReturnCode.Error;
                        m_DoneEventCallback(this);
                    }
                }
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("ReadDataModel Process SendMessageCallback null");
                }
            }
        }

        private void ThreatDataValueRequest(object bookmark)
        {
            // Replies that are not bookmarks, or that arrive before Process stored a done
            // callback, are only logged.
            if (bookmark != null && bookmark is IBookmark && m_DoneEventCallback != null)
            {
                // A missing or non-IVariable response marks the state Error and keeps the previous
                // variable. Done is still reported in both cases.
                if ((((IBookmark)bookmark).Response != null) && (((IBookmark)bookmark).Response is IVariable))
                {
                    m_RequestResponse = (IVariable)((IBookmark)bookmark).Response;
                }
                else
                {
                    ReturnCode = WFElementReturnCode.Error;
                }
                m_DoneEventCallback(this);
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("ReadDataModel ThreatDataValueRequest DoneEventCallback null");
                }
            }
        }

        /// <summary>
        /// Return the response of a data model request
        /// </summary>
        public IVariable DataModelResponse
        {
            get { return m_RequestResponse; }

        }
    }
}
