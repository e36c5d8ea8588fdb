/*
 * Declares an attribute that tags a member with a configuration attribute name and the kind of
 * value it holds. Both are fixed by the constructor and are read-only afterwards.
 */
using System;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    //This attribute will be used to mark properties that need to be added to the config file attribute
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class DeviceConfigurationAttribute : Attribute
    {
        private string m_AttributeName;
        private AttributeTypeEnum m_AttributeType;

        /// <summary>
        /// AllowMultiple is true, so one member can carry several of these attributes.
        /// </summary>
        public DeviceConfigurationAttribute(string attributeName, AttributeTypeEnum attributeType)
        {
            this.m_AttributeName = attributeName;
            this.m_AttributeType = attributeType;
        }

        public string AttributeName{
            get { return m_AttributeName; }
        }

        public AttributeTypeEnum AttributeType{
            get { return m_AttributeType; }
        }
    }

    /// <summary>
    /// Backed by int with implicit numbering, so KnxAddress is 0 and Front is 17; inserting or
    /// reordering members renumbers every member after that point.
    /// </summary>
    public enum AttributeTypeEnum:int{
        KnxAddress,
        String,
        Integer,
        Boolean,
        Double,
        DeviceReadingIndication,
        TimeSpan,
        TimerMode,
        PriorityMode,
        PulseDelay,
        ClientSourceType,
        ReadWriteMode,
        RoundMode,
        CommunicationMode,
        DatapointType,
        VentilationCommandType,
        VentilationStateMode,
        Front
    }

}
