/*
 * Contract for a client-side proxy of one servant, which exposes the servant's identity string,
 * takes batches of server events and has a Clean step.
 */
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Clients
{
    public interface IServantProxy
    {
        string ServantIdentity { get; }

        void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents);

        void Clean();
    }
}
