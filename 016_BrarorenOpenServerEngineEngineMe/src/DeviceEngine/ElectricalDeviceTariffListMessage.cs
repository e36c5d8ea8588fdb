/*
 * Packs a device identifier, a property name and a list of tariffs into the message's Parameters
 * under three public keys that receivers use for lookup.
 */
using System.Collections.Generic;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;


namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// This message is used in order to update electrical device tariffs list 
    /// </summary>
    public class ElectricalDeviceTariffListMessage : AGatewayMessageBase
    {
        public static string DEVICEID_PARAMETER_NAME = "DeviceId";
        public static string PROPERTY_PARAMETER_NAME = "Property";
        public static string LIST_PARAMETER_NAME = "TariffList";

        public ElectricalDeviceTariffListMessage(string deviceId, string propertyName, List<ElectricalDeviceTariff> tariffs)
        {
            // With a null tariff list nothing is added, not even the device identifier or property
            // name, so a receiver cannot assume the keys exist.
            if (tariffs != null)
            {
                this.Parameters.Add(DEVICEID_PARAMETER_NAME, deviceId);
                this.Parameters.Add(PROPERTY_PARAMETER_NAME, propertyName);
                this.Parameters.Add(LIST_PARAMETER_NAME, tariffs);
            }
        }
        
                
    }
}
