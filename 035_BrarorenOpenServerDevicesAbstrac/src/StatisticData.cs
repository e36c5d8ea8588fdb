/*
 * Holds a device id, a StatisticType and the statistic's value as a string.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class StatisticData
    {
        public String DeviceID;

        public StatisticType Type;

        public String Value;
    }
}
