/*
 * Builds a debug log line from a Message element and then reports completion. Plain child elements
 * contribute their text, while var children trigger a data model read whose answer is captured by
 * ReadVariableCallback and appended. Nothing is logged or reported when the state has no workflow
 * XML.
 */
using System.Text;
using System.Xml.Linq;
using System.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class LogMessage : AWorkflowElement
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Written by ReadVariableCallback and read by Process right after each send, so the
        /// appended text is current only when the callback has run before the send returns.
        /// </summary>
        private string m_LastVariableValue;

        public LogMessage(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
        }

        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            var message = string.Empty;
            if (m_WorkflowXml != null)
            {
                XElement logMessage = m_WorkflowXml.Element("Message");
                if (logMessage != null)
                {
                    var text = new StringBuilder();
                    // Only direct child elements are used, so text nodes sitting directly inside
                    // Message are not part of the output.
                    foreach (var element in logMessage.Elements())
                    {
                        if (element.Name.LocalName == "var")
                        {
                            var bookmark = new Bookmark(m_SequenceId, ReadVariableCallback);
	                        var item = new ReadDataModelMessage(element.Value);

                            sendMessageCallback(item, bookmark);
                            text.Append(m_LastVariableValue);
                        }
                        else
                        {
                            text.Append(element.Value);
                        }
                    }
                    message = text.ToString();
                }
                // An empty result, such as a Message with no children, is not logged, but
                // completion is still reported.
                if (!string.IsNullOrEmpty(message))
                {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("==================>>>>>>>>>>>>>>>>>>>>" + message);
                    }
                }

                if (doneCallback != null)
                {
                    doneCallback(this);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("LogMessage Process DoneEventCallback null");
                    }
                }
            }
        }

        private void ReadVariableCallback(object bookmark)
        {
            if (bookmark != null && bookmark is IBookmark)
            {
                IBookmark bkm = (IBookmark) bookmark;
                // The response must be an IVariable, and its VariableValue becomes the text
                // appended for the current var.
                m_LastVariableValue = ((IVariable)bkm.Response).VariableValue;
            }
        }
    }
}
