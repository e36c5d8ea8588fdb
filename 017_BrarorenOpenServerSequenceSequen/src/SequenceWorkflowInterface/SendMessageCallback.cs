/*
 * Signature a workflow element is handed in Process to send a gateway message along with a
 * bookmark.
 */
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface
{
    public delegate void SendMessageCallback(IGatewayMessage message, IBookmark bookmark);
}
