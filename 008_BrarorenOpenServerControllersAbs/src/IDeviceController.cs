using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Framework.Messaging;
namespace Braroren.Open.Server.Controllers.AbstractDeviceController
{
    /// <summary>
    /// Interface class to manage the devices
    /// </summary>
    public interface IDeviceController
    {
        /// <summary>
        /// Messages a controller sends to the engine, such as scheduler subscriptions for periodic
        /// reads and measure counter resets.
        /// </summary>
        event SendMessageToGatewayEventHandler SendMessageToGateway;

        /// <summary>
        /// Returns the device controller version
        /// </summary>
        string Version
        {
            get;
        }

        /// <summary>
        /// Create a new device and insert it into the device controler's devices list. The device is also created
        /// in real time if the device is in the child's child ... of the controler.
        /// </summary>
        /// <param name="dev">A device BO with all the characteristics of device to create.</param>
        void CreateDevice(AObjectBO dev);

        /// <summary>
        /// Update the device information
        /// </summary>
        /// <param name="dev">Business Object device to update</param>
        /// <param name="hostCtrl">communication object device</param>
        void UpdateDevice(AObjectBO dev, IBasicDevice hostCtrl);

        /// <summary>
        /// Remove device.
        /// </summary>
        /// <param name="hostCtrl">Device to remove</param>
        void RemoveDevice(IBasicDevice hostCtrl);

        /// <summary>
        /// Start the controler 
        /// The controler connect himself to the field bus
        /// </summary>
        void Start();

        /// <summary>
        /// Stop the controler
        /// The controler disconnect himself from the field bus
        /// </summary>
        void Stop();

        /// <summary>
        /// Send a ping to the devices controled by this controler
        /// </summary>
        /// <returns>true if the ping is successfull, false else</returns>
        bool Ping();

        /// <summary>
        /// Establish a connection with field bus
        /// </summary>
        /// <param name="parameters">parameter</param>
        void Connect(Dictionary<string, object> parameters);

        /// <summary>
        /// Disconnect with the field bus
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Returns the device controler Field bus connection state
        /// </summary>
        FieldBusConnectionState GetControllerState();

        /// <summary>
        /// This method resets the field bus to initilization defaults values
        /// </summary>
        void ResetController();

        /// <summary>
        /// This method resets this for which this method is called
        /// </summary>
        /// <returns>true if the reset is successfull, false else</returns>
        bool Reset();

        /// <summary>
        /// This method returns the current Device Controler's reset status
        /// </summary>
        /// <returns>The current Device Controler's reset status</returns>
        ResetStatus GetResetStatus();

        /// <summary>
        /// Controler wake up.
        /// </summary>
        void RestartController();

        /// <summary>
        /// This method treats the messages for the devices
        /// </summary>
        void TreatFieldBusMessage(IGatewayMessage fieldBusMessage);

        /// <summary>
        /// List of devices by associated indication
        /// </summary>
        Dictionary<DeviceReadingIndication, DeviceListReadMessage> 
            DevicesReadListMessages
        {
            get;
        }
    }
}
