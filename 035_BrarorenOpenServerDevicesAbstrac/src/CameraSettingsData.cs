/*
 * Groups camera capabilities (pan, tilt, zoom, presets, patrol), access credentials and image size
 * as public fields with no logic. Unset fields keep their type defaults.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CameraSettingsData
    {
        public string Urn;

        //Camera
        public string MotionImageURL;

        public bool PanEnabled;

        public bool TiltEnabled;

        public bool ZoomEnabled;

        public bool PresetEnabled;

        public int PresetNumber;

        public bool PatrolEnabled;

        //Camera.Resource
        public bool AuthenticateNeeded;

        public string Login;

        public string Password;

        public int Width;

        public int Height;
    }
}
