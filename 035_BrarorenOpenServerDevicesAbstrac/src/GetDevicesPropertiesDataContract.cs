/*
 * Requests the properties of a list of devices by id, optionally with their metadata.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetDevicesPropertiesDataContract
    {
        #region properties

        public List<string> DeviceIds { get; set; }

        public bool IncludeMetadata { get; set; }
        #endregion

        #region constructors

        /// <summary>
        /// Keeps the given list reference, which may be null.
        /// </summary>
        public GetDevicesPropertiesDataContract(List<string> deviceIds, bool includeMetadata)
        {
            DeviceIds = deviceIds;
            IncludeMetadata = includeMetadata;
        }

        /// <summary>
        /// Starts with an empty id list and IncludeMetadata false, so ids can be added directly.
        /// </summary>
        public GetDevicesPropertiesDataContract()
        {
            DeviceIds = new List<string>();
        }

        #endregion
    }
}
