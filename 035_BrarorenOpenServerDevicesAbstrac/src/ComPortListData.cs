/*
 * Wraps a list of port name strings, which is null until assigned.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ComPortListData
    {
        public List<string> PortList;
    }
}
