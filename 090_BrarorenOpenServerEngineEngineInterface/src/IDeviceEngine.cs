using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The device engine: the devices of every field bus controller, their properties and actions,
    /// and the security status.
    /// </summary>
    public interface IDeviceEngine : IEngine
    {
        /// <summary>
        /// The device with this URN, or null.
        /// </summary>
        IBasicDevice this[string urn] { get; }

        /// <summary>
        /// The controller of this field bus, or null.
        /// </summary>
        ADeviceController this[FieldBusType fieldBusType] { get; }

        event Action<List<IDeviceProperties>> DeviceEnginePropertiesChanged;

        event Action<SecurityStatusDataContract> SecurityStatusChanged;

        DevicesPropertiesResult GetAllDevicesProperties();

        DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesDataContract propertiesDataContract);

        SendActionsResult SendActions(List<DeviceAction> deviceActions);

        SecurityStatusDataContract GetSecurityStatus();

        List<ExtendedNotificationMessage> GetRegisteredNotifications();

        List<Group> GetGroups();

        List<Group> GetGroups(List<int> ids);

        List<Device> GetDevices();

        List<Device> GetDevices(List<int> ids);

        List<Device> GetDevicesByGroup(int id);

        List<Camera> GetCameras();

        List<Camera> GetCameras(List<int> ids);

        List<Camera> GetCamerasByGroup(int id);
    }
}
