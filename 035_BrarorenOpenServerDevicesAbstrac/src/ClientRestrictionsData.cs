/*
 * Holds a password and two restriction flags as public fields, with no logic.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ClientRestrictionsData
    {
        public string Password;

        public bool ClientRestricted;

        public bool ClientSettingsRestricted;
    }
}
