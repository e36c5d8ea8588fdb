/*
 * Prism aggregator event whose payload is a List of CameraArchiveInfo items sent to subscribers.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Events.Camera
{
    public class CameraArchiveDeletedEvent : CompositePresentationEvent<List<CameraArchiveInfo>>
    {
        
    }
}
