using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>Class for audio zone</summary>
    public abstract class AAudioZone : ABasicDevice, IAudioZone, ISwitchPowerService, IRenderingControlService
    {
        #region Constant

        /// <summary>AAudioZone Logger</summary>
        private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion Constant

        #region Attribute

        /// <summary>Set Audio Zone power state</summary>
        protected bool m_Powerstate;

        /// <summary>Volume value</summary>
        protected int m_Volume;

        /// <summary>Setp delta value</summary>
        protected int m_StepDelta = 20;

        /// <summary>Mute state</summary>
        protected bool m_Mute;

        /// <summary>Loudness state</summary>
        protected bool m_Loudness;

        #endregion Attribute

        /// <summary>AAudioZone constructor</summary>
        /// <param name="deviceID">Device ID</param>
        protected AAudioZone(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            :
            base(deviceID, urn, friendlyName)
        {
            // The step delta is read from the device template at construction, before any StepUp
            // or StepDown action can use it.
            ReadVolumeDeltaValue(xmlDoc);
        }

        /// <summary>AAudioZone constructor</summary>
        /// <param name="deviceID">Device ID</param>
        protected AAudioZone(int deviceID, string friendlyName, XmlDocument xmlDoc)
            :
            base(deviceID, friendlyName)
        {
            ReadVolumeDeltaValue(xmlDoc);
        }

        #region Properties

        /// <summary>Gets or sets loudness state</summary>
        public virtual bool Loudness
        {
            get
            {
                return m_Loudness;
            }

            set
            {
                m_Loudness = value;
            }
        }

        /// <summary>Update selected audio zone loudness state</summary>
        /// <returns>Loudness</returns>
        /// <remarks>For gateways</remarks>
        public bool LoudnessUpdate
        {
            get
            {
                return m_Loudness;
            }

            set
            {
                // The loudness property is published only when the reported value differs from the
                // current one.
                if (m_Loudness != value)
                {
                    m_Loudness = value;

                    m_Properties.ModifyPropertyValue(LOUDNESS, m_Loudness);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####AudioZone Loudness Event " + FriendlyName + " URN : " + Urn + " " + m_Loudness);
                    }
                }
            }
        }

        /// <summary>Gets or sets Mute state</summary>
        public virtual bool Mute
        {
            get
            {
                return m_Mute;
            }

            set
            {
                m_Mute = value;
            }
        }

        /// <summary>Update selected audio zone mute</summary>
        /// <returns>Mute</returns>
        /// <remarks>For Gateway</remarks>
        public bool MuteUpdate
        {
            get
            {
                return m_Mute;
            }

            set
            {
                // The current volume is always published with it, even when mute did not change,
                // so callers such as VolumeUpdate publish the new volume through this setter.
                Dictionary<string, object> values = new Dictionary<string, object>();

                if (m_Mute != value)
                {
                    m_Mute = value;

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####AudioZone Mute Event " + FriendlyName + " URN : " + Urn + " " + m_Mute);
                    }

                    values.Add(MUTE, m_Mute);
                }

                values.Add(VOLUME, m_Volume);

                m_Properties.ModifyPropertyValues(values);
            }
        }

        /// <summary>Gets or sets power state</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual bool Powerstate
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                m_Powerstate = value;
            }
        }

        /// <summary>Gets or sets power state target</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                m_Powerstate = value;
            }
        }

        /// <summary>Update audio zone power state</summary>
        /// <remarks>For Gateway</remarks>
        public bool PowerstateUpdate
        {
            get
            {
                return m_Powerstate;
            }

            set
            {
                if (m_Powerstate != value)
                {
                    m_Powerstate = value;

                    // "PowerState" is a literal key and must match the key used in
                    // InitializeDeviceProperties.
                    m_Properties.ModifyPropertyValue("PowerState", m_Powerstate);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####AudioZone PowerState Event " + FriendlyName + " URN : " + Urn + " " + m_Powerstate);
                    }

                    // The power event is raised only after the property has been updated, so
                    // subscribers see the new state in the properties.
                    FireSwitchPowerStatusEvent(m_Powerstate);
                }
            }
        }

        /// <summary>Gets or sets Step delta in [0-100] range</summary>
        public virtual int StepDelta
        {
            get
            {
                return m_StepDelta;
            }

            set
            {
                // Values outside 0 to 100 are ignored and leave the old step in place. They are
                // not clamped.
                if (value >= 0 && value <= 100)
                {
                    m_StepDelta = value;
                }
            }
        }

        /// <summary>Gets or sets selected audio zone volume in [0-100] range</summary>
        /// <returns>Volume</returns>
        /// <remarks>For inherited classes</remarks>
        public virtual int Volume
        {
            get
            {
                return m_Volume;
            }

            set
            {
                // The value is clamped, not rejected; for example 130 is stored as 100 and -5 as
                // 0.
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }

                m_Volume = value;
            }
        }

        /// <summary>Gets or sets volume target</summary>
        public virtual int VolumeTarget
        {
            get
            {
                return m_Volume;
            }

            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 100)
                {
                    value = 100;
                }

                m_Volume = value;
            }
        }

        /// <summary>Update volume state</summary>
        /// <remarks>For Gateway</remarks>
        public int VolumeUpdate
        {
            get
            {
                return m_Volume;
            }

            set
            {
                if (m_Volume != value)
                {
                    // A gateway value outside 0 to 100 is dropped, but mute and volume are still
                    // republished with the old volume.
                    if (value >= 0 && value <= 100)
                    {
                        m_Volume = value;
                    }

                    // Volume 0 is reported as muted, and any other volume as unmuted. MuteUpdate
                    // also publishes VOLUME, so no separate volume publish is needed here.
                    if (m_Volume == 0)
                    {
                        MuteUpdate = true;
                    }
                    else
                    {
                        MuteUpdate = false;
                    }

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####AudioZone Volume Event " + FriendlyName + " URN : " + Urn + " " + m_Volume);
                    }
                }
            }
        }

        #endregion Properties

        #region Method

        /// <summary>Initialize device properties</summary>
        protected override void InitializeDeviceProperties()
        {
            // Load default properties
            m_Properties = new DeviceProperties(m_Urn,
                                                BasicType.AudioZone,
                                                new System.Collections.Generic.Dictionary<string, object>() 
                                                                { 
                                                                     { "PowerState", m_Powerstate },
                                                                     { LOUDNESS, m_Loudness },
                                                                     { MUTE, m_Mute },
                                                                     { VOLUME, m_Volume }
                                                },
                                                new System.Collections.Generic.Dictionary<string, string>());
        }

        /// <summary>Test device</summary>
        public override void TestDevice()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestDeviceThread));
        }

        /// <summary>Read if exists the xml DeviceTemplate configuration to load the Volume delta value</summary>
        /// <param name="xmlDoc">Device template description (in xml format)</param>
        protected void ReadVolumeDeltaValue(XmlDocument xmlDoc)
        {
            try
            {
                XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Parameter");

                if (xmlNodeList != null && xmlNodeList.Count > 0)
                {
                    foreach (XmlNode xmlParameter in xmlNodeList)
                    {
                        // A VolumeStep parameter with an empty value is skipped, and m_StepDelta
                        // keeps its default of 20 in that case.
                        if (xmlParameter.Attributes["id"] != null && xmlParameter.Attributes["id"].Value == "VolumeStep" && !string.IsNullOrEmpty(xmlParameter["Value"].InnerText))
                        {
                            // int.Parse throws on non-numeric text. The catch below then logs the
                            // error and falls back to a step of 20.
                            m_StepDelta = int.Parse(xmlParameter["Value"].InnerText);
                        }
                    }
                }
                else
                {
                    // With no Parameter elements the step is set to 20. Parameters without a
                    // VolumeStep entry keep the initial step of 20.
                    m_StepDelta = 20;
                }
            }
            catch (Exception e)
            {
                logger.Error("AAudioZone ReadStepDeltaValue", e);
                m_StepDelta = 20;
            }
        }

        /// <summary>Test FadeIn, FadeOut</summary>
        private void TestDeviceThread(object param)
        {
            // This runs on a thread-pool thread so the 5-second wait does not block the caller of
            // TestDevice.
            SetVolumeTarget(100);
            Thread.Sleep(5000);
            SetVolumeTarget(0);
        }

        #endregion Method

        #region ISwitchPower

        /// <summary>Power switch event</summary>
        public event Action<bool> SwitchPowerStatusChange;

        /// <summary>Get Target power state</summary>
        /// <returns>True if power state is on and false otherwise</returns>
        /// <remarks>For Device.Manager</remarks>
        public virtual bool GetTarget()
        {
            return m_Powerstate;
        }

        /// <summary>Set Target power state</summary>
        /// <param name="target">Target power state</param>
        /// <remarks>For Device.Manager</remarks>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            PowerStateTarget = target;
        }

        /// <summary>Get power state</summary>
        /// <returns>True if power state is on and false otherwise</returns>
        public virtual bool GetStatus()
        {
            return m_Powerstate;
        }

        /// <summary>Toggle power state</summary>
        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            PowerStateTarget = !m_Powerstate;
        }

        /// <summary>Fire SwitchPowerStatus Event</summary>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        #endregion ISwitchPower

        #region IRenderingControl

        /// <summary>List all presets</summary>
        /// <returns>all presets available</returns>
        public string[] ListPresets()
        {
            return null;
        }

        /// <summary>Select the specified preset</summary>
        /// <param name="presetName">Preset's name</param>
        public void SelectPreset(string presetName)
        {
            // Nothing to do
        }

        /// <summary>Get volume target</summary>
        /// <returns>Volume target</returns>
        public int GetVolumeTarget()
        {
            return m_Volume;
        }

        /// <summary>Set volume target</summary>
        /// <param name="volumeTarget">New volume target in [0-100] range</param>
        [DeviceAction("SetVolumeTarget")]
        public void SetVolumeTarget(int volumeTarget)
        {
            VolumeTarget = volumeTarget;
        }

        /// <summary>Get volume</summary>
        /// <returns>Volume in [0-100] range</returns>
        public int GetVolumeStatus()
        {
            return m_Volume;
        }

        /// <summary>Volume up</summary>
        [DeviceAction("StepUp")]
        public void StepUp()
        {
            // VolumeTarget clamps the sum, so a step of 20 from volume 90 gives 100.
            VolumeTarget += StepDelta;
        }

        /// <summary>Volume down</summary>
        [DeviceAction("StepDown")]
        public void StepDown()
        {
            // The result is clamped at 0, so stepping down never produces a negative volume.
            VolumeTarget -= StepDelta;
        }

        /// <summary>Set Step delta value</summary>
        [DeviceAction("SetStepDelta")]
        public void SetStepDelta(int stepDelta)
        {
            StepDelta = stepDelta;
        }

        /// <summary>Get Step delta value</summary>
        public int GetStepDelta()
        {
            return StepDelta;
        }

        /// <summary>Get mute state</summary>
        /// <returns>A boolean value indicates whether audio will be suppressed for the specified channel.</returns>
        public bool GetMute()
        {
            return Mute;
        }

        /// <summary>Set mute state</summary>
        /// <param name="newMuteValue"> True if mute state wanted</param>
        [DeviceAction("SetMute")]
        public void SetMute(bool newMuteValue)
        {
            Mute = newMuteValue;
        }

        /// <summary>Get loudness state</summary>
        public bool GetLoudness()
        {
            return Loudness;
        }

        /// <summary>Set Loudness state</summary>
        /// <param name="newLoudnessValue">True if loudness wanted value</param>
        [DeviceAction("SetLoudness")]
        public void SetLoudness(bool newLoudnessValue)
        {
            Loudness = newLoudnessValue;
        }

        /// <summary>Switches immediately to the next audio source</summary>
        [DeviceAction("NextSource")]
        public virtual void NextSource()
        {
            // Nothing to do
        }

        /// <summary>Switches immediately to the previous audio source</summary>
        [DeviceAction("PreviousSource")]
        public virtual void PreviousSource()
        {
            // Nothing to do
        }

        #endregion IRenderingControl
    }
}
