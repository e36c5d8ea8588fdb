using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Delegate definition
    /// </summary>
    public delegate void KnxMessageEventHandler(KnxMessage knxMessage);

    /// <summary>
    /// Contract the bus controller uses to register addresses for a device and to pass it received
    /// telegrams.
    /// </summary>
    public interface IKnxDevice
    {
        //Public members
        event KnxMessageEventHandler KnxMessage;
        String Urn { get; }
        /// <summary>
        /// Holds the group addresses the controller should deliver to this device; it is replaced
        /// when its setter is used.
        /// </summary>
        List<String> ListOfAddressToRegister { get; set; }

        //method to receive a message from the bus
        void KNXFieldBusMessage(KnxMessage knxMessage);
    }
}
