using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using System.Collections.Generic;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Collects the house configuration for publishing to the remote portal; it also inherits
    /// transaction methods from IDALBRIEPTransaction.
    /// </summary>
    public interface IDALPortal : IDALBRIEPTransaction
    {
        #region Methods
        /// <summary>
        /// Gets the DevicesBoV4 hold in db to fit with PortalDevices (only Braroren devices)
        /// </summary>
        /// <param name="publicationScope">Ter or local</param>
        /// <returns>List of DeviceBO to publish</returns>
        List<PortalDeviceBO> GetPortalDevices(PublicationScope publicationScope);

        /// <summary>
        /// Gets the Sequences hold in db to fit with PortalSequence
        /// </summary>
        /// <param name="publicationScope">Ter or local</param>
        /// <returns>List of SequenceBO to publish</returns>
        List<PortalSequenceBO> GetPortalSequences(PublicationScope publicationScope);

        /// <summary>
        /// Gets the Sequences hold in db to fit with PortalSequence
        /// </summary>
        /// <param name="publicationScope">Ter or local</param>
        /// <returns>List of HouseStatusInstanceBO to publish</returns>
        List<PortalHouseStatusInstanceBO> GetPortalHouseStatusInstances(PublicationScope publicationScope);

        /// <summary>
        /// Gets the Groups hold in db to fit with PortalSequence
        /// </summary>
        /// <param name="publicationScope">Ter or local</param>
        /// <returns>List of GroupBO to publish</returns>
        List<PortalGroupBO> GetPortalGroups(PublicationScope publicationScope);

        /// <summary>
        /// Gets the TimePrograms hold in db  to fit with Portal TimeProgram
        /// </summary>
        /// <param name="publicationScope">Ter or local</param>
        /// <returns>List of TimeProgramBO to publish</returns>
        List<PortalTimeProgramBO> GetPortalTimePrograms(PublicationScope publicationScope);

        /// <summary>
        /// Gets a flag to know if database holds new configurations to publish
        /// </summary>
        /// <returns>true if there's new configuration</returns>
        bool WasLastPublicationPending();

        /// <summary>
        /// Sets or resets flag that says that new configuration is to publish
        /// </summary>
        /// <param name="isPending"></param>
        void SetLastPublicationPending(bool isPending);

        /// <summary>
        /// Gets the house configuration
        /// </summary>
        /// <param name="types">Element types you need</param>
        /// <param name="publicationScope">Ter or local</param>
        HouseConfigurationBO GetHouseConfiguration(ElementTypeFlags types, PublicationScope publicationScope);
        /// <summary>
        /// Gets the cameras to publish, filtered by publicationScope like the other portal lists.
        /// </summary>
        List<PortalCameraBO> GetPortalCameras(PublicationScope publicationScope);
        #endregion
    }
}
