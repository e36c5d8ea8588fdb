using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// The data contract class respresenting the HouseConfiguration.
    /// </summary>
    public class HouseConfigurationDataContract
    {
        #region Properties
        /// <summary>
        /// Current Configuration
        /// </summary>
        public string HouseConfigurationVersions { get; set; }
        /// <summary>
        /// True if data is compressed
        /// </summary>
        public bool Compressed { get; set; }
        /// <summary>
        /// House Configuration Binary Data
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// Error Contract
        /// </summary>
        public ErrorDataContract Error { get; set; }

        #endregion properties

        #region constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public HouseConfigurationDataContract()
        {
        }
        /// <summary>
        /// Constructor with params
        /// </summary>
        /// <param name="currentHouseConfigurationVersion">The current server configuration version</param>
        /// <param name="compressed">true if the hosueconfiguration given is compressed</param>
        /// <param name="data">Data of the HouseConfiguration</param>
        public HouseConfigurationDataContract(string currentHouseConfigurationVersion, bool compressed, byte[] data)
        {
            // This class has no DataContract attribute, so the DataContractSerializer treats it as
            // a plain type and serializes its public read/write properties, including Error.
            // Renaming a property therefore changes the wire name. The constructor never sets
            // Error, so it stays null unless the caller assigns it afterwards.
            HouseConfigurationVersions = currentHouseConfigurationVersion;
            // Compressed describes the bytes in Data and must be set along with them. A receiver
            // that trusts a true flag on uncompressed bytes, or the reverse, will misread the
            // configuration.
            Compressed = compressed;
            // The array reference is stored as is, not copied. Changes the caller makes to the
            // same array after construction show up in this instance until it is serialized.
            Data = data;
        }
        #endregion constructors
    }

    /// <summary>
    /// Class used to return MeasureHistory Event
    /// </summary>
    [DataContract]
    public class MeasureHistoryEventDataContract
    {
        /// <summary>
        /// Get or set the property of the device concerned by the measure history event.
        /// </summary>
        [DataMember]
        public int DevicePropertyId;

        /// <summary>
        /// Get or set the DateTimes of the first history event available in the database file.
        /// </summary>
        [DataMember]
        public DateTime FirstHistoryDate;
    }

    /// <summary>
    /// Class used to return SelectorState
    /// </summary>
    [DataContract]
    public class SelectorStateDataContract
    {
        /// <summary>
        /// SystemState of the selector
        /// </summary>
        [DataMember]
        public SelectorState SystemState;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to return SubscriptionChange
    /// </summary>
    [DataContract]
    public class SubscriptionChangeEventDataContract
    {
        /// <summary>
        /// Get or set the subscription that has changed
        /// </summary>
        [DataMember]
        public SubscriptionBOV2 Subscription;

        /// <summary>
        /// Get or set the action done with the subscription
        /// </summary>
        [DataMember]
        public ChangeActionEvent ChangeAction;
    }

    /// <summary>
    /// Class used to return the TariffChange
    /// </summary>
    [DataContract]
    public class TariffChangeEventDataContract
    {
        /// <summary>
        /// Gets or set the tariff that has changed
        /// </summary>
        [DataMember]
        public TariffBO Tariff;

        /// <summary>
        /// Gets or set the action done on the tariff
        /// </summary>
        [DataMember]
        public ChangeActionEvent ChangeAction;
    }

    /// <summary>
    /// Class use to return Property changed by call back event
    /// </summary>
    [DataContract]
    public class DevicePropertyChangeEventDataContract
    {
        /// <summary>
        /// The new value corresponding to the property changed
        /// </summary>
        [DataMember]
        public DevicePropertyBO DeviceProperty;

        /// <summary>
        /// The kind of action which is done on the object
        /// </summary>
        [DataMember]
        public ChangeActionEvent ChangeAction;
    }

    /// <summary>
    /// Class with mechanism to return property and Error
    /// </summary>
    [DataContract]
    public class DevicePropertyContract
    {
        /// <summary>
        /// Device Property
        /// </summary>
        [DataMember]
        public DevicePropertyBO DeviceProperty;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to return DeviceReferenceModes
    /// </summary>
    [DataContract]
    public class DeviceReferenceModesDataContract
    {
        /// <summary>
        /// The zip file corresponding to device Reference modes
        /// </summary>
        [DataMember]
        public byte[] DeviceReferenceModes;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class with mechanism to return schedulation for modes and error
    /// </summary>
    [DataContract]
    public class DeviceSchedutationDataContract
    {
        /// <summary>
        /// Schedule file contain one mode for one day of the week
        /// This will be a zip file
        /// </summary>
        [DataMember]
        public byte[] DeviceSchedutation;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Devices Property list with Error
    /// </summary>
    [DataContract]
    public class DevicesPropertyContract
    {
        /// <summary>
        /// Devices Property with Id
        /// </summary>
        [DataMember]
        public List<DevicePropertyBO> DevicesProperty;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// States of a partial or global selector
    /// </summary>
    [DataContract]
    public class ECSModeSelectorDataContract
    {
        /// <summary>
        /// ECS Selector State
        /// </summary>
        [DataMember]
        public bool State;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to get the TimeSpan
    /// </summary>
    [DataContract]
    public class CurrentTimeSpanDataContract
    {
        /// <summary>
        /// CurrentTimeSpan
        /// </summary>
        [DataMember]
        public TimeSpan CurrentTimeSpan;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to get the list of modification;
    /// </summary>
    [DataContract]
    public class ObjectModificationsDataContract
    {
        /// <summary>
        /// CurrentTimeSpan
        /// </summary>
        [DataMember]
        public TimeSpan CurrentTimeSpan;
        /// <summary>
        /// List of ObjectModification
        /// </summary>
        [DataMember]
        public List<ObjectModificationDataContract> ObjectModificationDataList;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to get the list of modification;
    /// </summary>
    [DataContract]
    public class ObjectModificationDataContract
    {
        /// <summary>
        /// ObjectType
        /// </summary>
        [DataMember]
        public ObjectType ObjType;

        /// <summary>
        /// ObjectID
        /// </summary>
        [DataMember]
        public string ObjID;
    }

    /// <summary>
    /// List of states of a global mode selector for all the zones
    /// </summary>
    [DataContract]
    public class GlobalModeSelectorDataContract
    {
        /// <summary>
        /// List of ZoneStates
        /// </summary>
        [DataMember]
        public Dictionary<int /* Zone Id*/,ZoneStatusContract> ZoneStatus;

        /// <summary>
        /// References the Temperature unit
        /// </summary>
        [DataMember]
        public TemperatureUnits TemperatureUnit;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class to indicate an integer with an Error Contract
    /// </summary>
    public class IntegerDataContract
    {
        /// <summary>
        /// Integer value
        /// </summary>
        [DataMember]
        public int integer;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to return MeasureDataHistory
    /// </summary>
    [DataContract]
    public class MeasureDataHistoryDataContract
    {
        /// <summary>
        /// Get or set the measure history raw data, this data must be convert on the client side.
        /// Use directly ParseDataI, ParseConfig and the other method to have the data.
        /// </summary>
        [DataMember]
        public byte[] MeasureHistory;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class use to return a MeasureHistory
    /// </summary>
    [DataContract]
    public class MeasureHistoryDataContract
    {
        /// <summary>
        /// Specify the MeasureHistory or null if there is no history
        /// </summary>
        [DataMember]
        public MeasureHistoryBO MeasureHistory;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to return MeasureHistory
    /// </summary>
    [DataContract]
    public class MeasuresHistoryDataContract
    {
        /// <summary>
        /// Get or set the measure history raw data, this data must be convert on the client side.
        /// Use directly ParseDataIndex, ParseConfig and the other method to have the data.
        /// </summary>
        [DataMember]
        public List<MeasureHistoryBO> MeasuresHistory;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class use to return Subscription
    /// </summary>
    [DataContract]
    public class SubscriptionDataContract
    {
        /// <summary>
        /// Specify the subscription or null if there is no subscription
        /// </summary>
        [DataMember]
        public SubscriptionBO Subscription;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class use to return SubscriptionHistory
    /// </summary>
    [DataContract]
    public class SubscriptionHistoryDataContract
    {
        /// <summary>
        /// Specify the subscriptionHistory file in a dataContract format
        /// File format is the internal ParseDataIndex.dat
        /// Use directly Braroren.NSCOpenProtocol.Objects.BaseStationStubs.SubscriptionHistoryManager.generateSubscriptionHistoryOnClient
        /// </summary>
        [DataMember]
        public byte[] SubscriptionHistory;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class use to return a List of Subscriptions
    /// </summary>
    [DataContract]
    public class SubscriptionsDataContract
    {
        /// <summary>
        /// Specify the subscription or null if there is no subscription
        /// </summary>
        [DataMember]
        public List<SubscriptionBO> Subscriptions;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class used to return a Tariff object
    /// </summary>
    [DataContract]
    public class TariffDataContract
    {
        /// <summary>
        /// Specify the tariff or null if there is no tariff
        /// </summary>
        [DataMember]
        public TariffBO Tariff;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
    
    /// <summary>
    /// Class used to return TariffHistory
    /// </summary>
    [DataContract]
    public class TariffHistoryDataContract
    {
        /// <summary>
        /// Get or set the list of tariffs, this data must be convert on the client side.
        /// Use directly ParseDataIndex, ParseConfig and the other method to have the data.
        /// </summary>
        [DataMember]
        public byte[] TariffHistory;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
   
    /// <summary>
    /// Class used to return a list of tariffs
    /// </summary>
    [DataContract]
    public class TariffsDataContract
    {
        /// <summary>
        /// Return tariffs host by the device
        /// </summary>
        [DataMember]
        public List<TariffBO> Tariffs;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Timer State contract
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class TimerStateDataContract
    {
        #region Public
        /// <summary>
        /// Timer State
        /// </summary>
        [DataMember]
        public TimerState TimerState;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Timer Configuration (mode and duration) contract
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class TimerConfigurationDataContract
    {
        #region Public
        /// <summary>
        /// Timer mode
        /// </summary>
        [DataMember]
        public TimerMode TimerMode;

        /// <summary>
        /// Timer duration
        /// </summary>
        [DataMember]
        public TimeSpan TimerDuration;
        
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the Priority Level Target Value
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class PriorityTargetDataContract
    {
        #region Public functions

        /// <summary>
        /// Priority State
        /// </summary>
        [DataMember]
        public PriorityState TargetState;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the current electrical tariff
    /// </summary>
    [DataContract]
    public class ElectricalTariffIndicationDataContract
    {
        #region Public functions
        /// <summary>
        /// Current electrical tariff
        /// </summary>
        [DataMember]
        public byte ElectricalTariff;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the current electrical power
    /// </summary>
    [DataContract]
    public class ElectricalPowerIndicationDataContract
    {
        #region public

        /// <summary>
        /// Current electrical power
        /// </summary>
        [DataMember]
        public Double ElectricalPower;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the current electrical energy
    /// </summary>
    [DataContract]
    public class ElectricalEnergyIndicationDataContract
    {
        
        #region Public functions
        /// <summary>
        /// Current electrical energy
        /// </summary>
        [DataMember]
        public Double ElectricalEnergy;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the current humidity value
    /// </summary>
     [DataContract]
    public class HumidityValueDataContract
    {
         #region Public functions
        /// <summary>
        /// the current humidity value
        /// </summary>
         [DataMember]
         public double HumidityValue;
        /// <summary>
         /// Error
        /// </summary>
         [DataMember]
         public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Class to indicates Metadata for a specified prefix and an Error Contract.
    /// It is a dictionary of all Metadata (with Name/Value pair) for a specified prefix.
    /// </summary>
    [DataContract]
    public class MetadatasContract
    {
        /// <summary>
        /// Metadata
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Metadatas;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class to indicates a Metadata and an Error Contract.
    /// </summary>
    [DataContract]
    public class MetadataContract
    {
        /// <summary>
        /// Metadata
        /// </summary>
        [DataMember]
        public string Metadata;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Store the LoadLevelTarget and Error when available.
    /// </summary>
    [DataContract]
    public class LoadLevelTargetDataContract
    {
        /// <summary>
        /// Load Level target
        /// </summary>
        [DataMember]
        public int LoadLevelTarget;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Store the LoadLevelStatus and Error when available.
    /// </summary>
    [DataContract]
    public class LoadLevelStatusDataContract
    {
        /// <summary>
        /// Load Level status
        /// </summary>
        [DataMember]
        public int LoadLevelStatus;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Store the StepDeltaDimming and Error when available.
    /// </summary>
    [DataContract]
    public class StepDeltaDimmingDataContract
    {
        /// <summary>
        /// StepDeltaDimming value
        /// </summary>
        [DataMember]
        public int StepDelta;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Class that represents a CameraArchive for Cameras DataObject.
    /// </summary>
    [DataContract]
    public class CameraArchiveDataContract
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public string ID;

        /// <summary>
        /// Camera ID
        /// </summary>
        [DataMember]
        public string CameraID;

        /// <summary>
        /// Date
        /// </summary>
        [DataMember]
        public DateTime Date;

        /// <summary>
        /// Name of the archive
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Constructor
        /// </summary>
        public CameraArchiveDataContract()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Archive ID</param>
        /// <param name="cameraID">ID of the camera</param>
        /// <param name="date">Date</param>
        /// <param name="name">Name</param>
        public CameraArchiveDataContract(string id, string cameraID, DateTime date, string name)
        {
            // No argument is checked, so null or empty identifiers and names are accepted and sent
            // as they are.
            ID = id;
            CameraID = cameraID;
            // The DateTime is kept with its Kind unchanged. Whether the other side reads it as
            // local or UTC time depends on what the caller passed.
            Date = date;
            Name = name;
        }
    }

   

    /// <summary>
    /// Class that represents a list of Archive.
    /// </summary>
    [DataContract]
    public class CameraArchiveListDataContract
    {
        /// <summary>
        /// Items
        /// </summary>
        [DataMember]
        public IList<CameraArchiveDataContract> Items;

        /// <summary>
        /// Error contract
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    
    /// <summary>
    /// Class representing a basic JournalEntry (event).
    /// </summary>
    [DataContract]
    public class JournalEntryDataContract
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public string ID;

        /// <summary>
        /// JournalItemType
        /// </summary>
        [DataMember]
        public JournalItemType Type;

        /// <summary>
        /// Date
        /// </summary>
        [DataMember]
        public DateTime Date;

        /// <summary>
        /// JournalCategory
        /// </summary>
        [DataMember]
        public JournalCategory Category;
        
        /// <summary>
        /// Severity
        /// </summary>
        [DataMember]
        public Severity Severity;

        /// <summary>
        /// Source
        /// </summary>
        [DataMember]
        public string Source;

        /// <summary>
        /// Informaiton related to a Camera Archive.
        /// The expected format is CAMARCHIVE_ID.
        /// If the information is not related to a Camera Archive this value is NULL.
        /// </summary>
        [DataMember]
        public string InfoCameraArchiveID;
        
        /// <summary>
        /// JournalTypeID
        /// </summary>
        [DataMember]
        public JournalTypeID InfoTextID;

        /// <summary>
        /// Information's text value.
        /// </summary>
        [DataMember]
        public string InfoTextValue;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public JournalEntryDataContract()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="type">JournalItemType</param>
        /// <param name="date">Date</param>
        /// <param name="category">JournalCategory</param>
        /// <param name="severity">Severity</param>
        /// <param name="source">Source</param>
        /// <param name="infoCamArchiveID">Camera Archive ID related to the information</param>
        /// <param name="infoTextID">JournalTypeID</param>
        /// <param name="infoTtextValue">Informaition Text value.</param>
        public JournalEntryDataContract(string id,
            JournalItemType type,
            DateTime date,
            JournalCategory category,
            Severity severity,
            string source,
            string infoCamArchiveID,
            JournalTypeID infoTextID,
            string infoTtextValue)
        {
            // The constructor copies each argument into the field of the same meaning, with no
            // checks or conversions. Null strings stay null on the wire.
            ID = id;
            Type = type;
            Date = date;
            Category = category;
            Severity = severity;
            Source = source;
            // Per the field's rule, pass null here when the entry is not about a camera archive,
            // rather than an empty string. Readers use null to tell the two cases apart.
            InfoCameraArchiveID = infoCamArchiveID;
            // InfoTextID and InfoTextValue travel together. The enum identifies the message and
            // the string carries its text value.
            InfoTextID = infoTextID;
            InfoTextValue = infoTtextValue;
        }
    }

    /// <summary>
    /// Class that represents a list of Journal.
    /// </summary>
    [DataContract]
    public class JournalEntryListDataContract
    {
        /// <summary>
        /// Items
        /// </summary>
        [DataMember]
        public IList<JournalEntryDataContract> Items;
        /// <summary>
        /// Error contract
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }


    /// <summary>
    /// Class that represents an image chunk. 
    /// The images are split in several chunks to be able to transfer all the images
    /// over the WCF wire.
    /// If transfer of images is over socket it is not necessary to intensively use this request.    
    /// </summary>
    [DataContract]
    public class ImageChunkDataContract
    {

        /// <summary>
        /// The isLast field.
        /// </summary>
        [DataMember]
        public bool IsLast;

        /// <summary>
        /// The chunk bytes of the image.
        /// </summary>
        [DataMember]
        public byte[] ChunkBytes;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Constructor
        /// </summary>
        public ImageChunkDataContract()
        {
            // Both values equal the field defaults already. The DataContractSerializer does not
            // run constructors when it deserializes, so received chunks get these values only from
            // the wire.
            IsLast = false;
            // A chunk built with this constructor carries no bytes and is not marked last. A
            // sender must fill ChunkBytes, and set IsLast on the final chunk, or a reader that
            // loops until IsLast is true will keep requesting chunks.
            ChunkBytes = null;
        }

    }

    /// <summary>
    /// Class that represents a CameraArchive for Cameras DataObject.
    /// </summary>
    [DataContract]
    public class CameraArchiveDataContractV2 : CameraArchiveDataContract 
    {
        /// <summary>
        /// Notification ID
        /// </summary>
        [DataMember]
        public Guid NotificationId;

        /// <summary>
        /// Constructor
        /// </summary>
        public CameraArchiveDataContractV2()
            :base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Archive ID</param>
        /// <param name="cameraID">ID of the camera</param>
        /// <param name="date">Date</param>
        /// <param name="name">Name</param>
        /// <param name="notificationId">Notification ID</param>
        public CameraArchiveDataContractV2(string id, string cameraID, DateTime date, string name, Guid notificationId)
            :base(id,cameraID, date, name)
        {
            // The base constructor has already set ID, CameraID, Date and Name before this line
            // runs. Only NotificationId is added here. The parameterless constructor leaves it at
            // the default Guid value.
            NotificationId = notificationId;
        }
    }

    
    /// <summary>
    /// Class that represents a list of Archive.
    /// </summary>
    [DataContract]
    public class CameraArchiveListDataContractV2
    {
        /// <summary>
        /// Items
        /// </summary>
        [DataMember]
        public IList<CameraArchiveDataContractV2> Items;

        /// <summary>
        /// Error contract
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Macro state of the luminosity program
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class LuminosityThresholdDataContract
    {
        #region Public functions

        /// <summary>
        /// Current Luminosity Threshold state 
        /// </summary>
        [DataMember]
        public LuminosityThresholdState LuminosityThreshold;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the luminosity value
    /// </summary>
    [DataContract]
    public class LuminosityValueDataContract
    {
        #region Public functions
        /// <summary>
        /// the current luminosity value
        /// </summary>
        [DataMember]
        public Double LuminosityValue;

         /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }

    /// <summary>
    /// Store the HVACMode new value for the event
    /// </summary> 
    [DataContract]
    public class HvacModeEventDataContract
    {
        #region Methods

        /// <summary>
        /// New hvac mode
        /// </summary>
        [DataMember]
        public HVACMode newMode;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }


    /// <summary>
    /// the target setpoint comfort
    /// </summary> 
    [DataContract]
    public class TargetComfortSetpointEventDataContract
    {
        #region Methods

        /// <summary>
        /// unit of the setpoint
        /// </summary>
        [DataMember]
        public TemperatureUnits UnitValue;
        
        /// <summary>
        /// setpoint value
        /// </summary>
        [DataMember]
        public float SetpointValue;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }


    /// <summary>
    /// Store the HeatingCoolingState new value for the event
    /// </summary> 
    [DataContract]
    public class HeatingCoolingModeEventDataContract
    {
        #region Properties

        /// <summary>
        /// New heat cool state 
        /// </summary>
        [DataMember]
        public HeatingCoolingMode newHeatingCoolingMode;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }

    /// <summary>
    /// Store the HVACMode target value
    /// </summary>
    [DataContract]
    public class HvacModeTargetDataContract
    {
        #region Methods

        /// <summary>
        /// The hvac mode
        /// </summary>
        [DataMember]
        public HVACMode hvacMode;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }

    /// <summary>
    /// Store the HVACMode status value
    /// </summary>
    [DataContract]
    public class HvacModeStatusDataContract
    {
        #region Methods

        /// <summary>
        /// The hvac mode
        /// </summary>
        [DataMember]
        public HVACMode hvacMode;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }


    /// <summary>
    /// This type has the same members as TargetComfortSetpointEventDataContract and
    /// StatusSetpointDataContract, but each class keeps its own contract name, so they are not
    /// interchangeable on the wire. SetpointValue is only meaningful together with UnitValue.
    /// </summary>
    [DataContract]
    public class TargetComfortSetpointDataContract
    {
        #region Methods

        /// <summary>
        /// unit of the setpoint
        /// </summary>
        [DataMember]
        public TemperatureUnits UnitValue;
        
        /// <summary>
        /// setpoint value
        /// </summary>
        [DataMember]
        public float SetpointValue;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }


    /// <summary>
    /// Store the targetSetpointTemperatureUnit status value
    /// </summary>
    [DataContract]
    public class SetpointTemperatureUnitDataContract
    {
        #region Methods

        /// <summary>
        /// Temperature unit
        /// </summary>
        [DataMember]
        public TemperatureUnits UnitValue;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }

    /// <summary>
    /// Store the StatusSetpointComfort status value
    /// </summary>
    [DataContract]
    public class StatusSetpointDataContract
    {
        #region Methods

        /// <summary>
        /// unit of the setpoint
        /// </summary>
        [DataMember]
        public TemperatureUnits UnitValue;
        
        /// <summary>
        /// setpoint value
        /// </summary>
        [DataMember]
        public float SetpointValue;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }

    /// <summary>
    /// Store the heat cool state
    /// </summary>
    [DataContract]
    public class HeatingCoolingModeDataContract
    {
        /// <summary>
        /// heat cool state
        /// </summary>
         [DataMember]
        public HeatingCoolingMode HeatingCoolingMode;
         /// <summary>
        /// Error
        /// </summary>
         [DataMember]
         public ErrorDataContract Error;
    }


    /// <summary>
    /// Store the HeatingCoolingIndication value
    /// </summary> 
    [DataContract]
    public class HeatingCoolingIndicationDataContract
    {
        #region Methods
 
        /// <summary>
        /// Heating Cooling Indication
        /// </summary>
        [DataMember]
        public HeatingCoolingIndication HeatingCoolingIndication;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }

    /// <summary>
    /// Store the HeatingCoolingIndication new value for the event
    /// </summary> 
    [DataContract]
    public class HeatingCoolingIndicationEventDataContract
    {
        #region Methods
 
        /// <summary>
        /// New Heating Cooling Indication
        /// </summary>
        [DataMember]
        public HeatingCoolingIndication NewIndication;
        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion methods
    }

}
