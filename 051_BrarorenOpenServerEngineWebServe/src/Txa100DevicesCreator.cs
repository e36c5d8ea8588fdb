/*
 * Synchronises MapX configuration devices into the database behind DALAccessor.Instance.DataLayer.
 * Each DeviceDO is converted with DeviceBOFactory, and configuration-id to database-id pairs are
 * kept in MappingFile.DevicesMapping. CreateDevices refreshes only the stored configuration of
 * devices that are already mapped and creates the rest. UpdateDevices compares against the
 * previous configuration: new ids are created, and known ids are rewritten only while the stored
 * device still matches the old entry. ClearSuppressedDevices deletes devices missing from the new
 * configuration and unmaps them.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using log4net;

	using Braroren.Open.Server.DAL.DALAccessor;
	using Braroren.Open.Server.DAL.DALInterfaces;
	using Braroren.Open.Common.BusinessLayer.BusinessObjects;

	using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
	using Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters;

	internal static class Txa100DevicesCreator
	{
		private static readonly ILog LOGGER = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.Txa100");

		public static void CreateDevices(MapXConfigurationFile configuration, MappingFile mappingFile)
		{
            if (LOGGER.IsDebugEnabled) {
                LOGGER.Debug("Devices Creator CreateDevices called");
            }

			// A null configuration, a null device list or an empty list does nothing.
			if (configuration != null && configuration.Devices != null && configuration.Devices.Count > 0)
			{
				// Groups are read once, before the loop, so every parent check sees the database
				// as it was at the start.
				List<GroupBO> existingGroups = DALAccessor.Instance.DataLayer.GetGroups();
				configuration.Devices.ForEach(device =>
					{
                        if (LOGGER.IsDebugEnabled) {
                            LOGGER.DebugFormat("Device Txa100 id={0}", device.Id);
                        }
						DeviceBO domoveaDevice = DeviceBOFactory.Create(device);

						if (domoveaDevice != null)
						{
							int domoveaDeviceId;
							// A mapped device is never recreated. Only its stored configuration is
							// replaced, and its name, description and parents stay as they are in
							// the database. If the mapped id is no longer in the database, nothing
							// happens.
							if (mappingFile.DevicesMapping.TryGetValue(device.Id, out domoveaDeviceId))
							{
								DeviceBO domoveaDeviceFromDB = DALAccessor.Instance.DataLayer.GetDeviceByID(domoveaDeviceId);
                                if (domoveaDeviceFromDB != null && LOGGER.IsDebugEnabled) {
                                    LOGGER.DebugFormat("Device domovea in DB id={0}, urn={1}", domoveaDeviceFromDB.ID, domoveaDeviceFromDB.Urn);
                                }

								if (domoveaDeviceFromDB != null)
								{
									UpdateDeviceConfiguration(domoveaDeviceFromDB, domoveaDevice);
								}
							}
							else
							{
                                if (LOGGER.IsDebugEnabled) {
                                    LOGGER.Debug("New device creation");
                                }
                                // Parent ids are resolved only for new devices. Parents with no
                                // mapping become group 1 in GetParentIds.
                                domoveaDevice.ListParentID = GetParentIds(device.Id, configuration.Groups, mappingFile);
								CreateDevice(domoveaDevice, mappingFile, existingGroups);
							}
						}
						else
						{
							LOGGER.ErrorFormat("An error occured while trying to create device with id={0}, name={1} and type = {2}", device.Id, device.Name, device.DeviceType);
						}
					});
			}
		}

		public static void UpdateDevices(MapXConfigurationFile configuration, MappingFile mappingFile, MapXConfigurationFile oldConfigurationFile)
		{
            if (LOGGER.IsDebugEnabled) {
                LOGGER.Debug("Devices Creator CreateDevices called");
            }

			if (configuration != null && configuration.Devices != null && configuration.Devices.Count > 0)
			{
				List<GroupBO> existingGroups = DALAccessor.Instance.DataLayer.GetGroups();
				foreach (DeviceDO device in configuration.Devices)
				{
					// oldConfigurationFile and its Devices are dereferenced without a null check,
					// so the previous configuration is required.
					DeviceDO deviceFound = oldConfigurationFile.Devices.FirstOrDefault(g => g.Id == device.Id);
                    // New device creation
					if (deviceFound == null)
					{
						// As in CreateDevices, a null result from the factory means the device type
						// could not be converted; the device is only logged and skipped.
						DeviceBO domoveaDevice = DeviceBOFactory.Create(device);
						if (domoveaDevice == null)
						{
							LOGGER.ErrorFormat("An error occured while trying to create device with id={0}, name={1} and type = {2}", device.Id, device.Name, device.DeviceType);
							continue;
						}
						domoveaDevice.ListParentID = GetParentIds(device.Id, configuration.Groups, mappingFile);
						CreateDevice(domoveaDevice, mappingFile, existingGroups);
					}
						// Update of the device
					else
					{
						// Get the ID of the device
						int idGroupDomovea;
						// A device present in both configurations but absent from the mapping is
						// skipped.
						if (mappingFile.DevicesMapping.TryGetValue(deviceFound.Id, out idGroupDomovea))
						{
							DeviceBO domoveaDevice = DALAccessor.Instance.DataLayer.GetDeviceByID(idGroupDomovea);
							// The update runs only when the database device still equals the old
							// configuration entry in name, description and configuration XML. A
							// null database device fails this test and is skipped.
							if (AreEquivalent(deviceFound, domoveaDevice))
							{
								UpdateDevice(device, domoveaDevice, mappingFile, configuration);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a fresh DeviceBO from the new configuration entry, then copies its name,
		/// description, configuration and parents onto the database device.
		/// </summary>
		private static void UpdateDevice(DeviceDO device, DeviceBO domoveaDevice, MappingFile mappingFile, MapXConfigurationFile configuration)
		{
			DeviceBO configuredDevice = DeviceBOFactory.Create(device);

			configuredDevice.Name = device.Name;
			configuredDevice.Description = device.Description;

			// The parents are every group whose InnerDevices contains this id, translated through
			// the GroupsMapping indexer. Unlike GetParentIds, no fallback to group 1 is applied
			// here.
			List<GroupDO> parentGroupsDO = configuration.Groups.Where(group => group.InnerDevices.Contains(device.Id)).ToList();
			configuredDevice.ListParentID = parentGroupsDO.Select(g => mappingFile.GroupsMapping[g.Id]).ToList();

			UpdateDevice(domoveaDevice, configuredDevice);
		}

		private static bool AreEquivalent(DeviceDO device, DeviceBO domoveaDevice)
		{
			// A null on either side returns false. Otherwise all three tests must hold: equal
			// names, equal descriptions, and identical OuterXml text of the factory-built
			// configuration. Any textual XML difference, even whitespace or attribute order,
			// counts as a change.
			if (device == null || domoveaDevice == null)
			{
				return false;
			}

			bool isEquivalent;
			bool isEquivalentName = device.Name == domoveaDevice.Name;
			bool isEquivalentDescription = device.Description == domoveaDevice.Description;

			DeviceBO configuredDevice = DeviceBOFactory.Create(device);
			bool isEquivalentConfiguration = configuredDevice.Configuration.OuterXml == domoveaDevice.Configuration.OuterXml;
			if (isEquivalentName &&
				isEquivalentDescription &&
				isEquivalentConfiguration)
			{
				isEquivalent = true;
			}
			else
			{
				isEquivalent = false;
			}
			return isEquivalent;
		}

		/// <summary>
		/// Create a device in the Domovea database
		/// </summary>
		/// <param name="device">The device to create</param>
		/// <param name="mappingFile">The mapping file used to store device mapping</param>
		/// <param name="existingGroups">All the groups in the domovea database</param>
		private static void CreateDevice(DeviceBO device, MappingFile mappingFile, List<GroupBO> existingGroups)
		{
			// Check if parents exist. If they don't, use the default parent group.
			List<GroupBO> parentGroupsBO = existingGroups.FindAll(grp => device.ListParentID.Contains(grp.ID));
			// The list is replaced only when none of the listed parents exist; if any one exists,
			// the whole list is kept. For example, parents {5, 9} with only group 5 in the
			// database stay {5, 9}, while {9} alone becomes {1}.
			if (parentGroupsBO.Count == 0)
			{
				device.ListParentID = new List<int> { 1};
			}
			DeviceBO domoveaDevice =
					DALAccessor.Instance.DataLayer.AddDevice(
					device.Name,
					device.Icon,
					device.Urn,
					device.Configuration,
					device.DeviceType,
					device.ListParentID,
					device.BaseType,
					device.FieldBus,
					device.Description,
					device.PublicationScope);

			// Records the new database id under the converted device's ID, which later
			// CreateDevices and UpdateDevices runs look up with TryGetValue.
			mappingFile.DevicesMapping.Add(device.ID, domoveaDevice.ID);
		}

		/// <summary>
		/// Get the Ids of the parent Domovea groups
		/// </summary>
		private static List<int> GetParentIds(int mapXDeviceId, List<GroupDO> groups, MappingFile mapping)
		{
			List<GroupDO> parentGroups = groups.FindAll(group => group.InnerDevices.Contains(mapXDeviceId));
			// Each parent group becomes its mapped database id. TryGetValue leaves 0 when there is
			// no mapping, and 0 is replaced by 1. For example, parent 3 mapped to 12 plus unmapped
			// parent 4 gives [12, 1], and two unmapped parents give [1, 1].
			List<int> groupIds = parentGroups.ConvertAll(group =>
				{
					int idGroupDomovea;
					mapping.GroupsMapping.TryGetValue(group.Id, out idGroupDomovea);
					if (idGroupDomovea != 0)
					{
						return idGroupDomovea;
					}
					return 1;
				});
			return groupIds;
		}

		private static void UpdateDeviceConfiguration(DeviceBO deviceToBeUpdated, DeviceBO configuredDevice)
		{
			// Update the configuration anyway
			deviceToBeUpdated.Configuration = configuredDevice.Configuration;
			// Saves after overwriting only Configuration, so the stored name, description and
			// parents are kept.
			DALAccessor.Instance.DataLayer.SetDevice(deviceToBeUpdated);
		}

		private static void UpdateDevice(DeviceBO deviceToBeUpdated, DeviceBO configuredDevice)
		{
			deviceToBeUpdated.Name = configuredDevice.Name;
			deviceToBeUpdated.Description = configuredDevice.Description;
			deviceToBeUpdated.Configuration = configuredDevice.Configuration;
			deviceToBeUpdated.ListParentID = configuredDevice.ListParentID;
			// Saves after overwriting four fields. The other fields of the stored device, such as
			// Icon, stay as read from the database.
			DALAccessor.Instance.DataLayer.SetDevice(deviceToBeUpdated);
		}

		public static void ClearSuppressedDevices(MapXConfigurationFile configuration, MappingFile mappingfile, MapXConfigurationFile oldConfiguration)
		{
			int domoveaDeviceId;
			// Compute the devices removed
			var deviceToClear = from device in oldConfiguration.Devices
                                let deviceFound = configuration.Devices.FirstOrDefault(d => d.Id == device.Id)
								where deviceFound == null
								select device;

			// The query walks oldConfiguration.Devices, so removing mapping entries inside this
			// loop does not disturb it. Removed ids that were never mapped are ignored.
			foreach (var device in deviceToClear)
			{
				if (mappingfile.DevicesMapping.TryGetValue(device.Id, out domoveaDeviceId))
				{
					DALAccessor.Instance.DataLayer.RemoveDevice(domoveaDeviceId);
					mappingfile.DevicesMapping.Remove(device.Id);
				}
			}
		}
	}
}
