/*
 * Declares UPnP server discovery: it starts or refreshes searches for two kinds of server, exposes
 * the found GenericServer list and search flags, and stops.
 */
using System.Collections.Generic;
using Braroren.Domovea.Business.UPnP;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IDeviceDiscoveryService
    {
        List<GenericServer> Servers { get; }
        bool IsServerSearchCompleted { get; }
        bool IsSearching { get; }
        void StartDomoveaServer();
        void StartEasyToolServer();
        void RefreshDomoveaServer();
        void RefreshEasyToolServer();
        void Stop();
    }
}
