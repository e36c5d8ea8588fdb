/*
 * Declares access to the house configuration and its devices, groups, sequences and cameras.
 * Lookups by URN, id or device type are synchronous. Device actions and property reads are async
 * and deliver GenericAsyncServiceResult values to callbacks. It also exposes a security lock flag
 * and an attempt count.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IDeviceWrapperService
    {
        HouseConfiguration HouseConfiguration { get; }
        /// <summary>
        /// Read-only pair reporting the security lock state and an attempt count.
        /// </summary>
        bool SecurityDevicesLocked { get;  }
        int NumberOfAttempts { get; }
        List<GroupItem> GetGroupFromDevice(string deviceUrn);
        List<GroupItem> GetGroupNamesFromSequence(int sequenceId);
        /// <summary>
        /// Parameters are keyed by int and optional. The callback is optional too, so an action can
        /// be sent without waiting for its MethodResult.
        /// </summary>
        void SendDeviceActionAsync(string deviceId, string methodName, Dictionary<int, string> parameters = null, Action<GenericAsyncServiceResult<MethodResult>> callback = null, bool synchronizeToUiThread = false);
        /// <summary>
        /// Carries a code string plus group states keyed by int, each mapped to a bool.
        /// </summary>
        void SendAlarmGroupTargetDeviceActionAsync(string deviceId, string methodName, string code, Dictionary<int, bool> groupStates, Action<GenericAsyncServiceResult<MethodResult>> callback = null, bool synchronizeToUiThread = false);
        HouseConfiguration GetHouseConfiguration();
        void GetHouseConfigurationAsync(Action<GenericAsyncServiceResult<HouseConfiguration>> callback, bool synchronizeToUiThread = false);
        IEnumerable<DeviceItem> GetDevicesByType(DeviceType deviceType);
        IEnumerable<DeviceItem> GetDevicesByTypes(List<DeviceType> deviceTypes);
        IEnumerable<DeviceItem> GetDevicesByGroupIdAndTypes(string groupId, List<DeviceType> deviceTypes);
        DeviceItem GetDeviceByUrn(string urn);
        CameraItem GetCameraByUrn(string urn);
        GroupItem GetGroupById(string groupId);
        SequenceItem GetSequenceById(string sequenceId);

        /// <summary>
        /// Property reads default synchronizeToUiThread to true, while the action and configuration
        /// calls above default it to false.
        /// </summary>
        void GetDevicePropertiesAsync(string deviceUrn, Action<GenericAsyncServiceResult<DeviceProperties>> callback, bool includeMetadata = false, bool synchronizeToUiThread = true);
        /// <summary>
        /// Takes a list of DeviceType values; metadata is excluded unless includeMetadata is set.
        /// </summary>
        void GetDevicesPropertiesByTypesAsync(List<DeviceType> deviceTypes, Action<GenericAsyncServiceResult<List<DeviceProperties>>> callback, bool includeMetadata = false, bool synchronizeToUiThread = true);
        void GetGroupsPropertiesAsync(Action<GenericAsyncServiceResult<List<DeviceProperties>>> callback, bool includeMetadata = false, bool synchronizeToUiThread = true);
        /// <summary>
        /// Unlike the other three property reads, this one has no includeMetadata parameter.
        /// </summary>
        void GetAllDevicePropertiesAsync(Action<GenericAsyncServiceResult<List<DeviceProperties>>> callback, bool synchronizeToUiThread = true);
    }
}
