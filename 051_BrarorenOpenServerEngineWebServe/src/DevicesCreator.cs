/*
 * Brings the stored devices in line with a configuration file, using the mapping file's
 * DevicesMapping to link each configuration device id to a device id in the data layer.
 * CreateDevices converts every configured device through DeviceBOFactory. Depending on the mapping
 * and the stored device, it then updates the device in place, replaces it when its base type
 * changed, or adds it and records the new pair. DeleteDevices removes stored devices whose id is
 * mapped but no longer configured. Parent ids come from GroupsMapping, so groups need to be mapped
 * before devices are created, or each parent falls back to 1.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters;
using log4net;
using System.Linq;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    internal static class DevicesCreator
    {
        #region CreateDevices
        public static void CreateDevices(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Devices Creator CreateDevices called");
            }

            // Only configuration is null-checked. mappingFile and configuration.Groups are used
            // without checks, and an exception from any call stops the remaining devices.
            if (configuration != null && configuration.Devices != null && configuration.Devices.Count > 0)
            {
                configuration.Devices.ForEach(device => {

                    if (logger.IsDebugEnabled)
                    {
                        logger.DebugFormat("Device Map-X id={0}", device.Id);
                    }
                    // A null result means the factory has no converter for this type: the device
                    // is logged as an error and skipped, and any mapping and stored device for it
                    // are left untouched.
                    DeviceBO deviceBo = DeviceBOFactory.Create(device);
                    if (deviceBo != null)
                    {
                        int deviceMapPlusId = -1;
                        if (mappingFile.DevicesMapping.TryGetValue(device.Id, out deviceMapPlusId))
                        {
                            DeviceBO existingDevice = DALAccessor.Instance.DataLayer.GetDeviceByID(deviceMapPlusId);
                            if (logger.IsDebugEnabled && existingDevice != null)
                            {
                                logger.DebugFormat("Device domovea in DB id={0}, urn={1}", existingDevice.ID, existingDevice.Urn);
                            }
                            if (existingDevice != null)
                            {
                                // When the base type differs, the old device is removed and its
                                // mapping dropped, and CreateDevice then adds a new device and
                                // records its id, rather than updating the old one.
                                if (existingDevice.BaseType != deviceBo.BaseType)
                                {
                                    if (logger.IsDebugEnabled)
                                    {
                                        logger.Debug("Device found in DB but the basic type is different: Remove it, and create a new one.");
                                    }
                                    DALAccessor.Instance.DataLayer.RemoveDevice(existingDevice.ID);
                                    mappingFile.DevicesMapping.Remove(device.Id);
                                    deviceBo.ListParentID = GetParentIds(device.Id, configuration.Groups, mappingFile);
                                    CreateDevice(deviceBo, mappingFile);
                                }
                                else
                                {
                                    if (logger.IsDebugEnabled)
                                    {
                                        logger.Debug("Device found in DB: Update it.");
                                    }
                                    deviceBo.ListParentID = GetParentIds(device.Id, configuration.Groups, mappingFile);
                                    // Keeps the stored id, icon, urn and publication scope, and
                                    // keeps the stored description when the converted one is null
                                    // or empty. Name, configuration, types, field bus and parent
                                    // ids come from the converted device.
                                    DALAccessor.Instance.DataLayer.SetDevice(new DeviceBO(existingDevice.ID, deviceBo.Name, existingDevice.Icon, existingDevice.Urn, deviceBo.Configuration, deviceBo.DeviceType, deviceBo.BaseType, deviceBo.FieldBus, deviceBo.ListParentID, existingDevice.PublicationScope, string.IsNullOrEmpty(deviceBo.Description) ? existingDevice.Description : deviceBo.Description));
                                }
                            }
                            else
                            {
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug("Device not found in DB: remove it and create a new one");
                                }
                                //unknown device in DB: then remove it and create a new one
                                mappingFile.DevicesMapping.Remove(device.Id);

                                deviceBo.ListParentID = GetParentIds(device.Id, configuration.Groups, mappingFile);
                                CreateDevice(deviceBo, mappingFile);
                            }
                        }
                        else
                        {
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug("New device creation");
                            }
                            deviceBo.ListParentID = GetParentIds(device.Id, configuration.Groups, mappingFile);
                            CreateDevice(deviceBo, mappingFile);
                        }
                    }
                    else
                    {
                        logger.ErrorFormat("An error occured while trying to create device with id={0}, name={1} and type = {2}", device.Id, device.Name, device.DeviceType);
                    }
                });
            }
        }

        private static void CreateDevice(DeviceBO device, MappingFile mappingFile)
        {
            // Adds the device through the data layer, then records a pair keyed by the business
            // object's ID with the id the data layer returned. AddDevice's result is dereferenced,
            // so a null return throws.
            DeviceBO deviceInDB = DALAccessor.Instance.DataLayer.AddDevice(device.Name, device.Icon, device.Urn, device.Configuration, device.DeviceType,device.ListParentID, device.BaseType, device.FieldBus, device.Description, device.PublicationScope);
            mappingFile.DevicesMapping.Add(device.ID, deviceInDB.ID);
        }

        private static List<int> GetParentIds(int mapXDeviceId, List<GroupDO> groups, MappingFile mapping)
        {
            List<int> groupIds = new List<int>();

            // Collects every configured group whose InnerDevices contains this device id; a device
            // that is in no group gets an empty list.
            List<GroupDO> deviceGroups = groups.FindAll((group =>
            {
                return group.InnerDevices.Contains(mapXDeviceId);
            }));

            if (deviceGroups != null)
            {
                groupIds = deviceGroups.ConvertAll<int>(group =>
                {
                    int groupDBId = 0;
                    // TryGetValue sets groupDBId to 0 on a miss, so an unmapped group and a group
                    // mapped to 0 both give 1. Example: a device in groups 3 and 5 with
                    // GroupsMapping {3→42} gives [42, 1], and two unmapped groups give [1, 1].
                    mapping.GroupsMapping.TryGetValue(group.Id, out groupDBId);
                    return groupDBId != 0 ? groupDBId : 1; // if equal to 0 we return 1 by default that is to say the workspace
                });
            }

            return groupIds;
        }

        #endregion

        #region DeleteDevices
        public static void DeleteDevices(MapXConfigurationFile configuration, MappingFile mappingFile)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Remove devices that are no longer into the Map-X configuration");
            }
            // Both arguments are null-checked, but configuration.Devices is not, so it must be
            // set.
            if (configuration != null && mappingFile != null)
            {
                // Find and executes a deletion for devices present in the mapping file but not anymore in the configuration file
                List<int> devicesIdsToRemove = mappingFile.DevicesMapping.Keys.Where(mapxId => configuration.Devices.Find(device => device.Id == mapxId) == null).ToList();

                // The ids were copied into a list first, so removing keys from DevicesMapping
                // inside this loop does not change the collection being enumerated. Example: with
                // mapping {10→100, 11→101} and only device 10 configured, stored device 101 and
                // key 11 are removed.
                devicesIdsToRemove.ForEach(deviceId => {
                    if (logger.IsDebugEnabled)
                    {
                        logger.DebugFormat("Remove device Map-X id: {0}, Domovea id: {1}", deviceId, mappingFile.DevicesMapping[deviceId]);
                    }
                    // The stored device is removed before its mapping entry, because that entry
                    // supplies the stored id.
                    DALAccessor.Instance.DataLayer.RemoveDevice(mappingFile.DevicesMapping[deviceId]);
                    mappingFile.DevicesMapping.Remove(deviceId);
                });
            }
        }
        #endregion

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
