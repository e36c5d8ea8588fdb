using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    /// <summary>
    /// Process receives both callbacks, and DoneEventCb and SendMessageCb expose them. NextId and
    /// NextType name the element that follows this one.
    /// </summary>
    public interface IWorkflowElement
    {
        string Id { get; }

        WFElementReturnCode ReturnCode { get; set; }

        XElement WorkflowXml { get; }

        string NextId { get; }

        string NextType { get; }

        /// <summary>
        /// Callback function for indicating the workflow that all processing is done and the workflow can continue with the next element
        /// </summary>
        DoneEventCallback DoneEventCb { get; }

        /// <summary>
        /// Callback function for sending a GatewayMessagingMessage
        /// </summary>
        SendMessageCallback SendMessageCb { get; }

        string SequenceId { get; }

        /// <summary>
        /// When true, the element is marked to be ignored.
        /// </summary>
        bool Ignore { get; }

        void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback);
    }
}
