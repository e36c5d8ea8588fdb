/*
 * Exposes the home server's configuration, monitoring, profile and favorites operations, mostly by
 * passing arguments to the data layer singleton (DALAccessor.Instance.DataLayer) or to the device
 * engine looked up in m_Core under "DeviceEngine". Start and Stop hook and unhook the device
 * engine's property-change event, flip m_IsRunning and shut down the serialized configuration
 * manager and message processing. Configuration methods share one pattern: return early on blank
 * or out-of-range input, call the data layer, and on any exception log it and rethrow.
 * Media-coupler connection runs on its own background thread and records a journal entry through
 * FireMessage. Two synchronized event accessors wrap the backing delegates SecurityStatusChange
 * and ConfigurationVersionsChange.
 */
using System;
using System.Collections.Generic;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Threading;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Framework.NetUtils.IPCameraUtils;
using System.Reflection;
using System.Runtime.CompilerServices;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService,
        ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable,
        IResourceConfigurationService, IProfileConfigurationService, IDeviceService, ISecurityDeviceService,
        INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration,
        IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService,
        IKnxDevicesConfigurationService, INotificationConfigurationService, ISequenceConfigurationService,
        ISettingsConfigurationServiceV2, ISettingsConfigurationService, IVideoCamerasConfigurationService,
        IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService,
        ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService,
        IETSInstallationService
    {
        #region Methods
        /// <summary>
        /// Gets all the devices properties in the system.
        /// </summary>
        /// <returns>
        /// <see cref="DevicesPropertiesResult"/>
        /// </returns>
        public DevicesPropertiesResult  GetAllDevicesProperties()
        {
            // Reads the properties straight from the device engine; the cast throws
            // InvalidCastException if the "DeviceEngine" entry is not an IDeviceEngine.
            return ((IDeviceEngine)m_Core["DeviceEngine"]).GetAllDevicesProperties();
        }
        /// <summary>
        /// SecurityStatus device changed event.
        /// </summary>
        public event Action<SecurityStatusDataContract> SecurityStatusChanged
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls on the backing delegate are serialized rather than losing a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { SecurityStatusChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { SecurityStatusChange -= value; }
        }
        /// <summary>
        /// Fires SecurityStatus change event.
        /// </summary>
        /// <param name="newSecurityStatus">new SecurityStatus</param>
        public  void FireSecurityStatusChangeEvent(SecurityStatusDataContract newSecurityStatus)
        {
            // With no subscribers nothing happens; otherwise every handler runs synchronously on
            // the caller's thread, in subscription order.
            if (SecurityStatusChange != null)
                SecurityStatusChange(newSecurityStatus);
        }

        public  SecurityStatusDataContract GetSecurityStatus()
        {
            // Like GetAllDevicesProperties, this only forwards to the device engine and adds no
            // handling of its own.
            return ((IDeviceEngine)m_Core["DeviceEngine"]).GetSecurityStatus();
        }

        #endregion


        #region IHomeServerDevice

        public bool Check()
        {
            // Always reports the device as healthy; nothing is checked.
            return true;
        }

        public void Start()
        {
            // The flag is set before hooking the engine event, so IsRunning is already true when
            // the first property-change notification arrives.
            m_IsRunning = true;
            // The type test means a missing or differently typed "DeviceEngine" entry silently
            // skips the subscription instead of throwing.
            if(m_Core["DeviceEngine"] is IDeviceEngine)
                ((IDeviceEngine)m_Core["DeviceEngine"]).DeviceEnginePropertiesChanged += HomeServerDevice_DeviceEnginePropertiesChanged;
        }

        public void Stop()
        {
            // Unhooks from the engine first so no property-change callbacks reach this object
            // while the rest of shutdown runs.
            if (m_Core["DeviceEngine"] is IDeviceEngine)
                ((IDeviceEngine)m_Core["DeviceEngine"]).DeviceEnginePropertiesChanged -= HomeServerDevice_DeviceEnginePropertiesChanged;

            // The manager is only stopped when it exists, so Stop still runs when it was never
            // created.
            if (m_SerializedConfigurationManager != null)
            {
                m_SerializedConfigurationManager.Stop();
            }

            // IsRunning turns false before message processing stops, so callers polling it see the
            // server as stopped even if StopMessageProcessing then fails.
            m_IsRunning = false;
            //stop message processing
            try
            {
                StopMessageProcessing();
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, letting Stop return normally.
                logger.Error("Cnnot stop home server: ", ex);
            }
        }

        public string Description
        {
            get { return "HomeServer is responsive of all home managing"; }
        }

        public bool IsRunning { get { return m_IsRunning; } }

        public DeviceCategoryType DeviceCategory
        {
            get { return DeviceCategoryType.ctServer; }
        }
        #endregion

        #region IConfiguration
        public void SetObjectProperty(string objectID, string value, ObjectType objectType, Property propertyType)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration SetObjectProperty");
            }

            GroupBO aGroup;
            DeviceBO aDevice;
            CameraBOV4 aCamera;
            SequenceBO aSequence;

            // Null or empty objectID, or a null value, makes the call a silent no-op; an empty
            // value is still written.
            if (objectID != null && value != null && objectID != "")
            {
                try
                {
                    switch (objectType)
                    {
                        // Devices and cameras share the URN lookup: the device table is tried
                        // first and the camera table only when no device matches; if neither
                        // matches, nothing is saved.
                        case ObjectType.otDevice:
                            aDevice = DALAccessor.Instance.DataLayer.GetDeviceByUrn(objectID);
                            if (aDevice == null)
                            {
                                aCamera = DALAccessor.Instance.DataLayer.GetCameraByUrn(objectID);
                                if (aCamera == null)
                                    return;
                                else
                                    switch (propertyType)
                                    {
                                        case Braroren.Open.Common.Enumerations.Property.IconID:
                                            aCamera.Icon = value;
                                            break;
                                        case Braroren.Open.Common.Enumerations.Property.Name:
                                            aCamera.Name = value;
                                            break;
                                    }
                                DALAccessor.Instance.DataLayer.SetCamera(aCamera);
                            }
                            else
                            {
                                // As with cameras, only IconID and Name change the device; other
                                // properties still cause an unchanged SetDevice.
                                switch (propertyType)
                                {
                                    case Braroren.Open.Common.Enumerations.Property.IconID:
                                        aDevice.Icon = value;
                                        break;
                                    case Braroren.Open.Common.Enumerations.Property.Name:
                                        aDevice.Name = value;
                                        break;
                                }
                                DALAccessor.Instance.DataLayer.SetDevice(aDevice);
                            }
                            break;
                        case ObjectType.otSequence:
                            // Sequence IDs are numeric: a non-numeric objectID throws
                            // FormatException and one beyond the int range throws
                            // OverflowException, both logged and rethrown below.
                            aSequence = DALAccessor.Instance.DataLayer.GetSequenceByID(int.Parse(objectID));
                            if (aSequence == null)
                                return;
                            switch (propertyType)
                            {
                                case Braroren.Open.Common.Enumerations.Property.IconID:
                                    aSequence.Icon = value;
                                    break;
                                case Braroren.Open.Common.Enumerations.Property.Name:
                                    aSequence.Name = value;
                                    break;
                            }
                            DALAccessor.Instance.DataLayer.SetSequence(aSequence);
                            break;
                        case ObjectType.otGroup:
                            // Groups are the only objects whose ParentID can be set. For example
                            // objectType otGroup, objectID "12", propertyType ParentID, value "3"
                            // loads group 12, sets ParentID to 3 and saves it.
                            aGroup = DALAccessor.Instance.DataLayer.GetGroupByID(int.Parse(objectID));
                            if (aGroup == null)
                                return;
                            switch (propertyType)
                            {
                                case Braroren.Open.Common.Enumerations.Property.IconID:
                                    aGroup.Icon = value;
                                    break;
                                case Braroren.Open.Common.Enumerations.Property.Name:
                                    aGroup.Name = value;
                                    break;
                                case Braroren.Open.Common.Enumerations.Property.ParentID:
                                    // The parent is parsed from value, so a non-numeric value
                                    // raises FormatException before SetGroup is reached and
                                    // nothing is stored.
                                    aGroup.ParentID = int.Parse(value);
                                    break;
                            }
                            DALAccessor.Instance.DataLayer.SetGroup(aGroup);
                            break;
                    }
                }
                catch (ArgumentNullException ex)
                {
                    // Each catch writes the same log message and rethrows, so callers always see
                    // the failure; the separate clauses only keep the exception types apart.
                    logger.Error("HomeServerConfiguration SetObjectProperty", ex);
                    throw ex;
                }
                catch (FormatException ex)
                {
                    logger.Error("HomeServerConfiguration SetObjectProperty", ex);
                    throw ex;
                }
                catch (OverflowException ex)
                {
                    logger.Error("HomeServerConfiguration SetObjectProperty", ex);
                    throw ex;
                }
                catch (DALException ex)
                {
                    logger.Error("HomeServerConfiguration SetObjectProperty", ex);
                    throw ex;
                }
                catch (Exception ex)
                {
                    logger.Error("HomeServerConfiguration SetObjectProperty", ex);
                    throw ex;
                }
            }
        }
        #endregion IConfiguration

        #region IMonitoring Implementation
        public void ConnectMediaCoupler(FieldBusType fieldBusName, bool connect)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IMonitoring ConnectMediaCoupler");
            }

            // Packs both arguments into one object so the work can run on a thread without
            // blocking the caller.
            ConnectMediaCouplerArg connectMediaCouplerArg = new ConnectMediaCouplerArg(fieldBusName, connect);
            // The lambda's single argument resolves to the private object overload below, not back
            // to this public method.
            Thread th = new Thread(() => ConnectMediaCoupler(connectMediaCouplerArg));           
            // A background thread does not keep the process alive at shutdown if the connect or
            // disconnect is still running.
            th.IsBackground = true;
            // The managed thread ID is assigned when the Thread object is created, so it is
            // available for the name before Start.
            th.Name = "Connect media coupler " + th.ManagedThreadId;
            th.Start();
        }

        private void ConnectMediaCoupler(object connectMediaCouplerArg)
        {
            try
            {
                // Anything other than a ConnectMediaCouplerArg, including null, is ignored.
                if (connectMediaCouplerArg == null || !(connectMediaCouplerArg is ConnectMediaCouplerArg))
                    return;
                ConnectMediaCouplerArg cmCoupArg = (ConnectMediaCouplerArg)connectMediaCouplerArg;

                // The journal entry carries the name of group 0; if that group is missing an empty
                // name is used instead of failing.
                GroupBO aGroup = DALAccessor.Instance.DataLayer.GetGroupByID(0);
                string groupName = aGroup == null ? string.Empty : aGroup.Name;
                // The device engine is indexed by field bus type to reach the coupler; the journal
                // message is only fired after Connect or Disconnect returns without throwing.
                if (cmCoupArg.Connect)
                {
                    ((IDeviceEngine)m_Core["DeviceEngine"])[cmCoupArg.FieldBusName].Connect(null);
                    FireMessage(new AddEventActionMessage(JournalItemType.jitNotRelatedDevice,
                        DateTime.Now,
                        JournalCategory.jcPassive,
                        Severity.severity4,
                        groupName,
                        string.Empty,
                        JournalTypeID.jtidConnectFieldbus,
                        String.Empty,
                        AlertState.amsUndefined));
                }
                else
                {
                    ((IDeviceEngine)m_Core["DeviceEngine"])[cmCoupArg.FieldBusName].Disconnect();
                    FireMessage(new AddEventActionMessage(JournalItemType.jitNotRelatedDevice,
                        DateTime.Now,
                        JournalCategory.jcPassive,
                        Severity.severity4,
                        groupName,
                        string.Empty,
                        JournalTypeID.jtidDisconnectFieldbus,
                        string.Empty,
                        AlertState.amsUndefined));
                }
            }
            catch (Exception ex)
            {
                // Runs on the background thread, so errors are only logged; the caller of the
                // public method never sees them.
                logger.Error("IMonitoring ConnectMediaCoupler " + ex.Message, ex);
            }
        }
        #endregion IMonitoring

        #region IConfiguration
        public void CreateContainer(string name, string iconID, string backgroundID, ContainerType containerType)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration CreateContainer");
            }

            // A null or empty name creates nothing and raises no error.
            if (string.IsNullOrEmpty(name))
                return;
            try
            {
                // Only ContainerGroup is handled; any other container type does nothing. The group
                // is added with the fixed arguments shown.
                switch (containerType)
                {
                    case ContainerType.ContainerGroup:
                        DALAccessor.Instance.DataLayer.AddGroup(name, 1, iconID, backgroundID, "A Group");
                        break;
                }
            }
            catch (DALException ex)
            {
                logger.Error("HomeServerConfiguration CreateContainer", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration CreateContainer", ex);
                throw ex;
            }
        }

        public void RemoveContainer(string id, ContainerType containerType)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration RemoveContainer");
            }

            // An empty id is a no-op; a non-numeric id throws FormatException from int.Parse,
            // which is logged and rethrown.
            if (string.IsNullOrEmpty(id))
                return;

            try
            {
                switch (containerType)
                {
                    case ContainerType.ContainerGroup:
                        DALAccessor.Instance.DataLayer.RemoveGroup(int.Parse(id));
                        break;
                }
            }
            catch (DALException ex)
            {
                logger.Error("HomeServerConfiguration RemoveContainer", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration RemoveContainer", ex);
                throw ex;
            }
        }

        public void RestartServer()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration RestartServer");
            }

            try
            {
                // The restart itself is delegated to the core; this method only adds logging
                // around it.
                m_Core.RestartService();
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration RestartServer", ex);
                throw ex;
            }
        }

        public ServerSettingsData GetServerSettings()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration GetServerSettings");
            }

            // The result is created up front, so if no server record exists the caller gets an
            // object with all default values rather than null.
            ServerSettingsData result = new ServerSettingsData();
            try
            {
                ServerBOV2 aServer = DALAccessor.Instance.DataLayer.GetExDServer();

                if (aServer != null)
                {
                    result.LastStartDate = aServer.LastStartTime;
                    result.OperationalStatus = ServerOperationalStatus.osNormal;
                    // Reads the informational version attribute of this assembly; when exactly one
                    // is present it is used, otherwise the assembly's numeric version is reported.
                    object[] attribs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                    if (attribs.Length == 1)
                    { // display the Informational Version, which can be set with the AssemblyInformationalVersion attribute
                        result.ServerVersion = ((AssemblyInformationalVersionAttribute)attribs[0]).InformationalVersion;
                    }
                    else // for some reason the AssemblyInformationalVersion attribute could not be found, and we fall back to display the default product version
                    {
                        result.ServerVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(); //Version of executing assembly
                    }
                    // Operational status and update availability are fixed values here, not read
                    // from the server record.
                    result.UpdateAvailable = UpdateAvailability.uaNone;
                    result.ClientRestricted = aServer.ClientRestricted;
                    result.ClientSettingsRestricted = aServer.ClientSettingsRestricted;
                    result.DataBaseVersion = aServer.DataBaseVersion;
                    result.Longitude = aServer.Longitude;
                    result.Latitude = aServer.Latitude;
                    // Platform and OS version describe the machine running this process, not
                    // values stored in the database.
                    result.PlatformIdentifier = System.Environment.OSVersion.Platform;
                    result.OSVersion = System.Environment.OSVersion.Version.ToString();

                    result.CurrencySymbol = aServer.CurrencySymbol;
                    result.Urn = aServer.Urn;
                }
            }
            catch (DALException ex)
            {
                logger.Error("HomeServerConfiguration GetServerSettings", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration GetServerSettings", ex);
                throw ex;
            }

            return result;
        }

        public void AddFavoritesItem(string favoriteID, string itemID, ObjectType itemType)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration AddFavoritesItem");
            }

            // The early return needs both IDs to be empty; if only one is empty the call proceeds
            // to the data layer.
            if (string.IsNullOrEmpty(favoriteID) && string.IsNullOrEmpty(itemID))
                return;
            try
            {
                // The string favorite ID is parsed here, in contrast to AddToFavorite further
                // down, which takes it already as an int.
                DALAccessor.Instance.DataLayer.AddToFavorite(int.Parse(favoriteID), itemID, itemType);

            }
            catch (DALException ex)
            {
                logger.Error("HomeServerConfiguration AddFavoritesItem", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration AddFavoritesItem", ex);
                throw ex;
            }
        }

        public void RemoveFavoriteItems(string favoriteID, string itemID, ObjectType itemType)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("IConfiguration RemoveFavoriteItems");
            }

            // Same guard as AddFavoritesItem: it returns only when both IDs are empty.
            if (string.IsNullOrEmpty(favoriteID) && string.IsNullOrEmpty(itemID))
                return;
            try
            {
                DALAccessor.Instance.DataLayer.RemoveFromFavorite(int.Parse(favoriteID), itemID, itemType);

            }
            catch (DALException ex)
            {
                logger.Error("HomeServerConfiguration RemoveFavoriteItems", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration RemoveFavoriteItems", ex);
                throw ex;
            }
        }

        public void SetClientRestrictions(string password, bool clientRestricted, bool clientSettingsRestricted)
        {
            // No try/catch here, so data layer exceptions reach the caller without being logged.
            DALAccessor.Instance.DataLayer.SetExDServerClientPassword(password, clientRestricted, clientSettingsRestricted);
        }

        public bool IsCodeValid(string password, int profileID)
        {
            // GetProfiles takes a list of IDs, so the single profile ID is wrapped in a
            // one-element list and the first result is used.
            List<int> colProfilesIDs = new List<int>() { profileID };
            ProfileBOV9 aProfile = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.psmIDs, colProfilesIDs, ProfileExtensionTypes.petNone, false, false)[0];
            // A null password is always rejected, even if the stored profile password is null;
            // otherwise the match is an exact, case-sensitive comparison.
            return (password != null && password == aProfile.Password);
        }

        public ProfileData CreateProfile(string name)
        {
            ProfileData result = new ProfileData();
            // A blank name returns a ProfileData whose Profile was never set, rather than
            // throwing.
            if (string.IsNullOrEmpty(name))
                return result;
            try
            {
                result.Profile = DALAccessor.Instance.DataLayer.AddProfile(name);
            }
            catch (Exception ex)
            {
                logger.Error("CreateProfil error", ex);
                throw ex;
            }
            return result;
        }

        public void SetProfile(int ID, string name, string description,
                         string password,
                         bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup,
                         OrderModeV2 orderMode, int defaultGroupID, int favoriteID,
                         string temperatureID, string weatherStationID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode,
                         bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem,
                         bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem,
                         bool displayEnergyMenuItem, string language, string backgroundID, bool isDefaultProfile,
                         bool allowSequenceEdition, GraphicalThemes theme, long version, System.Collections.Generic.List<ProfileExtensionBO> extensions, bool amPmMode)
        {
            // Zero or negative IDs are ignored without error.
            if (ID <= 0)
                return;

            try
            {
                // The constructor is positional and its order differs from this method's
                // signature: amPmMode is passed right after allowSequenceEdition, before theme,
                // version and extensions, so reordering either list must keep the two aligned.
                ProfileBOV9 profile = new ProfileBOV9(ID, name, description, password, protectClient, protectClientExit, protectSettings, protectDefaultGroup,
                orderMode, defaultGroupID, favoriteID, temperatureID, weatherStationID, confirmations, favoritesButtonsMode, displayOverviewMenuItem,
                displayGroupsMenuItem, displaySequencesMenuItem, displayCamerasMenuItem, displaySettingsMenuItem, displaySecurityMenuItem, displayEnergyMenuItem,
                language, backgroundID, isDefaultProfile, allowSequenceEdition, amPmMode, theme, version, extensions);
                DALAccessor.Instance.DataLayer.SetProfile(profile);
            }
            catch (Exception ex)
            {
                logger.Error("SetProfile Error", ex);
                throw ex;
            }
        }
        #endregion IConfiguration

        #region ISerializedConfiguration
        public event Action<ConfigurationVersions> ConfigurationVersionsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ConfigurationVersionsChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ConfigurationVersionsChange -= value; }
        }

        public HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest)
        {
            // Served by the serialized configuration manager; this class adds no caching or
            // checks.
            return m_SerializedConfigurationManager.GetHouseConfiguration(houseConfigRequest);
        }

        public ConfigurationVersions GetConfigurationVersions()
        {
            return m_SerializedConfigurationManager.GetConfigurationVersions();
        }

        private void OnConfigurationVersionsChanged(ConfigurationVersions versions)
        {
            // Configuration-version subscribers are notified first, then the server-content
            // handler is told of a modification to group "0".
            if (ConfigurationVersionsChange != null)
            {
                ConfigurationVersionsChange(versions);
            }

            // Copying the delegate to a local means a handler removed on another thread between
            // the null test and the call cannot cause a NullReferenceException.
            ServerContentChangeEventHandler handler = m_ServerContentChange;
            if (handler != null) handler(new ServerContentChangeData() { ChangeAction = ChangeActionEvent.caeModification, ChangeObjectType = ObjectType.otGroup, ChangeValue = "0" });
        }
        #endregion

        #region Favorites
        public FavoriteData AddFavorite(string friendlyName)
        {
            FavoriteData result = new FavoriteData();
            try
            {
                // The favorites methods below log through loggerContainer rather than logger, and
                // they pass their arguments to the data layer without any validation.
                result.Favorite = DALAccessor.Instance.DataLayer.CreateFavorite(friendlyName); 
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice AddFavorite", ex);
                throw ex;
            }
            return result;
        }

        public void AddToFavorite(int favoriteID, string itemID, ObjectType itemType)
        {
            try
            {
                // Unlike AddFavoritesItem, there is no blank-ID guard and no parsing; the values
                // go straight to the data layer.
                DALAccessor.Instance.DataLayer.AddToFavorite(favoriteID, itemID, itemType);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice AddToFavorite", ex);
                throw ex;
            }
        }

        public void ClearFavorite(int favoriteID)
        {
            try
            {
                // Empties the favorite's items by ID; whether the favorite itself remains depends
                // on the data layer.
                DALAccessor.Instance.DataLayer.ClearFavorite(favoriteID);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice ClearFavorite", ex);
                throw ex;
            }
        }

        public FavoriteData DuplicateFavorite(int favoriteID, string name)
        {
            FavoriteData result = new FavoriteData();
            try
            {
                // The new name and the copy are handled entirely by the data layer; the result
                // wraps what it returns.
                result.Favorite = DALAccessor.Instance.DataLayer.DuplicateFavorite(favoriteID, name);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice DuplicateFavorite", ex);
                throw ex;
            }
            return result;
        }

        public FavoriteData GetFavorite(int favoriteID)
        {
            FavoriteData result = new FavoriteData();
            try
            {
                // Whatever the lookup returns, including null, is placed in the result unchanged.
                result.Favorite = DALAccessor.Instance.DataLayer.GetFavoritesByID(favoriteID);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice GetFavorite", ex);
                throw ex;
            }
            return result;
        }

        public FavoritesData GetConfigFavorites()
        {
            FavoritesData result = new FavoritesData();
            try
            {
                // Returns every favorite in one call.
                result.Favorites = DALAccessor.Instance.DataLayer.GetAllFavorites();
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice GetFavorites", ex);
                throw ex;
            }
            return result;
        }

        public void RemoveFavorite(int favoriteID)
        {
            try
            {
                // Removes the favorite by ID; failures are logged and rethrown like the other
                // favorite operations.
                DALAccessor.Instance.DataLayer.RemoveFavorite(favoriteID);
            }
            catch (Exception ex)
            {
                loggerContainer.Error("HomeServerConfigurationDevice RemoveFavorite", ex);
                throw ex;
            }
        }
        #endregion Favorites
    }
}
