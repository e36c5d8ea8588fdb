/*
 * Keeps a device's id, type, properties and metadata as string dictionaries, and raises
 * DevicePropertiesChanged after updates. Property values arrive as objects and become
 * invariant-culture strings on write, then turn back into T on read; metadata is stored as given.
 * Updates only overwrite keys that already exist, so the key set comes from the constructor,
 * InitializeGenericProperties or the setters. Each notification carries a new DeviceProperties
 * holding just the changed side, with the other dictionary empty or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DeviceProperties : IDeviceProperties
    {
        public event Action<IDeviceProperties> DevicePropertiesChanged;

        /// <summary>
        /// Serializers used to convert easily property or metadata values.
        /// </summary>
        protected InvariantCultureStringSerializer m_StringSerializer = new InvariantCultureStringSerializer();

        /// <summary>
        /// Stores all device properties that the device plugin can manage (Some devices may not appreciate all default properties)
        /// </summary>
        private Dictionary<string, string> m_DeviceProperties = new Dictionary<string, string>();

        /// <summary>
        /// Stores all device metadata associated to the original device
        /// </summary>
        private Dictionary<string, string> m_DeviceMetadata = new Dictionary<string, string>();

        private string m_DeviceId;
        private BasicType m_DeviceType;

        public DeviceProperties()
        {
        }

        /// <summary>
        /// Metadata is stored by reference. Null properties leave the empty default dictionary,
        /// while null metadata leaves Metadata null.
        /// </summary>
        public DeviceProperties(string id, BasicType type, Dictionary<string, object> properties, Dictionary<string, string> metadata)
        {
            Id = id;
            Type = type;
            Metadata = metadata;

            InitializeGenericProperties(properties);
        }

        public string Id
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }

        public BasicType Type
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        public Dictionary<string, string> Properties
        {
            get
            {
                return m_DeviceProperties;
            }
            set
            {
                m_DeviceProperties = value;
            }
        }

        public Dictionary<string, string> Metadata
        {
            get
            {
                return m_DeviceMetadata;
            }
            set
            {
                m_DeviceMetadata = value;
            }
        }
        
        /// <summary>
        /// Takes the properties lock once so the whole batch changes together; the nested lock in
        /// UpdateProperty is the same monitor and simply reenters. The event fires after release
        /// and lists every given key, including names that were not present and so were not stored.
        /// </summary>
        public void ModifyPropertyValues(Dictionary<string, object> properties)
        {
            lock (((ICollection)m_DeviceProperties).SyncRoot)
            {
                foreach (KeyValuePair<string, object> property in properties)
                {
                    UpdateProperty(property.Key, property.Value);
                }
            }

            FireDevicePropertiesChangedEvent(new DeviceProperties(Id, Type, properties, null));
        }
        /// <summary>
        /// The event carries what UpdateProperty returned, which is string.Empty when propertyName
        /// is not already a key.
        /// </summary>
        public void ModifyPropertyValue(string propertyName, object propertyValue)
        {
            string serValue = UpdateProperty(propertyName, propertyValue);
            
            FireDevicePropertiesChangedEvent(new DeviceProperties(Id, Type, new Dictionary<string, object> { { propertyName, serValue } }, null));
        }

        /// <summary>
        /// Returns the stored serialized text, or string.Empty for an unknown name. Unknown names
        /// are never added, so updates cannot grow the property set.
        /// </summary>
        protected string UpdateProperty(string propertyName, object propertyValue)
        {
            string serValue = string.Empty;
            lock (((ICollection)m_DeviceProperties).SyncRoot)
            {
                if (m_DeviceProperties.ContainsKey(propertyName))
                {
                    serValue = m_DeviceProperties[propertyName] = m_StringSerializer.Serialize(propertyValue);
                }
            }

            return serValue;
        }

        /// <summary>
        /// Mirrors ModifyPropertyValues for metadata: one lock for the batch, then an event whose
        /// snapshot holds the caller's whole dictionary.
        /// </summary>
        public void ModifyMetadataValues(Dictionary<string, string> metadata)
        {
            lock (((ICollection)m_DeviceMetadata).SyncRoot)
            {
                foreach (KeyValuePair<string, string> entry in metadata)
                {
                    UpdateMetadata(entry.Key, entry.Value);
                }
            }

            FireDevicePropertiesChangedEvent(new DeviceProperties(Id, Type, null, metadata));
        }

        public void ModifyMetadataValue(string metadataName, string metadataValue)
        {
            UpdateMetadata(metadataName, metadataValue);
            
            FireDevicePropertiesChangedEvent(new DeviceProperties(Id, Type, null, new Dictionary<string, string> { { metadataName, metadataValue } }));
        }

        /// <summary>
        /// Unknown metadata names are dropped without notice.
        /// </summary>
        protected void UpdateMetadata(string propertyName, string propertyValue)
        {
            lock (((ICollection)m_DeviceMetadata).SyncRoot)
            {
                if (m_DeviceMetadata.ContainsKey(propertyName))
                {
                    m_DeviceMetadata[propertyName] = propertyValue;
                }
            }
        }

        /// <summary>
        /// A missing name yields default(T), for example 0 for int or null for string, which looks
        /// the same as a stored default.
        /// </summary>
        public T GetDevicePropertiesValue<T>(string propertyName) 
        {
            lock (((ICollection)m_DeviceProperties).SyncRoot)
            {
                string value;
                if (m_DeviceProperties.TryGetValue(propertyName, out value))
                {
                    return m_StringSerializer.Deserialize<T>(value);
                }
                else return default(T);
            }
        }
        
        /// <summary>
        /// Replaces the whole property set with the serialized init values; a null argument leaves
        /// the current properties untouched.
        /// </summary>
        public void InitializeGenericProperties(Dictionary<string, object> initData)
        {
            if (initData != null)
            {
                if (m_DeviceProperties == null)  m_DeviceProperties = new Dictionary<string, string>();
                m_DeviceProperties.Clear();

                foreach (KeyValuePair<string, object> entry in initData)
                {
                    if (!m_DeviceProperties.ContainsKey(entry.Key))
                    {
                        m_DeviceProperties.Add(entry.Key, m_StringSerializer.Serialize(entry.Value));
                    }
                }
            }
        }

        /// <summary>
        /// The snapshot shares this instance's Metadata dictionary, so handlers see later metadata
        /// changes through it.
        /// </summary>
        public void FireDeviceMetadataChangedEvent()
        {
            FireDevicePropertiesChangedEvent(new DeviceProperties(Id, Type, null, Metadata));
        }

        public void FireDevicePropertiesChangedEvent()
        {
            FireDevicePropertiesChangedEvent(this);
        }
        public void FireDevicePropertiesChangedEvent(IDeviceProperties deviceProperties)
        {
            // Copying the delegate first means that a subscriber removed on another thread between
            // the check and the call cannot cause a null invocation. A null argument suppresses
            // the event.
            Action<IDeviceProperties> handler = DevicePropertiesChanged;
            if (handler != null && deviceProperties != null)
            {
                handler(deviceProperties);
            }
        }
    }
}
