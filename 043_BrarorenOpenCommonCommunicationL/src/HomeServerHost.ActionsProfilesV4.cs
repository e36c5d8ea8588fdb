/*
 * Exposes the home server's configuration, device, profile, camera and security operations to
 * socket clients by forwarding each request to m_device and wrapping the result in a data contract
 * that carries an ErrorDataContract. Each call into m_device here is made inside
 * lock(this.m_device), so these operations reach the device one at a time when they go through the
 * same lock. Most operations catch exceptions and turn them into an error contract through
 * ErrorDataContract.ErrorContractFactory instead of throwing. The private On...Changed handlers go
 * the other way: they convert a device-side change into a contract and pass it to base.FireEvent
 * with a callback contract type and an event name.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using ExtensionDataContract = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.ExtensionDataContract;
using SendActionsResult = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.SendActionsResult;
using SecurityStatusDataContract = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.SecurityStatusDataContract;
using DeviceAction = Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceAction;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    public partial class HomeServerHost : ASocketHost, IMonitoringServiceContractV7, IConfigurationServiceContractV6, ISchedulingServiceContractV2, IHistoryServiceContractV2, IMeasuringServiceContractV2, IEventedDeviceServiceContract, IDeviceServiceContractV3, ISecurityDeviceServiceContract
    {
        /// <summary>
        /// Gets the configuration versions.
        /// </summary>
        /// <returns></returns>
        public ConfigurationVersionsDataContract GetConfigurationVersions()
        {
            // Stays null until the try block assigns it, so both the success path and the catch
            // path must set it before the return.
            ConfigurationVersionsDataContract retour = null;
            try
            {
                ConfigurationVersions config;
                // The lock covers both the device call and the contract construction, so the seven
                // version numbers are read from one ConfigurationVersions object while no other
                // call on this host holds m_device.
                lock (this.m_device)
                {
                    config = this.m_device.GetConfigurationVersions();
                    retour = new ConfigurationVersionsDataContract(config.AllVersion, config.DevicesVersion, config.GroupsVersion,
                        config.SequencesVersion, config.ServerSettingsVersion, config.HouseStatusesVersion, config.CamerasVersion);
                    retour.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }
            catch (Exception ex)
            {
                // On failure a fresh contract is created rather than reusing a partly built one,
                // so the caller gets no version values and only the error describes the outcome.
                retour = new ConfigurationVersionsDataContract();
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Called when [configuration versions changed].
        /// </summary>
        /// <param name="configurationVersionsChange">The configuration versions change.</param>
        private void OnConfigurationVersionsChanged(ConfigurationVersions configurationVersionsChange)
        {
            // A null change is dropped silently and no event is fired.
            if (configurationVersionsChange != null)
            {
                // The seven version fields are copied in the same order as in
                // GetConfigurationVersions, so subscribers and callers of GetConfigurationVersions
                // see the same shape.
                ConfigurationVersionsDataContract myConfigVersion = new ConfigurationVersionsDataContract(configurationVersionsChange.AllVersion, configurationVersionsChange.DevicesVersion, configurationVersionsChange.GroupsVersion,
                    configurationVersionsChange.SequencesVersion, configurationVersionsChange.ServerSettingsVersion, configurationVersionsChange.HouseStatusesVersion, configurationVersionsChange.CamerasVersion);
                base.FireEvent(typeof(IConfigurationCallbackContract), "ConfigurationVersionsChangeEvent", new object[] { myConfigVersion });
            }
        }

        /// <summary>
        /// Subscribes the configuration event.
        /// </summary>
        public void SubscribeConfigurationEvent()
        {
            // Registers the calling client for ConfigurationVersionsChanged notifications;
            // UnsubscribeConfigurationEvent undoes it with the same event kind.
            base.SubscribeClientToEvent(Enumerations.EventKind.ConfigurationVersionsChanged);
        }

        /// <summary>
        /// Unsubscribes the configuration event.
        /// </summary>
        public void UnsubscribeConfigurationEvent()
        {
            base.UnsubscribeClientToEvent(Enumerations.EventKind.ConfigurationVersionsChanged);
        }

        /// <summary>
        /// Gets the device properties.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public DevicePropertiesResponseDataContract GetProperties(DevicePropertiesRequestDataContract request)
        {
            // Unlike most methods here, GetProperties has no try block, so an exception from the
            // converter or from m_device reaches the caller instead of becoming an error contract.
            DevicePropertiesResponseDataContract retour = null;

            // The request is converted before the lock is taken, which keeps the locked section
            // limited to the device call.
            GetDevicesPropertiesDataContract arg = (ObjectConverter.ConvertFromDevicePropertiesRequest(request));
            DevicesPropertiesResult result = null;
            lock (this.m_device)
            {
                result = m_device.GetDevicesProperties(arg);
            }

            // When the device returns null, retour stays null and the method returns null instead
            // of an error contract.
            if (result != null)
            {
                retour = ObjectConverter.ConvertToDevicePropertiesResponse(result);
            }

            // Metadata is always produced by the converter and then cleared here when the client
            // did not ask for it; for example, a request with IncludeMetadata false and three
            // properties returns three entries whose Metadata is null.
            if (!request.IncludeMetadata && retour != null && retour.DeviceProperties != null)
            {
                retour.DeviceProperties.ForEach(p =>
                {
                    p.Metadata = null;
                });
            }

            return retour;
        }

        /// <summary>
        /// Called when [device engine properties changed].
        /// </summary>
        /// <param name="meteringPropertiesChanges">The metering properties changes.</param>
        private void OnDeviceEnginePropertiesChanged(List<IDeviceProperties> meteringPropertiesChanges)
        {
            // A null list is ignored; otherwise the whole list is converted into one response and
            // sent as a single DevicePropertiesChanged event.
            if (meteringPropertiesChanges != null)
            {
                base.FireEvent(typeof(IDeviceCallbackContract), "DevicePropertiesChanged", new object[] { ObjectConverter.ConvertToDevicePropertiesResponse(meteringPropertiesChanges) });
            }
        }

        /// <summary>
        /// Sends the actions.
        /// </summary>
        /// <param name="deviceActions">The actions.</param>
        /// <returns></returns>
        public ErrorDataContract SendActions(List<DeviceActionDataContract> deviceActions)
        {
            // Returns null when the device returns no result, so callers must handle a null error
            // contract as well as a filled one.
            ErrorDataContract retour = null;
            List<DeviceAction> actionListServer = new List<DeviceAction>();
            // deviceActions must not be null; each entry's DeviceAction is converted in order, so
            // the server list keeps the client's ordering.
            deviceActions.ForEach(devAction =>
            {
                actionListServer.Add(ObjectConverter.ConvertFromDeviceAction(devAction.DeviceAction));
            });

            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SendActionsResult servRet = null;
            // The list is converted before locking, and only the device call runs under the lock.
            lock (this.m_device)
            {
                servRet = m_device.SendActions(actionListServer);
            }
            if (servRet != null)
            {
                // Only the Error part of the converted result is returned; SendActionsWithResult
                // performs the same steps but returns the whole converted result.
                retour = ObjectConverter.ConvertSendActionsResult(servRet).Error;
            }

            return retour;
        }

        /// <summary>
        /// Gets all profiles.
        /// </summary>
        /// <returns></returns>
        public ProfileListDataContractV4 GetAllProfilesV4()
        {
            // retour is created before the try block so the catch can attach an error to it even
            // if nothing else was filled in.
            var retour = new ProfileListDataContractV4();

            List<ProfileData> profiles = new List<ProfileData>();
            try
            {
                // Items is set to an empty list first, so if GetAllProfiles throws the caller
                // still receives an empty list plus the error.
                retour.Items = new List<ProfileDataContractV4>();

                lock (this.m_device)
                    profiles = this.m_device.GetAllProfiles();

                // Each ProfileData is reduced to its Profile member; the rest of ProfileData is
                // not sent to the client.
                retour.Items = profiles.ConvertAll(p => new ProfileDataContractV4(p.Profile));
                // The parameterless ErrorDataContract marks success here, whereas
                // GetConfigurationVersions passes ErrorCode.OK explicitly.
                retour.Error = new ErrorDataContract();
            }
            catch (Exception ex)
            {
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Gets the default profile.
        /// </summary>
        /// <returns></returns>
        public ProfileDataContractV4 GetDefaultProfileV4()
        {
            // This empty contract is what the caller receives if GetDefaultProfile throws; on
            // success it is replaced by the contract built from the device profile.
            ProfileDataContractV4 retour = new ProfileDataContractV4();
            ProfileData profile = new ProfileData();

            try
            {
                lock (this.m_device)
                    profile.Profile = this.m_device.GetDefaultProfile();

                // No null check is made on the default profile before building the contract.
                retour = new ProfileDataContractV4(profile.Profile);
                retour.Error = new ErrorDataContract();
            }
            catch (Exception ex)
            {
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Gets the profile by ID.
        /// </summary>
        /// <param name="id">The profile ID.</param>
        /// <returns></returns>
        public ProfileDataContractV4 GetProfileByIDV4(int id)
        {
            // Kept as the returned object both when the profile is not found and when an exception
            // occurs, so in those cases only Error carries information.
            ProfileDataContractV4 retour = new ProfileDataContractV4();
            ProfileData profile = new ProfileData();
            try
            {
                lock (this.m_device)
                {
                    profile = this.m_device.GetProfileByID(id);
                }

                // Both a null ProfileData and a ProfileData with a null Profile are reported as
                // ObjectNotFoundError rather than as an exception.
                if (profile != null && profile.Profile != null)
                {
                    retour = new ProfileDataContractV4(profile.Profile);
                    retour.Error = new ErrorDataContract();
                }
                else retour.Error = new ErrorDataContract(ErrorCode.ObjectNotFoundError);
            }
            catch (Exception ex)
            {
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Sets the profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public ErrorDataContract SetProfileV4(ProfileDataContractV4 profile)
        {
            // Starts as a parameterless error contract, which is what the caller gets back when
            // SetProfile completes without throwing.
            var retour = new ErrorDataContract();
            try
            {
                lock (this.m_device)
                {
                    // A profile sent without extensions is saved with an empty extension list
                    // rather than null; each client extension is copied field by field into a
                    // ProfileExtensionBO.
                    var extensions = profile.Extensions != null ? profile.Extensions.ConvertAll(e => new ProfileExtensionBO(e.ID, e.ProfileID, e.ExtensionType, e.Configuration, e.Version)) : new List<ProfileExtensionBO>();
                    // Most arguments come straight from the contract, but a few are fixed here:
                    // null after TemperatureID, true twice after DisplaySettingsMenuItem, and
                    // false as the last argument.
                    this.m_device.SetProfile(profile.ID, profile.Name, profile.Description, profile.Password, profile.ProtectClient, profile.ProtectClientExit, profile.ProtectSettings, profile.ProtectDefaultGroup, profile.OrderMode, profile.DefaultGroupID, profile.FavoriteID, profile.TemperatureID, null, profile.Confirmations, profile.DisplayFavoritesButtonsMode, profile.DisplayOverviewMenuItem, profile.DisplayGroupsMenuItem, profile.DisplaySequencesMenuItem, profile.DisplayCamerasMenuItem, profile.DisplaySettingsMenuItem, true, true, profile.Language, profile.BackgroundID, profile.IsDefaultProfile, profile.AllowSequenceEdition, profile.Theme, profile.Version, extensions, false);
                }
            }
            catch (Exception ex)
            {
                retour = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Gets the profiles with extensions.
        /// </summary>
        /// <param name="profilesId">The profiles ID.</param>
        /// <param name="types">The extension types.</param>
        /// <param name="sort">True to sort the result by name, false otherwise</param>
        /// <returns></returns>
        public ProfileListDataContractV4 GetProfilesWithExtensions(List<int> profilesId, Enumerations.ProfileExtensionTypes types, bool sort)
        {
            // If profilesId is null, or the device returns no profiles, nothing is assigned, so
            // the caller gets a contract whose Items and Error are whatever the constructor set.
            var retour = new ProfileListDataContractV4();
            try
            {
                lock (this.m_device)
                {
                    if (profilesId != null)
                    {
                        // The sort flag from the client is passed through, and the fourth argument
                        // is always false from this operation.
                        var profiles = this.m_device.GetProfilesWithExtensions(profilesId, types, sort, false);
                        if (profiles != null && profiles.Profiles != null)
                        {
                            // Only the Profiles list of the device result is converted; each entry
                            // becomes one ProfileDataContractV4 in the order the device returned.
                            retour.Items = profiles.Profiles.ConvertAll(p => new ProfileDataContractV4(p));
                            retour.Error = new ErrorDataContract();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Sets the profile extensions.
        /// </summary>
        /// <param name="extensions">The extensions.</param>
        /// <returns></returns>
        public ErrorDataContract SetProfileExtensions(List<ExtensionDataContract> extensions)
        {
            // A null extensions list skips the device call and returns this initial contract, the
            // same value as a successful save.
            var retour = new ErrorDataContract();
            try
            {
                lock (this.m_device)
                {
                    if (extensions != null)
                    {
                        // Each client extension keeps its own ID, ProfileID, type, configuration
                        // and version when copied into the server object.
                        var extensionsServer = extensions.ConvertAll(ext => new ProfileExtensionBO(ext.ID, ext.ProfileID, ext.ExtensionType, ext.Configuration, ext.Version));
                        this.m_device.SetProfileExtensions(extensionsServer);
                    }
                }
            }
            catch (Exception ex)
            {
                retour = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Removes the profile extensions.
        /// </summary>
        /// <param name="extensionsIds">The extensions ids.</param>
        /// <returns></returns>
        public ErrorDataContract RemoveProfileExtensions(List<int> extensionsIds)
        {
            // For a null or empty id list the device is not called and this parameterless contract
            // is returned.
            var retour = new ErrorDataContract();
            try
            {
                lock (this.m_device)
                {
                    // Only a non-empty list reaches the device, and only then is the result
                    // replaced by an explicit OK with the message "OK".
                    if (extensionsIds != null && extensionsIds.Count > 0)
                    {
                        this.m_device.RemoveProfileExtensions(extensionsIds);
                        retour = new ErrorDataContract(ErrorCode.OK, "OK");
                    }
                }
            }
            catch (Exception ex)
            {
                retour = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Gets the camera preset preview.
        /// </summary>
        /// <param name="presetId">The preset id.</param>
        /// <returns></returns>
        public CameraPresetPreviewDataContract GetCameraPresetPreview(int presetId)
        {
            // The contract is always returned, carrying either the preview bytes or an error.
            var retour = new CameraPresetPreviewDataContract();
            try
            {
                byte[] image = null;
                lock (this.m_device)
                {
                    image = this.m_device.GetCameraPresetPreview(presetId);
                }
                // A null image is treated as a failure: it is logged and reported as
                // DescriptionDataError, while a non-null array, even an empty one, counts as
                // success.
                if (image != null)
                {
                    retour.PreviewImage = image;
                    retour.Error = new ErrorDataContract();
                }
                else
                {
                    logger.Error("GetPresetPreview()");
                    retour.Error = new ErrorDataContract(ErrorCode.DescriptionDataError);
                }

            }
            catch (Exception ex)
            {
                // The exception is both logged and converted, so the client gets an error contract
                // and the log keeps the exception details.
                logger.Error("GetPresetPreview()", ex);
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Gets the camera presets.
        /// </summary>
        /// <param name="cameraUrn">The camera urn.</param>
        /// <returns></returns>
        public CameraPresetListDataContract GetCameraPresets(string cameraUrn)
        {
            var retour = new CameraPresetListDataContract();
            try
            {
                List<CameraPresetBO> result = null;
                lock (this.m_device)
                {
                    // cameraUrn is passed unchanged to the device; this method does not validate
                    // it.
                    result = this.m_device.GetCameraPresets(cameraUrn);
                }
                if (result != null)
                {
                    // Only ID, Order and PresetName are copied from each preset, in the device's
                    // order.
                    retour.CameraPresetBOList = result.ConvertAll(cp => new CameraPresetDataContract(cp.ID, cp.Order, cp.PresetName));
                    retour.Error = new ErrorDataContract();
                }
                else
                {
                    logger.Error("GetCameraPresets()");
                    retour.Error = new ErrorDataContract(ErrorCode.DescriptionDataError);
                }

            }
            catch (Exception ex)
            {
                logger.Error("GetCameraPresets", ex);
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return retour;
        }

        /// <summary>
        /// Sends the actions with result.
        /// </summary>
        /// <param name="deviceActions">The actions.</param>
        /// <returns></returns>
        public SendActionsResult SendActionsWithResult(List<DeviceActionDataContract> deviceActions)
        {
            // Returns null when the device returns no result, and like SendActions it has no try
            // block, so conversion or device exceptions reach the caller.
            SendActionsResult retour = null;
            List<DeviceAction> actionListServer = new List<DeviceAction>();
            // deviceActions must not be null; the conversion keeps the client's action order.
            deviceActions.ForEach(devAction =>
            {
                actionListServer.Add(ObjectConverter.ConvertFromDeviceAction(devAction.DeviceAction));
            });

            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SendActionsResult servRet = null;
            lock (this.m_device)
            {
                servRet = m_device.SendActions(actionListServer);
            }
            if (servRet != null)
            {
                // The full converted result is returned here, while SendActions keeps only its
                // Error part.
                retour = ObjectConverter.ConvertSendActionsResult(servRet);
            }

            return retour;
        }

        /// <summary>
        /// Get security status
        /// </summary>
        /// <returns></returns>
        public SecurityStatusDataContract GetSecurityStatus()
        {
            var retour = new SecurityStatusDataContract();
            try
            {

                // The device-side status type shares its name with the client contract, so it is
                // written with its namespace to keep the two apart.
                Server.Devices.AbstractDevices.ADataContract.SecurityStatusDataContract response = null;
                lock (this.m_device)
                    response = m_device.GetSecurityStatus();

                // Only IsBlocked and NumberOfAttempts are copied, and an exception while reading
                // them leaves them at their defaults with the error set in the catch.
                retour.IsBlocked = response.IsBlocked;
                retour.NumberOfAttempts = response.NumberOfAttempts;
                retour.Error = new ErrorDataContract(ErrorCode.OK);
            }
            catch (Exception ex)
            {
                retour.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return retour;
        }

        /// <summary>
        /// Called when [security status changed].
        /// </summary>
        /// <param name="newSecurityStatus">New status</param>
        private void OnSecurityStatusChanged(Server.Devices.AbstractDevices.ADataContract.SecurityStatusDataContract newSecurityStatus)
        {
            // A null status is ignored and no event is fired.
            if (newSecurityStatus != null)
            {
                // The event payload is built the same way as the GetSecurityStatus response, with
                // ErrorCode.OK, so subscribers and polling callers receive the same fields.
                SecurityStatusDataContract myStatus = new SecurityStatusDataContract();
                myStatus.IsBlocked = newSecurityStatus.IsBlocked;
                myStatus.NumberOfAttempts = newSecurityStatus.NumberOfAttempts;
                myStatus.Error = new ErrorDataContract(ErrorCode.OK);

                base.FireEvent(typeof(ISecurityDeviceCallbackContract), "SecurityStatusChangedEvent", new object[] {myStatus});
            }
        }
    }
}
