namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Define all methods need from a store system to manage all Devices
    /// </summary>
    public interface IDALDevice
    {
        /// <summary>
        /// Get all devices stored in date base.
        /// </summary>
        /// <returns>All devices stored</returns>
        List<DeviceBO> GetDevices();

        /// <summary>
        /// Gets the light devices (devices without its own profile) stored in date base.
        /// </summary>
        /// <returns>All light devices stored</returns>
        List<DeviceBO> GetLightDevices();

        /// <summary>
        /// Gets the device with given ID.
        /// </summary>
        /// <param name="id">ID of device to find</param>
        /// <returns>Device found</returns>
        DeviceBO GetDeviceByID(int id);

        /// <summary>
        /// Gets the light device (device without its own profile) with given UR.
        /// </summary>
        /// <param name="urn">URN of light device to find</param>
        /// <returns>Light device found</returns>
        DeviceBO GetLightDeviceByUrn(string urn);

        /// <summary>
        /// Gets the device with given UR.
        /// </summary>
        /// <param name="urn">URN of device to find</param>
        /// <returns>Device found</returns>
        DeviceBO GetDeviceByUrn(string urn);

        /// <summary>
        /// Add a new Device with given infos.
        /// </summary>
        /// <param name="name">The device name.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="urn">The device URN.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="groupID">The group ID.</param>
        /// <param name="baseType">Type of the device base.</param>
        /// <param name="fieldBus">The fieldbus.</param>
        /// <param name="description">The description.</param>
        /// <param name="publicationScope">The publication scope of the device.</param>
        /// <returns>
        /// New managed device
        /// </returns>
        DeviceBO AddDevice(string name, string icon, string urn, XmlDocument configuration, string deviceType, List<int> groupID, string baseType, FieldBusType fieldBus, string description, int publicationScope);

        /// <summary>
        /// Remove device with given ID.
        /// </summary>
        /// <param name="deviceID">ID of device to remove</param>
        void RemoveDevice(int deviceID);

        /// <summary>
        /// Removes many devices with given devices URN list.
        /// </summary>
        /// <param name="devicesUrn">The devices URN list.</param>
        /// <returns>number of devices removed from database without errors</returns>
        int RemoveDevices(List<string> devicesUrn);        
        
        /// <summary>
        /// Update the given device in the system.
        /// </summary>
        /// <param name="device">Device to get metadata from</param>
        void SetDevice(DeviceBO device);

        /// <summary>
        /// Update the given device without its configuration in the system.
        /// </summary>
        /// <param name="device">The device metadata to update.</param>
        /// <param name="launchEvent">Indicates if events should be launch</param>
        void SetDeviceMetadata(DeviceBO device, bool launchEvent);

        /// <summary>
        /// Get the number of device stored in database.
        /// </summary>
        /// <returns>Returns the number of device stored in database.</returns>
        int GetNumberOfDevices();
        
        /// <summary>
        /// Occurs when [device changed].
        /// </summary>
        event DataSourceChangedEventHandler<DeviceBO> DeviceChanged;

        /// <summary>
        /// Occurs when [device metadata changed].
        /// </summary>
        event DataSourceChangedEventHandler<DeviceBO> DeviceMetadataChanged;
    }
}
