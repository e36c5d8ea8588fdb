/*
 * Extends DeviceProperties with a list of camera presets and raises the base change event when
 * that list is replaced through the setter. The event payload is a new PTZCameraProperties
 * carrying the id, the type and the same preset list, with properties and metadata null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.AData;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class PTZCameraProperties : DeviceProperties
    {
        #region field

        private List<CameraPresetProperties> m_CameraPresets;

        #endregion

        #region properties

        public List<CameraPresetProperties> CameraPresets
        {
            get
            { return m_CameraPresets; }
            set 
            { 
                m_CameraPresets = value;
                FireCameraPresetsPropertyChanged();
            }
        }

        #endregion

        #region constructor

        public PTZCameraProperties()
            : base()
        {
            // Starts with an empty preset list. The other constructor keeps whatever list it
            // receives, null included, and neither constructor raises an event.
            m_CameraPresets = new List<CameraPresetProperties>();
        }

        public PTZCameraProperties(String id, BasicType type, Dictionary<String, Object> properties, Dictionary<String, String> metadata, List<CameraPresetProperties> presets)
            : base(id, type, properties, metadata)
        {
            m_CameraPresets = presets;
        }

        #endregion
        /// <summary>
        /// Builds the payload through the constructor, which assigns the field directly, so
        /// building it does not fire again. Editing the list in place raises nothing.
        /// </summary>
        public void FireCameraPresetsPropertyChanged()
        {
            FireDevicePropertiesChangedEvent(new PTZCameraProperties(Id, Type, null, null, m_CameraPresets));
        }
    }
}
