/*
 * Holds a date with its noon, midnight, sunrise and sunset times as public DateTime fields.
 */
using System;
using System.Xml.Serialization;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class EphemerideInfoData
    {
        public DateTime Date;

        public DateTime NoonTime;

        public DateTime MidnightTime;

        public DateTime SunriseTime;

        public DateTime SunsetTime;
    }
}
