/*
 * Wraps a device whose state is a plain string: it is read as one value and written as another,
 * and a raw form of the read value is kept beside it. WriteValue only stores WriteState, while the
 * ReadState setter also updates the property store under READSTATE. SaveData and ReadData persist
 * the read and raw values through the data layer as a "Data" element in the device configuration.
 * Both do their work only in CommunicationMode.Read, and ReadData relies on the element order that
 * SaveData writes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AGenericDevice : ABasicDevice, IGenericDevice, IGenericDeviceService
    {
        #region Private Variables

        /// <summary>
        /// Starts as an empty string so the initial property store entry is not null.
        /// </summary>
        protected String m_ReadState = String.Empty;
        protected String m_WriteState;
        /// <summary>
        /// Saved and restored together with the read value, but never put into the property store.
        /// </summary>
        protected String m_RawReadState;
        protected CommunicationMode m_CommunicationMode;
        #endregion
        #region Properties
        /// <summary>
        /// WriteState
        /// </summary>
        public virtual String WriteState
        {
            get { return m_WriteState; }
            set { m_WriteState = value; }
        }


        protected virtual String RawReadState
        {
            get { return m_RawReadState; }
            set { m_RawReadState = value; }
        }
        /// <summary>
        /// ReadState
        /// </summary>
        public virtual String ReadState
        {
            get { return m_ReadState; }
            set 
            { 
                // Every assignment rewrites the store entry, even when the value is equal; this
                // needs m_Properties from InitializeDeviceProperties.
                m_ReadState = value;
                m_Properties.ModifyPropertyValue(READSTATE, m_ReadState);
            }
        }
        public virtual CommunicationMode CommunicationMode
        {
            get { return m_CommunicationMode; }
            set { m_CommunicationMode = value; }
        }
        #endregion

        #region Construction / Destruction

        protected AGenericDevice(Int32 deviceId, String urn, String friendlyName)
            : base(deviceId, urn, friendlyName)
        {
        }

        protected AGenericDevice(Int32 deviceId, String friendlyName)
            : base(deviceId, friendlyName)
        {
        }

        #endregion

        public override void TestDevice()
        {
            // The queued worker is empty, so testing a generic device has no visible effect.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }
        private void TestDeviceThread(Object param)
        {
        }
protected override void InitializeDeviceProperties()
        {
            m_Properties = new DeviceProperties(m_Urn, BasicType.GenericDevice,
                                                new Dictionary<string, object> 
                { 
                    { READSTATE, m_ReadState }    
                }, 
                new Dictionary<string, string>());
        }

        [DeviceAction("WriteValue")]
        public void WriteValue(String value)
        {
            WriteState = value;
        }

        public String ReadValue()
        {
            return m_ReadState;
        }
        private static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        public void SaveData()
        {
            try
            {
                // Fetches the device record by m_DeviceID; its configuration element is edited in
                // place and then written back.
                DeviceBO myDevice = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                var myDeviceConfiguration = myDevice.ConfigurationElement["Data"];

                // A missing Data element is created and an existing one is emptied, so old
                // parameters never accumulate.
                if (myDeviceConfiguration == null)
                {
                    myDeviceConfiguration = myDevice.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    myDevice.ConfigurationElement.AppendChild(myDeviceConfiguration);
                }
                else
                {
                    myDeviceConfiguration.RemoveAll();
                }


                // Outside Read mode the Data element stays empty but is still saved, which clears
                // any values saved earlier.
                if (CommunicationMode == Open.Common.Enumerations.CommunicationMode.Read)
                {
                    // READSTATE is written before RAWREADSTATE, and ReadData finds them by
                    // position, so this order must stay.
                    XmlElement savedDataNode = myDevice.ConfigurationElement.OwnerDocument.CreateElement("Parameter");
                    XmlAttribute idAttribute = myDevice.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                    idAttribute.Value = READSTATE;
                    savedDataNode.Attributes.Append(idAttribute);
                    XmlElement valueNode = myDevice.ConfigurationElement.OwnerDocument.CreateElement("Value");
                    valueNode.InnerText = m_ReadState;
                    savedDataNode.AppendChild(valueNode);
                    myDeviceConfiguration.AppendChild(savedDataNode);
                    XmlElement rawDataNode = myDevice.ConfigurationElement.OwnerDocument.CreateElement("Parameter");
                    XmlAttribute rawIdAttribute = myDevice.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                    rawIdAttribute.Value = RAWREADSTATE;
                    rawDataNode.Attributes.Append(rawIdAttribute);
                    XmlElement rawValueNode = myDevice.ConfigurationElement.OwnerDocument.CreateElement("Value");
                    rawValueNode.InnerText = m_RawReadState;
                    rawDataNode.AppendChild(rawValueNode);
                    myDeviceConfiguration.AppendChild(rawDataNode);
                }

                DALAccessor.Instance.DataLayer.SetDeviceMetadata(myDevice, false);
            }
            catch (Exception ex)
            {
                // Failures are logged at Info level and swallowed, so callers get no signal that
                // nothing was saved.
                Logger.Info("KnxGenericDevice SaveData", ex);
            }
        }

        public void ReadData()
        {
            // Only Read mode restores values, matching SaveData, which only writes them in that
            // mode.
            if (CommunicationMode == Open.Common.Enumerations.CommunicationMode.Read)
            {
                try
                {
                    DeviceBO myDevice = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                    XmlElement dataNode = myDevice.ConfigurationElement["Data"];
                    if (dataNode != null)
                    {
                        XmlNodeList parametersList = dataNode.GetElementsByTagName("Parameter");
                        // With fewer than two parameters, as after a save outside Read mode, both
                        // values stay unchanged.
                        if (parametersList.Count >= 2)
                        {
                            // Each slot is checked for its expected id and for a first child named
                            // Value, so a swapped order skips that value instead of loading the
                            // wrong one.
                            XmlElement valueNode = (XmlElement)parametersList[0];
                            if (valueNode.Attributes.Count > 0 && valueNode.Attributes["id"] != null
                                && valueNode.Attributes["id"].Value == READSTATE && valueNode.FirstChild != null
                                && valueNode.FirstChild.Name == "Value")
                            {
                                // Goes through the ReadState setter, so the restored value also
                                // reaches the property store; RawReadState only stores the field.
                                ReadState = valueNode.FirstChild.InnerText;
                            }
                            valueNode = (XmlElement)parametersList[1];
                            if (valueNode.Attributes.Count > 0 && valueNode.Attributes["id"] != null
                                && valueNode.Attributes["id"].Value == RAWREADSTATE && valueNode.FirstChild != null
                                && valueNode.FirstChild.Name == "Value")
                            {
                                RawReadState = valueNode.FirstChild.InnerText;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed, and a value already assigned before
                    // the failure is kept.
                    Logger.Error("KnxGenericDevice ReadData", ex);
                }
            }
        }
    }
}
