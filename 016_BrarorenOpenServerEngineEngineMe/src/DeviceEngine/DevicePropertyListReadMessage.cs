/*
 * Requests values for a set of device properties, keyed by device urn with a list of property
 * names per device. The dictionary is either supplied whole, and kept by reference, or built from
 * a single urn and property pair.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    public class DevicePropertyListReadMessage : AGatewayMessageBase
    {
        public Dictionary<string, List<string>> DeviceProperties
        {
            get { return m_DeviceProperties; }
            set { m_DeviceProperties = value; }
        }
        private Dictionary<string, List<string>> m_DeviceProperties = new Dictionary<string, List<string>>();


        public DevicePropertyListReadMessage() : base()
        {

        }

        public DevicePropertyListReadMessage(Dictionary<string, List<string>> deviceProperties) : this()
        {
            m_DeviceProperties = deviceProperties;
        }

        /// <summary>
        /// The dictionary starts empty, so this single Add of a one-element list cannot collide
        /// with an existing key.
        /// </summary>
        public DevicePropertyListReadMessage(string deviceUrn, string deviceProperty) : this()
        {
            m_DeviceProperties.Add(deviceUrn,new List<string>(){deviceProperty});
        }

    }
}
