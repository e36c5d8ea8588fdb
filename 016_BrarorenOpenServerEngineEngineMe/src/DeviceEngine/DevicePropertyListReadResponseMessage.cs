/*
 * Carries property values read from devices as a two-level dictionary: each device urn maps to
 * property names, and each name maps to its value.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    public class DevicePropertyListReadResponseMessage : AGatewayMessageBase
    {
        public Dictionary<string, Dictionary<string, object>> DevicePropertyValues
        {
            get { return m_DevicePropertyValues; }
            set { m_DevicePropertyValues = value; }
        }
        private Dictionary<string, Dictionary<string, object>> m_DevicePropertyValues = new Dictionary<string, Dictionary<string, object>>();



        public DevicePropertyListReadResponseMessage() : base()
        {

        }


        /// <summary>
        /// The parameterless constructor runs first and creates an empty dictionary. That
        /// dictionary is then replaced by the supplied one, which is kept by reference rather than
        /// copied.
        /// </summary>
        public DevicePropertyListReadResponseMessage(Dictionary<string, Dictionary<string, object>> devicePropertiesValue)
            : this()
        {
            m_DevicePropertyValues = devicePropertiesValue;
        }


    }
}
