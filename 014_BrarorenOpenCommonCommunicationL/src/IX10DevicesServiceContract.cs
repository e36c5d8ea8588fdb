/*
 * Declares the WCF operations a client uses to work with X10 hardware: connecting to and finding a
 * port, reading controller status, listing, reading, adding, updating and removing devices, and
 * testing one. Operations that only report an outcome return an ErrorDataContract.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.ServiceModel;
using System.Xml;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// SessionMode.Required makes WCF refuse bindings without sessions, so all calls from one
    /// client proxy share one session.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IX10DevicesServiceContract
    {
        //------processors---------
        [OperationContract]
        ErrorDataContract X10Connect(string portName);
        [OperationContract]
        ErrorDataContract X10Disconnect();
        [OperationContract]
        PortDataContract X10SearchPort();
        [OperationContract]
        ControllerStatusDataContract X10GetControllerStatus();

        //-----devices-----:
        [OperationContract]
        XmlDevicesDataContract X10GetXmlDevices();
        [OperationContract]
        DevicesDataContract X10GetDevices();
        [OperationContract]
        DeviceDataContract X10GetDeviceById(int deviceID);
        [OperationContract]
        ErrorDataContract X10SetDevice(DeviceBO deviceBO);
        /// <summary>
        /// Takes the configuration as raw XML and the base type as an enum, and returns the created
        /// device.
        /// </summary>
        [OperationContract]
        DeviceDataContract X10AddDevice(string name, string icon, string urn, XmlElement configuration, string deviceType, int locationID, BasicType baseType);
        /// <summary>
        /// Removes the device with this identifier.
        /// </summary>
        [OperationContract]
        ErrorDataContract X10Remove(int deviceID);

        //------device functions------:
        [OperationContract]
        ErrorDataContract X10TestDevice(int deviceID);

    }
}
