using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.ServiceModel;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using System.Threading;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Every operation here runs inside one client session, so the binding must support sessions. A
    /// connection opened by KnxConnect belongs to the session that opened it.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IKnxDevicesServiceContract
    {
        /// <summary>
        /// Opens the link to the KNX controller on the named port. Call KnxSearchPort first when
        /// the port name is not known.
        /// </summary>
        [OperationContract]
        ErrorDataContract KnxConnect(string portName);

        /// <summary>
        /// Closes the link opened by KnxConnect in this session.
        /// </summary>
        [OperationContract]
        ErrorDataContract KnxDisconnect();

        #region Controller Functions

        /// <summary>
        /// Looks for a port where a KNX controller answers. The result can be passed to KnxConnect.
        /// </summary>
        [OperationContract]
        PortDataContract KnxSearchPort();

        /// <summary>
        /// This method returns the controller's status
        /// </summary>
        /// <returns>A bitarray which is the composition of the following enumerations by bitwise "OR" : Enumerations.KnxSessionStatus, Enumerations.KnxPortStatus, Enumerations.KnxLinkStatus, Enumerations.KnxDevicesStatus </returns>
        [OperationContract]
        [OperationDetails(ProcessingPriority = System.Threading.ThreadPriority.AboveNormal)]
        ControllerStatusDataContract KnxGetControllerStatus();

        /// <summary>
        /// This method change the physical address of the KNX controller
        /// </summary>
        /// <param name="newPhysicalAddress">new physical address written like 1.2.3 for example</param>
        [OperationContract]
        ErrorDataContract KnxSetControllerPhysicalAddress(string newPhysicalAddress);

        /// <summary>
        /// This method starts the reset of the KNX controller
        /// </summary>
        [OperationContract]
        ErrorDataContract ResetKnxController();

        /// <summary>
        /// this method return the status of the knx controller and if the reset is processing, how long we have to wait.
        /// </summary>        
        [OperationContract]
        ResetStatusDataContract GetResetStatus();

        /// <summary>
        /// This method restart the KNX controller
        /// </summary>
        [OperationContract]
        ErrorDataContract RestartKnxController();

        #endregion

        #region Devices functions

        /// <summary>
        /// This method returns an XML string which represents all KNX devices saved in the XML device file
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds=120000)]
        XmlDevicesDataContract KnxGetXmlDevices();

        /// <summary>
        /// This method returns an XML string which represents all KNX devices saved in the controller
        /// </summary>
        /// <returns></returns>
        [OperationDetails(OperationTimeoutInMilliseconds=120000)]
        [OperationContract]
        DevicesDataContract KnxGetDevices();

        /// <summary>
        /// This method returns an XML string which represents a KNX device. The Device is identified by the UID of the device
        /// </summary>
        /// <param name="deviceID">The UID of the Device</param>
        /// <returns></returns>
        [OperationContract]
        DeviceDataContract KnxGetDeviceById(int deviceID);

        /// <summary>
        /// This method sets the properties of a KNX device
        /// </summary>
        /// <param name="deviceBO">The device to set</param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract KnxSetDevice(DeviceBO deviceBO);

        /// <summary>
        /// Creates a device and returns it with its assigned UID. groupID may list several groups.
        /// publicationScope is a plain integer whose values this contract does not fix.
        /// </summary>
        [OperationContract]
        DeviceDataContract KnxAddDevice(string name, string icon, string urn, XmlElement configuration, string deviceType, List<int> groupID, BasicType baseType, string description, int publicationScope);

        /// <summary>
        /// this method remove a device from the controller
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract KnxRemove(int deviceID);

        /// <summary>
        /// This method removes many devices from the controller
        /// </summary>
        /// <param name="devicesUrn"></param>
        [OperationContract]
        IntegerDataContract KnxMultiRemove(List<string> devicesUrn);

        /// <summary>
        /// Excute a test on a structure for an device
        /// </summary>
        /// <param name="deviceID">The UID of the Device</param>
        /// <returns>The result of the test</returns>
        [OperationContract]
        ErrorDataContract KnxTestDevice(int deviceID);

        #endregion

        #region Clock functions

        /// <summary>
        /// This method returns the clock configuration in an XML element
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        KnxClockConfigurationDataContract GetClockConfiguration();

        /// <summary>
        /// this method sets the clock configuration
        /// </summary>
        /// <param name="clockConfig"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract SetClockConfiguration(KnxClockConfigurationBO clockConfig);

        #endregion
    }
}
