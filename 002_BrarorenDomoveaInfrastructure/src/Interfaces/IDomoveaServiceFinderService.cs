using Braroren.Domovea.Business.UPnP;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Contract for finding the Domovea service on the local network.
    /// </summary>
    public interface IDomoveaServiceFinderService
    {

        /// <summary>
        /// Finds the local Domovea service.
        /// </summary>
        GenericServer FindLocalDomoveaService();

    }
}
