using System;

//Device interface
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    #region Delegates

    /// <summary>
    /// Delegate for engine device added event.
    /// Called by RefreshDevicesList method, when a new device is added.
    /// </summary>
    /// <param name="newDevice">Added device</param>
    public delegate void DeviceAddedEventHandler(IBasicDevice newDevice);

    /// <summary>
    /// Delegate for engine device changed event.
    /// Called by DeviceChanged method, when a controller changed its content.
    /// </summary>
    /// <param name="device">Changed device object</param>
    public delegate void DeviceChangedEventHandler(IBasicDevice device);

    /// <summary>
    /// Delegate for engine device removed event.
    /// Called by RefreshDevicesList method, when a device is removed.
    /// </summary>
    /// <param name="urn">URN of removed device</param>
    public delegate void DeviceRemovedEventHandler(string urn);

    /// <summary>
    /// Delegate for engine started event.
    /// Called by Starts method
    /// </summary>
    /// <param name="homeServer">Home server informations added device</param>
    public delegate void EngineStartedEventHandler(IHomeServer homeServer);

    /// <summary>
    /// Delegate for engine stopped event.
    /// Called by Stops method
    /// </summary>
    public delegate void EngineStoppedEventHandler();

    #endregion
}
