/*
 * Wraps a list of CameraBOV4 objects in one public field, which is null until assigned.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CamerasData
    {
        public List<CameraBOV4> ListOfCameras;
    }
}
