using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    /// <summary>
    /// Available archives, portal reachability and the current database's metadata.
    /// </summary>
    public class DatabaseArchiveListData
    {
        public List<DatabaseArchiveData> ArchiveList;//contains all available archives for that installer

        /// <summary>
        /// When this is false, ArchiveList may not include remote archives.
        /// </summary>
        public bool IsPortalResponding;

        public DatabaseArchiveData CurrentDatabaseMetaData;//metadata for the currently used database
    }
}
