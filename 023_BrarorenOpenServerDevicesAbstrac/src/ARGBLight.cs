using System;
using System.Collections.Generic;
using System.Drawing;
using Braroren.Framework.Types;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Represent a RGB Light device.
    /// </summary>
    public abstract class ARGBLight : ABasicDevice, IRGBLight, IBasicDevice, IMetaDataService, ISwitchPowerService, IDimmingRGBService, IDimmingService, IRGBPresetService, ITimerService
    {
        protected bool m_GlobalPowerState;
        protected bool m_RedPowerstate;
        protected bool m_GreenPowerstate;
        protected bool m_BluePowerstate;
        protected int m_RedValue = 0;
        protected int m_GreenValue  = 0;
        protected int m_BlueValue = 0;
        protected int m_HueValue = 0;
        protected int m_SaturationValue = 0;
        protected int m_StepDeltaRed;
        protected int m_StepDeltaGreen;
        protected int m_StepDeltaBlue;
        protected int m_LoadLevel = 0;
        protected int m_StepDelta;
        private bool m_waitingForComputing;
        protected TimerState m_TimerState;
        protected TimerConfigurationData m_TimerConfiguration;
        protected Guid m_EndOfTimerMessageGuid;
        protected bool m_GroupAggregationExclusion;

        /// <summary>
        /// Device power status value.
        /// if True, the device is "On", if False, the device is "Off"
        /// </summary>
        public virtual bool Powerstate
        {
            get
            {
                return m_GlobalPowerState;
            }
            set
            {
                m_GlobalPowerState = value;
            }
        }

        /// <summary>
        /// see ISwitchPower interface documentation
        /// </summary>
        public virtual bool PowerStateTarget
        {
            get
            {
                return m_GlobalPowerState;
            }
            // Only the field is set here, with no events or timer handling, unlike
            // PowerStateUpdate.
            set
            {
                //We make sure that the value is updated
                m_GlobalPowerState = value;
            }
        }

        /// <summary>
        /// Device power status value.
        /// if True, the device is "On", if False, the device is "Off"
        /// </summary>
        public bool RedPowerStateUpdate
        {
            get
            { 
                return m_RedPowerstate;
            }
            set
            {
                // Only a real change recomputes the overall power state.
                if (m_RedPowerstate != value)
                {
                    m_RedPowerstate = value;
                    SendSwitchPowerState();
                }
            }
        }

        /// <summary>
        /// Device power status value.
        /// if True, the device is "On", if False, the device is "Off"
        /// </summary>
        public bool GreenPowerStateUpdate
        {
            get
            {
                return m_GreenPowerstate;
            }
            set
            {
                if (m_GreenPowerstate != value)
                {
                    m_GreenPowerstate = value;
                    SendSwitchPowerState();
                }
            }
        }

        /// <summary>
        /// Device power status value.
        /// if True, the device is "On", if False, the device is "Off"
        /// </summary>
        public bool BluePowerStateUpdate
        {
            get
            {
                return m_BluePowerstate;
            }
            set
            {
                if (m_BluePowerstate != value)
                {
                    m_BluePowerstate = value;
                    SendSwitchPowerState();
                }
            }
        }
        
        /// <summary>
        /// Device power status value.
        /// if True, the device is "On", if False, the device is "Off"
        /// </summary>
        public bool PowerStateUpdate
        {
            // Fires events, updates properties and may stop the timer only when the state actually
            // changes; setting the same value does nothing.
            set
            {
                //We limit the sending of unnecessary events
                if (m_GlobalPowerState != value)
                {
                    //We want to avoid threading issues here because of the chain of objects we call here
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    //We make sure that the value is updated
                    m_GlobalPowerState = value;
                    //We fire the event to signal that the value has changed
                    FireSwitchPowerStatusEvent(m_GlobalPowerState);

                    // The power property-changed event fires before the timer check, so listeners
                    // see the new power while the timer may still read as on.
                    FirePropertyChangedEvent(AbstractDevices.ADevices.ABasicDevice.POWERSTATE, m_GlobalPowerState, FieldBusMessageType.Command);
                    localDictionary.Add("PowerState", m_GlobalPowerState);

                    //In we have a running timer, we stop it
                    if (Timerstate == TimerState.TimerIsRunning)
                    {
                        //We have a running Timer based on On, !On=>Off, we stop the timer
                        if (TimerConfiguration.TimerMode == TimerMode.TimerON && !m_GlobalPowerState)
                        {
                            Timerstate = TimerState.TimerNotRunning;
                            StopTimer();
                            // The new timer state is added to the same batch so the property store
                            // gets power and timer together.
                            localDictionary.Add("TimerState", Timerstate);
                        }

                        //We have a running Timer based on !On, On=>Off, we stop the timer
                        if (TimerConfiguration.TimerMode == TimerMode.TimerOFF && m_GlobalPowerState)
                        {
                            Timerstate = TimerState.TimerNotRunning;
                            StopTimer();
                            localDictionary.Add("TimerState", Timerstate);
                        }
                    }

                    //We update the properties values
                    m_Properties.ModifyPropertyValues(localDictionary);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBLight Event " + FriendlyName + " URN : " + Urn + " " + m_GlobalPowerState);
                }
            }
        }


        /// <summary>
        /// Get the current Red value.
        /// </summary>
        public virtual int RedValue
        {
            get
            {
                // The stored value is a bus datapoint value; the table maps it back to the product
                // scale, so m_RedValue must stay inside the table's index range or this getter
                // throws.
                return KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[m_RedValue];
            }
        }

        /// <summary>
        /// Set the light target Red value.
        /// </summary>
        public virtual int RedValueTarget
        {
            set
            {
                m_RedValue = value;
            }
        }

        /// <summary>
        /// Send the light target to value for sequence.
        /// </summary>
        public int RedValueForSequence
        {
            set
            {
                // Input is on the product scale and must be a valid index of the conversion table.
                RedValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[value];
            }
        }

        /// <summary>
        /// Update the actual Red value from KNX and fire event.
        /// </summary>
        public int RedValueUpdate
        {
            set
            {
                //We limit the firing of unnecessary events
                if (m_RedValue != value)
                {
                    //We avoid some threading issues
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    //We update the new value
                    m_RedValue = value;

                    //We fire a new Red value event
                    FireRedValueEvent(RedValue);
                    // The property store gets the converted product-scale value, not the raw
                    // stored value.
                    localDictionary.Add(REDVALUE, RedValue);
                    m_Properties.ModifyPropertyValues(localDictionary);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBW Event " + FriendlyName + " URN : " + Urn + " " + m_RedValue);

                    // Recomputed after every channel change so the overall power state follows the
                    // colour, e.g. setting the last non-zero channel to 0 turns the device off.
                    SendSwitchPowerState();
                }
            }
        }

        /// <summary>
        ///     The delta by default for a stepUp or StepDown for the Red value
        /// </summary>
        public virtual int StepDeltaRed
        {
            get
            {
                return m_StepDeltaRed;
            }
            set
            {
                // Values outside 0..255 are ignored and the previous delta is kept, not clamped.
                if (value >= 0 && value <= 255)
                {
                    m_StepDeltaRed = value;
                }
            }
        }

        /// <summary>
        /// Get the current Green value.
        /// </summary>
        public virtual int GreenValue
        {
            get
            {
                // Same mapping as RedValue; m_GreenValue must be a valid table index.
                return KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[m_GreenValue];
            }
        }

        /// <summary>
        /// Set the light target Green value.
        /// </summary>
        public virtual int GreenValueTarget
        {
            set
            {
                m_GreenValue = value;
            }
        }

        /// <summary>
        /// Send the light target to value for sequence.
        /// </summary>
        public int GreenValueForSequence
        {
            set
            {
                GreenValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[value];
            }
        }

        /// <summary>
        /// Update the actual Green value from KNX and fire event.
        /// </summary>
        public int GreenValueUpdate
        {
            set
            {
                //We limit the firing of unnessessary events
                if (m_GreenValue != value)
                {
                    //We avoid some threading issues
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    //We update the new value
                    m_GreenValue = value;

                    //We fire a new Green value event
                    FireGreenValueEvent(GreenValue);
                    // Stores the product-scale value, as for red.
                    localDictionary.Add(GREENVALUE, GreenValue);
                    m_Properties.ModifyPropertyValues(localDictionary);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBW Event " + FriendlyName + " URN : " + Urn + " " + m_GreenValue);

                    // Keeps the overall power state in step with the colour.
                    SendSwitchPowerState();
                }
            }
        }

        /// <summary>
        ///     The delta by default for a stepUp or StepDown for the Green value
        /// </summary>
        public virtual int StepDeltaGreen
        {
            get
            {
                return m_StepDeltaGreen;
            }
            set
            {
                // Values outside 0..255 are ignored and the previous delta is kept.
                if (value >= 0 && value <= 255)
                {
                    m_StepDeltaGreen = value;
                }
            }
        }

        /// <summary>
        /// Get the current Blue value.
        /// </summary>
        public virtual int BlueValue
        {
            get
            {
                // Same mapping as RedValue; m_BlueValue must be a valid table index.
                return KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[m_BlueValue];
            }
        }

        /// <summary>
        /// Set the light target Blue value.
        /// </summary>
        public virtual int BlueValueTarget
        {
            set
            {
                m_BlueValue = value;
            }
        }

        /// <summary>
        /// Send the light target to value for sequence.
        /// </summary>
        public int BlueValueForSequence
        {
            set
            {
                BlueValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[value];
            }
        }

        /// <summary>
        /// Update the actual Blue value from KNX and fire event.
        /// </summary>
        public int BlueValueUpdate
        {
            set
            {
                //We limit the firing of unnessessary events
                if (m_BlueValue != value)
                {
                    //We avoid some threading issues
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    //We update the new value
                    m_BlueValue = value;

                    //We fire a new Blue value event
                    FireBlueValueEvent(BlueValue);
                    // Stores the product-scale value, as for red.
                    localDictionary.Add(BLUEVALUE, BlueValue);
                    m_Properties.ModifyPropertyValues(localDictionary);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBW Event " + FriendlyName + " URN : " + Urn + " " + m_BlueValue);

                    // Keeps the overall power state in step with the colour.
                    SendSwitchPowerState();
                }
            }
        }

        /// <summary>
        ///     The delta by default for a stepUp or StepDown for the Blue value
        /// </summary>
        public virtual int StepDeltaBlue
        {
            get
            {
                return m_StepDeltaBlue;
            }
            set
            {
                // Values outside 0..255 are ignored and the previous delta is kept.
                if (value >= 0 && value <= 255)
                {
                    m_StepDeltaBlue = value;
                }
            }
        }

        /// <summary>
        /// Get the current load level.
        /// </summary>
        public virtual int LoadLevel
        {
            get
            {
                return m_LoadLevel;
            }
            set
            {
                // The comparison uses the raw value, so an out-of-range value clamped to the
                // current level still passes this check and fires the events again with an
                // unchanged level.
                if (m_LoadLevel != value)
                {
                    if (value < 0)
                        //if we get a negative value, we just let it to 0
                        m_LoadLevel = 0;
                    else if (value > 100)
                        //if we have a value greater than 100, we just stop at 100
                        m_LoadLevel = 100;
                    else
                        m_LoadLevel = value;

                    // A fresh dictionary on each call keeps this update's values apart from other
                    // calls.
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    FireLuminosityEvent(m_LoadLevel);
                    localDictionary.Add(LOADLEVEL, m_LoadLevel);
                    m_Properties.ModifyPropertyValues(localDictionary);
                    FirePropertyChangedEvent(AbstractDevices.ADevices.ARGBLight.LOADLEVEL, m_LoadLevel, FieldBusMessageType.Command);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBWLight Event " + FriendlyName + " URN : " + Urn + " " + m_LoadLevel);
                }
            }
        }

        /// <summary>
        /// Get the actual LoadLevelTarget.
        /// </summary>
        public virtual int LoadLevelTarget
        {
            get
            {
                return m_LoadLevel;
            }
            set
            {
                // The clamped level is stored and announced first; the colour is then derived from
                // it after the delay.
                LoadLevel = value;
                ComputeRGBValuesWithDelay();
            }
        }

        /// <summary>
        /// Get the current Hue value.
        /// </summary>
        public virtual int HueValue
        {
            get
            {
                return m_HueValue;
            }
            set
            {
                m_HueValue = value;
            }
        }

        /// <summary>
        /// Set the light target Hue Value.
        /// </summary>
        public virtual int HueValueTarget
        {
            get
            {
                return m_HueValue;
            }
            set
            {
                // Hue is kept in degrees, 0..359; for example 400 becomes 359 and -5 becomes 0.
                if (value < 0)
                    //if we get a negative value, we just let it to 0
                    HueValueUpdate = 0;
                else if (value > 359)
                    //if we have a value greater than 359, we just stop at 359
                    HueValueUpdate = 359;
                else
                    HueValueUpdate = value;
                // Called even if the hue did not change, so a repeated set still triggers a
                // recomputation.
                ComputeRGBValuesWithDelay();
            }
        }

        /// <summary>
        /// Update the actual HueValue from KNX and fire event.
        /// </summary>
        public int HueValueUpdate
        {
            get
            {
                return m_HueValue;
            }
            set
            {
                if (m_HueValue != value)
                {
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    //We update the new value
                    m_HueValue = value;

                    //We fire a new hue value event
                    FireHueValueEvent(m_HueValue);
                    localDictionary.Add("HueValue", m_HueValue);

                    m_Properties.ModifyPropertyValues(localDictionary);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBW Event " + FriendlyName + " URN : " + Urn + " " + m_HueValue);
                }
            }
        }

        /// <summary>
        /// Get the current Saturation value.
        /// </summary>
        public virtual int SaturationValue
        {
            get
            {
                return m_SaturationValue;
            }
            set
            {
                m_SaturationValue = value;
            }
        }

        /// <summary>
        /// Set the light target Saturation Value.
        /// </summary>
        public virtual int SaturationValueTarget
        {
            get
            {
                return m_SaturationValue;
            }
            set
            {
                // Saturation is a percentage, 0..100.
                if (value < 0)
                    //if we get a negative value, we just let it to 0
                    SaturationValueUpdate = 0;
                else if (value > 100)
                    //if we have a value greater than 100, we just stop at 100
                    SaturationValueUpdate = 100;
                else
                    SaturationValueUpdate = value;
                ComputeRGBValuesWithDelay();
            }
        }

        /// <summary>
        /// Update the actual SaturationValue from KNX and fire event.
        /// </summary>
        public int SaturationValueUpdate
        {
            get
            {
                return m_SaturationValue;
            }
            set
            {
                if (m_SaturationValue != value)
                {
                    Dictionary<string, object> localDictionary = new Dictionary<string, object>();

                    //We update the new value
                    m_SaturationValue = value;

                    //We fire a new Saturation value event
                    FireSaturationValueEvent(m_SaturationValue);
                    localDictionary.Add("SaturationValue", m_SaturationValue);

                    m_Properties.ModifyPropertyValues(localDictionary);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####RGBW Event " + FriendlyName + " URN : " + Urn + " " + m_SaturationValue);
                }
            }
        }

        /// <summary>
        /// Update the target preset.
        /// </summary>
        public int UpdatePreset
        {
            get
            {
                //no meaning
                return 0;
            }
            set
            {
                // Presets are kept as metadata named "RGBPreset" followed by the id, e.g. id 3 is
                // read from "RGBPreset3"; the same key is written by SetPreset.
                string newRGBValues = "RGBPreset" + value.ToString();
                string rgbValueString = GetMetadata(newRGBValues);

                // An unknown preset id leaves the colour unchanged.
                if (!string.IsNullOrEmpty(rgbValueString))
                {
                    string[] rgbArray = ConvertStringToRGB(rgbValueString);
                    // Only strings with exactly three parts are applied; a malformed count is
                    // ignored, but a part that is not a number makes Convert.ToInt32 throw.
                    if (rgbArray.Length == 3)
                    {
                        // Conversion dpt 5 001 -> dpt 5 010
                        RedValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[Convert.ToInt32(rgbArray[0])];
                        GreenValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[Convert.ToInt32(rgbArray[1])];
                        BlueValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[Convert.ToInt32(rgbArray[2])];
                    }
                }
            }
        }

        /// <summary>
        /// Timer play state.
        /// </summary>
        public virtual TimerState Timerstate
        {
            get
            {
                return m_TimerState;
            }
            // A plain field set; the timer is not started or stopped from here.
            set
            {
                m_TimerState = value;
            }
        }

        /// <summary>
        /// Timer play state.
        /// </summary>
        public virtual TimerState TimerStateTarget
        {
            get
            {
                return m_TimerState;
            }
            set
            {
                m_TimerState = value;
            }
        }

        /// <summary>
        /// Configuration for the timer service.
        /// </summary>
        public virtual TimerConfigurationData TimerConfiguration
        {
            get
            {
                return m_TimerConfiguration;
            }
            set
            {
                //We check to see if the value olaready exists
                if (m_TimerConfiguration != value)
                {
                    //We update the new value
                    m_TimerConfiguration = value;
                    StopTimer();
                }

            }
        }

        #region Constructors and Destructors

        /// <summary>
        /// ARGBLight Constructor.
        /// </summary>
        /// <param name="deviceID">Device ID used for the platform indexation.</param>
        /// <param name="urn">Device unique URN.</param>
        /// <param name="friendlyName">Device friendly name.</param>
        /// <param name="xmlDoc">Device configuration document.</param>
        protected ARGBLight(int deviceID, string urn, string friendlyName, System.Xml.XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // Fills m_StepDelta from the configuration; on a missing or failed read it becomes 20.
            ReadStepDeltaValue(xmlDoc);

            // Starts with a default timer configuration and no pending end-of-timer message.
            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        /// <summary>
        /// ARGBLight Constructor.
        /// </summary>
        /// <param name="deviceID">Device ID used for the platform indexation.</param>
        /// <param name="friendlyName">Device friendly name.</param>
        /// <param name="xmlDoc">Device configuration document.</param>
        protected ARGBLight(int deviceID, string friendlyName, System.Xml.XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadStepDeltaValue(xmlDoc);

            m_TimerConfiguration = new TimerConfigurationData();
            m_EndOfTimerMessageGuid = Guid.Empty;
        }

        #endregion

        #region Configuration properties Methods

        /// <summary>
        /// Initialize the Device Specific Properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Initial property values; the colour entries are read through the product-scale
            // getters, so the stored values must already be valid table indexes.
            m_Properties = new DeviceProperties(m_Urn, BasicType.RGBLight, new Dictionary<string, object>
                                                                          {
                                                                              //The ValueCollection where we store all properties values
                                                                              {"PowerState", m_GlobalPowerState},
                                                            {
                                                                REDVALUE,
                                                                RedValue
                                                            },
                                                            {
                                                                GREENVALUE,
                                                                GreenValue
                                                            },
                                                            {
                                                                BLUEVALUE,
                                                                BlueValue
                                                            },
                                                            {
                                                                LOADLEVEL,
                                                                m_LoadLevel
                                                            },
                                                            {
                                                                "TimerState",
                                                                m_TimerState
                                                            },
                                                            {
                                                                "HueValue",
                                                                m_HueValue
                                                            },
                                                            {
                                                                "SaturationValue",
                                                                m_SaturationValue
                                                            }
                                                                          },
                                                          new Dictionary<string, string>
                                                                          {
                                                                              //The KNX Addresses mapping to be used for a change notification for the device on the field bus side
                                                                          }
                );
        }

        #endregion

        public event Action<Boolean> SwitchPowerStatusChange;
        public event Action<int> RedValueChange;
        public event Action<int> GreenValueChange;
        public event Action<int> BlueValueChange;
        public event Action<int> HueValueChange;
        public event Action<int> SaturationValueChange;
        public event Action<int> LuminosityValueChange;

        /// <summary>
        /// Cancels the pending end-of-timer message if one is recorded, then clears the id so it is
        /// not cancelled twice.
        /// </summary>
        protected void StopTimer()
        {
            //We send a stop timer event to avoid receiving an eventual end of timer
            if (m_EndOfTimerMessageGuid != Guid.Empty)
                FireCancelTimerEvent(m_EndOfTimerMessageGuid);
            //We initialize the guid
            m_EndOfTimerMessageGuid = Guid.Empty;
        }
        
        /// <summary>
        /// Looks for a Parameter element with id "DeltaStep" and reads its Value child as the level
        /// step in percent. A bad number or missing Value child throws, which is logged and falls
        /// back to 20. With Parameter elements but none matching, m_StepDelta is set to 20.
        /// The parsed value is not clamped, unlike SetStepDelta.
        /// </summary>
        protected void ReadStepDeltaValue(System.Xml.XmlDocument xmlDoc)
        {
            try
            {
                System.Xml.XmlNodeList parameterlist = xmlDoc.GetElementsByTagName("Parameter");
                if (parameterlist != null)
                {
                    if (parameterlist.Count > 0)
                    {
                        m_StepDelta = 20;
                        foreach (System.Xml.XmlNode nd in parameterlist)
                        {
                            if (nd.Attributes["id"] != null)
                            {
                                if (nd.Attributes["id"].Value.Equals("DeltaStep"))
                                {
                                    // nd["Value"] is null when the child is missing; the resulting
                                    // exception is handled by the catch below.
                                    if (!string.IsNullOrEmpty(nd["Value"].InnerText))
                                        m_StepDelta = int.Parse(nd["Value"].InnerText);
                                }
                            }
                        }
                    }
                    else
                    {
                        m_StepDelta = 20;
                    }
                }
                else
                {
                    m_StepDelta = 20;
                }
            }
            catch (Exception genEx)
            {
                logger.Error("ADimmableLight ReadStepDeltaValue", genEx);
                m_StepDelta = 20;
            }
        }

        #region Specific Test Device Methods

        /// <summary>
        /// Process a device specific test.
        /// This action is performed in order to verify the device state between the logical and physical device.
        /// </summary>
        public override void TestDevice()
        {
            //We execute this in a separate thread
            System.Threading.ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// The actual test thread.
        /// </summary>
        /// <param name="param"></param>
        private void TestDeviceThread(object param)
        {
            // Sets a fixed colour, then switches the level between 10 and 100 once per second so
            // the change can be checked on the real light, and ends at 50 and power off.
            SetTarget(true);
            SetRedValueTarget(80);
            SetGreenValueTarget(0);
            SetBlueValueTarget(100);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(10);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(100);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(10);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(100);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(10);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(100);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(10);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(100);
            System.Threading.Thread.Sleep(1000);
            SetLoadLevelTarget(50);
            SetTarget(false);
        }

        #endregion

        private void ComputeRGBValues()
        {
            // Saturation and level are percentages scaled to 0..1 for the HSV conversion, hue
            // stays in degrees. Example: hue 120, saturation 50, level 100 gives 1.0 and 0.5 with
            // hue 120.
            Color col = RGBHSVConverter.ColorFromHSV(m_HueValue, m_SaturationValue / 100d, m_LoadLevel / 100d);
            // Color components are 0..255 and are written straight into the stored values, with no
            // table conversion as SetRedValueTarget does.
            RedValueTarget = col.R;
            GreenValueTarget = col.G;
            BlueValueTarget = col.B;
        }

        /// <summary>
        /// Coalesces bursts of hue, saturation or level changes into one RGB computation 200 ms
        /// later, so the bus gets one colour write instead of one per change. While a computation
        /// is pending, further calls are dropped; the delayed run reads whatever hue, saturation
        /// and level hold at that moment, so later values are still picked up.
        /// </summary>
        private void ComputeRGBValuesWithDelay()
        {
            //we play "stupid" here coz KNX does not stand getting mesages too often
            if (!m_waitingForComputing)
            {
                m_waitingForComputing = true;
                // The flag is a plain bool with no lock, so two callers racing here can each start
                // a thread; the only effect is an extra computation.
                System.Threading.Thread processFile = new System.Threading.Thread(delegate()
                {
                    System.Threading.Thread.Sleep(200);
                    ComputeRGBValues();
                    m_waitingForComputing = false;
                }
                );
                processFile.Start();
            }
        }

        /// <summary>
        /// Derives the overall power state from the three stored channel values: on when any is
        /// non-zero, off only when all three are zero. Going through PowerStateUpdate means events
        /// fire only when this result differs from the current state.
        /// </summary>
        private void SendSwitchPowerState()
        {
            // Example: red 0, green 0, blue 12 gives true; all three 0 gives false.
            PowerStateUpdate = (m_RedValue != 0) || (m_GreenValue != 0) || (m_BlueValue != 0); 
        }

        #region Services implementation

        #region switchpower implementation

        /// <summary>
        /// Return the power target.
        /// </summary>
        public virtual bool GetTarget()
        {
            return m_GlobalPowerState;
        }


        /// <summary>
        /// Set the power target.
        /// </summary>
        /// <param name="target">True if the component is to be powered on.</param>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            PowerStateTarget = target;
        }

        /// <summary>
        /// Return the power status.
        /// </summary>
        public virtual bool GetStatus()
        {
            return m_GlobalPowerState;
        }

        /// <summary>
        /// Toggle action. Switch between ON and OFF.
        /// </summary>
        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            PowerStateTarget = !m_GlobalPowerState;
        }

        /// <summary>
        /// Fire the power changed event.
        /// </summary>
        /// <param name="status">Equal to true if the device is powered, false in the other case.</param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            if (SwitchPowerStatusChange != null)
                SwitchPowerStatusChange(status);
        }
        #endregion
        
        /// <summary>
        /// Get the target RedValue.
        /// </summary>
        public virtual int GetRedValueTarget()
        {
            return RedValue;
        }

        /// <summary>
        /// Get the actual Status RedValue.
        /// </summary>
        public virtual int GetRedValueStatus()
        {
            return RedValue;
        }

        /// <summary>
        /// Set the light target load Red Value.
        /// </summary>
        [DeviceAction("SetRedValueTarget")]
        public virtual void SetRedValueTarget(int value)
        {
            // Input is on the product scale and indexes the conversion table, so it must be within
            // the table's range.
            RedValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[value];
        }

        /// <summary>
        /// Step Up Red Value.
        /// </summary>
        [DeviceAction("StepUpRedValue")]
        public virtual void StepUpRedValue()
        {
            // Clamped to 255 so the result stays within the range of the conversion table used by
            // RedValue.
            RedValueTarget = Math.Min(m_RedValue + StepDeltaRed, 255);
        }

        /// <summary>
        /// Step Down Red Value.
        /// </summary>
        [DeviceAction("StepDownRedValue")]
        public virtual void StepDownRedValue()
        {
            // Stops at zero.
            RedValueTarget = Math.Max(m_RedValue - StepDeltaRed, 0);
        }

        /// <summary>
        /// Set the current value for the StepDelta for Red Value.
        /// </summary>
        [DeviceAction("SetStepDeltaRed")]
        public virtual void SetStepDeltaRed(int stepDelta)
        {
            StepDeltaRed = stepDelta;
        }

        /// <summary>
        /// Gets the current value for the StepDelta for Red Value.
        /// </summary>
        public virtual int GetStepDeltaRed()
        {
            return StepDeltaRed;
        }

        /// <summary>
        /// Fire the Red Value changed event.
        /// </summary>
        public virtual void FireRedValueEvent(int value)
        {
            if (RedValueChange != null)
                RedValueChange(value);
        }

        /// <summary>
        /// Get the target GreenValue.
        /// </summary>
        public virtual int GetGreenValueTarget()
        {
            return GreenValue;
        }

        /// <summary>
        /// Get the actual Status GreenValue.
        /// </summary>
        public virtual int GetGreenValueStatus()
        {
            return GreenValue;
        }

        /// <summary>
        /// Set the light target load Green Value.
        /// </summary>
        [DeviceAction("SetGreenValueTarget")]
        public virtual void SetGreenValueTarget(int value)
        {
            GreenValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[value];
        }

        /// <summary>
        /// Step Up Green Value.
        /// </summary>
        [DeviceAction("StepUpGreenValue")]
        public virtual void StepUpGreenValue()
        {
            // Clamped to 255 so the result stays within the conversion table's range.
            GreenValueTarget = Math.Min(m_GreenValue + StepDeltaGreen, 255);
        }

        /// <summary>
        /// Step Down Green Value.
        /// </summary>
        [DeviceAction("StepDownGreenValue")]
        public virtual void StepDownGreenValue()
        {
            // Stops at zero.
            GreenValueTarget = Math.Max(m_GreenValue - StepDeltaGreen, 0);
        }

        /// <summary>
        /// Set the current value for the StepDelta for Green Value.
        /// </summary>
        [DeviceAction("SetStepDeltaGreen")]
        public virtual void SetStepDeltaGreen(int stepDelta)
        {
            StepDeltaGreen = stepDelta;
        }

        /// <summary>
        /// Gets the current value for the StepDelta for Green Value.
        /// </summary>
        public virtual int GetStepDeltaGreen()
        {
            return StepDeltaGreen;
        }

        /// <summary>
        /// Fire the Green Value changed event.
        /// </summary>
        public virtual void FireGreenValueEvent(int value)
        {
            if (GreenValueChange != null)
                GreenValueChange(value);
        }

        /// <summary>
        /// Get the target BlueValue.
        /// </summary>
        public virtual int GetBlueValueTarget()
        {
            return BlueValue;
        }

        /// <summary>
        /// Get the actual Status BlueValue.
        /// </summary>
        public virtual int GetBlueValueStatus()
        {
            return BlueValue;
        }

        /// <summary>
        /// Set the light target load Blue Value.
        /// </summary>
        [DeviceAction("SetBlueValueTarget")]
        public virtual void SetBlueValueTarget(int value)
        {
            BlueValueTarget = KnxConverters.CONVERTDIMVALPRODTODATAPOINT[value];
        }

        /// <summary>
        /// Step Up Blue Value.
        /// </summary>
        [DeviceAction("StepUpBlueValue")]
        public virtual void StepUpBlueValue()
        {
            // Clamped to 255 so the result stays within the conversion table's range.
            BlueValueTarget = Math.Min(m_BlueValue + StepDeltaBlue, 255);
        }

        /// <summary>
        /// Step Down Blue Value.
        /// </summary>
        [DeviceAction("StepDownBlueValue")]
        public virtual void StepDownBlueValue()
        {
            // Stops at zero.
            BlueValueTarget = Math.Max(m_BlueValue - StepDeltaBlue, 0);
        }

        /// <summary>
        /// Set the current value for the StepDelta for Blue Value.
        /// </summary>
        [DeviceAction("SetStepDeltaBlue")]
        public virtual void SetStepDeltaBlue(int stepDelta)
        {
            StepDeltaBlue = stepDelta;
        }

        /// <summary>
        /// Gets the current value for the StepDelta for Blue Value.
        /// </summary>
        public virtual int GetStepDeltaBlue()
        {
            return StepDeltaBlue;
        }

        /// <summary>
        /// Fire the Blue Value changed event.
        /// </summary>
        public virtual void FireBlueValueEvent(int value)
        {
            if (BlueValueChange != null)
                BlueValueChange(value);
        }

        /// <summary>
        /// Get the target HueValue.
        /// </summary>
        public int GetHueValueTarget()
        {
            return m_HueValue;
        }

        /// <summary>
        /// Get the actual Status HueValue.
        /// </summary>
        public int GetHueValueStatus()
        {
            return m_HueValue;
        }

        /// <summary>
        /// Set the light target load Hue Value.
        /// </summary>
        [DeviceAction("SetHueValueTarget")]
        public void SetHueValueTarget(int value)
        {
            HueValueTarget = value;
        }

        /// <summary>
        /// Fire the Hue Value changed event.
        /// </summary>
        public void FireHueValueEvent(int value)
        {
            if (HueValueChange != null)
                HueValueChange(value);
        }

        /// <summary>
        /// Get the target SaturationValue.
        /// </summary>
        public int GetSaturationValueTarget()
        {
            return m_SaturationValue;
        }

        /// <summary>
        /// Get the actual Status SaturationValue.
        /// </summary>
        public int GetSaturationValueStatus()
        {
            return m_SaturationValue;
        }

        /// <summary>
        /// Set the light target load Saturation Value.
        /// </summary>
        [DeviceAction("SetSaturationValueTarget")]
        public void SetSaturationValueTarget(int value)
        {
            SaturationValueTarget = value;
        }

        /// <summary>
        /// Fire the Saturation Value changed event.
        /// </summary>
        public void FireSaturationValueEvent(int value)
        {
            if (SaturationValueChange != null)
                SaturationValueChange(value);
        }

        /// <summary>
        /// Action to set the dimming value of the 3 colours with one Command
        /// </summary>
        /// <param name="r">the red value</param>
        /// <param name="g">the green value</param>
        /// <param name="b">the blue value</param>
        [DeviceAction("SetRGBTarget")]
        public void SetRGBTarget(int r, int g, int b)
        {
            // A negative argument means "leave this channel unchanged", so one call can set any
            // subset of the three colours.
            if (r >= 0)
                SetRedValueTarget(r);
            if (g >= 0)
                SetGreenValueTarget(g);
            if (b >= 0)
                SetBlueValueTarget(b);
        }

        /// <summary>
        /// Action to set the 3 hsv values with one command
        /// </summary>
        /// <param name="h"></param>
        /// <param name="s"></param>
        /// <param name="v"></param>
        [DeviceAction("SetHSVTarget")]
        public void SetHSVTarget(int h, int s, int v)
        {
            // Negative means "leave unchanged". Each accepted value schedules a recomputation, but
            // the delay coalesces them into one.
            if (h >= 0)
                SetHueValueTarget(h);
            if (s >= 0)
                SetSaturationValueTarget(s);
            if (v >= 0)
                SetLoadLevelTarget(v);
        }

        /// <summary>
        /// return the target load level.
        /// </summary>
        /// <returns>Target load level value.</returns>
        public int GetLoadLevelTarget()
        {
            return LoadLevel;
        }

        /// <summary>
        /// Set the light target load level.
        /// </summary>
        /// <param name="loadLevelTarget">load level target value.</param>
        [DeviceAction("SetLoadLevelTarget")]
        public void SetLoadLevelTarget(int loadLevelTarget)
        {
            LoadLevelTarget = loadLevelTarget;
        }

        /// <summary>
        /// return the current load level status.
        /// </summary>
        /// <returns>Actual load level value.</returns>
        public int GetLoadLevelStatus()
        {
            return LoadLevel;
        }
        
        /// <summary>
        /// Step up by m_StepDelta%
        /// </summary>
        [DeviceAction("StepUp")]
        public void StepUp()
        {
            // The result is clamped to 0..100 by LoadLevel, e.g. 90 plus a step of 20 gives 100.
            LoadLevelTarget += m_StepDelta;
        }

        /// <summary>
        /// Step down by m_StepDelta%
        /// </summary>
        [DeviceAction("StepDown")]
        public void StepDown()
        {
            LoadLevelTarget -= m_StepDelta;
        }

        /// <summary>
        /// Set the delta to be used when StepUP/StepDown is called
        /// </summary>
        /// <param name="stepDelta">Value of the delta</param>
        [DeviceAction("SetStepDelta")]
        public void SetStepDelta(int stepDelta)
        {
            // Clamped to 0..100 because the step is a percentage of the load level.
            if (stepDelta < 0)
                m_StepDelta = 0;
            else if (stepDelta > 100)
                m_StepDelta = 100;
            else
                m_StepDelta = stepDelta;
        }

        /// <summary>
        /// Get the value of the actual delta
        /// </summary>
        /// <returns></returns>
        public int GetStepDelta()
        {
            return m_StepDelta;
        }

        /// <summary>
        /// Fire the luminosity changed event.
        /// </summary>
        public virtual void FireLuminosityEvent(int value)
        {
            if (LuminosityValueChange != null)
                LuminosityValueChange(value);
        }

        /// <summary>
        /// Values are joined with ';', e.g. 255, 0, 128 becomes "255;0;128"; ConvertStringToRGB
        /// splits on the same character.
        /// </summary>
        private string ConvertRGBToString(int redValue, int greenValue, int blueValue)
        {
            return redValue.ToString() + ";" + greenValue.ToString() + ";" + blueValue.ToString();
        }

        private string[] ConvertStringToRGB(string rgbString)
        {
            return rgbString.Split(new[] { ';' });
        }

        /// <summary>
        /// Store a 3 RGB values for a certain preset Id.
        /// </summary>
        /// <param name="presetId">Preset ID used to be stored</param>
        /// <param name="redValue">RGB Red value</param>
        /// <param name="greenValue">RGB Green value</param>
        /// <param name="blueValue">RGB Blue value</param>
        [DeviceAction("SetPreset")]
        public void SetPreset(int presetId, int redValue, int greenValue, int blueValue)
        {
            string presetParamName = "RGBPreset" + presetId.ToString();
            
            // Set preset metadata
            SetMetadataWithParamEvent(presetParamName, ConvertRGBToString(redValue, greenValue, blueValue), false);
        }

        /// <summary>
        /// play the RGB values stored for a certain preset Id.
        /// </summary>
        /// <param name="presetId">Preset ID used</param>
        [DeviceAction("PlayPreset")]
        public void PlayPreset(int presetId)
        {
            // The preset is applied through the UpdatePreset setter; an unknown id does nothing.
            UpdatePreset = presetId;
        }

        /// <summary>
        /// Return the actual state of the timer service.
        /// </summary>
        public virtual TimerState GetTimerState()
        {
            return m_TimerState;
        }

        /// <summary>
        /// Set the new timer state.
        /// </summary>
        /// <param name="newState">Timer state one of the value of the enumeration TimerState</param>
        [DeviceAction("SetTimerState")]
        public virtual void SetTimerState(TimerState newState)
        {
            TimerStateTarget = newState;
        }

        /// <summary>
        /// Set the timer configuration.
        /// </summary>
        /// <param name="newTimerConfiguration">The new timer configuration.</param>
        public virtual void SetTimerConfiguration(TimerConfigurationData newTimerConfiguration)
        {
            TimerConfiguration = newTimerConfiguration;
        }

        /// <summary>
        /// Set the timer configuration.
        /// </summary>
        /// <param name="timerDuration">Timer Configuration duration.</param>
        /// <param name="timerMode">Timer Mode (OnBase or OffBase).</param>
        [DeviceAction("SetTimerConfiguration")]
        public void SetTimerConfiguration(TimeSpan timerDuration, TimerMode timerMode)
        {
            SetTimerConfiguration(new TimerConfigurationData(timerDuration, timerMode));
        }

        /// <summary>
        /// Gets the actual timer configuration.
        /// </summary>
        public virtual TimerConfigurationData GetTimerConfiguration()
        {
            return m_TimerConfiguration;
        }

        #endregion

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
