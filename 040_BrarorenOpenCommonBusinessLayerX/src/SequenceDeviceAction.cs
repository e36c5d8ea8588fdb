/*
 * Groups a service name with a list of BasicType values and an ordered list of DeviceAction
 * entries. All three are stored by reference as given, and the parameterless constructor, which
 * XmlSerializer uses, leaves both lists null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    /// <summary>
    /// Summary description for SequenceDeviceAction.
    /// </summary>
    [XmlRoot("SequenceDeviceAction")]
    public class SequenceDeviceAction
    {
        #region Private Members

        private List<BasicType> m_BasicTypes;
        private List<DeviceAction> m_DeviceActions;
        private String m_ServiceName;

        #endregion

        #region Properties

        public List<BasicType> BasicTypes
        {
            get { return m_BasicTypes; }
            set { m_BasicTypes = value; }
        }

        /// <summary>
        /// Order is kept as given. Because each DeviceAction's Value is not serialized, only the
        /// action descriptions survive a round trip through XML.
        /// </summary>
        public List<DeviceAction> DeviceActions
        {
            get { return m_DeviceActions; }
            set { m_DeviceActions = value; }
        }

        public string ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        #endregion

        #region Constructs

        public SequenceDeviceAction(string serviceName ,List<BasicType> basicTypes, List<DeviceAction> deviceActions)
        {
            this.m_ServiceName = serviceName;
            this.m_BasicTypes = basicTypes;
            this.m_DeviceActions = deviceActions;
        }
        public SequenceDeviceAction() { }
        #endregion
    }
}
