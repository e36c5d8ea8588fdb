/*
 * Requests the properties of one device by id, optionally with its metadata.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetDevicePropertiesDataContract
    {
        #region properties

        public string DeviceId { get; set; }

        public bool IncludeMetadata { get; set; }
        #endregion

        #region constructors

        /// <summary>
        /// This is the only constructor, so both values must be given when the request is built.
        /// </summary>
        public GetDevicePropertiesDataContract(string devId, bool includeMeta)
        {
            DeviceId = devId;
            IncludeMetadata = includeMeta;
        }

        #endregion
    }
}
