/*
 * Pairs a service name with a list of BasicType values and a list of DeviceTriggerAddress entries,
 * each of which pairs a FieldBusType with address names. Both classes only hold data for
 * XmlSerializer. Lists are stored by reference as given, and the parameterless constructors leave
 * every list null rather than empty, so readers must check for null.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    /// <summary>
    /// Summary description for DeviceTrigger.
    /// </summary>
    [XmlRoot("DeviceTrigger")]
    public class DeviceTrigger 
    {
        #region Private Members

        /// <summary>
        /// Stays null unless it is set by the three-argument constructor, by the setter or by
        /// deserialization.
        /// </summary>
        private List<BasicType> m_BasicTypes;
        private List<DeviceTriggerAddress> m_DeviceTriggerAddresses;
        private String m_ServiceName;

        #endregion

        #region Properties

        public List<BasicType> BasicTypes
        {
            get { return m_BasicTypes; }
            set { m_BasicTypes = value; }
        }

        public List<DeviceTriggerAddress> DeviceTriggerAddresses
        {
            get {
                return m_DeviceTriggerAddresses;
            }
            set { m_DeviceTriggerAddresses = value; }
        }

        public string ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        #endregion

        #region Constructs

        /// <summary>
        /// Stores the lists by reference, so later changes the caller makes to them show up here.
        /// </summary>
        public DeviceTrigger(string serviceName,List<BasicType> basicTypes, List<DeviceTriggerAddress> triggerAddresses)
        {
            this.m_ServiceName = serviceName;
            this.m_BasicTypes = basicTypes;
            this.m_DeviceTriggerAddresses = triggerAddresses;
        }
        public DeviceTrigger() { }
        #endregion

    }

    /// <summary>
    /// The root name TriggerAddress applies only when this is the top element; inside a
    /// DeviceTrigger, the entries take the element names that come from the DeviceTriggerAddresses
    /// property.
    /// </summary>
    [XmlRoot("TriggerAddress")]
    public class DeviceTriggerAddress
    {
        #region Constructors

        public DeviceTriggerAddress() { }

        public DeviceTriggerAddress(FieldBusType fieldBusFamily,List<string> addressNames)
        {
            this.m_FieldBusFamily = fieldBusFamily;
            this.m_AddressNames = addressNames;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Holds the enum's zero value until it is set.
        /// </summary>
        private FieldBusType m_FieldBusFamily;
        private List<string> m_AddressNames;

        #endregion

        #region Properties
        public FieldBusType FieldBusFamily
        {
            get { return m_FieldBusFamily;}
            set { m_FieldBusFamily = value;}
        }

        public List<String> AddressNames
        {
            get { return m_AddressNames;}
            set { m_AddressNames = value;}
        }

        #endregion
    }
}
