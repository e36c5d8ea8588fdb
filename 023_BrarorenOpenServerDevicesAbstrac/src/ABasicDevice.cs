/*
 * Abstract base for server-side devices. It holds a device's id, URN, friendly name and an
 * IDeviceProperties object that carries the metadata dictionary. It offers reflection-based access
 * through Invoke, GetPropertyValue, SetPropertyValue and SendAction, which turn string input into
 * typed arguments. It relays driver notifications (property changes, journal entries, timer start
 * and cancel) through events. It keeps metadata in step across three places: the XML configuration
 * read and saved through DALAccessor, the in-memory dictionary, and the properties object.
 * Construction first caches the attributed action methods of the concrete type, then calls the
 * subclass's InitializeDeviceProperties, which must set m_Properties because nearly every metadata
 * member reads it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Globalization;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System.Text;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class ABasicDevice : IBasicDevice, IMetaDataService
    {
        #region Declarations
        /// <summary>
        /// One named logger is shared by every device instance and subclass, so all device messages
        /// land in the same log category.
        /// </summary>
        internal static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
       
       
        /// <summary>
        /// Property-name keys for the values devices report, for example as the propertyName given
        /// to FirePropertyChangedEvent. Subscribers match on the string value, not on the
        /// constant's name, so changing a value breaks any code that compares against the old
        /// string.
        /// </summary>
        public const string ALARMSTATUS = "AlarmStatus";
        public const string ALARMDEFAULTCAUSE = "AlarmDefaultCause";
        public const string BINARYSTATE = "BinaryState";
        public const string CURRENTINCLINATION = "CurrentInclination";
        public const string CURRENTPOSITION = "CurrentPosition";
        /// <summary>
        /// The value is "CurrentStateUpdate", not "CurrentState". Consumers must match on that
        /// exact text.
        /// </summary>
        public const string CURRENTSTATE = "CurrentStateUpdate";
        public const string CO2CONCENTRATION = "CO2Concentration";
        public const string CO2CONCENTRATIONSTATUS = "CO2ConcentrationStatus";
        public const string CO2CONCENTRATIONTHRESHOLDSTATESTATUS = "CO2ConcentrationThresholdState";
        public const string ISRAINING = "IsRaining";
        public const string LOADLEVEL = "LoadLevel";
        public const string LOUDNESS = "Loudness";
        public const string LUMINOSITYTHRESHOLD = "LuminosityThreshold";
        public const string LUMINOSITY = "Luminosity";
        public const string HEATINGCOOLINGMODE = "HeatingCoolingMode";
        public const string HEATINGCOOLINGMODEINDICATION = "HeatingCoolingModeIndication";
        public const string HEATINGCOOLINGSTATUS = "HeatingCoolingStatus";
        public const string HEATINGENABLEINDICATION = "HeatingEnableIndication";
        public const string HUMIDITY = "Humidity";
        public const string MUTE = "Mute";
        public const string POWERSTATE = "Powerstate";
        public const string SPEED = "Speed";
        public const string STATUSCOOLINGSETPOINT = "StatusCoolingSetpoint";
        public const string STATUSHEATINGSETPOINT = "StatusHeatingSetpoint";
        public const string STATUSCURRENTSETPOINT = "StatusCurrentSetpoint";
        public const string STATUSHVACMODE = "StatusHVACMode";
        public const string STATUSSETPOINT = "StatusSetPoint";
        public const string STATUSECS = "StatusECS";
        public const string TEMPERATURE = "Temperature";
        public const string VOLUME = "Volume";
        public const string ENERGY = "Energy";
        public const string TARIFF = "TariffStatus";
        public const string POWER = "Power";
        public const string FLOW = "Flow";
        public const string COUNT = "Count";
        public const string PRIORITYSTATE = "PriorityState";
        public const string SYSTEMSTATESTATE = "SystemState";
        public const string POWERCUT = "PowerCut";
        public const string ZONESTATE = "ZoneState";
        public const string ECSSTATE = "ECSState";
        public const string ALARMSTATE = "AlarmState";
        public const string ALARMSTATEG1 = "StateG1";
        public const string ALARMSTATEG2 = "StateG2";
        public const string ALARMSTATEG3 = "StateG3";
        public const string ALARMSTATEG4 = "StateG4";
        /// <summary>
        /// Same string as STATE below. Both constants produce identical keys and cannot be told
        /// apart by value.
        /// </summary>
        public const string ALARMGLOBALSTATE = "State";
        public const string DOOROPENED = "IsDoorOpened";
        public const string ANOMALY = "IsAnomaly";
        public const string DISCRETEPREALARM = "IsDiscretePreAlarm";
        public const string FULLPREALARM = "IsFullPreAlarm";
        public const string INTRUSION = "IsIntrusion";
        public const string INTRUSIONCONFIRMED = "IsIntrusionConfirmed";
        public const string ALERT = "IsAlert";
        public const string SILENTALERT = "IsSilentAlert";
        public const string FIREALARM = "IsFireAlarm";
        public const string TECHNICALALARM = "IsTechnicalAlarm";
        public const string LOAD = "Load";
        public const string STATE = "State";
        public const string READSTATE = "ReadState";
        public const string RAWREADSTATE = "RawReadState";
        public const string SETPOINTTEMPERATURE = "SetpointTemperature";
        public const string POWERTHRESHOLDVALUE = "PowerThresholdValue";
        /// <summary>
        /// The value differs from FLOWTHRESHOLDSTATUS by one letter, so these two keys are distinct
        /// strings and cannot be swapped.
        /// </summary>
        public const string POWERTHRESHOLDSTATUS = "ThresoldStatus";
        public const string FLOWTHRESHOLDSTATUS = "ThresholdStatus";
        public const string REDVALUE = "RedValue";
        public const string GREENVALUE = "GreenValue";
        public const string BLUEVALUE = "BlueValue";
        public const string VENTILATIONSPEED = "VentilationSpeed";
        public const string WEATHERSTATIONSTATE = "WeatherStationState";
        public const string MISSED_CALL = "MissedCall";
        public const string CALL_IN_PROGRESS = "CallInProgress";
        public const string WEATHERCOMFORT = "WeatherComfort";
        public const string WEATHERCOMFORTRUNNING = "WeatherComfortRunning";
        public const string FRONT1 = "STFront1";
        public const string FRONT2 = "STFront2";
        public const string FRONT3 = "STFront3";
        public const string FRONT4 = "STFront4";
        public const string NUMBEROFFRONTS = "NumberOfFronts";
        public const string SUNTRACKINGSTATE = "SunTrackingState";
        public const string SUNTRACKING = "SunTracking";
        public const string PRESENCEABSENCE = "PresenceAbsence";
        public const string HEATPROTECTION = "HeatProtection";
        public const string HEATRECOVERY = "HeatRecovery";
        public const string SHUTTER_AUTOMATION_ACTIVATION = "ShutterAutomationActivation";
        public const string FROSTALARM = "IsFrostAlarm";
        public const string WINDALARM = "IsWindAlarm";
        public const string IS_ATC = "IsAtc";
        public const string DEFAULT_COMFORT_SETPOINT = "DefaultComfortSetpoint";
        public const string DEFAULT_STANDBY_SETPOINT = "DefaultStandbySetpoint";
        public const string DEFAULT_ECO_SETPOINT = "DefaultEcoSetpoint";
        public const string DEFAULT_PROTECTION_SETPOINT = "DefaultProtectionSetpoint";
       

        #region Events
        /// <summary>
        /// This event is inserted to notify any property has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Launch the event to call the delay timer handler
        /// allowing starting the timer
        /// </summary>
        public event StartTimerEventHandler StartTimer;

        /// <summary>
        /// Launch the event to call the delay timer handler
        /// allowing canceling the timer
        /// </summary>
        public event CancelTimerEventHandler CancelTimer;

        /// <summary>
        /// This event is used if a Add journal event has been requested by a driver
        /// </summary>
        public event Action<JournalItemData> AddJournalMessageRequested;
   
        /// <summary>
        /// This event is used if a Metadata population is finished
        /// </summary>
        public event Action<bool> PopulateMetadataDone;
        #endregion

        #region Variables
        /// <summary>
        /// Database id of the device. The metadata setters pass it to the data layer's
        /// GetDeviceByID to reload the stored configuration before editing it.
        /// </summary>
        protected int m_DeviceID;
        protected string m_FriendlyName; 
        protected string m_Urn;
        /// <summary>
        /// Created by the subclass in InitializeDeviceProperties. It holds the metadata dictionary
        /// and the Id kept equal to Urn by the Urn setter.
        /// </summary>
        protected IDeviceProperties m_Properties;

        /// <summary>
        /// A static cache shared by all instances, keyed by the runtime type of the device. For
        /// each type it maps a DeviceAction name to the public method carrying that attribute.
        /// LoadActions fills it, and SendAction reads it.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, MethodInfo>> m_DeviceActions = new Dictionary<Type, Dictionary<string, MethodInfo>>();

       

        #endregion Variables
        #endregion Declarations

        #region Constructors

        /// <summary>
        /// Constructor of ABasicDevice
        /// </summary>
        /// <param name="urn"></param>
        protected ABasicDevice(int deviceID, string urn, string friendlyName)
        {
            // The fields are set before InitializeDeviceProperties runs, so the subclass can read
            // the id, URN and name from it. The Urn setter is bypassed here, so m_Properties.Id is
            // not synced by this assignment.
            m_DeviceID = deviceID;
            m_Urn = urn;
            m_FriendlyName = friendlyName;
            // GetType() gives the concrete subclass, so each device type's actions are scanned
            // once, by its first constructed instance. Later instances find the type already
            // cached.
            LoadActions(GetType());

            // This abstract call runs from the base constructor, before the subclass constructor
            // body. It can only rely on subclass field initializers, not on values assigned in the
            // subclass constructor.
            InitializeDeviceProperties();


        }

        /// <summary>
        /// Constructor of ABasicDevice
        /// </summary>
        protected ABasicDevice(int deviceID, string friendlyName)
        : this(deviceID, GenerateUrn(), friendlyName)
        {

        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Reading indication of the device
        /// </summary>
        public abstract Open.Common.Enumerations.DeviceReadingIndication DeviceReadingIndication { get; set; }

        /// <summary>
        /// The properties of the device
        /// </summary>
        public IDeviceProperties DeviceProperties
        {
            get { return m_Properties; }
        }

        /// <summary>
        /// The metadata of the device
        /// </summary>
        public Dictionary<string, string> Metadatas
        {
            // Passes straight through to the properties object. The getter can return null until
            // PopulateMetadatas or a subclass creates the dictionary.
            get { return m_Properties.Metadata; }
            set { m_Properties.Metadata = value; }
        }

        /// <summary>
        /// The friendly name of the device
        /// </summary>
        public string FriendlyName
        {
            get { return m_FriendlyName; }
            set { m_FriendlyName = value; }
        }

        /// <summary>
        /// The urn of the device, also given to the device properties
        /// </summary>
        public string Urn
        {
            get { return m_Urn; }
            set
            {
                // When m_Properties already exists, the setter keeps its Id equal to the URN. A
                // URN set before properties exist is not copied later.
                m_Urn = value;
                if (m_Properties != null)
                {
                    m_Properties.Id = value;
                }
            }
        }
        #endregion Properties

        #region Public
        public static string GenerateUrn()
        {
            // Produces "urn:uuid:" followed by a new GUID in its default hyphenated 36-character
            // form. A device built with the two-argument constructor therefore gets a fresh URN
            // each time.
            return "urn:uuid:" + Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Conversion of the string to the type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object StringToObject(Type type, string value)
        {
            // Returns null for a null or empty input, for a type that no branch handles, and for
            // any value that fails conversion. Callers cannot tell these cases apart, and a null
            // result is treated as "nothing to set".
            object converted = null;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    if (type == typeof(bool))
                    {
                        // Convert.ToBoolean accepts "true" or "False" in any case. Input like "1"
                        // throws FormatException, and the catch below turns that into a null
                        // result.
                        converted = Convert.ToBoolean(value);
                    }
                    else if (type == typeof(char))
                    {
                        converted = Convert.ToChar(value);
                    }
                    else if (type == typeof(char[]))
                    {
                        converted = value.ToCharArray();
                    }
                    else if (type == typeof(int))
                    {
                        // The invariant culture fixes the number format. For example, "12.5" as
                        // double gives 12.5 whatever the server locale is. "12,5" fails the
                        // conversion and returns null rather than a different number.
                        converted = Convert.ToInt32(value, NumberFormatInfo.InvariantInfo);
                    }
                    else if (type == typeof(double))
                    {
                        converted = Convert.ToDouble(value, NumberFormatInfo.InvariantInfo);
                    }
                    else if (type == typeof(string))
                    {
                        converted = value;
                    }
                    else if (type == typeof(byte))
                    {
                        converted = Convert.ToByte(value, NumberFormatInfo.InvariantInfo);
                    }
                    else if (type == typeof(byte[]))
                    {
                        // ASCIIEncoding replaces each character outside 7-bit ASCII with '?', so
                        // non-ASCII text is not preserved byte for byte.
                        ASCIIEncoding encoding = new ASCIIEncoding();
                        converted = encoding.GetBytes(value);
                    }
                    else if (type == typeof(DateTime))
                    {
                        converted = Convert.ToDateTime(value, DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (type == typeof(TimeSpan))
                    {
                        converted = TimeSpan.Parse(value);
                    }
                    else if (type.IsEnum)
                    {
                        // The parse is case-sensitive (ignoreCase is false), so "On" and "on" are
                        // different inputs. Enum.Parse also accepts the numeric form of a member.
                        converted = Enum.Parse(type, value, false);
                    }
                    else
                    {
                        // Unsupported target types are logged, and the method returns null without
                        // throwing.
                        logger.Error("StringToObject Unable to treat the " + type.Name + " type");
                    }
                }
            }
            catch (Exception)
            {
                // Conversion failures are swallowed here after logging, so no exception from a bad
                // string reaches the caller.
                logger.Error("Type conversion error " + type.ToString() + " " + value);
            }
            return converted;
        }

        /// <summary>
        /// Invoking a method of a device using its name with only one parameter
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public object Invoke(string methodName, string parameter)
        {
            object returnedValue = null;
            if (string.IsNullOrEmpty(methodName))
            {
                logger.Error("ABasicDevice Invoke method name is null or empty");
            }
            else
            {
                // GetMethod(string) searches public methods only. It throws
                // AmbiguousMatchException when the name is overloaded, and that exception is not
                // caught here.
                MethodInfo info = GetType().GetMethod(methodName);
                if (info != null)
                {
                    ParameterInfo[] paramInfos = info.GetParameters();
                    // Only one-argument methods get a converted argument. If conversion fails, the
                    // argument passed is null, so a value-type parameter makes the reflective call
                    // throw.
                    if (1 == paramInfos.Length)
                    {
                        object[] parameters = new object[1];
                        // An empty parameter string leaves the single argument null.
                        if (!String.IsNullOrEmpty(parameter))
                        {
                            parameters = new object[1];
                            parameters[0] = StringToObject(paramInfos[0].ParameterType, parameter);
                        }
                        returnedValue = info.Invoke(this, parameters);
                    }
                    else
                    {
                        // Any method whose parameter count is not one is called with no arguments.
                        // This matches zero-parameter methods.
                        returnedValue = info.Invoke(this, null);
                    }
                }
                else
                {
                    logger.Error("Invoke Method " + methodName + " is unknown for class" + GetType().Name);
                }
            }
            return returnedValue;
        }

        /// <summary>
        /// Getting the value of a property for a device by using its name
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object GetPropertyValue(string propertyName)
        {
            object value = null;
            // Only public properties of the runtime type are found. An unknown name is logged, and
            // the method returns null.
            PropertyInfo info = GetType().GetProperty(propertyName);
            if (info != null)
            {
                value = info.GetValue(this, null);
            }
            else
            {
                logger.Error("GetPropertyValue Property " + propertyName + " is unknown for class " + GetType().Name);
            }
            return value;
        }

        /// <summary>
        /// Setting the value of a property
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void SetPropertyValue(string propertyName, string propertyValue)
        {
            PropertyInfo info = GetType().GetProperty(propertyName);
            if (info != null)
            {
                Type typeProperty = info.PropertyType;
                // The string is converted to the property's own type with StringToObject. A null
                // result (empty input, unsupported type or bad value) leaves the property
                // unchanged instead of writing null.
                object value = StringToObject(typeProperty, propertyValue);
                if (null != value)
                {
                    info.SetValue(this, value, null);
                }
            }
            else
            {
                logger.Error("SetPropertyValue Property " + propertyName + " is unknown for class " + GetType().Name);
            }
        }

        #endregion Public

        #region Internal

        #region Event handler driven methods
        /// <summary>
        /// Used by the driver to raise events to the EventProcessor
        /// </summary>
        public void FirePropertyChangedEvent(string propertyName, object propertyValue, Open.Common.Enumerations.FieldBusMessageType fieldBusMessageType)
        {
            // An event is dropped silently when there is no subscriber, when the name is null or
            // empty, or when the value is null. A property can therefore never be reported as
            // changing to null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName) && propertyValue != null)
            {
                PropertyChanged(this, propertyName, propertyValue, fieldBusMessageType);

            }
        }

        /// <summary>
        /// Used by the driver to raise events to the EventProcessor
        /// </summary>
        public void FireAddJournalMessageRequested(JournalItemData journalItem)
        {
            // A null journal item, or no subscriber, means nothing is raised.
            if (AddJournalMessageRequested != null && journalItem != null)
            {
                AddJournalMessageRequested(journalItem);
            }
        }

        /// <summary>
        /// Used to start a timer
        /// </summary>
        /// <param name="delay">Delay of the timer</param>
        /// <returns>The delay message guid used to cancel the timer before launching</returns>
        public Guid FireStartTimerEvent(TimeSpan delay)
        {
            Guid schedulerDelayMessageId = Guid.Empty;
            if (null != StartTimer)
            {
                // The returned guid identifies the scheduled delay for FireCancelTimerEvent. With
                // no subscriber, Guid.Empty comes back and no timer exists. With several
                // subscribers, C# returns the last handler's value.
                schedulerDelayMessageId = StartTimer(this, delay);                
            }
            return schedulerDelayMessageId;
        }

        /// <summary>
        /// Used to cancel a timer
        /// </summary>
        /// <param name="schedulerDelayMessageId"></param>
        public void FireCancelTimerEvent(Guid schedulerDelayMessageId)
        {
            if (null != CancelTimer)
            {
                // Passes the guid from FireStartTimerEvent back to the handler. Nothing happens
                // without a subscriber.
                CancelTimer(this, schedulerDelayMessageId);
            }
        }
        #endregion

        #region Meta Data management
        /// <summary>
        /// Called to populate meta data of metadatas dictionnary
        /// - populateMeta flag in UpdateDevice
        /// - ConfigurationElement recovered from DB
        /// 
        /// xmlDoc --> metadatas[pair.id = pair.value]
        /// m_Properties.FireDeviceMetadataChangedEvent()
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public void PopulateMetadatas(XmlDocument xmlDoc)
        {
            // The dictionary is created before the override runs, because
            // PopulateMetadatasOverride throws when it is null. Existing entries are kept and are
            // only overwritten by matching ids.
            if (m_Properties.Metadata == null)
            {
                m_Properties.Metadata = new Dictionary<string, string>();
            }

            if (xmlDoc != null)
            {
                // GetElementsByTagName matches Parameter elements at any depth in the document,
                // not only direct children of one node.
                XmlNodeList metadataNodes = xmlDoc.GetElementsByTagName("Parameter");
                PopulateMetadatasOverride(metadataNodes);
                
                // The change event and PopulateMetadataDone(true) are raised only when a document
                // was supplied. A null document just ensures that the dictionary exists.
                m_Properties.FireDeviceMetadataChangedEvent();

                if (PopulateMetadataDone != null)
                {
                    PopulateMetadataDone(true);
                }
            }
        }

        /// <summary>
        /// Subclasses can override this to read parameters differently. PopulateMetadatas always
        /// creates the dictionary first, so the exception only fires when the method is called
        /// directly before that.
        /// </summary>
        public virtual void PopulateMetadatasOverride(XmlNodeList parameters)
        {
            if (m_Properties.Metadata == null)
            {
                throw new ArgumentNullException("m_Properties.Metadata", "metadatas dictionary must be initialized");
            }
            if (parameters != null && parameters.Count > 0)
            {
                foreach (XmlNode node in parameters)
                {
                    // A node without an id attribute is skipped. For two nodes with the same id,
                    // the later one in document order wins, because the indexer overwrites the
                    // key.
                    if (node.Attributes["id"] != null)
                        m_Properties.Metadata[node.Attributes["id"].Value] = node["Value"].InnerText;
                }
          
            }
        }

        /// <summary>
        /// Get the metadata
        /// </summary>
        /// <param name="metadataId">metadata id</param>
        /// <returns>value of metadata</returns>
        public string GetMetadata(string metadataId)
        {
            // A missing id and a missing dictionary both give string.Empty. This cannot be told
            // apart from a metadata whose stored value is empty.
            if (m_Properties.Metadata == null || !m_Properties.Metadata.ContainsKey(metadataId))
            {
                return string.Empty;
            }
            else
            {
                return m_Properties.Metadata[metadataId];
            }
        }

        /// <summary>
        /// When metadata exists, the live dictionary is returned, and edits to it change the device
        /// directly. Otherwise a new empty dictionary is returned that is not attached to the
        /// device.
        /// </summary>
        public Dictionary<string, string> GetMetadatas()
        {
            if (m_Properties.Metadata == null)
            {
                return new Dictionary<string, string>();
            }
            else
            {
                return m_Properties.Metadata;
            }
        }

        /// <summary>
        /// write in the database the metadata for a given device and
        /// generate a "Device Metadata creative / changed" event depends on presence metadataId
        /// in the Metadata dictionnary
        /// </summary>
        /// <param name="metadataId">string metadata id</param>
        /// <param name="metadataValue">string metadata value</param>
        [Open.Server.Devices.AbstractDevices.ADevices.Attributes.DeviceAction("SetMetadata")]
        public virtual void SetMetadata(string metadataId, string metadataValue)
        {
            // This is the DeviceAction entry point, always with launchEvent true, so the data
            // layer is asked to propagate the change.
            SetMetadataWithParamEvent(metadataId, metadataValue, true);
        }

        /// <summary>
        /// write in the database the metadata for a given device and
        /// generate a "Device Metadata creative / changed" event depends on presence metadataId
        /// in the Metadata dictionnary
        /// </summary>
        /// <param name="metadataId">string metadata id</param>
        /// <param name="metadataValue">string new metadata value</param>
        /// <param name="launchEvent">boolean that specify if the DB event will be propagated or not</param>
        public virtual void SetMetadataWithParamEvent(string metadataId, string metadataValue, bool launchEvent)
        {
            try
            {
                if (metadataId != null && metadataValue != null)
                {
                    // The configuration is reloaded from the data layer on each call rather than
                    // taken from the in-memory dictionary, so edits apply to the stored copy.
                    DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                    XmlNodeList listParameters = device.ConfigurationElement.GetElementsByTagName("Parameter");       
                    bool found = false;
                    if (listParameters != null && listParameters.Count > 0)
                    {
                        foreach (XmlNode parameter in listParameters)
                        {
                            // The loop does not stop at the first match. Every Parameter with this
                            // id gets the new value.
                            if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == metadataId)
                            {
                                parameter["Value"].InnerText = metadataValue;
                                found = true;
                            }
                        }
                        // An unknown id is added by deep-cloning the first Parameter as a template
                        // and appending the clone next to it under the same parent. If the
                        // configuration has no Parameter at all, the outer check skips everything
                        // and nothing is added or saved.
                        if (!found)
                        {
                            XmlNode newNode = listParameters[0].CloneNode(true);
                            newNode.Attributes["id"].Value = metadataId;
                            newNode["Value"].InnerText = metadataValue;
                            listParameters[0].ParentNode.AppendChild(newNode);
                        }

                        // The order is: refresh the dictionary from the device's Configuration
                        // document, persist through SetDeviceMetadata (launchEvent decides
                        // propagation), then update the properties object. If any step throws, the
                        // later steps are skipped.
                        PopulateMetadatas(device.Configuration);
                        DALAccessor.Instance.DataLayer.SetDeviceMetadata(device, launchEvent);
                        m_Properties.ModifyMetadataValue(metadataId, metadataValue);

                    }
                }
            }
            catch (Exception ex)
            {

                // Every failure, including from the data layer, is logged and swallowed. Callers
                // get no signal that the metadata was not saved.
                logger.Error("ABasicDevice SetMetadata", ex);

            }
        }

        /// <summary>
        /// Adds a metadata to the list
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        protected void AddMetadata(string key, string value)
        {
            // The first value stored under a key wins, and later calls with the same key are
            // ignored. The dictionary must already exist.
            if (!m_Properties.Metadata.ContainsKey(key))
            {
                m_Properties.Metadata.Add(key, value);
            }
        }

        /// <summary>
        /// write in the database the device parameter metadata for a given device and
        /// generate a "Device Metadata creative / changed" event depends on presence metadataId
        /// in the Metadata dictionnary
        /// </summary>
        /// <param name="metadataId">string metadata id</param>
        /// <param name="metadataValue">string new metadata value</param>
        /// <param name="launchEvent">boolean that specify if the DB event will be propagated or not</param>
        public virtual void AddDeviceParametersMetadata(string metadataId, string metadataValue, bool launchEvent)
        {
            try
            {
                if (metadataId != null && metadataValue != null)
                {
                    DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                    XmlNodeList listParameters = device.ConfigurationElement.GetElementsByTagName("DeviceParameters");
                    // This only acts when there is exactly one DeviceParameters element and it has
                    // at least one child. That first child is deep-cloned as the template for the
                    // new entry.
                    if (listParameters != null && listParameters.Count == 1 && listParameters[0].ChildNodes.Count > 0)
                    {
                        XmlNode newNode = listParameters[0].ChildNodes[0].CloneNode(true);
                        newNode.Attributes["id"].Value = metadataId;
                        newNode["Value"].InnerText = metadataValue;
                        // The clone is appended without looking for an existing id. Repeated calls
                        // add one node each time, and PopulateMetadatasOverride keeps the value of
                        // the last one.
                        listParameters[0].AppendChild(newNode);
                        
                        PopulateMetadatas(device.Configuration);
                        DALAccessor.Instance.DataLayer.SetDeviceMetadata(device, launchEvent);
                        m_Properties.ModifyMetadataValue(metadataId, metadataValue);

                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ABasicDevice AddDeviceParametersMetadata", ex);
            }
        }


           
        /// <summary>
        /// Set the list of metadata
        /// </summary>
        /// <param name="metadatas">list of metadata</param>
        [Open.Server.Devices.AbstractDevices.ADevices.Attributes.DeviceAction("SetMetadatas")]
        public void SetMetadatas(Dictionary<String, String> metadatas)
        {
            try
            {
                 // Only Parameter elements whose id is already a key in the input get a new value.
                 // Input keys with no matching Parameter add no XML node.
                 DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                 XmlNodeList listParameters = device.ConfigurationElement.GetElementsByTagName("Parameter");
                 if (listParameters != null && listParameters.Count > 0)
                 {
                     foreach (XmlNode parameter in listParameters)
                     {
                         if (parameter.Attributes["id"] != null && metadatas.ContainsKey(parameter.Attributes["id"].Value))
                         {
                             parameter["Value"].InnerText = metadatas[parameter.Attributes["id"].Value];
                         }
                     }
                     PopulateMetadatas(device.Configuration);
                     // Unlike SetMetadataWithParamEvent, this path always persists with
                     // launchEvent true.
                     DALAccessor.Instance.DataLayer.SetDeviceMetadata(device, true);
                     // The whole input dictionary is handed to the properties object, including
                     // keys that matched no Parameter in the XML.
                     m_Properties.ModifyMetadataValues(metadatas);
                 }
            
            }
            catch (Exception ex)
            {
                // Any exception, for example from a null dictionary, is logged here and not
                // rethrown.
                logger.Error("ABasicDevice SetMetadatas", ex);
            }
        }

        public void SetMetadatas(List<DeviceMetadata> deviceMetadata)
        {
            if (deviceMetadata != null)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("ABasicDevice SetMetadatas count " + deviceMetadata.Count);
                }
                Dictionary<string, string> metadata = new Dictionary<string,string>();
                // Dictionary.Add throws ArgumentException when two entries share a Name. That
                // exception is not caught in this method.
                deviceMetadata.ForEach(delegate(DeviceMetadata meta) { metadata.Add(meta.Name, meta.Value); });
                SetMetadatas(metadata);
            }
            else
            {
                logger.Error("ABasicDevice SetMetadatas deviceMetadata is null");
                // A null list is logged and then rethrown as NullReferenceException, unlike the
                // dictionary overload, which swallows its errors.
                throw new NullReferenceException("the deviceMetadata is null");
            }
        }


        /// <summary>
        /// Builds a ResultData carrying the error code, with this device's URN as Source and the
        /// property or action name as InnerSource. It also logs the failure with the optional
        /// exception.
        /// </summary>
        public ResultData ManageDeviceCommandError(int errorCode, string innerSource, Open.Common.Enumerations.DeviceCommandErrorType errorType, Exception ex)
        {
            ResultData result = new ResultData();
            result.ErrorCode = errorCode;
            result.Source = Urn;
            result.InnerSource = innerSource;
            result.SourceType = Open.Common.Enumerations.ElementType.Device;

            // Only the two listed error types get a message. Any other type logs an empty message
            // with the exception.
            string errorMessage = String.Empty;
            switch (errorType)
            {

                case Open.Common.Enumerations.DeviceCommandErrorType.GetProperties:
                    errorMessage = String.Format("An error occurred during a SetProperties operation (Property name: {0}, device type: {1})", innerSource, GetType().ToString());
                    break;
                case Open.Common.Enumerations.DeviceCommandErrorType.SendAction:
                    errorMessage = String.Format("An error occurred during a SendAction operation (Action name: {0}, device type: {1})", innerSource, GetType().ToString());
                    break;
            }
            logger.Error(errorMessage, ex);

            return result;
        }

        public virtual IDeviceProperties GetProperties()
        {

            return m_Properties;
        }

        public virtual DeviceSendActionResult SendAction(DeviceAction action)
        {
            Type type = GetType();
            // The default result has ErrorCode 0 and no action result. That is what a successful
            // call returns when the invoked method does not return a MethodResult.
            DeviceSendActionResult result = new DeviceSendActionResult(new ResultData() {ErrorCode = 0},null);
            if (null != action && m_DeviceActions.ContainsKey(type))
            {
                Dictionary<string, MethodInfo> actions = m_DeviceActions[type];
                MethodInfo actionInfo = null;
                // A SetMetadatasDeviceAction is always routed to the "SetMetadatas" entry,
                // whatever its MethodName holds. Other actions are looked up by MethodName in the
                // type's cached table.
                string actionKey = action is SetMetadatasDeviceAction ? "SetMetadatas" : action.MethodName;
                if (false == actions.TryGetValue(actionKey, out actionInfo))
                {
                    // A name not registered through DeviceActionAttribute for this type returns
                    // error code -36, and no method is invoked.
                    result.ResultData = ManageDeviceCommandError(-36, action.MethodName, Open.Common.Enumerations.DeviceCommandErrorType.SendAction, null);
                    return result;                   
                }
                
                object[] paramArray;
                if (   action is SetMetadatasDeviceAction)
                {
                    // The metadata dictionary is passed as the single argument directly, skipping
                    // string deserialization.
                    paramArray = new object[] { ((SetMetadatasDeviceAction)action).Metadatas};
                }
                else if (ProcessAndCheckMethodParameters(actionInfo, action.Parameters, out paramArray) == false)
                {
                    result.ResultData = ManageDeviceCommandError(-50, action.MethodName, Open.Common.Enumerations.DeviceCommandErrorType.SendAction, null);
                    return result;                   
                }

                try
                {
                    // The result is cast with "as", so void methods and methods returning any
                    // other type leave ActionResult null.
                    result.ActionResult = actionInfo.Invoke(this, paramArray) as MethodResult;
               }
                catch (Exception ex)
                {
                    // Exceptions from the invoked method, which reflection wraps, become error
                    // code -37 with the exception logged.
                    result.ResultData = ManageDeviceCommandError(-37, action.MethodName, Open.Common.Enumerations.DeviceCommandErrorType.SendAction, ex);
                }
            }
            else
            {
                // A null action, or a type with no cached entry, produces error code -36. A null
                // action is logged under the name "null action".
                result.ResultData = ManageDeviceCommandError(-36, action == null ? "null action" : action.MethodName, Open.Common.Enumerations.DeviceCommandErrorType.SendAction, null);
            }
            return result;
        }

        /// <summary>
        /// Parameters are keyed by zero-based position. Each method parameter i needs key i, and
        /// that key's string is deserialized into the parameter's type. Extra entries are ignored.
        /// For example, for a method (int level, bool on), {0:"50", 1:"true"} yields [50, true],
        /// while {0:"50", 2:"true"} passes the count check but fails because key 1 is missing.
        /// </summary>
        private bool ProcessAndCheckMethodParameters(MethodInfo methodInfo, Dictionary<int, string> parameters, out object[] paramArray)
        {
            ParameterInfo[] paramsInfo = methodInfo.GetParameters();
            List<object> convertedParameters = new List<object>();

            int count = paramsInfo.Length;
            // Fewer entries than method parameters fails early, before any deserialization.
            if (parameters.Count < count)
            {
                paramArray = null;
                return false;
            }

            InvariantCultureStringSerializer serializer = new InvariantCultureStringSerializer();
            for (int i = 0; i < count; i++)
            {
                ParameterInfo paramInfo = paramsInfo[i];
                string value;
                if (parameters.TryGetValue(i, out value))
                {
                    Type type = paramInfo.ParameterType;
                    try
                    {
                        // A null result counts as a failure, so no argument can be passed as null
                        // through this path.
                        object deserializedObject = serializer.Deserialize(value, type);
                        if (deserializedObject == null)
                        {
                            paramArray = null;                        
                            return false;
                        }
                        convertedParameters.Add(deserializedObject);                      
                    }
                    catch (Exception ex)
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.Warn("An error occurred during a ProcessAndCheckMethodParameters operation", ex);
                        }
                        paramArray = null;                        
                        return false;
                    }
                }
                else
                {
                    paramArray = null;
                    return false;
                }
            }
            // The array is only filled once every parameter has converted. On any failure,
            // paramArray is null and false is returned.
            paramArray = convertedParameters.ToArray();
            return true;
        }

        #region Load actions
        private static void LoadActions(Type type)
        {
            // Each type is scanned only once. The entry is added before scanning, so later
            // constructions never rescan it.
            if(false == m_DeviceActions.ContainsKey(type))
            {
                m_DeviceActions.Add(type, new Dictionary<string, MethodInfo>());
                Dictionary<string, MethodInfo> deviceActions = m_DeviceActions[type];

                // Public instance methods include inherited ones, and attributes are read with
                // inherit true. Actions declared on ABasicDevice, such as SetMetadata and
                // SetMetadatas, are therefore registered for every subclass type.
                foreach (MethodInfo publicMethod in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    foreach (Attribute propertyAttribute in
                        Attribute.GetCustomAttributes(publicMethod, typeof(Open.Server.Devices.AbstractDevices.ADevices.Attributes.DeviceActionAttribute), true))
                    {
                        Open.Server.Devices.AbstractDevices.ADevices.Attributes.DeviceActionAttribute deviceActionAttribute = propertyAttribute as Open.Server.Devices.AbstractDevices.ADevices.Attributes.DeviceActionAttribute;
                        // Dictionary.Add throws ArgumentException if two methods on one type carry
                        // the same action name. That exception escapes from the constructor. By
                        // then the type's entry has already been added, partly filled.
                        // Mono reports the inherited attribute of a virtual method once per class
                        // level, so the same method seen again is skipped.
                        MethodInfo known;
                        if (deviceActions.TryGetValue(deviceActionAttribute.PropertyName, out known) && known == publicMethod)
                        {
                            continue;
                        }
                        deviceActions.Add(deviceActionAttribute.PropertyName, publicMethod);
                    }
                }
            }
        }
        #endregion Load actions

        #endregion

        #region Virtual & Abstract
        /// <summary>
        /// Initialize the device properties with metadata
        /// </summary>
        protected abstract void InitializeDeviceProperties();

        /// <summary>
        /// This method is used to read the device configuration at the device creation
        /// </summary>
        /// <param name="xmlDoc">Xml parameters of the device</param>
        public abstract void ReadConfiguration(XmlDocument xmlDoc);

      

        /// <summary>
        /// Called by the client to update the device configuration
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="config"></param>
        public abstract void UpdateDevice(String friendlyName, XmlDocument config);

        /// <summary>
        /// Called by the client to test the configuration of the device and the aquisition of its properties
        /// </summary>
        /// <returns></returns>
        public abstract void TestDevice();

      
       

        #endregion Virtual & Abstract

        #endregion Internal

        #region Private


        /// <summary>
        /// Returns a new list that snapshots the current name and value pairs. It is empty when no
        /// metadata dictionary exists, and later changes to the device do not affect it.
        /// </summary>
        public List<DeviceMetadata> GetMetadaList()
        {
            List<DeviceMetadata> metaDatasList = new List<DeviceMetadata>();
            if (m_Properties.Metadata != null)
            {
                foreach (string metadataName in m_Properties.Metadata.Keys)
                {
                    metaDatasList.Add(new DeviceMetadata(metadataName, m_Properties.Metadata[metadataName]));
                }
            }
            return metaDatasList;

        }


        #endregion Private
    }

}
