/*
 * Exposes house-status and KNX device operations as service-contract methods, each forwarding its
 * call to the device engine's HomeServer cast to the matching service interface. Every method
 * builds a result contract and sets a NoError "OK" error when the forwarded call returns. On any
 * exception it logs the exception and replaces the error with ExceptionConverter's conversion, so
 * callers receive failures as data rather than as thrown exceptions. SetHouseStatusInstance
 * applies sequence and trigger changes in delete, update, create order before storing the instance
 * itself. The two house-status getters hold a lock on m_DeviceEngine around their service calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    #region - Class -
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IContainerServiceContractV2, IContainerServiceContract, IETSInstallationServiceContract, IMeasuringServiceContractV3, IMeasuringServiceContractV2, IMeasuringServiceContract, IEasyServiceContract, IDatabaseServiceContractV2, IDatabaseServiceContract, IDisposable, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5, IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2, ISettingsServiceContract, ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract, IVideoCamerasServiceContractV4, IVideoCamerasServiceContractV3, IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {

        #region HouseStatus

        /// <summary>
        /// Set the house status instance (new or updated)
        /// </summary>
        public ErrorDataContract SetHouseStatusInstance(HouseStatusInstanceBO houseStatusInstance, List<HouseStatusSequenceDataContract> houseStatusActions, List<ScheduledTriggerDataContract> houseStatusTriggers)
        {
            // Both exits replace this value: the try block assigns the OK contract at its end, and
            // the catch block assigns the converted exception.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // A null or empty action list skips all sequence changes, but trigger handling and
                // storing the instance still run.
                if (houseStatusActions != null && houseStatusActions.Count > 0)
                {
                    // Actions are split by Modification and applied as deletes, then updates, then
                    // creates. For example, [Create A, Delete B, Update C] removes B, updates C,
                    // then adds A. Entries with any other Modification value are ignored.
                    List<HouseStatusSequenceDataContract> HSSDCList = houseStatusActions.FindAll((HouseStatusSequenceDataContract hSSDC) => { return hSSDC.Modification == ChangeActionEvent.Delete; });
                    // Removal is keyed only by the entry's HouseStatus and SequenceId. If one call
                    // throws, the remaining steps are skipped and changes already made are not
                    // undone here.
                    HSSDCList.ForEach(hsSeqDC => ( (Server.Devices.AbstractDevices.AServicesInterfaces.IHouseConfigurationService)m_DeviceEngine.HomeServer).RemoveHouseStatusSequence(hsSeqDC.HouseStatusSequence.HouseStatus, hsSeqDC.HouseStatusSequence.SequenceId));

                    HSSDCList = houseStatusActions.FindAll((HouseStatusSequenceDataContract hSSDC) => { return hSSDC.Modification == ChangeActionEvent.Update; });
                    // Updates pass the full sequence state (start, stop and allowed) for the given
                    // house status and sequence id.
                    HSSDCList.ForEach(hSSDC => ( (Server.Devices.AbstractDevices.AServicesInterfaces.IHouseConfigurationService)m_DeviceEngine.HomeServer).SetHouseStatusSequence(hSSDC.HouseStatusSequence.HouseStatus, hSSDC.HouseStatusSequence.SequenceId, hSSDC.HouseStatusSequence.Start, hSSDC.HouseStatusSequence.Stop, hSSDC.HouseStatusSequence.Allowed));

                    // Created entries carry the same fields as updates, but they go to
                    // AddHouseStatusSequence instead.
                    HSSDCList = houseStatusActions.FindAll((HouseStatusSequenceDataContract hSSDC) => { return hSSDC.Modification == ChangeActionEvent.Create; });
                    HSSDCList.ForEach(hSSDC => ( (Server.Devices.AbstractDevices.AServicesInterfaces.IHouseConfigurationService)m_DeviceEngine.HomeServer).AddHouseStatusSequence(hSSDC.HouseStatusSequence.HouseStatus, hSSDC.HouseStatusSequence.SequenceId, hSSDC.HouseStatusSequence.Start, hSSDC.HouseStatusSequence.Stop, hSSDC.HouseStatusSequence.Allowed));
                }
                // A null or empty trigger list skips all trigger changes; the instance is still
                // stored afterwards.
                if (houseStatusTriggers != null && houseStatusTriggers.Count > 0)
                {
                    // Deleted triggers are collected first so they can be removed by id in one
                    // call.
                    List<ScheduledTriggerDataContract> STRDCList = houseStatusTriggers.FindAll((ScheduledTriggerDataContract triggerDC) => { return triggerDC.Modification == ChangeActionEvent.Delete; });
                    // RemoveScheduledTriggers is called only when at least one delete entry
                    // exists, never with an empty list.
                    if (STRDCList.Count > 0)
                    {
                        List<Guid> guidToRemove = new List<Guid>();
                        // Only ScheduledTrigger.Id is taken from each entry; the rest of the
                        // trigger data is not needed for removal.
                        STRDCList.ForEach(triggerDC => guidToRemove.Add(triggerDC.ScheduledTrigger.Id));
                        ((ISchedulingService)m_DeviceEngine.HomeServer).RemoveScheduledTriggers(guidToRemove);
                    }
                    // Unlike deletes, updated triggers are sent one at a time with the whole
                    // ScheduledTrigger object.
                    STRDCList = houseStatusTriggers.FindAll((ScheduledTriggerDataContract triggerDC) => { return triggerDC.Modification == ChangeActionEvent.Update; });
                    STRDCList.ForEach(triggerDC => ( (Server.Devices.AbstractDevices.AServicesInterfaces.ISchedulingService)m_DeviceEngine.HomeServer).SetScheduledTrigger(triggerDC.ScheduledTrigger));

                    // Created triggers need two service calls each, so this filter feeds a block
                    // lambda rather than a single call.
                    STRDCList = houseStatusTriggers.FindAll((ScheduledTriggerDataContract triggerDC) => { return triggerDC.Modification == ChangeActionEvent.Create; });
                    // Each new trigger is added and then linked to houseStatusInstance.ID, in that
                    // order. The instance is therefore read once for every created trigger.
                    STRDCList.ForEach(triggerDC => { ( (Server.Devices.AbstractDevices.AServicesInterfaces.ISchedulingService)m_DeviceEngine.HomeServer).AddScheduledTrigger(triggerDC.ScheduledTrigger); ( (Server.Devices.AbstractDevices.AServicesInterfaces.ISchedulingService)m_DeviceEngine.HomeServer).AddScheduledHouseStatus(triggerDC.ScheduledTrigger.Id, houseStatusInstance.ID); });
                }
                ((Server.Devices.AbstractDevices.AServicesInterfaces.IHouseConfigurationService)m_DeviceEngine.HomeServer).SetHouseStatusInstance(houseStatusInstance);
                // The instance is stored only after all sequence and trigger changes have
                // succeeded, and OK is reported only if that final call also returns.
                error = new ErrorDataContract(ErrorCode.NoError, "OK"); 
            }
            catch (Exception exp)
            {
                // The exception object goes to the logger as a separate argument, so its full
                // details are logged with the message.
                logger.Error("ERROR : HouseStatusManager SetHouseStatusInstance", exp);

                // The converted error replaces the default contract and becomes the method's
                // result.
                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            // Callers must inspect the error code, because failures never propagate as exceptions
            // from this method.
            return error;
        }

        /// <summary>
        /// Get the house status instance defined by its ID
        /// </summary>
        public HouseStatusDataContract GetHouseStatusInstance(int houseStatusInstanceID)
        {
            // The result is created before the try block so that a contract is returned even when
            // the service call throws.
            HouseStatusDataContract houseStatus = new HouseStatusDataContract();
            // The error is preset to OK, so the success path needs no assignment and only the
            // catch block changes it.
            houseStatus.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            try
            {
                // Locking m_DeviceEngine serializes this read with any other code that locks the
                // same engine object.
                lock (m_DeviceEngine)
                {
                    // This empty object is replaced at once by the service result on the next
                    // line.
                    HouseStatusInstanceData houseStatusInstanceData = new HouseStatusInstanceData();
                    // The id is passed unchanged; how an unknown id is handled depends on the
                    // service, and any exception it throws ends in the catch below.
                    houseStatusInstanceData = ((Server.Devices.AbstractDevices.AServicesInterfaces.IHouseConfigurationService)m_DeviceEngine.HomeServer).GetHouseStatusInstance(houseStatusInstanceID);
                    // Only HouseStatusInstance is copied out; any other data in the returned
                    // object is dropped.
                    houseStatus.HouseStatus = houseStatusInstanceData.HouseStatusInstance;
                }
            }
            catch (Exception exp)
            {
                // On failure, HouseStatus keeps whatever value it held before the failing step.
                logger.Error("ERROR : HouseStatusManager GetHouseStatusInstance", exp);

                // This replaces the preset OK error, so the caller sees the failure even though a
                // contract is returned.
                houseStatus.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return houseStatus;
        }

        /// <summary>
        /// Get all the house status instances
        /// </summary>
        public HouseStatusListDataContract GetHouseStatusInstances()
        {
            // Same pattern as the single-instance getter: the error is preset to OK and
            // overwritten only on exception.
            HouseStatusListDataContract houseStatus = new HouseStatusListDataContract();
            houseStatus.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            try
            {
                // The same engine lock guards the listing call, so it cannot overlap the
                // single-instance read.
                lock (m_DeviceEngine)
                {
                    // The list comes from the monitoring service interface, whereas the single
                    // instance comes from the house configuration service.
                    houseStatus.HouseStatus = ((Server.Devices.AbstractDevices.AServicesInterfaces.IMonitoringService)m_DeviceEngine.HomeServer).GetHouseStatusInstances();
                }
            }
            catch (Exception exp)
            {
                // On failure, HouseStatus stays at its constructor default.
                logger.Error("ERROR : HouseStatusManager GetHouseStatusInstances", exp);

                houseStatus.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return houseStatus;
        }

        #endregion

        #region IKnxDevicesServiceContract

        /// <summary>
        /// Connect the server to the knx network
        /// </summary>
        /// <param name="portName">the connected knx media device</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract KnxConnect(string portName)
        {
            // The port name is forwarded unchanged; this layer does no validation or normalisation
            // of it.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxConnect(portName);
                // OK here means only that the service call returned without throwing.
                error = new ErrorDataContract(ErrorCode.NoError, "OK");

            }
            catch (Exception exp)
            {
                // The log tag names KnxSearchPort even though this is the connect operation.
                logger.Error("IKnxDevicesServiceContract.KnxSearchPort()", exp);

                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return error;
        }

        /// <summary>
        /// Disconnect the system from the KNX network
        /// </summary>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract KnxDisconnect()
        {
            // Disconnect takes no arguments and reports only success or a converted exception.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxDisconnect();
                error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                // The exception is logged before it is converted into the returned error.
                logger.Error("IKnxDevicesServiceContract.KnxDisconnect()", exp);

                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return error;
        }

        /// <summary>
        /// Searches for the port on which the media device is connected to the system
        /// </summary>
        /// <returns>PortDataContract</returns>
        public PortDataContract KnxSearchPort()
        {
            // The port name and the error are set independently: the name comes from the service
            // and the error is chosen from its value.
            PortDataContract portDC = new PortDataContract();
            try
            {
                // The service reports "no coupler" as the string "NONE" rather than throwing.
                portDC.PortName = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxSearchPort();
                // The comparison is exact and case-sensitive, so only "NONE" maps to the not-found
                // error. "none", null or an empty string count as found.
                if (portDC.PortName == "NONE")
                {
                    // The "NONE" port name stays in the returned contract alongside the error
                    // code.
                    portDC.Error = new ErrorDataContract(ErrorCode.Error, "No Media Coupler found");

                }
                else
                {
                    // Any other returned name, including null or empty, is treated as a successful
                    // search.
                    portDC.Error = new ErrorDataContract(ErrorCode.NoError, "OK");

                }
            }
            catch (Exception exp)
            {
                // If the service throws, PortName keeps its default value.
                logger.Error("IKnxDevicesServiceContract.KnxSearchPort()", exp);

                portDC.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return portDC;
        }

        /// <summary>
        /// Get the controller status
        /// </summary>
        /// <returns>ControllerStatusDataContract that contains the <see cref="ControllerStatusData"/>  </returns>
        public ControllerStatusDataContract KnxGetControllerStatus()
        {
            // This contract is filled field by field from the service result below.
            ControllerStatusDataContract controllerStatusDC = new ControllerStatusDataContract();            
            // This empty object is replaced by the service result before it is read.
            ControllerStatusData controllerStatusData = new ControllerStatusData();
            try
            {
                // The service returns ControllerStatusData, which is copied into the contract
                // instead of being sent directly.
                controllerStatusData = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxGetControllerStatus();
                // PortName, Version, PhysicalAddress and Status are copied one by one, so any new
                // field in ControllerStatusData needs its own line here to reach the client.
                controllerStatusDC.PortName = controllerStatusData.PortName;
                controllerStatusDC.Version = controllerStatusData.Version;
                controllerStatusDC.PhysicalAddress = controllerStatusData.PhysicalAddress;
                controllerStatusDC.Status = controllerStatusData.Status;
                // The error is set only after all four copies have succeeded.
                controllerStatusDC.Error = new ErrorDataContract(ErrorCode.NoError, "OK");

            }
            catch (Exception exp)
            {
                // Unlike the other handlers, this one builds a single string from the current time
                // and the exception's text instead of passing the exception separately.
                logger.Error(DateTime.Now + " HomeServerConfiguration.KnxGetControllerStatus() : " + exp);

                controllerStatusDC.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return controllerStatusDC;
        }

        /// <summary>
        /// Set the controller physical address
        /// </summary>
        /// <param name="newPhysicalAddress">the new physical address</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract KnxSetControllerPhysicalAddress(string newPhysicalAddress)
        {
            // The new address is passed through unchanged; checking its format is left to the
            // service.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // Set New Physical Address
                ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxSetControllerPhysicalAddress(newPhysicalAddress);

                // OK is returned only after the service has accepted the address without throwing.
                error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("IKnxDevicesServiceContract.KnxSetControllerPhysicalAddress()", exp);

                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }

            return error;
        }

        /// <summary>
        /// KNXs the get XML devices.
        /// </summary>
        /// <returns>XmlDevicesDataContract</returns>
        public XmlDevicesDataContract KnxGetXmlDevices()
        {
            // Only XmlElement is taken from the service result.
            XmlDevicesDataContract xmlDevicesDC = new XmlDevicesDataContract();
            // This empty object is replaced by the service result before it is read.
            XmlDevicesData xmlDevicesData = new XmlDevicesData();
            try
            {
                xmlDevicesData = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxGetXmlDevices();
                // The XmlElement reference is handed straight to the contract.
                xmlDevicesDC.XmlElement = xmlDevicesData.XmlElement;
                xmlDevicesDC.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("KnxGetXmlDevices", exp);
                xmlDevicesDC.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return xmlDevicesDC;
        }

        /// <summary>
        /// Gets the devices connected to the knx bus
        /// </summary>
        /// <returns>DevicesDataContract</returns>
        public DevicesDataContract KnxGetDevices()
        {
            // The device list is assigned directly from the service, with no filtering at this
            // layer.
            DevicesDataContract devicesDC = new DevicesDataContract();
            try
            {                
                // If the service throws, ListOfDevices keeps its default value.
                devicesDC.ListOfDevices = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxGetDevices();
                devicesDC.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("IKnxDevicesServiceContract.KnxGetDevices()", exp);
                devicesDC.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return devicesDC;
        }

        /// <summary>
        /// Gets a device which configuration match a given id
        /// </summary>
        /// <param name="deviceID">the id of the device to get</param>
        /// <returns>DeviceDataContract</returns>
        public DeviceDataContract KnxGetDeviceById(int deviceID)
        {
            // The device is returned inside a contract so the error travels with it.
            DeviceDataContract deviceDC = new DeviceDataContract();
            try
            {
                // The id is forwarded unchanged, and whatever the service returns becomes Device.
                deviceDC.Device = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxGetDeviceById(deviceID);
                deviceDC.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("IKnxDevicesServiceContract.KnxGetDeviceById()", exp);
                deviceDC.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return deviceDC;
        }

        /// <summary>
        /// update a knx device on the server
        /// </summary>
        /// <param name="deviceBO">the device to update on the server</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract KnxSetDevice(DeviceBO deviceBO)
        {
            // This method checks the input itself before forwarding it.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // Only KNX-bus devices are forwarded. A null deviceBO throws here and is converted
                // by the catch block.
                if (deviceBO.FieldBus == Enumerations.FieldBusType.KNX)
                {
                    ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxSetDevice(deviceBO);
                    // OK is reported only after the KNX service has accepted the device.
                    error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
                else
                    error = new ErrorDataContract(ErrorCode.Error, "The device must be a KNX one to be set");
            }
            catch (Exception exp)
            {
                // Non-KNX devices never reach this block, so their rejection above is not logged.
                logger.Error("IKnxDevicesServiceContract.KnxSetDevice()", exp);
                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return error;
        }

        /// <summary>
        /// add a knx device to the server
        /// </summary>
        /// <param name="name">the device name</param>
        /// <param name="icon">the device icon</param>
        /// <param name="urn">the device urn</param>
        /// <param name="configuration">the device configuration</param>
        /// <param name="deviceType">the device type</param>
        /// <param name="groupID">the device  list of the group's id</param>
        /// <param name="baseType">the device type</param>
        /// <param name="description">the device description</param>
        /// <param name="publicationScope">the device publicationScope</param>
        /// <returns>DeviceDataContract</returns>
        public DeviceDataContract KnxAddDevice(string name, string icon, string urn, XmlElement configuration, string deviceType, List<int> groupID, BasicType baseType, string description, int publicationScope)
        {
            // Device holds whatever the service's add call returns.
            DeviceDataContract deviceDC = new DeviceDataContract();
            try
            {
                // All nine parameters are passed through unchanged and in the same order.
                deviceDC.Device = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxAddDevice(name, icon, urn, configuration, deviceType, groupID, baseType, description, publicationScope);
                deviceDC.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("HomeServerConfiguration.KnxAddDevice()", exp);
                deviceDC.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return deviceDC;
        }

        /// <summary>
        /// delete a device from the knx server
        /// </summary>
        /// <param name="deviceID">the device's id</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract KnxRemove(int deviceID)
        {
            // Removal is by numeric id; KnxMultiRemove below removes by URN instead.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxRemove(deviceID);
                error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("IKnxDevicesServiceContract.KnxRemove()", exp);

                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return error;
        }

        /// <summary>
        /// Removes several devices identified by URN in one service call and returns the service's
        /// integer result in the contract.
        /// </summary>
        public IntegerDataContract KnxMultiRemove(List<string> devicesUrn)
        {
            // The integer field stays at its default if the service call throws.
            IntegerDataContract retValue = new IntegerDataContract();
            try
            {
                // The URN list is forwarded unchanged.
                retValue.integer = ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxMultiRemove(devicesUrn);
                retValue.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("IKnxDevicesServiceContract.KnxMultiRemove()", exp);
                retValue.Error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return retValue;
        }

        /// <summary>
        /// tests a device
        /// </summary>
        /// <param name="deviceID">the device's id</param>
        /// <returns>ErrorDataContract</returns>
        public ErrorDataContract KnxTestDevice(int deviceID)
        {
            // Whether a test actually did anything is known only from the service; this method
            // reports OK whenever the call returns without throwing.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                ((IKnxDevicesConfigurationService)m_DeviceEngine.HomeServer).KnxTestDevice(deviceID);
                error = new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception exp)
            {
                logger.Error("IKnxDevicesServiceContract.KnxTestDevice()", exp);

                error = ExceptionConverter.ExceptionToErrorContract(exp);
            }
            return error;
        }

        #endregion
    }

    #endregion

}
