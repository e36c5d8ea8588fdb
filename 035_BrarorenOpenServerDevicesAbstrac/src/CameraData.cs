/*
 * Wraps a single camera business object, which is null until the field is assigned.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CameraData
    {
	    public CameraBOV4 Camera;

	    public CameraData ()
	    {
	    }
    }
}
