/*
 * Holds a single integer count of camera archives.
 */
using System.Xml.Serialization;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class MaxCameraArchivesData
    {
        public int CameraArchivesNum;

    }
}
