namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    ///     structure containing container informations
    /// </summary>
    public class ContainerData
    {
        /// <summary>
        ///     ID Field
        /// </summary>
        public string ID;

        /// <summary>
        ///     Name Field
        /// </summary>
        public string Name;

        /// <summary>
        ///     Icone identifier Field
        /// </summary>
        public string IconID;

        /// <summary>
        ///     Background identifier Field
        /// </summary>
        public string BackgroundID;

        /// <summary>
        ///     Description Field
        /// </summary>
        public string Description;

        /// <summary>
        ///     ContainerType Field
        /// </summary>
        public ContainerType ContainerType;
    }

    /// <summary>
    ///     structure containing notification informations
    /// </summary>
    public class NotificationData
    {
        /// <summary>
        ///     Notification title
        /// </summary>
        public string Title;

        /// <summary>
        ///     Notification message
        /// </summary>
        public string Message;

        /// <summary>
        ///     DateTime of the notification
        /// </summary>
        public DateTime Date;

        /// <summary>
        ///     If non empty, notification will be linked to a camera record
        /// </summary>
        public string CameraID;

        /// <summary>
        ///     Duration for which we want to keep the record.
        /// </summary>
        public TimeSpan TimeOut;

        /// <summary>
        /// Severity of the notification.
        /// </summary>
        public Severity NotificationSeverity;
    }

    /// <summary>
    ///     Class containing extended informations of a notification
    /// </summary>
    public class ExtendedNotificationData
    {
        /// <summary>
        ///     Notification title
        /// </summary>
        public string Title;

        /// <summary>
        ///     Notification message
        /// </summary>
        public string Message;

        /// <summary>
        ///     DateTime of the notification
        /// </summary>
        public DateTime Date;

        /// <summary>
        ///     If non empty, notification will be linked to a camera record
        /// </summary>
        public string CameraID;

        /// <summary>
        ///     List of associated buttons to the notification
        /// </summary>
        public List<NotificationButton> NotificationButtons;

        /// <summary>
        ///     Notification Identifier
        /// </summary>
        public Guid NotificationId;

        /// <summary>
        /// Severity of the notification
        /// </summary>
        public Severity NotificationSeverity;

        /// <summary>
        /// Type of the notification
        /// </summary>
        public NotificationType NotificationType;

        /// <summary>
        ///     If non empty, notification will generate a mail to the given addresses
        /// </summary>
        public string Destination = string.Empty;
    }

    /// <summary>
    ///     Structure for connection data
    /// </summary>
    public class FieldBusConnectionData
    {
        /// <summary>
        ///     Status of the connection
        /// </summary>
        public FieldBusConnectionState Status;

        /// <summary>
        ///     description
        /// </summary>
        public string Description;
    }

    /// <summary>
    ///     structure containing container informations
    /// </summary>
    public class FavoriteContainerData
    {
        /// <summary>
        ///     ID Field
        /// </summary>
        public string ID;

        /// <summary>
        ///     Name Field
        /// </summary>
        public string Name;
    }

    /// <summary>
    ///     structure containing favorite informations
    /// </summary>
    public class FavoriteData
    {
        /// <summary>
        ///     ID Field
        /// </summary>
        public string ID;

        /// <summary>
        ///     Type Field
        /// </summary>
        public ObjectType Type;

        /// <summary>
        ///     Favorite Field
        /// </summary>
        public FavoriteBO Favorite;
    }

    /// <summary>
    /// Carries a single port name. It is null unless it is set, and nothing here checks the name's
    /// format.
    /// </summary>
    public class PortData
    {
        /// <summary>
        /// Port Name Field
        /// </summary>
        public string PortName;
    }

    /// <summary>
    ///     structure containing publish informations
    /// </summary>
    public class PublishInfoData
    {
        /// <summary>
        ///     PublishInfo Field
        /// </summary>
        public PublishState PublishInfo;
    }

    /// <summary>
    ///     structure containing profile informations
    /// </summary>
    public class ProfileData
    {
        /// <summary>
        ///     Profile Field
        /// </summary>
        public ProfileBOV9 Profile;
    }

    /// <summary>
    ///     structure containing a list of profiles informations
    /// </summary>
    public class ProfilesData
    {
        /// <summary>
        ///     Profile List Field
        /// </summary>
        public List<ProfileBOV9> Profiles;
    }

    /// <summary>
    ///     structure containing a resource
    /// </summary>
    public class ResourceData
    {
        /// <summary>
        ///     Resource field
        /// </summary>
        public ResourceBO Resource;
    }

    /// <summary>
    ///     structure containing a list of resources
    /// </summary>
    public class ResourcesData
    {
        /// <summary>
        ///     Resource List Field
        /// </summary>
        public List<ResourceBO> Resources;
    }

    /// <summary>
    ///     Contains a resource encapsulated in a stream.
    /// </summary>
    public class ResourceStreamData
    {
        /// <summary>
        ///     Image.
        /// </summary>
        public Stream Resource;
    }

    /// <summary>
    ///     Restore status of a server.
    /// </summary>
    public class RestoreStatusData
    {
        /// <summary>
        ///     Restoring status.
        /// </summary>
        public RestoreState Status;

        /// <summary>
        ///     In case or a System error.
        /// </summary>
        public Exception SystemError;
    }

    /// <summary>
    ///     Contain a Sequence information
    /// </summary>
    public class SequenceData
    {
        /// <summary>
        ///     Sequence Identifier
        /// </summary>
        public string ID;

        /// <summary>
        ///     Name of the Sequence
        /// </summary>
        public string Name;

        /// <summary>
        ///     Identifier for the image associated with this Sequence
        /// </summary>
        public string Icon;

        /// <summary>
        ///     Description of the Sequence
        /// </summary>
        public string Description;

        /// <summary>
        ///     List of group associated with the Sequence
        /// </summary>
        public List<int> ListGroupsID;

        /// <summary>
        ///     Is the Sequence enable
        /// </summary>
        public bool Enable;

        /// <summary>
        ///     Is the Sequence Visible
        /// </summary>
        public bool Visible;

        /// <summary>
        ///     Sequence
        /// </summary>
        public SequenceBO Sequence;
    }

    /// <summary>
    ///     Contains the different execution state of a sequence
    /// </summary>
    public class SequenceStateData
    {
        /// <summary>
        ///     State of a sequence execution
        /// </summary>
        public SequenceStatus Status;

        /// <summary>
        ///     Unique identifier of a sequence
        /// </summary>
        public int SequenceID;

        /// <summary>
        ///     Name of a sequence
        /// </summary>
        public string Name;
    }

    /// <summary>
    ///     Contain the settings for an ephemeride timetable
    /// </summary>
    public class EphemerideData
    {
        /// <summary>
        ///     Associated date for the ephemeride
        /// </summary>
        public DateTime Date;

        /// <summary>
        ///     Noon Time
        /// </summary>
        public DateTime NoonTime;

        /// <summary>
        ///     Midnight Time
        /// </summary>
        public DateTime MidnightTime;

        /// <summary>
        ///     Sunrise Time
        /// </summary>
        public DateTime SunriseTime;

        /// <summary>
        ///     Sunset Time
        /// </summary>
        public DateTime SunsetTime;
    }

    /// <summary>
    ///     Contain the light version of a Sequence : ID, Name, Icon, Description
    /// </summary>
    public class SequenceClientData
    {
        /// <summary>
        ///     Sequence Identifier
        /// </summary>
        public int ID;

        /// <summary>
        ///     Name of the Sequence
        /// </summary>
        public string Name;

        /// <summary>
        ///     Identifier for the image associated with this Sequence
        /// </summary>
        public string Icon;

        /// <summary>
        ///     Description of the Sequence
        /// </summary>
        public string Description;
    }

    /// <summary>
    ///     Contain a list of Sequence
    /// </summary>
    public class SequencesData
    {
        /// <summary>
        ///     List of Sequences
        /// </summary>
        public List<SequenceBO> Sequences;
    }

    /// <summary>
    ///     structure containing the server config
    /// </summary>
    public class ServerInfoData
    {
        /// <summary>
        ///     The server name
        /// </summary>
        public string ServerName;

        /// <summary>
        /// The server urn
        /// </summary>
        public string ServerUrn;

        /// <summary>
        /// Server's version
        /// </summary>
        public string Version;

        /// <summary>
        /// Date of last server start.
        /// </summary>
        public DateTime LastStartTime;

        /// <summary>
        /// Database Version
        /// </summary>
        public string DataBaseVersion;

        /// <summary>
        ///     Operating system architecture
        /// </summary>
        public PlatformID PlatformIdentifier;

        /// <summary>
        ///     Operating system version
        /// </summary>
        public string OSVersion;

        /// <summary>
        ///     currency symbol to display
        /// </summary>
        public string CurrencySymbol;

        /// <summary>
        ///     security globla code to access administration page on clients
        /// </summary>
        public string SecurityGlobalCode;

        /// <summary>
        ///     maximum possible measures per device
        /// </summary>
        public int MaxMeasures;

        /// <summary>
        ///     base Url of the server (ex:myurl.com/base1/myserver)
        /// </summary>
        public string BaseUrl;

        /// <summary>
        ///     latitude of the server
        /// </summary>
        public double Latitude;

        /// <summary>
        ///     longitude of the server
        /// </summary>
        public double Longitude;

        /// <summary>
        ///     Utc offset of the server
        /// </summary>
        public int UtcOffset;

        /// <summary>
        /// Time zone information of the server
        /// </summary>
        public string TimeZoneInformation;

        /// <summary>
        /// Gas coefficient for gass cost computation
        /// </summary>
        public double GasCoefficient;
    }

    /// <summary>
    /// Class that contains server settings information transfered from the server to the clients.
    /// </summary>
    public class ServerSettingsData
    {
        /// <summary>
        /// Version of the server.
        /// </summary>
        public string ServerVersion;

        /// <summary>
        /// Availability of an update of the server.
        /// </summary>
        public UpdateAvailability UpdateAvailable;

        /// <summary>
        /// Date of the last start of the server.
        /// </summary>
        public DateTime LastStartDate;

        /// <summary>
        /// Operational status of the server.
        /// </summary>
        public ServerOperationalStatus OperationalStatus;

        /// <summary>
        /// Flag indicating that the server is restricting the client.
        /// </summary>
        public bool ClientRestricted;

        /// <summary>
        /// Flag indicating if the server is restricting the access to the client settings.
        /// </summary>
        public bool ClientSettingsRestricted;

        /// <summary>
        /// Version of the database.
        /// </summary>
        public string DataBaseVersion;

        /// <summary>
        /// Plateform identifier of the OS.
        /// </summary>
        public PlatformID PlatformIdentifier;

        /// <summary>
        /// Version of the OS.
        /// </summary>
        public string OSVersion;

        /// <summary>
        /// Longitude of the server (GPS).
        /// </summary>
        public double Longitude;

        /// <summary>
        /// Latitude of the server (GPS).
        /// </summary>
        public double Latitude;

        /// <summary>
        /// Currency symbol used in the sever.
        /// </summary>
        public string CurrencySymbol;

        /// <summary>
        /// Server URN.
        /// </summary>
        public string Urn;

        /// <summary>
        /// Maximum number of device's measures.
        /// </summary>
        public int MaxMeasures;
    }

    /// <summary>
    ///     Contain a server shortcut's description.
    /// </summary>
    public class ShortcutData
    {
        /// <summary>
        ///     Shortcut identifier
        /// </summary>
        public int ID;

        /// <summary>
        ///     Name of shortcut
        /// </summary>
        public string Name;

        /// <summary>
        ///     Identifier for the image associated to this shortcut
        /// </summary>
        public string IconID;

        /// <summary>
        ///     Parent id that can be a device of a position for instance
        /// </summary>
        public int ParentID;

        /// <summary>
        ///     Description of the Shortcut
        /// </summary>
        public string Description;

        /// <summary>
        ///     Group identifier of the shortcut
        /// </summary>
        public int GroupShortcutID;
    }

    /// <summary>
    ///     Class that contains shortcut information transfered from the server to the clients.
    /// </summary>
    public class ShortcutsData
    {
        /// <summary>
        ///     Shortcuts
        /// </summary>
        public List<ShortcutData> Shortcuts;
    }

    /// <summary>
    ///     Device's targeted setpoint data label.
    /// </summary>
    public class TargetComfortSetpointData
    {
        /// <summary>
        ///     Units
        /// </summary>
        public TemperatureUnits UnitValue;

        /// <summary>
        ///     Value
        /// </summary>
        public float SetpointValue;

        /// <summary>
        ///     Constructor
        /// </summary>
        public TargetComfortSetpointData()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="setpointValue">setpoint value</param>
        /// <param name="unit">unit</param>
        public TargetComfortSetpointData(float setpointValue, TemperatureUnits unit)
        {
            // The value is stored exactly as given, with no range check and no conversion between
            // units. It only has meaning together with UnitValue, so a caller that changes the
            // unit must also convert the number.
            this.SetpointValue = setpointValue;
            // The unit is stored as passed. With the parameterless constructor, UnitValue keeps
            // the enum's default value and SetpointValue stays 0.
            this.UnitValue = unit;
        }
    }

    /// <summary>
    /// Holds the trigger device addresses as one XmlElement rather than a typed list. The field
    /// stays null until it is assigned, so readers must allow for null.
    /// </summary>
    public class TriggerDeviceAddressesData
    {
        /// <summary>
        /// The list of trigger device addresses that have been accessed since the last
        /// publish request.
        /// </summary>
        public XmlElement TriggerDeviceAddresses;
    }

    /// <summary>
    /// Class for the VPN connection state
    /// </summary>
    public class VPNConnectionStateDataContract
    {
        /// <summary>
        ///     Connection State
        /// </summary>
        public VPNState State;

        /// <summary>
        ///     Connection state's date
        /// </summary>
        public DateTime ConnectionDate;

        /// <summary>
        ///     Error Code.
        /// </summary>
        public int ErrorCode;
    }

    /// <summary>
    ///     General purpose structure for xml data from a device
    /// </summary>
    public class XmlDevicesData
    {
        /// <summary>
        ///     Xml data coded on a string
        /// </summary>
        public XmlElement XmlElement;
    }

    /// <summary>
    ///     Container to store zone status information
    /// </summary>
    public class ZoneStatusDataContract
    {
        /// <summary>
        /// These four fields hold everything the object carries. The class has only the
        /// four-argument constructor, so any code that creates it must supply all four values at
        /// once.
        /// </summary>
        private bool m_IsActive;                // is the zone active
        private double m_Temperature;           // the current zone temperature for this status
        private HVACMode m_HvacMode;            // the current HVAC mode (Heat, Cool, None, Auto etc
        private ZoneState m_ZoneState;          // The zone state

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isActive">States if the zone is on or off</param>
        /// <param name="temperature">Current temperature</param>
        /// <param name="hvacMode">Which HVAC mode is the device currently in</param>
        /// <param name="currentZoneState">the zone state</param>
        public ZoneStatusDataContract(bool isActive, double temperature, HVACMode hvacMode, ZoneState currentZoneState)
        {
            // The property is spelled IsActve, and it is the only accessor for m_IsActive, so
            // callers must use that exact name.
            IsActve     = isActive;
            Temperature = temperature;
            HvacMode    = hvacMode;
            // The zone state is written straight to its backing field, while the other three
            // values go through their property setters; since every setter here only assigns its
            // field, both paths give the same result.
            m_ZoneState = currentZoneState;
        }

        /// <summary>
        /// Current temperature of the thermostat or climate device
        /// </summary>
        public double Temperature
        {
            // A plain read of the stored temperature. No unit is recorded here, so the scale must
            // be agreed elsewhere.
            get { return m_Temperature; }
            // Any double is accepted, including NaN and negative values, and setting it raises no
            // change notification.
            set { m_Temperature = value; }
        }

        /// <summary>
        /// The current HVAC mode
        /// </summary>
        public HVACMode HvacMode
        {
            // Returns the mode that was last set or passed to the constructor.
            get { return m_HvacMode; }
            // The mode is stored without any check against the zone state or the active flag.
            set { m_HvacMode = value; }
        }

        /// <summary>
        /// A flag to specify if this zone is the active one
        /// </summary>
        public bool IsActve
        {
            // Returns the flag as stored.
            get { return m_IsActive; }
            // The flag is set with no check, so it can disagree with CurrentState.
            set { m_IsActive = value; }
        }

        /// <summary>
        /// Gets or sets the zone state.
        /// </summary>
        /// <value>
        /// The zone state.
        /// </value>
        public ZoneState CurrentState
        {
            // Returns the state set by the constructor or by the last assignment.
            get { return m_ZoneState; }
            // The state is stored with no validation and raises no event.
            set { m_ZoneState = value; }
        }
    }

    /// <summary>
    /// Device properties interface.
    /// </summary>
    public interface IDeviceProperties
    {
        /// <summary>
        /// Event for the device property changed.
        /// </summary>
        event Action<IDeviceProperties> DevicePropertiesChanged;


        /// <summary>
        /// Identifier of the device
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// The Basic Type of the device.
        /// </summary>
        BasicType Type { get; set; }

        /// <summary>
        /// Dictionnary of properties and their values.
        /// </summary>
        Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// The dictionary of metadata as string.
        /// </summary>
        Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Modify a given dictionary of values.
        /// </summary>
        /// <param name="properties"></param>
        void ModifyPropertyValues(Dictionary<string, object> properties);

        /// <summary>
        /// Modify a given property value.
        /// </summary>
        /// <param name="propertyName">Name of the property to be modified.</param>
        /// <param name="propertyValue">Value of the property to be modified.</param>
        void ModifyPropertyValue(string propertyName, object propertyValue);

        /// <summary>
        /// Modifies a given dictionary of metadata values.
        /// </summary>
        /// <param name="metadata">Metadata to be modified.</param>
        void ModifyMetadataValues(Dictionary<string, string> metadata);

        /// <summary>
        /// Modifies a given metadata associated to the given name.
        /// </summary>
        /// <param name="metadataName">Name of the metadata to be modified.</param>
        /// <param name="metadataValue">Value of the metadata to be modified.</param>
        void ModifyMetadataValue(string metadataName, string metadataValue);

        /// <summary>
        /// Get the property value of the device.
        /// </summary>
        /// <typeparam name="T">Type of outgoing value.</typeparam>
        /// <param name="propertyName">Name of the properties.</param>
        /// <returns>Value aimed.</returns>
        T GetDevicePropertiesValue<T>(string propertyName);

        /// <summary>
        /// Initialize generic properties for the given device.
        /// </summary>
        /// <param name="initData">Dictionary of initial data.</param>
        void InitializeGenericProperties(Dictionary<string, object> initData);

        /// <summary>
        /// Fires the <see cref="IDeviceProperties.DevicePropertiesChanged"/> event.
        /// </summary>
        void FireDevicePropertiesChangedEvent();

        /// <summary>
        /// Fires the device metadata changed event.
        /// </summary>
        void FireDeviceMetadataChangedEvent();
    }
}
