/*
 * Holds a longitude, a latitude and a city name as public fields.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class EphemerideSettingsData
    {
        public double Longitude;

        public double Latitude;

        public string City;
    }
}
