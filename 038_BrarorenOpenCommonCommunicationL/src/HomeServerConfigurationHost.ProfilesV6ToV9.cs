/*
 * Exposes the profile service operations for contract versions V6 through V9 by forwarding each
 * call to the home server object of m_DeviceEngine and wrapping the outcome in a versioned data
 * contract. Reads fetch profiles from the engine and, for V6 to V8, rebuild each one through the
 * matching older business object's constructor, while the V9 reads hand the engine's profiles on
 * unchanged. Writes go the other way: an older profile object is wrapped in a ProfileBOV9 before
 * the engine stores it. Each method catches any exception thrown by the engine, turns it into an
 * ErrorDataContract through ExceptionConverter and logs it, so faults come back in the Error field
 * instead of propagating to the socket caller.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using ADataContract = Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using BusinessObjects = Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.DeviceEngine;
using log4net;
using CommunicationContract = Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using ADevicesInterfaces = Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.DataBaseArchive;
using System.IO;

using Braroren.Open.Server.DAL.DALExceptions;
using ErrorCode = Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode;

using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// Defines the <see cref="HomeServerConfigurationHost" />.
    /// </summary>
    public partial class HomeServerConfigurationHost : SocketAbstractHost.ASocketHost, IContainerServiceContractV3, IETSInstallationServiceContract,
        IMeasuringServiceContractV3, IEasyServiceContract, IDatabaseServiceContractV2, IHouseStatusServiceContract, IKnxDevicesServiceContract,
        INotificationServiceContract, IProfileServiceContractV9, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5,
        ISystemServiceContractV3, IExtendedSystemServiceContract, IVideoCamerasServiceContractV4
    {
        #region IProfileServiceContract

        /// <summary>
        /// Get all profiles descriptions
        /// </summary>
        /// <returns></returns>
        public ProfilesDataContractV6 GetProfilesV6()
        {
            // The contract is created before the try so the catch block has an object to fill and
            // the method always has something to return; after an exception its Profiles stays as
            // the constructor left it.
            var profilesDataContractV6 = new ProfilesDataContractV6();
            try
            {
                // GetProfiles is the single engine read behind the V6, V7, V8 and V9 list methods;
                // only the conversion applied to its result differs between them.
                var result = m_DeviceEngine.HomeServer.GetProfiles();
                // A null result or a null Profiles list is treated as success with no profiles, so
                // the caller sees OK and an empty list rather than an error or a null list.
                if (result != null && result.Profiles != null)
                {
                    // ConvertAll builds a new list of the same length and order, calling the
                    // ProfileBOV6 constructor on each engine profile; for example, three engine
                    // profiles yield three ProfileBOV6 entries in the same positions.
                    profilesDataContractV6.Profiles = result.Profiles.ConvertAll(profile => new ProfileBOV6(profile));
                    profilesDataContractV6.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    // An empty list rather than null keeps the success case uniform for clients
                    // that iterate Profiles without checking it.
                    profilesDataContractV6.Profiles = new List<ProfileBOV6>();
                    profilesDataContractV6.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                // ExceptionConverter maps the exception to the error contract sent back to the
                // client, while the logger keeps the full exception with the method name for the
                // server log.
                profilesDataContractV6.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesV6", ex);
            }

            return profilesDataContractV6;
        }

        /// <summary>
        /// Add a new Profile description entry.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProfileDataContractV6 AddProfileV6(string name)
        {
            var profileDataContractV6 = new ProfileDataContractV6();
            try
            {
                // If AddProfile throws, or returns null so that reading its Profile throws, the
                // catch below reports the failure and the contract's Profile stays unset.
                profileDataContractV6.Profile =
                    new ProfileBOV6(m_DeviceEngine.HomeServer.AddProfile(name).Profile);
                profileDataContractV6.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                profileDataContractV6.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager AddProfileV6", ex);
            }
            return profileDataContractV6;
        }
        /// <summary>
        /// Get a Profile by ID
        /// </summary>
        /// <param name="id">Item Id</param>
        /// <returns></returns>
        public ProfileDataContractV6 GetProfileByIDV6(int id)
        {
            var profileDataContractV6 = new ProfileDataContractV6();
            // Ids of zero or below skip the engine call entirely; the contract then goes back with
            // no Profile and with Error as its constructor left it, which is not the OK contract
            // the success path sets.
            if (id > 0)
            {
                try
                {
                    ADataContract.ProfileData item =
                        m_DeviceEngine.HomeServer.GetProfileByID(id);
                    // A null item means the engine returned nothing for this id; that case is not
                    // turned into an error, so Profile and Error both keep their constructor
                    // values, just as for a non-positive id.
                    if(item!=null)
                    {
                        profileDataContractV6.Profile = new ProfileBOV6(item.Profile);
                        profileDataContractV6.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                    }
                }
                catch (Exception ex)
                {
                    profileDataContractV6.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager GetProfileByIDV6", ex);
                }
            }
            return profileDataContractV6;
        }

        /// <summary>
        /// Sets the profile.
        /// </summary>
        /// <param name="profile">The profile<see cref="BusinessObjects.ProfileBOV6"/>.</param>
        /// <returns>The <see cref="ErrorDataContract"/>.</returns>
        public ErrorDataContract SetProfileV6(BusinessObjects.ProfileBOV6 profile)
        {
            // The parameterless contract is what comes back for a null profile, so a null argument
            // never reaches the engine and never produces the OK result.
            ErrorDataContract errorDataContract = new ErrorDataContract();

            if (profile != null)
            {
                try
                {

                    // The engine's SetProfile receives a ProfileBOV9, so the V6 object is first
                    // wrapped through the ProfileBOV9 constructor that accepts it.
                    m_DeviceEngine.HomeServer.SetProfile(new BusinessObjects.ProfileBOV9(profile));
                    // OK is set only after SetProfile returns; if it throws, the catch replaces
                    // this with the converted error instead.
                    errorDataContract = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (Exception ex)
                {
                    errorDataContract = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager SetProfileV6", ex);
                }
            }
            return errorDataContract;
        }

        /// <summary>
        /// Get profiles with extensions.
        /// </summary>
        /// <param name="profilesId">The profiles id.</param>
        /// <param name="types">The types.</param>
        /// <param name="sort">The sort.</param>
        /// <param name="cameras">The cameras.</param>
        /// <returns></returns>
        public ProfilesDataContractV6 GetProfilesWithExtensionsV6(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras)
        {
            var profilesDataContractV6 = new ProfilesDataContractV6();
            try
            {
                // All four arguments go to the engine unchanged; the id list, extension types,
                // sort flag and camera flag are interpreted there, and none of them is checked for
                // null or range here.
                var result = m_DeviceEngine.HomeServer.GetProfilesWithExtensions(profilesId, types, sort, cameras);
                // As in GetProfilesV6, a missing result or list becomes an empty list with OK
                // rather than an error.
                if (result != null && result.Profiles != null)
                {
                    // Each extended engine profile is rebuilt as a ProfileBOV6 in the same order,
                    // so any sorting requested through the sort flag survives the conversion.
                    profilesDataContractV6.Profiles = result.Profiles.ConvertAll(profile => new ProfileBOV6(profile));
                    profilesDataContractV6.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    profilesDataContractV6.Profiles = new List<ProfileBOV6>();
                    profilesDataContractV6.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                profilesDataContractV6.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesWithExtensions", ex);
            }

            return profilesDataContractV6;
        }

        /// <summary>
        /// Gets the profile cameras dashboard.
        /// </summary>
        /// <param name="profileID">The profile id.</param>
        /// <returns></returns>
        public ProfileCamerasDashboardStreamDataContract GetProfileCamerasDashboard(int profileID)
        {
            var profileCamerasDashboardStreamDataContract = new ProfileCamerasDashboardStreamDataContract();
            try
            {
                // The stream comes straight from the engine and is placed in the contract for the
                // caller; this method neither reads nor disposes it, and profileID is passed
                // through without a range check.
                profileCamerasDashboardStreamDataContract.Stream = m_DeviceEngine.HomeServer.GetProfileCamerasDashboard(profileID);
                // Unlike the profile methods, the OK error here is built from the code alone, with
                // no message text.
                profileCamerasDashboardStreamDataContract.Error = new ErrorDataContract(ErrorCode.OK);
            }
            catch (Exception ex)
            {
                profileCamerasDashboardStreamDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfileCameraDashboard", ex);
            }
            return profileCamerasDashboardStreamDataContract;
        }


        /// <summary>
        /// Sets the profile cameras dashboard.
        /// </summary>
        /// <param name="profileID">The profile id.</param>
        /// <param name="cameraDashboardFile">The camera dashboard file.</param>
        /// <returns>The <see cref="ErrorDataContract"/>.</returns>
        public ErrorDataContract SetProfileCamerasDashboard(int profileID, Stream cameraDashboardFile)
        {
            // The result starts as OK so success needs no further step; only an exception from the
            // engine replaces it with a converted error.
            var cameraDataContract = new ErrorDataContract(ErrorCode.OK);
            try
            {
                // The incoming stream is passed to the engine as it is; this method does not
                // rewind, read or close it.
                m_DeviceEngine.HomeServer.SetProfileCamerasDashboard(profileID, cameraDashboardFile);
            }
            catch (Exception ex)
            {
                cameraDataContract = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager SetProfileCameraDashboard", ex);
            }
            return cameraDataContract;
        }
        /// <summary>
        /// Get all profiles descriptions
        /// </summary>
        /// <returns></returns>
        public ProfilesDataContractV7 GetProfilesV7()
        {
            var profilesDataContractV7 = new ProfilesDataContractV7();
            try
            {
                // Same engine read as GetProfilesV6; only the target contract and business object
                // type change.
                var result = m_DeviceEngine.HomeServer.GetProfiles();
                if (result != null && result.Profiles != null)
                {
                    // Each engine profile is rebuilt through the ProfileBOV7 constructor, keeping
                    // list length and order, so a V7 client receives ProfileBOV7 objects rather
                    // than the engine's own type.
                    profilesDataContractV7.Profiles = result.Profiles.ConvertAll(profile => new ProfileBOV7(profile));
                    profilesDataContractV7.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    // A null result or null list again yields an empty list with OK, matching the
                    // V6 behavior so both versions answer alike.
                    profilesDataContractV7.Profiles = new List<ProfileBOV7>();
                    profilesDataContractV7.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                profilesDataContractV7.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesV7", ex);
            }

            return profilesDataContractV7;
        }

        /// <summary>
        /// Add a new Profile description entry.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProfileDataContractV7 AddProfileV7(string name)
        {
            var profileDataContractV7 = new ProfileDataContractV7();
            try
            {
                // A throw from AddProfile, or a null return that makes reading Profile throw,
                // lands in the catch and leaves Profile unset.
                profileDataContractV7.Profile = new ProfileBOV7(m_DeviceEngine.HomeServer.AddProfile(name).Profile);
                profileDataContractV7.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                profileDataContractV7.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager AddProfileV7", ex);
            }
            return profileDataContractV7;
        }
        /// <summary>
        /// Get a Profile by ID
        /// </summary>
        /// <param name="id">Item Id</param>
        /// <returns></returns>
        public ProfileDataContractV7 GetProfileByIDV7(int id)
        {
            var profileDataContractV7 = new ProfileDataContractV7();
            // A non-positive id returns the contract untouched, with no engine call and no OK
            // error, exactly as in GetProfileByIDV6.
            if (id > 0)
            {
                try
                {
                    ADataContract.ProfileData item = m_DeviceEngine.HomeServer.GetProfileByID(id);
                    // A null item is not reported as an error; Profile and Error keep their
                    // constructor values.
                    if(item!=null)
                    {
                        profileDataContractV7.Profile = new ProfileBOV7(item.Profile);
                        profileDataContractV7.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                    }
                }
                catch (Exception ex)
                {
                    profileDataContractV7.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager GetProfileByIDV7", ex);
                }
            }
            return profileDataContractV7;
        }

        /// <summary>
        /// Sets the profile.
        /// </summary>
        /// <param name="profile">The profile<see cref="BusinessObjects.ProfileBOV7"/>.</param>
        /// <returns>The <see cref="ErrorDataContract"/>.</returns>
        public ErrorDataContract SetProfileV7(BusinessObjects.ProfileBOV7 profile)
        {
            ErrorDataContract errorDataContract = new ErrorDataContract();

            // A null profile skips the engine and returns the parameterless error contract created
            // just above.
            if (profile != null)
            {
                try
                {

                    // The V7 object is wrapped in a ProfileBOV9 because that is the type the
                    // engine's SetProfile takes.
                    m_DeviceEngine.HomeServer.SetProfile(new BusinessObjects.ProfileBOV9(profile));
                    errorDataContract = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (Exception ex)
                {
                    errorDataContract = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager SetProfileV7", ex);
                }
            }
            return errorDataContract;
        }

        /// <summary>
        /// Get profiles with extensions.
        /// </summary>
        /// <param name="profilesId">The profiles id.</param>
        /// <param name="types">The types.</param>
        /// <param name="sort">The sort.</param>
        /// <param name="cameras">The cameras.</param>
        /// <returns></returns>
        public ProfilesDataContractV7 GetProfilesWithExtensionsV7(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras)
        {
            var profilesDataContractV7 = new ProfilesDataContractV7();
            try
            {
                // The four filter arguments are forwarded unchanged, the same call
                // GetProfilesWithExtensionsV6 makes.
                var result = m_DeviceEngine.HomeServer.GetProfilesWithExtensions(profilesId, types, sort, cameras);
                if (result != null && result.Profiles != null)
                {
                    // Conversion to ProfileBOV7 preserves the engine's order, so a requested sort
                    // still holds in the returned list.
                    profilesDataContractV7.Profiles = result.Profiles.ConvertAll(profile => new ProfileBOV7(profile));
                    profilesDataContractV7.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    profilesDataContractV7.Profiles = new List<ProfileBOV7>();
                    profilesDataContractV7.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                profilesDataContractV7.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesWithExtensions", ex);
            }

            return profilesDataContractV7;
        }
        /// <summary>
        /// Gets the profiles v8.
        /// </summary>
        /// <returns>The <see cref="ProfilesDataContractV8"/>.</returns>
        public ProfilesDataContractV8 GetProfilesV8()
        {
            var profilesDataContractV8 = new ProfilesDataContractV8();
            try
            {
                // V8 uses the same engine read as the other list methods; the engine result is not
                // cached between calls.
                var result = m_DeviceEngine.HomeServer.GetProfiles();
                if (result != null && result.Profiles != null)
                {
                    // Each engine profile becomes a ProfileBOV8 through its constructor, one for
                    // one and in the same order; for example an engine list of two profiles gives
                    // two ProfileBOV8 entries.
                    profilesDataContractV8.Profiles = result.Profiles.ConvertAll(profile => new ProfileBOV8(profile));
                    profilesDataContractV8.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    // A missing result or list becomes an empty ProfileBOV8 list with OK,
                    // consistent with the V6 and V7 readers.
                    profilesDataContractV8.Profiles = new List<ProfileBOV8>();
                    profilesDataContractV8.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                profilesDataContractV8.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesV8", ex);
            }

            return profilesDataContractV8;
        }

        /// <summary>
        /// Adds the profile v8.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        /// <returns>The <see cref="ProfileDataContractV8"/>.</returns>
        public ProfileDataContractV8 AddProfileV8(string name)
        {
            var profileDataContractV8 = new ProfileDataContractV8();
            try
            {
                // Any exception from AddProfile, including the one raised if it returns null
                // before Profile is read, is converted and logged below.
                profileDataContractV8.Profile = new ProfileBOV8(m_DeviceEngine.HomeServer.AddProfile(name).Profile);
                profileDataContractV8.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                profileDataContractV8.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager AddProfileV8", ex);
            }
            return profileDataContractV8;
        }

        /// <summary>
        /// Gets the profile by iDV8.
        /// </summary>
        /// <param name="id">The id<see cref="int"/>.</param>
        /// <returns>The <see cref="ProfileDataContractV8"/>.</returns>
        public ProfileDataContractV8 GetProfileByIDV8(int id)
        {
            var profileDataContractV8 = new ProfileDataContractV8();
            // Non-positive ids return at once with no Profile and no OK error; only positive ids
            // reach the engine.
            if (id > 0)
            {
                try
                {
                    ADataContract.ProfileData item = m_DeviceEngine.HomeServer.GetProfileByID(id);
                    // When the engine returns null for a positive id, the contract goes back
                    // without a Profile and without an OK error.
                    if(item!=null)
                    {
                        profileDataContractV8.Profile = new ProfileBOV8(item.Profile);
                        profileDataContractV8.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                    }
                }
                catch (Exception ex)
                {
                    profileDataContractV8.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager GetProfileByIDV8", ex);
                }
            }
            return profileDataContractV8;
        }

        /// <summary>
        /// Sets the profile v8.
        /// </summary>
        /// <param name="profile">The profile<see cref="BusinessObjects.ProfileBOV8"/>.</param>
        /// <returns>The <see cref="ErrorDataContract"/>.</returns>
        public ErrorDataContract SetProfileV8(BusinessObjects.ProfileBOV8 profile)
        {
            ErrorDataContract errorDataContract = new ErrorDataContract();

            // Only a non-null profile reaches the engine; otherwise the parameterless error
            // contract is returned unchanged.
            if (profile != null)
            {
                try
                {

                    // The V8 object is wrapped in a ProfileBOV9 before storage, the same step the
                    // V6 and V7 setters take.
                    m_DeviceEngine.HomeServer.SetProfile(new BusinessObjects.ProfileBOV9(profile));
                    errorDataContract = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (Exception ex)
                {
                    errorDataContract = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager SetProfileV8", ex);
                }
            }
            return errorDataContract;
        }

        /// <summary>
        /// Gets the profiles with extensions v8.
        /// </summary>
        /// <param name="profilesId">The profiles id.</param>
        /// <param name="types">The types.</param>
        /// <param name="sort">The sort.</param>
        /// <param name="cameras">The cameras.</param>
        /// <returns>The <see cref="ProfilesDataContractV8"/>.</returns>
        public ProfilesDataContractV8 GetProfilesWithExtensionsV8(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras)
        {
            var profilesDataContractV8 = new ProfilesDataContractV8();
            try
            {
                // Filter arguments are forwarded unchanged to the same engine call the V6 and V7
                // variants use.
                var result = m_DeviceEngine.HomeServer.GetProfilesWithExtensions(profilesId, types, sort, cameras);
                if (result != null && result.Profiles != null)
                {
                    // Each extended profile is rebuilt as a ProfileBOV8 in the engine's order.
                    profilesDataContractV8.Profiles = result.Profiles.ConvertAll(profile => new ProfileBOV8(profile));
                    profilesDataContractV8.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    profilesDataContractV8.Profiles = new List<ProfileBOV8>();
                    profilesDataContractV8.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                profilesDataContractV8.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesWithExtensions", ex);
            }

            return profilesDataContractV8;
        }

        /// <summary>
        /// Get all profiles descriptions
        /// </summary>
        /// <returns></returns>
        public ProfilesDataContractV9 GetProfilesV9()
        {
            var profilesDataContractV9 = new ProfilesDataContractV9();
            try
            {
                // Same engine read as the older list methods; V9 differs only in skipping the
                // conversion.
                var result = m_DeviceEngine.HomeServer.GetProfiles();
                if (result != null && result.Profiles != null)
                {
                    // No conversion is needed for V9: the engine's profile list is placed in the
                    // contract directly, as the same list reference the result holds.
                    profilesDataContractV9.Profiles = result.Profiles;
                    profilesDataContractV9.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                else
                {
                    // An empty ProfileBOV9 list with OK stands in for a null result or null list,
                    // so V9 clients see the same empty-success shape as older ones.
                    profilesDataContractV9.Profiles = new List<BusinessObjects.ProfileBOV9>();
                    profilesDataContractV9.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                profilesDataContractV9.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesV9", ex);
            }

            return profilesDataContractV9;
        }

        /// <summary>
        /// Add a new Profile description entry.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProfileDataContractV9 AddProfileV9(string name)
        {
            var profileDataContractV9 = new ProfileDataContractV9();
            try
            {
                // The engine's profile is returned without conversion; if AddProfile returns null,
                // reading Profile throws and the catch below reports the failure.
                profileDataContractV9.Profile = (m_DeviceEngine.HomeServer.AddProfile(name).Profile);
                profileDataContractV9.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                // On failure Profile stays unset and only the converted error tells the client
                // that no profile was added.
                profileDataContractV9.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager AddProfileV9", ex);
            }
            return profileDataContractV9;
        }
        #endregion

    }
}
