/*
 * Maps a servant name to a new ICE servant that wraps the given engine or device object, each
 * built with the shared session servant and communicator. A null object, or a name with no exact,
 * case-sensitive match, yields null rather than an exception.
 */
namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    #region Using Directives

    using System;
    using log4net;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Engine.EngineInterface;
    #endregion

    internal static class ICEServantFactory
    {
        /// <summary>
        /// Create a new servant
        /// </summary>
        /// <param name="servantName">The name of the servant.</param>
        /// <param name="obj">The instance that the servant will expose.</param>
        /// <param name="iceSessionServant">The session servant.</param>
        /// <param name="communicator">The ice communicator.</param>
        /// <returns>The new servant if it exists, of null.</returns>
        internal static Ice.Object Create(string servantName, object obj, ICESessionServant iceSessionServant, Ice.Communicator communicator)
        {
            // The result stays null for a null obj or an unmatched name, which ICEManager.Add
            // treats as nothing to register.
            Ice.Object new_servant = null;
            if (obj != null)
            {
                // Each cast throws InvalidCastException when obj does not implement the interface
                // that servant expects. Five names share IHomeServerDevice, while the device,
                // resource transfer and time program servants take their own engine interfaces.
                switch (servantName)
                {
                    case "DeviceServant":
                        new_servant = new ICEDeviceServant((IDeviceEngine)obj, iceSessionServant, communicator);
                        break;
                    case "AutomationServant":
                        new_servant = new ICEAutomationServant((IHomeServerDevice)obj, iceSessionServant, communicator);
                        break;
                    case "DataAccessServant":
                        new_servant = new ICEDataAccessServant((IHomeServerDevice)obj, iceSessionServant, communicator);
                        break;
                    case "ResourceTransferServant":
                        new_servant = new ICEResourceTransferServant((IResourceTransferEngine)obj, iceSessionServant, communicator);
                        break;
                    case "ServerServant":
                        new_servant = new ICEServerServant((IHomeServerDevice)obj, iceSessionServant, communicator);
                        break;
                    case "HistoryServant":
                        new_servant = new ICEHistoryServant((IHomeServerDevice)obj, iceSessionServant, communicator);
                        break;
                    case "ProfileServant":
                        new_servant = new ICEProfileServant((IHomeServerDevice)obj, iceSessionServant, communicator);
                        break;
                    case "TimeProgramServant":
                        new_servant = new ICETimeProgramServant((ITimeProgramEngine)obj, iceSessionServant, communicator);
                        break;
                }

            }

            return new_servant;
        }
    }
}
