/*
 * Exposes the host's profile operations as request/response calls that forward to the device
 * engine's HomeServer object, cast to a profile configuration or monitoring service interface.
 * Each method builds its response contract first, fills it from the service call, and catches any
 * exception raised in its try block. A caught exception is converted to an ErrorDataContract by
 * ExceptionConverter and logged, so it comes back as data instead of being thrown. The V2 to V5
 * variants use the same server calls and differ only in which profile business object the server's
 * profiles are converted to, or in which object is wrapped into a ProfileBOV9 before saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using AServicesInterfaces = Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost.ASocketHost, IContainerServiceContractV3, IETSInstallationServiceContract, IContainerServiceContractV2, IContainerServiceContract, IMeasuringServiceContractV3, IMeasuringServiceContractV2, IMeasuringServiceContract, IEasyServiceContract, IDatabaseServiceContractV2, IDatabaseServiceContract, System.IDisposable, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5, IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2, ISettingsServiceContract, ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract, IVideoCamerasServiceContractV4, IVideoCamerasServiceContractV3, IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {
        #region Profile

        /// <summary>
        /// Returns the profile with the given id as a ProfileBOV2. Only positive ids reach the
        /// server. For id 0 or -3 the contract comes back exactly as its constructor built it, with
        /// neither Profile nor Error assigned here.
        /// </summary>
        public ProfileDataContractV2 GetProfileByIDV2(Int32 id)
        {
            // Created before the id check so that every path, including rejected ids, returns a
            // non-null contract.
            ProfileDataContractV2 profileData = new ProfileDataContractV2();
            if (id > 0)
            {
                try
                {
                    // HomeServer is cast to IProfileConfigurationService on every call. If the
                    // object does not implement that interface, the InvalidCastException lands in
                    // the catch below and is returned as an error contract.
                    Server.Devices.AbstractDevices.ADataContract.ProfileData profileDataResult = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfileByID(id);
                    // A null result skips both assignments. For id 7 with no matching profile, the
                    // caller gets no Profile and the Error left by the constructor rather than
                    // Successful.
                    if (profileDataResult != null)
                    {
                        // Profile is assigned only after both the server call and the V2
                        // conversion succeed. An exception in either leaves Profile unset and
                        // fills only Error.
                        profileData.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV2(profileDataResult.Profile);
                        profileData.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                    }
                }
                catch (System.Exception exception)
                {
                    // ExceptionConverter decides the error code and message the client sees. The
                    // full exception goes to the log under this method's name.
                    profileData.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager GetProfileByIDV2", exception);
                }
            }
            return profileData;

        }

        /// <summary>
        /// Saves a V2 profile by wrapping it in a new ProfileBOV9 before handing it to SetProfile.
        /// A null profile makes no server call and returns the default-constructed
        /// ErrorDataContract, not a Successful one.
        /// </summary>
        public ErrorDataContract SetProfileV2(ProfileBOV2 profile)
        {
            ErrorDataContract error = new ErrorDataContract();

            if (profile != null)
            {
                try
                {
                    ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).SetProfile(new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profile));
                    // Successful is set only after SetProfile returns without throwing. A throw
                    // replaces it in the catch with the converted error.
                    error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                catch (System.Exception exception)
                {
                    error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager SetProfileV2", exception);
                }
            }
            return error;

        }

        /// <summary>
        /// Gets the profile sorting order.
        /// </summary>
        /// <param name="profileID">The profile ID.</param>
        public ProfileSortingOrderStreamDataContract GetProfileSortingOrder(Int32 profileID)
        {
            // Fetches the stored sorting order for one profile as a stream, through the monitoring
            // interface instead of the profile configuration interface used by the other methods.
            ProfileSortingOrderStreamDataContract profileSortingOrder = new ProfileSortingOrderStreamDataContract();
            try
            {
                // profileID is passed through without the positive-id check the GetProfileByID
                // methods apply, so zero or negative ids are left to the server. The returned
                // Stream is put into the contract as is and is neither read nor disposed here.
                profileSortingOrder.Stream = ((IMonitoringService)this.m_DeviceEngine.HomeServer).GetProfileSortingOrder(profileID);
                // Success carries only the error code, without the "OK" message the other success
                // paths set.
                profileSortingOrder.Error = new ErrorDataContract(ErrorCode.Successful);
            }
            catch (System.Exception exception)
            {
                profileSortingOrder.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager GetProfileSortingOrderV2", exception);
            }
            return profileSortingOrder;

        }

        /// <summary>
        /// Sets the profile sorting order.
        /// </summary>
        /// <param name="profileID">The profile ID.</param>
        /// <param name="sortingOrderFile">The sorting order file.</param>
        public ErrorDataContract SetProfileSortingOrder(Int32 profileID, Stream sortingOrderFile)
        {
            // Error starts as Successful, so the method reports success whenever
            // SetProfileSortingOrder returns normally. Only an exception replaces it.
            ErrorDataContract error = new ErrorDataContract(ErrorCode.Successful);
            // The caller's stream goes to the server unchanged. It is neither checked for null nor
            // disposed here, so its lifetime stays with the caller and the server call.
            try
            {
                ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).SetProfileSortingOrder(profileID, sortingOrderFile);

            }
            catch (System.Exception exception)
            {
                error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager SetProfileSortingOrder", exception);
            }

            return error;
        }

        #region ProfileManager 3.0

        /// <summary>
        /// Returns all profiles converted to ProfileBOV3. A null ProfilesData or a null Profiles
        /// list counts as no profiles, so the client gets the same shape, an empty list and
        /// Successful, whether or not the server returned anything.
        /// </summary>
        public ProfilesDataContractV3 GetProfilesV3()
        {
            ProfilesDataContractV3 profileContract = new ProfilesDataContractV3();
            try
            {
                Server.Devices.AbstractDevices.ADataContract.ProfilesData profiles = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfiles();
                if (profiles != null && profiles.Profiles != null)
                {
                    // ConvertAll builds a new list with one ProfileBOV3 per server ProfileBOV9, in
                    // the same order. With 4 server profiles the client receives 4 converted ones,
                    // and the server's list itself is not replaced.
                    profileContract.Profiles = profiles.Profiles.ConvertAll<Common.BusinessLayer.BusinessObjects.ProfileBOV3>(delegate(Common.BusinessLayer.BusinessObjects.ProfileBOV9 profile)
                    {
                        return new Common.BusinessLayer.BusinessObjects.ProfileBOV3(profile);
                    });
                    profileContract.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                else
                {
                    // A fresh empty list means clients never see a null Profiles on a successful
                    // response.
                    profileContract.Profiles = new List<Common.BusinessLayer.BusinessObjects.ProfileBOV3>();
                    profileContract.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
            }
            catch (System.Exception exception)
            {
                // On an exception Profiles is never assigned, so the client gets only the
                // converted Error.
                profileContract.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error("Profile Manager GetProfilesV3", exception);
            }
            return profileContract;
        }

        /// <summary>
        /// Creates a profile with the given name and returns it as a ProfileBOV3. The name is
        /// passed through unchecked, so null or empty names are handled, or rejected, by
        /// AddProfile.
        /// </summary>
        public ProfileDataContractV3 AddProfileV3(String name)
        {
            ProfileDataContractV3 profile = new ProfileDataContractV3();
            try
            {
                // The AddProfile result is dereferenced directly. A null return from it surfaces
                // as a NullReferenceException, which the catch below turns into an error contract
                // like any server failure.
                profile.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV3(((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).AddProfile(name).Profile);
                profile.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
            }
            catch (System.Exception exception)
            {
                profile.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager AddProfileV3", exception);
            }
            return profile;

        }

        /// <summary>
        /// Same flow as GetProfileByIDV2 but producing a ProfileBOV3. Ids below 1 and null server
        /// results both return the contract without setting Profile or Error.
        /// </summary>
        public ProfileDataContractV3 GetProfileByIDV3(Int32 id)
        {
            ProfileDataContractV3 profileData = new ProfileDataContractV3();
            if (id > 0)
            {
                try
                {
                    Server.Devices.AbstractDevices.ADataContract.ProfileData profileDataResult = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfileByID(id);
                    if (profileDataResult != null)
                    {
                        // The V3 object is built from the same server-side profile the V2 method
                        // uses, so all versions read one stored profile.
                        profileData.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV3(profileDataResult.Profile);
                        profileData.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                    }
                }
                catch (System.Exception exception)
                {
                    profileData.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager GetProfileByIDV3", exception);
                }
            }
            return profileData;

        }

        /// <summary>
        /// Same as SetProfileV2 for a ProfileBOV3. The profile is wrapped in a ProfileBOV9 before
        /// saving, and a null argument returns the default ErrorDataContract without calling the
        /// server.
        /// </summary>
        public ErrorDataContract SetProfileV3(ProfileBOV3 profile)
        {
            ErrorDataContract error = new ErrorDataContract();
            if (profile != null)
            {
                try
                {
                    ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).SetProfile(new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profile));
                    error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                catch (System.Exception exception)
                {
                    error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager SetProfileV3", exception);
                }
            }
            return error;

        }

        #endregion

        #region ProfileManager 4.0

        /// <summary>
        /// Returns all profiles converted to ProfileBOV4. As in GetProfilesV3, a null result or
        /// null list becomes an empty list with Successful.
        /// </summary>
        public ProfilesDataContractV4 GetProfilesV4()
        {
            ProfilesDataContractV4 profileContract = new ProfilesDataContractV4();
            try
            {
                Server.Devices.AbstractDevices.ADataContract.ProfilesData profiles = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfiles();
                if (profiles != null && profiles.Profiles != null)
                {
                    // One ProfileBOV4 is built per server ProfileBOV9, keeping the server's order.
                    profileContract.Profiles = profiles.Profiles.ConvertAll<Common.BusinessLayer.BusinessObjects.ProfileBOV4>(delegate(Common.BusinessLayer.BusinessObjects.ProfileBOV9 profile)
                    {
                        return new Common.BusinessLayer.BusinessObjects.ProfileBOV4(profile);
                    });
                    profileContract.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                else
                {
                    profileContract.Profiles = new List<Common.BusinessLayer.BusinessObjects.ProfileBOV4>();
                    profileContract.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
            }
            catch (System.Exception exception)
            {
                profileContract.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error("Profile Manager GetProfilesV4", exception);
            }
            return profileContract;
        }

        /// <summary>
        /// Creates a named profile and returns it as a ProfileBOV4. As in AddProfileV3, a null
        /// AddProfile result becomes an error contract through the catch.
        /// </summary>
        public ProfileDataContractV4 AddProfileV4(String name)
        {
            ProfileDataContractV4 profile = new ProfileDataContractV4();
            try
            {
                profile.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV4(((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).AddProfile(name).Profile);
                profile.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
            }
            catch (System.Exception exception)
            {
                profile.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager AddProfileV4", exception);
            }
            return profile;

        }

        /// <summary>
        /// Same as GetProfileByIDV2 with a ProfileBOV4 result. Non-positive ids and null server
        /// results leave Profile and Error as constructed.
        /// </summary>
        public ProfileDataContractV4 GetProfileByIDV4(Int32 id)
        {
            ProfileDataContractV4 profileData = new ProfileDataContractV4();
            if (id > 0)
            {
                try
                {
                    Server.Devices.AbstractDevices.ADataContract.ProfileData profileDataResult = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfileByID(id);
                    if (profileDataResult != null)
                    {
                        profileData.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV4(profileDataResult.Profile);
                        profileData.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                    }
                }
                catch (System.Exception exception)
                {
                    profileData.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager GetProfileByIDV4", exception);
                }
            }
            return profileData;
        }


        /// <summary>
        /// Saves a ProfileBOV4 by wrapping it in a ProfileBOV9. A null argument skips the server
        /// and returns the default ErrorDataContract.
        /// </summary>
        public ErrorDataContract SetProfileV4(ProfileBOV4 profile)
        {
            ErrorDataContract error = new ErrorDataContract();
            if (profile != null)
            {
                try
                {
                    ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).SetProfile(new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profile));
                    error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                catch (System.Exception exception)
                {
                    error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager SetProfileV4", exception);
                }
            }
            return error;
        }

        /// <summary>
        /// Stores profile extensions in a single server call. Only a null list is rejected,
        /// returning the default ErrorDataContract without a server call. An empty list is still
        /// forwarded and reported Successful if the server accepts it.
        /// </summary>
        public ErrorDataContract SetProfileExtensions(List<ProfileExtensionBO> extensions)
        {
            ErrorDataContract error = new ErrorDataContract();
            if (extensions != null)
            {
                try
                {
                    ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).SetProfileExtensions(extensions);
                    error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                catch (System.Exception exception)
                {
                    error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager SetProfileExtensions", exception);
                }
            }
            return error;
        }

        /// <summary>
        /// Returns the requested profiles with extensions of the given types, converted to
        /// ProfileBOV4. The id list, types and sort flag are passed through unchanged, with a fixed
        /// false as the fourth argument. Null results become an empty Successful list, as in
        /// GetProfilesV4.
        /// </summary>
        public ProfilesDataContractV4 GetProfilesWithExtensions(List<Int32> profilesId, ProfileExtensionTypes types, Boolean sort)
        {
            ProfilesDataContractV4 profilesWithExtensions = new ProfilesDataContractV4();
            try
            {
                // profilesId is not checked here, so a null or empty id list is interpreted by
                // GetProfilesWithExtensions.
                Server.Devices.AbstractDevices.ADataContract.ProfilesData profiles = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfilesWithExtensions(profilesId, types, sort, false);
                if (profiles != null && profiles.Profiles != null)
                {
                    profilesWithExtensions.Profiles = profiles.Profiles.ConvertAll<Common.BusinessLayer.BusinessObjects.ProfileBOV4>(delegate(Common.BusinessLayer.BusinessObjects.ProfileBOV9 profile)
                    {
                        return new Common.BusinessLayer.BusinessObjects.ProfileBOV4(profile);
                    });
                    profilesWithExtensions.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                else
                {
                    profilesWithExtensions.Profiles = new List<Common.BusinessLayer.BusinessObjects.ProfileBOV4>();
                    profilesWithExtensions.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
            }
            catch (System.Exception exception)
            {
                profilesWithExtensions.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager GetProfilesWithExtensions", exception);
            }
            return profilesWithExtensions;
        }

        /// <summary>
        /// Removes the extensions with the given ids. Unlike SetProfileExtensions, both null and
        /// empty lists are rejected. For an empty list the server is not called and the default
        /// ErrorDataContract is returned rather than Successful.
        /// </summary>
        public ErrorDataContract RemoveProfileExtensions(List<Int32> extensionsIds)
        {
            ErrorDataContract error = new ErrorDataContract();
            if (extensionsIds != null && extensionsIds.Count > 0)
            {
                try
                {
                    ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).RemoveProfileExtensions(extensionsIds);
                    // Successful means only that RemoveProfileExtensions returned without
                    // throwing. Ids that match nothing are not reported back here.
                    error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                catch (System.Exception exception)
                {
                    error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager RemoveProfileExtensions", exception);
                }
            }
            return error;
        }

        #endregion

        #region ProfileManager 5.0

        /// <summary>
        /// Returns all profiles as ProfileBOV5 objects. A null result or null list gives an empty
        /// list with Successful, and an exception gives only Error.
        /// </summary>
        public ProfilesDataContractV5 GetProfilesV5()
        {
            ProfilesDataContractV5 profileContract = new ProfilesDataContractV5();
            try
            {
                Server.Devices.AbstractDevices.ADataContract.ProfilesData profiles = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfiles();
                if (profiles != null && profiles.Profiles != null)
                {
                    // Each server ProfileBOV9 maps to one ProfileBOV5 in the same position.
                    profileContract.Profiles = profiles.Profiles.ConvertAll<Common.BusinessLayer.BusinessObjects.ProfileBOV5>(delegate(Common.BusinessLayer.BusinessObjects.ProfileBOV9 profile)
                    {
                        return new Common.BusinessLayer.BusinessObjects.ProfileBOV5(profile);
                    });
                    profileContract.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                else
                {
                    profileContract.Profiles = new List<Common.BusinessLayer.BusinessObjects.ProfileBOV5>();
                    profileContract.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
            }
            catch (System.Exception exception)
            {
                profileContract.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error("Profile Manager GetProfilesV5", exception);
            }
            return profileContract;
        }

        /// <summary>
        /// Creates a named profile and returns it as a ProfileBOV5. A null AddProfile result, or a
        /// throw inside it, is returned as an error contract.
        /// </summary>
        public ProfileDataContractV5 AddProfileV5(String name)
        {
            ProfileDataContractV5 profile = new ProfileDataContractV5();
            try
            {
                profile.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV5(((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).AddProfile(name).Profile);
                profile.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
            }
            catch (System.Exception exception)
            {
                profile.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager AddProfileV5", exception);
            }
            return profile;

        }

        /// <summary>
        /// V5 counterpart of GetProfileByIDV2. Only positive ids are looked up, and a missing
        /// profile leaves both fields as the constructor set them.
        /// </summary>
        public ProfileDataContractV5 GetProfileByIDV5(Int32 id)
        {
            ProfileDataContractV5 profileData = new ProfileDataContractV5();
            if (id > 0)
            {
                try
                {
                    Server.Devices.AbstractDevices.ADataContract.ProfileData profileDataResult = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfileByID(id);
                    if (profileDataResult != null)
                    {
                        profileData.Profile = new Common.BusinessLayer.BusinessObjects.ProfileBOV5(profileDataResult.Profile);
                        profileData.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                    }
                }
                catch (System.Exception exception)
                {
                    profileData.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager GetProfileByIDV5", exception);
                }
            }
            return profileData;
        }


        /// <summary>
        /// Saves a ProfileBOV5 by wrapping it in a ProfileBOV9. Null input returns the default
        /// ErrorDataContract without a server call.
        /// </summary>
        public ErrorDataContract SetProfileV5(ProfileBOV5 profile)
        {
            ErrorDataContract error = new ErrorDataContract();
            if (profile != null)
            {
                try
                {
                    ((IProfileConfigurationService)this.m_DeviceEngine.HomeServer).SetProfile(new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profile));
                    error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                catch (System.Exception exception)
                {
                    error = ExceptionConverter.ExceptionToErrorContract(exception);
                    logger.Error(@"Profile Manager SetProfileV5", exception);
                }
            }
            return error;
        }

        /// <summary>
        /// V5 counterpart of GetProfilesWithExtensions. It makes the same server call with the same
        /// fixed false argument, but converts each returned ProfileBOV9 to ProfileBOV5.
        /// </summary>
        public ProfilesDataContractV5 GetProfilesWithExtensionsV5(List<Int32> profilesId, ProfileExtensionTypes types, Boolean sort)
        {
            ProfilesDataContractV5 profilesWithExtensions = new ProfilesDataContractV5();
            try
            {
                Server.Devices.AbstractDevices.ADataContract.ProfilesData profiles = ((AServicesInterfaces.IProfileConfigurationService)this.m_DeviceEngine.HomeServer).GetProfilesWithExtensions(profilesId, types, sort, false);
                if (profiles != null && profiles.Profiles != null)
                {
                    profilesWithExtensions.Profiles = profiles.Profiles.ConvertAll<Common.BusinessLayer.BusinessObjects.ProfileBOV5>(delegate(Common.BusinessLayer.BusinessObjects.ProfileBOV9 profile)
                    {
                        return new Common.BusinessLayer.BusinessObjects.ProfileBOV5(profile);
                    });
                    profilesWithExtensions.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
                else
                {
                    // An absent result still yields an empty list with Successful, matching the
                    // other list methods.
                    profilesWithExtensions.Profiles = new List<Common.BusinessLayer.BusinessObjects.ProfileBOV5>();
                    profilesWithExtensions.Error = new ErrorDataContract(ErrorCode.Successful, "OK");
                }
            }
            catch (System.Exception exception)
            {
                profilesWithExtensions.Error = ExceptionConverter.ExceptionToErrorContract(exception);
                logger.Error(@"Profile Manager GetProfilesWithExtensions", exception);
            }
            return profilesWithExtensions;
        }

        #endregion
        #endregion
    }
}
