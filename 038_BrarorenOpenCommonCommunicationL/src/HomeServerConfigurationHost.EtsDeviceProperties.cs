/*
 * Exposes device-engine operations for group cameras, the ETS installation and device measuring
 * properties to socket clients. Each method casts m_DeviceEngine.HomeServer to the matching
 * service interface and forwards the call unchanged. Each method builds its response contract
 * first, stores the service result, and sets the Error field last, so a caller checks Error to
 * learn whether the payload is valid. An exception from the cast or the service call is caught
 * inside the method, logged through logger, and turned into an error contract instead of leaving
 * the method. The ETS methods report a fixed UnexpectedError code, while the camera and measuring
 * methods build the error with ExceptionConverter.ExceptionToErrorContract; none of them writes a
 * field, sharing only m_DeviceEngine and logger.
 */
using System;
using System.Collections.Generic;

#region Common
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using log4net;
using log4net.Config;
using Braroren.Open.Common.DataBaseArchive;
#endregion Common
#region Server
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Portal.PortalConnection;
#endregion Server

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// Configuration Host Service
    /// </summary>
    public partial class HomeServerConfigurationHost : ASocketHost,
        IContainerServiceContract,
        IContainerServiceContractV2,
        IContainerServiceContractV3,
        IETSInstallationServiceContract,
        IMeasuringServiceContract,
        IMeasuringServiceContractV2,
        IMeasuringServiceContractV3,
        IEasyServiceContract,
        IDatabaseServiceContract,
        IDatabaseServiceContractV2,
        IDisposable,
        IHouseStatusServiceContract,
        IKnxDevicesServiceContract,
        INotificationServiceContract,
        IProfileServiceContract,
        IProfileServiceContractV2,
        IProfileServiceContractV3,
        IProfileServiceContractV4,
        IProfileServiceContractV5,
        IProfileServiceContractV6,
        IProfileServiceContractV7,
        IProfileServiceContractV8,
        IProfileServiceContractV9,
        IResourceServiceContract,
        ISequenceServiceContract,
        ISettingsServiceContract,
        ISettingsServiceContractV2,
        ISettingsServiceContractV3,
        ISettingsServiceContractV4,
        ISettingsServiceContractV5,
        ISystemServiceContract,
        IExtendedSystemServiceContract,
        ISystemServiceContractV3,
        IVideoCamerasServiceContract,
        IVideoCamerasServiceContractV2,
        IVideoCamerasServiceContractV3,
        IVideoCamerasServiceContractV4
    {
        #region METHODS

         #region IContainerServiceContract Members

        /// <summary>
        /// Returns the cameras of one group in the V4 response shape. Only ids greater than zero
        /// reach the service. For id 0 or a negative id the fresh contract is returned with
        /// ListOfCameras and Error left as its constructor set them, so no error code is reported
        /// for that case.
        /// </summary>
        public CamerasDataContractV4 GetGroupCamerasV4(int id)
        {
            var camerasDataContractV4 = new CamerasDataContractV4();
            // Guard on the id: for example id = 0 skips the try block entirely, so nothing is
            // logged and the service is never asked.
            if (id > 0)
            {
                try
                {
                    // Only ListOfCameras is copied from the service result into the V4 contract.
                    // If GetGroupCameras returns null, reading ListOfCameras throws
                    // NullReferenceException, which the catch turns into an error contract like
                    // any service failure; an InvalidCastException from the cast is handled the
                    // same way.
                    camerasDataContractV4.ListOfCameras = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IContainerConfigurationService)(m_DeviceEngine.HomeServer)).GetGroupCameras(id).ListOfCameras;
                    // Error is set after the list, so a NoError status means the list assignment
                    // succeeded.
                    camerasDataContractV4.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
                catch (Exception ex)
                {
                    // The error is derived from the exception rather than being a fixed code, and
                    // ListOfCameras stays unset on this path.
                    camerasDataContractV4.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                    logger.Error("ContainerManager GetGroupCamerasV4", ex);
                }
            }

            return camerasDataContractV4;
        }

        #endregion IContainerServiceContract

        #region IETSInstallationServiceContract Members
        /// <summary>
        /// Returns the current configured ETS installation (only one currently supported)
        /// </summary>
        /// <returns>ETSInstallationBO</returns>
        public ETSInstallationDataContract GetETSInstallation()
        {
            // The contract is created before the try so that a response object is returned on both
            // paths; on failure its ETSInstallation stays at the constructor's value.
            ETSInstallationDataContract result = new ETSInstallationDataContract();

            try
            {
                // No argument is passed, so the service alone decides which installation is
                // returned.
                result.ETSInstallation = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IETSInstallationService)m_DeviceEngine.HomeServer).GetETSInstallation();
                result.Error = new ErrorDataContract(ErrorCode.NoError);
            }
            catch (Exception ex)
            {
                logger.Error("EasyManager GetETSInstallation", ex);
                // Unlike the measuring methods, the ETS methods return the fixed UnexpectedError
                // code with no exception details; the exception itself appears only in the log.
                result.Error = new ErrorDataContract(ErrorCode.UnexpectedError);
            }
            return result;
        }
        /// <summary>
        /// Add an ETS installation to the DB
        /// </summary>
        /// <returns>ETSInstallationDataContract</returns>
        public ETSInstallationDataContract AddETSInstallation(string name, int fileType, byte[] etsDatabase)
        {
            ETSInstallationDataContract result = new ETSInstallationDataContract();

            try
            {
                // name, fileType and etsDatabase are not checked here and go to the service as
                // given; if the service throws on any of them, the caller sees UnexpectedError and
                // ETSInstallation stays unset.
                result.ETSInstallation = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IETSInstallationService)m_DeviceEngine.HomeServer).AddETSInstallation(name, fileType, etsDatabase);
                result.Error = new ErrorDataContract(ErrorCode.NoError);
            }
            catch (Exception ex)
            {
                logger.Error("EasyManager AddETSInstallation", ex);
                result.Error = new ErrorDataContract(ErrorCode.UnexpectedError);
            }
            return result;
        }

        /// <summary>
        /// Update an ETSInstallation
        /// </summary>
        ///<param name="etsInstallation">ETSInstallationBO</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract SetETSInstallation(ETSInstallationBO etsInstallation)
        {
            // Success is the starting value and is replaced only in the catch, so a call that
            // returns normally reports NoError without any explicit confirmation from the service.
            ErrorDataContract result = new ErrorDataContract(ErrorCode.NoError);

            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IETSInstallationService)m_DeviceEngine.HomeServer).SetETSInstallation(etsInstallation);
            }
            catch (Exception ex)
            {
                logger.Error("EasyManager SetETSInstallation", ex);
                // The NoError contract is discarded here, so the caller sees UnexpectedError while
                // the exception details go only to the log.
                result = new ErrorDataContract(ErrorCode.UnexpectedError);
            }   
            return result;
        }

        /// <summary>
        /// Removes the current ETS installation (more than one ETS installation are not supported at this moment)
        /// </summary>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract RemoveETSInstallation()
        {
            // Same pattern as SetETSInstallation: NoError unless the service throws. No
            // installation is named in the call, so the service decides what is removed.
            ErrorDataContract result = new ErrorDataContract(ErrorCode.NoError);

            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IETSInstallationService)m_DeviceEngine.HomeServer).RemoveETSInstallation();
            }
            catch (Exception ex)
            {
                logger.Error("EasyManager RemoveETSInstallation", ex);
                result = new ErrorDataContract(ErrorCode.UnexpectedError);
            }            
            return result;
        }
        #endregion IETSInstallationServiceContract

        #region IMeasuringServiceContract Members
	        /// <summary>
	        /// Returns the device properties held by the measuring service together with an error
	        /// status; addData is forwarded unchanged.
	        /// </summary>
	        public DevicesPropertyContract GetDeviceProperties(bool addData)
	        {
	            var devicePropertyContractList = new DevicesPropertyContract();
	            try
	            {
	                // The cast sits inside the try, so if HomeServer does not implement
	                // IMeasuringConfigurationService the InvalidCastException becomes an error
	                // contract instead of escaping to the socket host.
	                devicePropertyContractList.DevicesProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).GetDeviceProperties(addData);
	                // NoError with the text "OK" is set only after the payload is stored, so
	                // DevicesProperty has been filled whenever Error says NoError.
	                devicePropertyContractList.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                // DevicesProperty remains at its constructor value when this branch runs; the
	                // converted Error is the only signal of failure.
	                devicePropertyContractList.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetDeviceProperties", ex);
	            }

	            return devicePropertyContractList;
	        }

	        /// <summary>
	        /// Same as GetDeviceProperties but restricted to the device named by deviceUrn. The URN
	        /// is not checked here and is passed on as given; if the service throws on it, the
	        /// caller receives the converted error.
	        /// </summary>
	        public DevicesPropertyContract GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData)
	        {
	            var devicePropertyContractList = new DevicesPropertyContract();
	            try
	            {
	                devicePropertyContractList.DevicesProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).GetDevicePropertiesByDeviceUrn(deviceUrn, addData);
	                devicePropertyContractList.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                devicePropertyContractList.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetDevicePropertiesByDeviceUrn", ex);
	            }

	            return devicePropertyContractList;
	        }

	        /// <summary>
	        /// devicePropertyId is not range-checked here, unlike the id guard in
	        /// GetGroupCamerasV4, so 0 and negative ids reach the service.
	        /// </summary>
	        public DevicePropertyContract GetDeviceProperty(int devicePropertyId, bool addData)
	        {
	            var result = new DevicePropertyContract();
	            try
	            {
	                result.DeviceProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService) (m_DeviceEngine.HomeServer)).GetDeviceProperty(devicePropertyId, addData);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetDeviceProperty", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Looks a property up by the pair deviceUrn and propertyName rather than by id; both
	        /// strings go to the service unchanged.
	        /// </summary>
	        public DevicePropertyContract GetDevicePropertyByName(string deviceUrn, string propertyName, bool addData)
	        {
	            var result = new DevicePropertyContract();
	            try
	            {
	                result.DeviceProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).GetDevicePropertyByName(deviceUrn, propertyName, addData);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetDevicePropertyByName", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// The public name differs from the service method it calls. This calls the
	        /// three-argument AddDeviceProperty overload of the measuring service, not the full
	        /// AddDeviceProperty defined further down in this class.
	        /// </summary>
	        public DevicePropertyContract AddDevicePropertyData(string deviceUrn, string propertyName, MeasureDataType MeasureDataType)
	        {
	            var result = new DevicePropertyContract();
	            try
	            {
	                result.DeviceProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).AddDeviceProperty(deviceUrn, propertyName, MeasureDataType);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager AddDevicePropertyData", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Takes the same three arguments as AddDevicePropertyData but calls the service's
	        /// AddDeviceMeasuringProperty; the returned property becomes the payload.
	        /// </summary>
	        public DevicePropertyContract AddDeviceMeasuringProperty(string deviceUrn, string propertyName, MeasureDataType MeasureDataType)
	        {
	            var result = new DevicePropertyContract();
	            try
	            {
	                // If the service throws, DeviceProperty stays unset and only Error carries the
	                // outcome.
	                result.DeviceProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).AddDeviceMeasuringProperty(deviceUrn, propertyName, MeasureDataType);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager AddDeviceMeasuringProperty", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Creates a device property with its scheduling and measuring settings in one call.
	        /// Every argument is forwarded positionally to the service overload, which has the same
	        /// parameter order.
	        /// </summary>
	        public DevicePropertyContract AddDeviceProperty(string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId,
	                                                      bool isSchedulationEnabled, int currentYear, byte[] schedulationDefinition,
	                                                      DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity,
	                                                      int measureMaxSize, bool measureEnabled, TimeSpan measureGarbagePeriodicity,
	                                                      DateTime measureLastGarbage, byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy,
	                                                      int usage, int energyGathering)
	        {
	            var result = new DevicePropertyContract();
	            try
	            {
	                // Eighteen arguments are passed by position. Several of them share a type:
	                // measureCreationDate and measureLastGarbage are DateTime, measurePeriodicity
	                // and measureGarbagePeriodicity are TimeSpan, and usage and energyGathering
	                // are int. Swapping two of these still compiles, so any change to either
	                // signature must keep the order matched.
	                result.DeviceProperty = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).AddDeviceProperty(name, propertyDataType, deviceUrn, subscriptionId, isSchedulationEnabled, currentYear, schedulationDefinition, measureCreationDate, measureType, measurePeriodicity, measureMaxSize, measureEnabled, measureGarbagePeriodicity, measureLastGarbage, measureReferenceModes, measureSavePolicy, usage, energyGathering);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager AddDeviceProperty", ex);
	            }

	            return result;

	        }

	        /// <summary>
	        /// Writes a whole property back through the service. ignoreByteArrays is forwarded
	        /// unchanged, and its meaning is defined by the service.
	        /// </summary>
	        public ErrorDataContract SetDeviceProperty(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
	        {
	            // This starting value is replaced on both the success path and the failure path,
	            // so the caller receives either the NoError "OK" contract or the converted
	            // exception.
	            var result = new ErrorDataContract();
	            try
	            {
	                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDeviceProperty(
                        deviceProperty, ignoreByteArrays);
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                // On failure the whole return value becomes the converted error, because this
	                // method returns only an ErrorDataContract and carries no payload.
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDeviceProperty", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Same shape as SetDeviceProperty but calls the service's scheduling-part update;
	        /// which fields of deviceProperty are used is decided there.
	        /// </summary>
	        public ErrorDataContract SetDevicePropertySchedulingPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
	        {
	            var result = new ErrorDataContract();
	            try
	            {
					((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDevicePropertySchedulingPart(
                        deviceProperty, ignoreByteArrays);
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDevicePropertySchedulingPart", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Set deviceProperty measuring part
	        /// </summary>
	        /// <param name="deviceProperty"></param>
	        /// <param name="ignoreByteArrays"></param>
	        /// <returns>ErrorDataContract</returns>
	        public ErrorDataContract SetDevicePropertyMeasuringPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
	        {
	            var result = new ErrorDataContract();
	            try
	            {
	                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDevicePropertyMeasuringPart(deviceProperty, ignoreByteArrays);
	                // Reached only when the service call returned without throwing.
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDevicePropertyMeasuringPart", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Set deviceProperty subscription
	        /// </summary>
	        /// <param name="deviceProperty"></param>
	        /// <returns>ErrorDataContract</returns>
	        public ErrorDataContract SetDevicePropertySubscription(DevicePropertyBO deviceProperty)
	        {
	            // deviceProperty is passed whole with no null check here, so a null reaches the
	            // service, and any exception it raises comes back as an error contract.
	            var result = new ErrorDataContract();
	            try
	            {
					((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDevicePropertySubscription(deviceProperty);
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDevicePropertySubscription", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Set deviceProperty gathering
	        /// </summary>
	        /// <param name="deviceProperty"></param>
	        /// <returns>ErrorDataContract</returns>
	        public ErrorDataContract SetDevicePropertyGathering(DevicePropertyBO deviceProperty)
	        {
	            var result = new ErrorDataContract();
	            try
	            {
					((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDevicePropertyGathering(deviceProperty);
	                // Same success and failure shape as the other setters: "OK" once the service
	                // returns, and the converted error otherwise.
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDevicePropertyGathering", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// The id list is forwarded in one call and a single status is reported for the whole
	        /// list. How an empty or null list is treated, and whether a partial removal can happen
	        /// before an exception, depends on the service.
	        /// </summary>
	        public ErrorDataContract RemoveDeviceProperties(List<int> devicePropertiesId)
	        {
	            var result = new ErrorDataContract();
	            try
	            {
	                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).RemoveDeviceProperties(
                        devicePropertiesId);
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager RemoveDeviceProperties", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Reads the stored schedulation of one property into DeviceSchedutation, the field
	        /// name as the contract spells it.
	        /// </summary>
	        public DeviceSchedutationDataContract GetDevicePropertySchedulation(int devicePropertyId)
	        {
	            var result = new DeviceSchedutationDataContract();
	            try
	            {
	                result.DeviceSchedutation = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService) (m_DeviceEngine.HomeServer)).GetDevicePropertySchedulation(devicePropertyId);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetDevicePropertySchedulation", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// The schedulation bytes are handed over as given; this method neither parses them nor
	        /// checks their length.
	        /// </summary>
	        public ErrorDataContract SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation)
	        {
	            var result = new ErrorDataContract();
	            try
	            {
					((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDevicePropertySchedulation(
	                    devicePropertyId, schedulation);
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDevicePropertySchedulation", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Reads the reference modes of one property by id; the setter below takes the same id
	        /// together with a byte array.
	        /// </summary>
	        public DeviceReferenceModesDataContract GetDevicePropertyReferenceModes(int devicePropertyId)
	        {
	            var result = new DeviceReferenceModesDataContract();
	            try
	            {
	                result.DeviceReferenceModes = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService) (m_DeviceEngine.HomeServer)).GetDevicePropertyReferenceModes(
	                        devicePropertyId);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetDevicePropertyReferenceModes", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// referenceModes is forwarded untouched, and a null array is not rejected here.
	        /// </summary>
	        public ErrorDataContract SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes)
	        {
	            var result = new ErrorDataContract();
	            try
	            {
					((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).SetDevicePropertyReferenceModes(
	                    devicePropertyId, referenceModes);
	                result = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager SetDevicePropertyReferenceModes", ex);
	            }

	            return result;
	        }

	        /// <summary>
	        /// Returns the service's measure histories in MeasuresHistory; includeHistory is passed
	        /// through unchanged.
	        /// </summary>
	        public MeasuresHistoryDataContract GetMeasureHistories(bool includeHistory)
	        {
	            var measureHistoryDataContracts = new MeasuresHistoryDataContract();
	            try
	            {
	                // As elsewhere, a failed cast or service call leaves MeasuresHistory unset and
	                // fills only Error.
	                measureHistoryDataContracts.MeasuresHistory = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(m_DeviceEngine.HomeServer)).GetMeasureHistories(includeHistory);
	                measureHistoryDataContracts.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                measureHistoryDataContracts.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetMeasureHistories", ex);
	            }

	            return measureHistoryDataContracts;
	        }

	        /// <summary>
	        /// Single-history counterpart of GetMeasureHistories, selected by measureHistoryId. The
	        /// id is not range-checked here, so any value reaches the service.
	        /// </summary>
	        public MeasureHistoryDataContract GetMeasureHistory(int measureHistoryId, bool includeHistory)
	        {
	            var result = new MeasureHistoryDataContract();
	            try
	            {
	                result.MeasureHistory = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService) (m_DeviceEngine.HomeServer)).GetMeasureHistory(measureHistoryId, includeHistory);
	                result.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
	            }
	            catch (Exception ex)
	            {
	                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
	                logger.Error("MeasuringManager GetMeasureHistory", ex);
	            }

	            return result;
	        }
	    #endregion IMeasuringServiceContract

        #endregion METHODS
    }
}
