/*
 * Checks whether the local domovea Windows service is running and, if it is, returns a
 * GenericServer built from this machine's host name, otherwise null.
 */
using Braroren.Domovea.Business.UPnP;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Framework.System;

namespace Braroren.Domovea.Communication.DomoveaServiceFinder
{
    /// <summary>
    /// Represents service which search domovea service on network
    /// </summary>
    public class DomoveaServiceFinderService : BrarorenServiceBase, IDomoveaServiceFinderService
    {
        #region Constantes

        /// <summary>
        /// Name passed to WindowsServiceManager to look up the local service.
        /// </summary>
        const string ServiceName = "domovea_Service";

        #endregion

        #region IDomoveaServiceFinderService Members

        /// <summary>
        /// Finds the local domovea service.
        /// </summary>
        /// <returns></returns>
        public GenericServer FindLocalDomoveaService()
        {
            var isDomoveaServiceRunning = new WindowsServiceManager(ServiceName).IsServiceRunning();
            if (isDomoveaServiceRunning)
            {
                var hostname = Platform.HostName;
                // The host name fills the first three constructor arguments; the fourth is empty.
                var domoveaService = new GenericServer(hostname, hostname, hostname, string.Empty);
                return domoveaService;
            }
            // Null means the service is not running, so callers must check the result before use.
            return null;
        }

        #endregion
    }
}
