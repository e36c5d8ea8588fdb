/*
 * Describes a controller by its port name, version, physical address and FieldBusConnectionState,
 * all held as public fields.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ControllerStatusData
    {
        public string PortName;

        public string Version;

        public string PhysicalAddress;

        public FieldBusConnectionState Status;
    }
}
