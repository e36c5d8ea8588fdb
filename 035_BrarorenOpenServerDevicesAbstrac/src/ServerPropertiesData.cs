/*
 * Bundles the serial number with server information, ephemeride information and controller status
 * in one object.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ServerPropertiesData
    {
        public ServerPropertiesData()
        {
        }

        /// <summary>
        /// Stores the four references unchanged. The parameterless constructor leaves them all null
        /// so they can be filled one at a time.
        /// </summary>
        public ServerPropertiesData(string serialNumber, ServerInfoData serverInfoData,
            EphemerideInfoData ephemerideInfoData, ControllerStatusData controllerStatusData)
        {
            SerialNumber = serialNumber;
            ServerInformationData = serverInfoData;
            EphemerideInformation = ephemerideInfoData;
            ControllerStatus = controllerStatusData;
        }

        public string SerialNumber { get; set; }

        public ServerInfoData ServerInformationData { get; set; }

        public EphemerideInfoData EphemerideInformation { get; set; }

        public ControllerStatusData ControllerStatus { get; set; }
    }
}
