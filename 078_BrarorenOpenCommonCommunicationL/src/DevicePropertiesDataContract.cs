/*
 * Holds a device's id, numeric type, and string maps of properties and metadata. The electrical
 * energy subclass adds tariff energy lists and energy histories, and the PTZ camera subclass adds
 * its preset list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public class DevicePropertiesDataContract
    {
        public string DeviceId;
        public int DeviceType;
        public Dictionary<string, string> Properties;
        public Dictionary<string, string> Metadata;
    }

    public class ElectricalEnergyPropertiesDataContract : DevicePropertiesDataContract
    {
        public List<ElectricalDeviceTariffDataContract> TariffEnergyList;
        public List<EnergyHistoryDataContract> EnergyHistories;
    }

    public class PTZCameraPropertiesDataContract : DevicePropertiesDataContract
    {
        public List<CameraPresetDataContract> Presets;
    }
}
