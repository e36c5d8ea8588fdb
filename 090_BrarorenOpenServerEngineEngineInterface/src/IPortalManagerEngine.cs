/*
 * Declares the portal manager contract. Three read-only properties report the VPN link: its state,
 * an error code and a connection date. Publish takes ElementTypeFlags, and each archive method
 * names a portal archive by a string label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The portal manager engine: VPN state, publication and database archives on the portal.
    /// </summary>
    public interface IPortalManagerEngine
    {
        VPNState VpnState { get; }

        Int32 VpnErrorCode { get; }

        DateTime ConnectionDate { get; }

        PublishState Publish(ElementTypeFlags elementsToPublish);

        /// <summary>
        /// The database to back up is passed in as a MemoryStream, not as a file path.
        /// </summary>
        BackupState BackupToPortal(string label, string comment, bool automatic, MemoryStream dbbStream);

        Boolean RestoreFromPortalArchive(string label);

        byte[] GetPortalArchive(string label);

        List<DatabaseArchiveData> GetPortalArchives();

        bool DeletePortalArchive(string label);

        bool SetPortalReferenceArchive(string label);

        bool SetPortalArchiveComment(string label, string comment);
    }
}
