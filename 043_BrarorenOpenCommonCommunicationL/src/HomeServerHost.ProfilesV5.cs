/*
 * Exposes the device's profile operations to socket clients as V5 data contracts, along with a
 * device property query and event subscription forwarding. Each profile method locks m_device
 * around its device call, converts the returned business data into contract objects, and reports
 * the outcome through an Error field instead of throwing. An empty ErrorDataContract means
 * success, and any exception is turned into an error contract by ErrorContractFactory.
 * GetAllProperties is the exception: it has no catch, so failures reach the caller. The two event
 * methods pass straight through to the base host.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;

using HomeserverProperties = Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DevicesPropertiesResult;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    public partial class HomeServerHost : ASocketHost, IMonitoringServiceContractV7, IMonitoringServiceContractV6,
                                             IMonitoringServiceContractV5, IMonitoringServiceContractV4,
                                             IMonitoringServiceContractV3, IMonitoringServiceContractV2,
                                             IMonitoringServiceContract, IConfigurationServiceContractV6,
                                             IConfigurationServiceContractV5, IConfigurationServiceContractV4,
                                             IConfigurationServiceContractV3, IConfigurationServiceContractV2,
                                             IConfigurationServiceContract, ISchedulingServiceContractV2,
                                             ISchedulingServiceContract, IHistoryServiceContractV2,
                                             IExtendedHistoryServiceContract, IHistoryServiceContract,
                                             IMeasuringServiceContractV2, IMeasuringServiceContract,
                                             IEventedDeviceServiceContract, IDeviceServiceContractV3,
                                             IDeviceServiceContractV2, IDeviceServiceContract,
                                             ISecurityDeviceServiceContract
    {
        #region Fields

        /// <summary>
        /// logger
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Common.Socket");

        #endregion

        #region IDeviceServiceContract methods
        /// <summary>
        /// To Wcf Method
        /// </summary>
        /// <returns></returns>
        public ProfileListDataContractV5 GetAllProfilesV5()
        {
            // The response is created before the try so that one is still returned, carrying the
            // error, when the device call throws.
            ProfileListDataContractV5 response = new ProfileListDataContractV5();

            List<ProfileData> profiles = new List<ProfileData>();

            try
            {
                // Items starts as an empty list, so a failure during the device call still returns
                // an empty list next to the error rather than null Items.
                response.Items = new List<ProfileDataContractV5>() ;
                // Only the device read runs under the lock; the conversion below works on the
                // returned list after the lock is released.
                lock (m_device)
                {
                    profiles = m_device.GetAllProfiles();
                }

                // ConvertAll builds one V5 contract from each entry's Profile and keeps the
                // device's order, so three profiles yield three items in the same sequence.
                response.Items = profiles.ConvertAll<ProfileDataContractV5>(p => new ProfileDataContractV5(p.Profile));


                // Success is marked only after the conversion has completed, so a conversion
                // exception goes to the catch instead.
                response.Error = new ErrorDataContract() ;
            }
            catch (System.Exception ex)
            {
                // Items keeps whatever it held when the exception occurred, which is the empty
                // list if the device call failed.
                response.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return response;
        }

        /// <summary>
        /// To Wcf Method
        /// </summary>
        /// <returns></returns>
        public ProfileDataContractV5 GetDefaultProfileV5()
        {
            ProfileDataContractV5 response = new ProfileDataContractV5() ;

            ProfileData profile = new ProfileData() ;

            try
            {
                lock (m_device)
                {
                    // The device result is stored in a fresh ProfileData wrapper; no null check
                    // follows, unlike GetProfileByIDV5.
                    profile.Profile = m_device.GetDefaultProfile();
                }

                // This replaces the default response, so on an exception before this point the
                // caller gets the empty contract from the top with only Error set.
                response = new ProfileDataContractV5(profile.Profile) ;
                response.Error = new ErrorDataContract() ;
                
            }
            catch (System.Exception ex)
            {
                response.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return response ;
        }

        /// <summary>
        /// To Wcf Method
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ProfileDataContractV5 GetProfileByIDV5(int id)
        {
            ProfileDataContractV5 response = new ProfileDataContractV5();

            ProfileData profile = new ProfileData() ;

            try
            {
                lock (m_device)
                {
                profile = m_device.GetProfileByID(id);
                }
                // A null result and a result whose Profile is null are both reported as not found.
                if(null != profile && null != profile.Profile)
                {
                response = new ProfileDataContractV5(profile.Profile);
                response.Error = new ErrorDataContract() ;
                }else
                {
                // In the not-found case the response stays the default-constructed contract and
                // carries only the ObjectNotFound code.
                response.Error = new ErrorDataContract(ErrorCode.ObjectNotFound); 
                }
            }
            catch (System.Exception ex)
            {
                response.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return response;
        }

        /// <summary>
        /// To Wcf Method
        /// </summary>
        /// <param name="profilesId">profilesId</param>
        /// <param name="types">types extensions</param>
        /// <param name="sort">sort extensions by name</param>
        /// <returns>profiles</returns>
        public ProfileListDataContractV5 GetProfilesWithExtensionsV5(List<int> profilesId, ProfileExtensionTypes types, bool sort)
        {
            ProfileListDataContractV5 response = new ProfileListDataContractV5();

            try
            {
                lock (m_device)
                {
                    // When profilesId is null nothing is queried, and the response is returned
                    // with Items and Error left as the constructor set them.
                    if (null != profilesId)
                    {
                        // The fourth argument is always passed as false here, whatever the
                        // caller's options.
                        var data = m_device.GetProfilesWithExtensions(profilesId, types, sort, false);
                        if (null != data && null != data.Profiles)
                        {
                            // Unlike GetAllProfilesV5, the conversion runs inside the lock. Error
                            // is set only when both the data and its Profiles list are non-null.
                            response.Items = data.Profiles.ConvertAll<ProfileDataContractV5>(p => new ProfileDataContractV5(p));
                            response.Error = new ErrorDataContract();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                response.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return response;
        }

        /// <summary>
        /// To Wcf Method
        /// </summary>
        /// <param name="profile">datacontract profile</param>
        /// <returns>result</returns>
        public ErrorDataContract SetProfileV5(ProfileDataContractV5 profile)
        {
            // Starts as the success value and is returned unchanged when SetProfile completes
            // without throwing.
            ErrorDataContract outcome = new ErrorDataContract();

            try
            {
                lock (m_device)
                {
                    List<Common.BusinessLayer.BusinessObjects.ProfileExtensionBO> extensions;
                    
                    // A null profile argument throws here and comes back through the catch as an
                    // error contract.
                    if (null != profile.Extensions)
                    {
                        // Each extension contract is copied field by field into a
                        // ProfileExtensionBO: ID, ProfileID, ExtensionType, Configuration and
                        // Version.
                        extensions = profile.Extensions.ConvertAll(e => 
                            new Common.BusinessLayer.BusinessObjects.ProfileExtensionBO(e.ID, e.ProfileID, e.ExtensionType, e.Configuration, e.Version));
                    }
                    else
                    {
                        // Null extensions become an empty list, so SetProfile always receives a
                        // list.
                        extensions = new List<Common.BusinessLayer.BusinessObjects.ProfileExtensionBO>();
                    }

                    // The arguments are positional. A null between TemperatureID and
                    // Confirmations, true after DisplaySecurityMenuItem, and false at the end are
                    // fixed values that do not come from the contract.
                    m_device.SetProfile(
                        profile.ID,
                        profile.Name,
                        profile.Description,
                        profile.Password,
                        profile.ProtectClient,
                        profile.ProtectClientExit,
                        profile.ProtectSettings,
                        profile.ProtectDefaultGroup,
                        profile.OrderMode,
                        profile.DefaultGroupID,
                        profile.FavoriteID,
                        profile.TemperatureID,
                        null,
                        profile.Confirmations,
                        profile.DisplayFavoritesButtonsMode,
                        profile.DisplayOverviewMenuItem,
                        profile.DisplayGroupsMenuItem,
                        profile.DisplaySequencesMenuItem,
                        profile.DisplayCamerasMenuItem,
                        profile.DisplaySettingsMenuItem,
                        profile.DisplaySecurityMenuItem,
                        true,
                        profile.Language,
                        profile.BackgroundID,
                        profile.IsDefaultProfile,
                        profile.AllowSequenceEdition,
                        profile.Theme,
                        profile.Version, 
                        extensions, 
                        false);
                }
            }
            catch (System.Exception ex)
            {
                outcome = ErrorDataContract.ErrorContractFactory(ex);
            }

            return outcome;
        }

        /// <summary>
        /// There is no try/catch here, so exceptions from the device or the converter propagate to
        /// the caller. The result is null when the device returns no properties.
        /// </summary>
        public DevicePropertiesResponseDataContract GetAllProperties()
        {
            DevicePropertiesResponseDataContract response = null;
            HomeserverProperties properties = null;

            lock(this.m_device)
            {
                properties = this.m_device.GetAllDevicesProperties();
            }

            if(null != properties)
            {
                // ObjectConverter maps the device's properties result into the response contract.
                response = ObjectConverter.ConvertToDevicePropertiesResponse(properties);
            }

            return response;
        }



        #endregion

         #region IEventedDeviceContract Methods

        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// IEventedDeviceServiceContract reference; it delegates to the base host's subscription
        /// handling.
        /// </summary>
        void IEventedDeviceServiceContract.SubscribeClientToEvent(EventKind e)
        {
            base.SubscribeClientToEvent(e);
        }

        /// <summary>
        /// Also explicit, and it delegates to the base host so that unsubscription goes through the
        /// same bookkeeping as subscription.
        /// </summary>
        void IEventedDeviceServiceContract.UnsubscribeClientToEvent(EventKind e)
        {
            base.UnsubscribeClientToEvent(e);
        }

        #endregion
    }
}
