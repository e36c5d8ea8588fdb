/*
 * Serves the profile, resource and sequence parts of the host's service contracts by forwarding
 * each call to the home server held by m_DeviceEngine, cast to the matching configuration
 * interface. Most methods follow one pattern: build an empty response contract, copy the engine's
 * result into it, mark it with a NoError "OK" error, and on an exception replace that error with
 * the one ExceptionConverter builds, usually after logging it. Exceptions from the engine calls
 * are not rethrown, so callers must read the Error member to tell success from failure. Sequence
 * methods hold a lock on m_DeviceEngine around the engine call; profile and resource methods call
 * the engine without it.
 */
using System;
using System.Collections.Generic;
using log4net;

using System.IO;

using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost :
        SocketAbstractHost.ASocketHost,
        IContainerServiceContractV3, IETSInstallationServiceContract, IMeasuringServiceContractV3, IEasyServiceContract,
        IDatabaseServiceContractV2, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract,
        IProfileServiceContractV9, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5,
        IExtendedSystemServiceContract, IVideoCamerasServiceContractV4
    {
        #region IProfileServiceContractV9 Members

        /// <summary>
        /// Only a positive id reaches the engine. For an id of 0 or below, or when the engine
        /// returns null, the response goes back as constructed, with Profile and Error left at
        /// whatever the contract's constructor sets.
        /// </summary>
        public ProfileDataContractV9 GetProfileByIDV9(int id)
        {
            ProfileDataContractV9 response = new ProfileDataContractV9();
            if (id > 0)
            {
                try
                {
                    // HomeServer must implement IProfileConfigurationService; if it does not, the
                    // cast throws InvalidCastException, which the catch below reports like any
                    // other engine failure.
                    Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileData profileData = ((IProfileConfigurationService)m_DeviceEngine.HomeServer).GetProfileByID(id);
                    if (profileData != null)
                    {
                        response.Profile = profileData.Profile;
                        response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                    }                        
                }
                catch (Exception ex)
                {
                    response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager GetProfileByIDV9", ex);
                }
            }
            return response;
        }

        /// <summary>
        /// A null profile skips the engine and returns the default-constructed ErrorDataContract. A
        /// NoError result means the engine's SetProfile returned without throwing.
        /// </summary>
        public ErrorDataContract SetProfileV9(ProfileBOV9 profile)
        {
            ErrorDataContract response = new ErrorDataContract();
            if (profile!=null)
            {
                try
                {
                        ((IProfileConfigurationService)m_DeviceEngine.HomeServer).SetProfile(profile);                        
                        response = new ErrorDataContract(ErrorCode.NoError, "OK");                        
                }
                catch (Exception ex)
                {
                    response = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("Profile Manager SetProfileV9", ex);
                }
            }
            return response;
        }

        /// <summary>
        /// The id list, extension types and the sort and cameras flags pass straight to the engine.
        /// When the engine returns null or a wrapper with a null list, the reply holds an empty
        /// list with NoError, so a caller can iterate Profiles without a null check. After an
        /// exception, Profiles keeps its constructed value.
        /// </summary>
        public ProfilesDataContractV9 GetProfilesWithExtensionsV9(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras)
        {
            ProfilesDataContractV9 response = new ProfilesDataContractV9();
            try
            {
                    Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfilesData profilesData = ((IProfileConfigurationService)m_DeviceEngine.HomeServer).GetProfilesWithExtensions(profilesId, types, sort, cameras);
                    if (profilesData != null && profilesData.Profiles != null)
                    {
                        response.Profiles = profilesData.Profiles;
                        response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                    }
                    else
                    {
                        response.Profiles = new List<ProfileBOV9>();
                        response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                    }
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Profile Manager GetProfilesWithExtensions", ex);
            }
            return response;
        }

        #endregion

        #region IResourceServiceContract Members

        /// <summary>
        /// The engine returns a wrapper, and only its Resources list is copied out. A null wrapper
        /// raises NullReferenceException inside the try, and it reaches the caller as an error
        /// contract.
        /// </summary>
        public ResourcesDataContract GetResources()
        {
            ResourcesDataContract response = new ResourcesDataContract();
            try
            {
                    response.Resources = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResources().Resources;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager GetResources", ex);
            }
            return response;
        }

        /// <summary>
        /// Only the Resource member of the engine's result is passed on. Unlike GetResourceStream,
        /// a null Resource comes back with NoError rather than ObjectNotFound, so callers must
        /// check Resource themselves.
        /// </summary>
        public ResourceDataContract GetResourceByID(int id)
        {
            ResourceDataContract response = new ResourceDataContract();
            try
            {
                    ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourceByID(id);
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourceByID(id).Resource;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ResourceManager GetResourceByID", ex);
            }
            return response;
        }

        /// <summary>
        /// Same lookup by guid, with the same handling: a null Resource is returned with NoError.
        /// </summary>
        public ResourceDataContract GetResourceByGuid(Guid guid)
        {
            ResourceDataContract response = new ResourceDataContract();
            try
            {
                    ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourceByGuid(guid);
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourceByGuid(guid).Resource;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ResourceManager GetResourceByGuid", ex);
            }
            return response;
        }

        /// <summary>
        /// The type is passed to the engine unchanged, and its Resources list is copied out the
        /// same way as in GetResources.
        /// </summary>
        public ResourcesDataContract GetResourcesByType(Braroren.Open.Common.Enumerations.ResourceType type)
        {
            ResourcesDataContract response = new ResourcesDataContract();
            try
            {
                    response.Resources = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourcesByType(type).Resources;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ResourceManager GetResourcesByType", ex);
            }
            return response;
        }

        /// <summary>
        /// The reply carries the resource the engine returns after the rename, so the caller sees
        /// the stored state rather than just the name it sent.
        /// </summary>
        public ResourceDataContract SetResourceNameByID(int id, string newname)
        {
            ResourceDataContract response = new ResourceDataContract();
            try
            {
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).SetResourceNameByID(id, newname).Resource;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager SetResourceNameByGuid", ex);
            }
            return response;
        }

        /// <summary>
        /// Success here means only that the engine's RemoveResource returned without throwing;
        /// nothing else about the result is checked.
        /// </summary>
        public ErrorDataContract RemoveResource(int resourceID)
        {
            ErrorDataContract response = new ErrorDataContract();
            try
            {
                    ((IResourceConfigurationService)m_DeviceEngine.HomeServer).RemoveResource(resourceID);
                    response = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager RemoveResource", ex);
            }
            return response;
        }

        /// <summary>
        /// The engine's integer result for the whole list is passed back unchanged in the integer
        /// field, next to a NoError error.
        /// </summary>
        public IntegerDataContract RemoveResources(List<int> resourcesID)
        {
            IntegerDataContract response = new IntegerDataContract();
            try
            {
                    response.integer = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).RemoveResources(resourcesID);
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager RemoveResource", ex);
            }
            return response;
        }

        /// <summary>
        /// The stream goes to the engine as is. This method neither reads, rewinds nor disposes it,
        /// so the stream's position and lifetime depend on the caller and the engine.
        /// </summary>
        public ResourceDataContract AddResource(Stream resource, ResourceType type, string filename)
        {
            ResourceDataContract response = new ResourceDataContract();
            try
            {
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).AddResource(resource, type, filename).Resource;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }

            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager AddResource", ex);
            }
            return response;
        }

        /// <summary>
        /// Works like AddResource but also passes oldGuid to the engine as an unparsed string; the
        /// engine decides how it is used or checked.
        /// </summary>
        public ResourceDataContract ImportResource(Stream resource, ResourceType type, string oldGuid, string filename)
        {
            ResourceDataContract response = new ResourceDataContract();
            try
            {
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).ImportResource(resource, type, oldGuid, filename).Resource;
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }

            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager AddResource", ex);
            }
            return response;
        }

        public ResourceStreamDataContract GetResourceStream(int resourceID)
        {
            ResourceStreamDataContract response = new ResourceStreamDataContract();
            try
            {
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourceStream(resourceID).Resource;
                    // When the engine has no stream for this id, the caller receives a contract with
                    // a not-found error.
                    if (response.Resource == null)
                    {
                        response.Error = new ErrorDataContract(ErrorCode.ObjectNotFound);
                        // Returning here, inside the try, skips the NoError assignment below, so
                        // the caller sees ObjectNotFound rather than "OK".
                        return response;
                    }
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager GetResourceStream", ex);
            }
            return response;
        }

        /// <summary>
        /// Works like GetResourceStream but looks the resource up by guid. It returns the same
        /// not-found error in the same case.
        /// </summary>
        public ResourceStreamDataContract GetResourceStreamByGuid(Guid resourceGuid)
        {
            ResourceStreamDataContract response = new ResourceStreamDataContract();
            try
            {
                    response.Resource = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetResourceStreamByGuid(resourceGuid).Resource;
                    if (response.Resource == null)
                    {
                        response.Error = new ErrorDataContract(ErrorCode.ObjectNotFound);
                        return response;
                    }
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager GetResourceStreamByGuid", ex);
            }
            return response;
        }

        /// <summary>
        /// The size field receives the engine's value unchanged; its unit is whatever the engine's
        /// GetSpaceUsed reports.
        /// </summary>
        public SpaceUsedDataContract GetSpaceUsed()
        {
            SpaceUsedDataContract response = new SpaceUsedDataContract();
            try
            {
                    response.size = ((IResourceConfigurationService)m_DeviceEngine.HomeServer).GetSpaceUsed();
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("Resource Manager GetResourceStream", ex);
            }
            return response;
        }

        #endregion

        #region ISequenceServiceContract Members

        /// <summary>
        /// Returns the engine's full sequence collection. Error is set to NoError only after the
        /// engine call returns inside the lock.
        /// </summary>
        public SequencesDataContract GetSequences()
        {
            SequencesDataContract response = new SequencesDataContract();
            try
            {
                // Locking m_DeviceEngine makes every sequence method in this class wait for the
                // others, and for any other code that locks the same object. Engine calls are
                // therefore never interleaved through these methods.
                lock (m_DeviceEngine)
                {
                    response.Sequences = ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).GetSequences();
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager GetSequences", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        /// <summary>
        /// The id is forwarded unchanged. Whatever the engine returns for an unknown id, including
        /// null, is passed back with NoError; only an exception changes Error.
        /// </summary>
        public SequenceDataContract GetSequence(Int32 sequenceID)
        {
            SequenceDataContract response = new SequenceDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    response.Sequence = ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).GetSequence(sequenceID);
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager GetSequence", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        /// <summary>
        /// All ten arguments go to the engine in the same order, with srml and seml as raw strings.
        /// The reply carries the sequence object the engine creates.
        /// </summary>
        public SequenceDataContract AddSequence(string name, string icon, string description, bool visible, bool enable, string srml, string seml, List<int> groupID, SequenceMode sequenceMode, int publicationScope)
        {
            SequenceDataContract response = new SequenceDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    response.Sequence = ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).AddSequence(name, icon, description, visible, enable, srml, seml, groupID, sequenceMode, publicationScope);
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager AddSequence", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        /// <summary>
        /// The sequence is passed to the engine without a null check here, unlike SetProfileV9. A
        /// NoError reply means the engine's SetSequence returned without throwing.
        /// </summary>
        public ErrorDataContract SetSequence(SequenceBO sequence)
        {
            ErrorDataContract response = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).SetSequence(sequence);
                    response = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager SetSequence", ex);
                response = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        /// <summary>
        /// Removal runs under the engine lock. A missing id is reported as an error only if the
        /// engine throws.
        /// </summary>
        public ErrorDataContract RemoveSequence(Int32 sequenceID)
        {
            ErrorDataContract response = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).RemoveSequence(sequenceID);
                    response = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager RemoveSequence", ex);
                response = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        /// <summary>
        /// The engine's integer result for the list is returned unchanged in the integer field, as
        /// in RemoveResources.
        /// </summary>
        public IntegerDataContract RemoveSequences(List<int> sequencesID)
        {
            IntegerDataContract response = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    response.integer = ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).RemoveSequences(sequencesID);
                    response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager RemoveSequences", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        /// <summary>
        /// Error is set to NoError before the try, so the success path does not set it again; an
        /// exception overwrites it. This method does not log failures.
        /// </summary>
        public DeviceActionsDataContract GetDeviceActions()
        {
            DeviceActionsDataContract response = new DeviceActionsDataContract();
            response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");

            try
            {
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceActionsData deviceActionsData;

                lock (m_DeviceEngine)
                {
                    deviceActionsData = ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).GetDeviceActions();
                    // A null result from the engine throws here, inside the lock. The lock
                    // statement releases the lock before the catch turns the exception into an
                    // error contract.
                    response.DeviceActions = deviceActionsData.DeviceActions;
                }
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return response;
        }

        /// <summary>
        /// Follows the same pattern as GetDeviceActions: NoError is preset, an exception overwrites
        /// it, and failures are not logged.
        /// </summary>
        public TriggerDeviceAddressesDataContract GetTriggerDeviceAddresses()
        {
            TriggerDeviceAddressesDataContract response = new TriggerDeviceAddressesDataContract();
            response.Error = new ErrorDataContract(ErrorCode.NoError, "OK");

            try
            {
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.TriggerDeviceAddressesData triggerDeviceAddressesData;

                lock (m_DeviceEngine)
                {
                    triggerDeviceAddressesData = ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).GetTriggerDeviceAddresses();
                    response.TriggerDeviceAddresses = triggerDeviceAddressesData.TriggerDeviceAddresses;
                }
            }
            catch (Exception ex)
            {
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return response;
        }

        /// <summary>
        /// The engine's TestSequence runs while the lock is held, so every other sequence call here
        /// waits until it returns. On success the contract built at the start of the method is
        /// returned.
        /// </summary>
        public ErrorDataContract TestSequence(Int32 sequenceID)
        {
            ErrorDataContract response = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISequenceConfigurationService)m_DeviceEngine.HomeServer).TestSequence(sequenceID);
                }
            }
            catch (Exception ex)
            {
                logger.Error("SequenceManager TestSequence", ex);
                response = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        #endregion
    }
}
