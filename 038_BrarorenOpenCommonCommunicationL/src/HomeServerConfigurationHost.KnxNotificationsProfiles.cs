/*
 * Exposes the KNX controller, notification (mail and contacts) and profile operations of the
 * socket configuration host by forwarding each call to the home server held by m_DeviceEngine,
 * cast to the matching configuration-service interface. Every method builds its reply contract
 * first, fills it from the service call and sets an Ok error on success. Any exception is logged
 * and turned into the contract's error by ExceptionConverter, so the socket caller always receives
 * a contract instead of an exception. Most mail and contact methods hold a lock on m_DeviceEngine
 * around the service call. Profile methods convert the service's profile objects into ProfileBO or
 * ProfileBOV2 for the older contracts, and SetProfile wraps an incoming ProfileBO into ProfileBOV9
 * before handing it on.
 */
#region Directives

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.Portal.PortalConnection;
using log4net;
using System;
using System.Collections.Generic;
using System.Xml;

#endregion //Directives

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IContainerServiceContractV2, IContainerServiceContract, IETSInstallationServiceContract, IMeasuringServiceContractV3, IMeasuringServiceContractV2, IMeasuringServiceContract, IEasyServiceContract, IDatabaseServiceContractV2, IDatabaseServiceContract, IDisposable, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5, IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2, ISettingsServiceContract, ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract, IVideoCamerasServiceContractV4, IVideoCamerasServiceContractV3, IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {
        #region IKnxDevicesServiceContract Membres

        /// <summary>
        /// Resets the KNX controller
        /// </summary>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract ResetKnxController()
        {
            // Only a placeholder: the true branch, the false branch and the catch each replace it
            // before the return.
            var error = new ErrorDataContract();
            try
            {
                // The 'as' cast gives null when the home server does not implement the KNX
                // configuration service; the call then throws NullReferenceException, which the
                // catch below turns into an error contract.
                var result = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IKnxDevicesConfigurationService).ResetKnxModule();
                // A false result from ResetKnxModule is not an exception, so it is reported here
                // as UncleanSystemState with an empty message rather than going through the catch.
                if (result)
                {
                    error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
                else
                {
                    error = new ErrorDataContract(ErrorCode.UncleanSystemState, String.Empty);
                }
            }
            catch (Exception ex)
            {
                logger.Error("IKnxDevicesServiceContract.ResetKnxController()", ex);
                // Converting the exception instead of rethrowing keeps the socket reply a
                // well-formed ErrorDataContract whatever failed in the device layer.
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Reads the reset status from the KNX configuration service and returns it with an Ok
        /// error; on failure Status is forced to ResetStatus.Error, so a client that inspects only
        /// Status still sees the failure.
        /// </summary>
        public ResetStatusDataContract GetResetStatus()
        {
            var dataContract = new ResetStatusDataContract();
            try
            {
                // Same 'as' cast as the reset call: a home server without the KNX service makes
                // this throw, and the catch handles it.
                dataContract.Status = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IKnxDevicesConfigurationService).GetResetStatus();
                dataContract.Error = new ErrorDataContract(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                logger.Error("IKnxDevicesServiceContract.GetResetStatus()", ex);
                // Set explicitly because otherwise Status would keep whatever value the new
                // contract was constructed with.
                dataContract.Status = ResetStatus.Error;
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }

        /// <summary>
        /// Restarts the KNX controller
        /// </summary>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract RestartKnxController()
        {
            // Placeholder only; the success path and the catch both overwrite it.
            var error = new ErrorDataContract();
            try
            {
                (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IKnxDevicesConfigurationService).RestartKnxController();
                // RestartKnxController returns nothing, so Ok here means only that the call came
                // back without throwing.
                error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                logger.Error("IKnxDevicesServiceContract.ResetKnxController()", ex);
                // The exception detail travels back to the caller through the converted contract
                // rather than being lost in the log.
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Gets the clock configuration.
        /// </summary>
        /// <returns>KnxClockConfigurationDataContract</returns>
        public KnxClockConfigurationDataContract GetClockConfiguration()
        {
            var dataContract = new KnxClockConfigurationDataContract();
            try
            {
                // The configuration object from the service is stored in the contract as returned,
                // with no conversion; on an exception ClockConfiguration keeps whatever the new
                // contract held.
                dataContract.ClockConfiguration = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IKnxDevicesConfigurationService).GetClockConfiguration();
                dataContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                logger.Error("IKnxDevicesServiceContract.GetClockConfiguration()", ex);
                // Error is the only field changed on failure, so callers should check it before
                // trusting ClockConfiguration.
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }

        /// <summary>
        /// Sets the clock configuration.
        /// </summary>
        /// <param name="clockConfig">The clock config.</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract SetClockConfiguration(KnxClockConfigurationBO clockConfig)
        {
            var error = new ErrorDataContract();
            try
            {
                (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IKnxDevicesConfigurationService).SetClockConfiguration(clockConfig);
                error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                logger.Error("IKnxDevicesServiceContract.SetClockConfiguration()", ex);
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        #endregion

        #region INotificationServiceContract Membres

        /// <summary>
        /// Gets the mail configuration.
        /// </summary>
        /// <returns>MailConfigurationDataContract</returns>
        public MailConfigurationDataContract GetMailConfiguration()
        {
            // Created before the try so the same object is returned on both the success and the
            // failure path.
            MailConfigurationDataContract mailConfigDataContract = new MailConfigurationDataContract();
            try
            {
                XmlDocument mailXmlConfig;
                // Locking m_DeviceEngine serializes this read with the other notification calls in
                // this file that lock the same object.
                lock (m_DeviceEngine)
                {
                    // first get the config
                    mailXmlConfig = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).GetMailConfiguration();

                    // A null configuration leaves MailConfig unset but still reports Ok below, so
                    // a caller must test MailConfig itself to tell an empty result from a
                    // configured one.
                    if (mailXmlConfig != null)
                    {
                        mailConfigDataContract.MailConfig = mailXmlConfig;
                    }

                    mailConfigDataContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
            }
            catch (Exception ex)
            {
                // Only a timestamp and the message text are logged, not the exception object, so
                // this log entry carries no stack trace.
                logger.Error(DateTime.Now + " Mail Not Configurated " + ex.Message);
                mailConfigDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return mailConfigDataContract;
        }

        /// <summary>
        /// Sets the mail configuration.
        /// </summary>
        /// <param name="mailConfig">The mail config.</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract SetMailConfiguration(XmlDocument mailConfig)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // The XML document is handed to the service as is, under the same lock used by the
                // mail and contact reads.
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).SetMailConfiguration(mailConfig);
                }
                // The Ok contract is built after the lock is released, since it touches no shared
                // state.
                error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                // As in the read path, only the message is logged; the full exception is reflected
                // only through the converted contract.
                logger.Error(DateTime.Now + " NotificationData SetMailConfiguration " + ex.Message);
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Gets the contacts.
        /// </summary>
        /// <returns>ContactInfosDataContract</returns>
        public ContactInfosDataContract GetContactInfos()
        {
            ContactInfosDataContract contactsDataContract = new ContactInfosDataContract();
            try
            {
                // Taken for the whole read so the contact list is fetched while no other locked
                // notification call runs.
                lock (m_DeviceEngine)
                {
                    //Then get the contacts
                    contactsDataContract.ContacInfos = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).GetContactInfos();
                    // Reached only if the service call did not throw; the list from the service is
                    // stored directly, without conversion.
                    contactsDataContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " NotificationData Manager " + ex.Message);
                contactsDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contactsDataContract;
        }

        /// <summary>
        /// Gets the contact info.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>ContactInfoDataContract</returns>
        public ContactInfoDataContract GetContactInfo(int id)
        {
            ContactInfoDataContract contactInfoContract = new ContactInfoDataContract();
            try
            {
                // Same lock as the other contact methods, held while the single contact is
                // fetched.
                lock (m_DeviceEngine)
                {
                    //Then get the contact
                    contactInfoContract.ContacInfo = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).GetContactInfo(id);
                    contactInfoContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " NotificationData Manager " + ex.Message);
                contactInfoContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contactInfoContract;
        }

        /// <summary>
        /// Adds the contact info.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <param name="firstName">The firstname.</param>
        /// <param name="lastName">The lastname.</param>
        /// <param name="alias">The alias.</param>
        /// <param name="eMail">The email.</param>
        /// <param name="cellPhone">The cellPhone.</param>
        /// <param name="officeCellPhone">The officeCellPhone.</param>
        /// <param name="im">The im.</param>
        /// <param name="url">The url.</param>
        /// <param name="address">The address.</param>
        /// <returns>ContactDataContract</returns>
        public ContactInfoDataContract AddContactInfo(string icon, string firstName, string lastName, string alias, string eMail, string cellPhone,
                                                                  string officeCellPhone, string im, string url, string address)
        {
            ContactInfoDataContract contactInfoContract = new ContactInfoDataContract();
            // This initial object is discarded: the service's return value replaces it inside the
            // lock.
            ContactInfoBO contactInfo = new ContactInfoBO();
            try
            {
                lock (m_DeviceEngine)
                {
                    //First, we add the contact
                    contactInfo = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).AddContactInfo(icon, firstName, lastName, alias, eMail, cellPhone, officeCellPhone, im, url, address);
                    // When the service returns null no exception is raised, so the contract goes
                    // back without ContacInfo and with its default-constructed Error rather than
                    // the Ok set below.
                    if (contactInfo != null)
                    {
                        //Then the result
                        contactInfoContract.ContacInfo = contactInfo;
                        contactInfoContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " NotificationData Manager " + ex.Message);
                contactInfoContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contactInfoContract;
        }

        /// <summary>
        /// Sets the contact info.
        /// </summary>
        /// <param name="contactInfo">The contact.</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract SetContactInfo(ContactInfoBO contactInfo)
        {
            ErrorDataContract result = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).SetContactInfo(contactInfo);
                    // Built inside the lock, and only after the service call returned without
                    // throwing.
                    result = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " NotificationData Manager " + ex.Message);
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Removes the contact info.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract RemoveContactInfo(int id)
        {
            ErrorDataContract result = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).RemoveContactInfo(id);                    
                }
                result = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " NotificationData Manager " + ex.Message);
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Removes the contacts.
        /// </summary>
        /// <param name="contactsID">The contacts ID.</param>
        /// <returns>IntegerDataContract</returns>
        public IntegerDataContract RemoveContacts(List<int> contactsID)
        {
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                // The service's integer result is returned unchanged; unlike the single-contact
                // methods, this call runs without taking the m_DeviceEngine lock.
                integerDataContract.integer = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.INotificationConfigurationService).RemoveContacts(contactsID);
                integerDataContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                // Unlike the other notification methods, this one logs the exception object
                // itself, so the stack trace is kept.
                logger.Error("NotificationData.RemoveContacts()", ex);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return integerDataContract;
        }

        #endregion

        #region IProfileServiceContract Membres

        /// <summary>
        /// A user or a guest profile
        /// </summary>
        /// <returns>List of profiles with the favorites corresponding 
        /// List of devices corresponding</returns>
        public ProfilesDataContract GetProfiles()
        {
            ProfilesDataContract datacontract = new ProfilesDataContract();
            try
            {
                // The service returns a wrapper whose Profiles list may be missing; both the
                // wrapper and the list are checked below.
                var data = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).GetProfiles();
                // A null wrapper or null list gives an empty list with Ok, so on success Profiles
                // is never null for the caller.
                if (data != null && data.Profiles != null)
                {
                    // ConvertAll builds a new list by passing each service profile to the
                    // ProfileBO constructor; for example three profiles from the service become
                    // three ProfileBO entries in the same order.
                    datacontract.Profiles = data.Profiles.ConvertAll((profile) => { return new ProfileBO(profile); });
                    datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
                else
                {
                    datacontract.Profiles = new List<ProfileBO>();
                    datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
            }
            catch (Exception ex)
            {
                datacontract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfiles", ex);
            }
            return datacontract;
        }

        /// <summary>
        /// A user or a guest profile
        /// </summary>
        /// <param name="id">The id profile.</param>
        /// <returns>Profile with  the favorite corresponding
        /// The device corresponding</returns> 
        public ProfileDataContract GetProfileByID(int id)
        {
            ProfileDataContract datacontract = new ProfileDataContract();
            // Ids of zero or below skip the service entirely: for id 0 the contract is returned
            // with no Profile and its default-constructed Error.
            if (id > 0)
            {
                try
                {
                    var data = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).GetProfileByID(id);
                    // A null result from the service is not treated as an exception, so Profile
                    // stays unset and Error keeps its default value.
                    if (data != null)
                    {
                        // Only the inner Profile of the service result is converted into the older
                        // ProfileBO shape.
                        datacontract.Profile = new ProfileBO(data.Profile);
                        datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                    }
                }
                catch (Exception ex)
                {
                    datacontract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager GetProfileByID", ex);
                }
            }
            return datacontract;
        }

        /// <summary>
        /// A user or a guest profile
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract SetProfile(ProfileBO profile)
        {
            ErrorDataContract datacontract = new ErrorDataContract();
            // A null profile returns the default-constructed error contract without calling the
            // service.
            if (profile != null)
            {
                try
                {
                    (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).SetProfile(new ProfileBOV9(profile));
                    datacontract = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
                catch (Exception ex)
                {
                    datacontract = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager SetProfile", ex);
                }
            }
            return datacontract;
        }

        /// <summary>
        /// Removes the profile.
        /// </summary>
        /// <param name="profileID">The profile ID.</param>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract RemoveProfile(int profileID, int favoriteID)
        {
            ErrorDataContract datacontract = new ErrorDataContract();
            try
            {
                (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).RemoveProfile(profileID, favoriteID);
                datacontract = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                datacontract = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager RemoveProfile", ex);
            }
            return datacontract;
        }

        /// <summary>
        /// Removes the profiles.
        /// </summary>
        /// <param name="profilesID">The IDs list of the profiles to remove.</param>
        /// <param name="favoritesID">The IDs list of the favorites to remove.</param>
        /// <returns>IntegerDataContract</returns>
        public IntegerDataContract RemoveProfiles(List<int> profilesID, List<int> favoritesID)
        {
            IntegerDataContract datacontract = new IntegerDataContract();
            try
            {
                // Both lists are passed as given, without any check here on their lengths or
                // pairing, and the service's integer result is returned unchanged.
                datacontract.integer = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).RemoveProfiles(profilesID, favoritesID);
                datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                datacontract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager RemoveProfiles", ex);
            }
            return datacontract;
        }

        /// <summary>
        /// A user or a guest profile
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// A profile without favorites and devices, and a guest profile
        /// </returns>
        public ProfileDataContract AddProfile(string name)
        {
            ProfileDataContract datacontract = new ProfileDataContract();
            try
            {
                // If AddProfile returns null, reading .Profile throws NullReferenceException,
                // which the catch reports as an error contract instead of an empty profile.
                datacontract.Profile = new ProfileBO((m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).AddProfile(name).Profile);
                datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                datacontract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager AddProfile", ex);
            }
            return datacontract;
        }

        public ErrorDataContract SetPriorities(int profileID, Dictionary<ItemPriority, List<string>> prioritiesToAdd, List<string> prioritiesToRemove)
        {
            return new ErrorDataContract();
        }

        public PrioritiesDataContract GetPriorities(int profileID)
        {
            PrioritiesDataContract dataContract = new PrioritiesDataContract();
            dataContract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            return dataContract;
        }

        /// <summary>
        /// A user or a guest profile
        /// </summary>
        /// <returns></returns>
        public ProfilesDataContractV2 GetProfilesV2()
        {
            // Same service call and null handling as GetProfiles, but each profile is converted
            // into ProfileBOV2 for the V2 contract.
            ProfilesDataContractV2 datacontract = new ProfilesDataContractV2();
            try
            {
                var data = (m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).GetProfiles();
                // A null wrapper or list again yields an empty list with Ok rather than an error.
                if (data != null && data.Profiles != null)
                {
                    // Each service profile goes through the ProfileBOV2 constructor, keeping the
                    // order of the service list.
                    datacontract.Profiles = data.Profiles.ConvertAll((profile) => { return new ProfileBOV2(profile); });
                    datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
                else
                {
                    datacontract.Profiles = new List<ProfileBOV2>();
                    datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
                }
            }
            catch (Exception ex)
            {
                datacontract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesV2", ex);
            }
            return datacontract;
        }

        /// <summary>
        /// A user or a guest profile
        /// </summary>
        /// <param name="name">The profile name.</param>
        /// <returns>A profile without favorites and devices, and a guest profile</returns> 
        public ProfileDataContractV2 AddProfileV2(string name)
        {
            ProfileDataContractV2 datacontract = new ProfileDataContractV2();
            try
            {
                // Same flow as AddProfile, converted to ProfileBOV2; a null result from the
                // service ends in the catch through the .Profile access.
                datacontract.Profile = new ProfileBOV2((m_DeviceEngine.HomeServer as Server.Devices.AbstractDevices.AServicesInterfaces.IProfileConfigurationService).AddProfile(name).Profile);
                datacontract.Error = new ErrorDataContract(ErrorCode.Ok, string.Format("{0}", "OK"));
            }
            catch (Exception ex)
            {
                // The converted error replaces only Error; Profile stays unset when the add fails.
                datacontract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager AddProfileV2", ex);
            }
            return datacontract;
        }

        #endregion
    }
}
