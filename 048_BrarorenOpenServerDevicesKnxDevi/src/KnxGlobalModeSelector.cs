/*
 * Models a nine-zone KNX mode selector: KNXFieldBusMessage compares each incoming telegram's group
 * address with every configured status address, decodes the payload, stores it through inherited
 * update properties and raises property change events. Outgoing power orders go the other way: the
 * PowerStateTarget setter builds a KnxMessage for the target address and passes it to the
 * subscribers of the KnxMessage event. GetZones gathers the nine zones into a dictionary keyed 1
 * to 9. The constructors create the address list before reading the configuration, and
 * UpdateDevice clears that list under a lock before reconfiguring and reading the temperature
 * unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using log4net;

using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using System.Runtime.CompilerServices;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Represents a KNX multimode selector.
    /// </summary>
    public class KnxGlobalModeSelector : AGlobalModeSelector, IKnxDevice
    {
        /// <summary>
        /// Every instance shares one static logger, named for the KNX device engine rather than for
        /// this class. Each log call in this class sits behind an IsDebugEnabled or IsInfoEnabled
        /// check, so the string concatenations with DateTime.Now are only built when that level is
        /// on.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// KnxMessage is thrown when  Knx's group address changes.
        /// </summary>
        private KnxMessageEventHandler m_eventHandler;

        /// <summary>
        /// (optional) Delay to wait after send a message (ms)
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// Represents the member of <see cref="DeviceReadingIndication"/>.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Represents the address <see cref="PowerCutStatusAddress"/>.
        /// </summary>
        protected string m_PowerCutStatusAddress;

        /// <summary>
        /// Represents the address <see cref="SystemStateStatusAddress"/>.
        /// </summary>
        protected string m_SystemStateStatusAddress;

        /// <summary>
        /// Represents the address of the light switch used to change the state <see cref="PowerStateTarget"/>.
        /// </summary>
        protected string m_TargetAddress;
        /// <summary>
        /// Represents the zone 1 temperature state address.
        /// </summary>
        protected string m_TemperatureStatusAddressZ1;
        /// <summary>
        /// Represents the zone 1 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ1;
        /// <summary>
        /// Represents the zone 1 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ1;
		/// <summary>
		/// Represents the zone 1 state.
		/// </summary>
		protected bool m_IsActiveZ1;
        /// <summary>
        /// Represents the zone 2 temperature state address.
        /// </summary>
        protected string m_TemperatureStatusAddressZ2;
        /// <summary>
        /// Represents the zone 2 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ2;
        /// <summary>
        /// Represents the zone 2 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ2;
		/// <summary>
		/// Represents the zone 2 state.
		/// </summary>
		protected bool m_IsActiveZ2;
        /// <summary>
        /// Represents the zone 3 temperature state address.
        /// </summary>
        protected string m_TemperatureStatusAddressZ3;
        /// <summary>
        /// Represents the zone 3 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ3;
        /// <summary>
        /// Represents the zone 3 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ3;
		/// <summary>
		/// Represents the zone 3 state.
		/// </summary>
		protected bool m_IsActiveZ3;
		/// <summary>
		/// Represents the zone 4 temperature state address.
		/// </summary>
		protected string m_TemperatureStatusAddressZ4;
        /// <summary>
        /// Represents the zone 4 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ4;
        /// <summary>
        /// Represents the zone 4 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ4;
		/// <summary>
		/// Represents the zone 4 state.
		/// </summary>
		protected bool m_IsActiveZ4;
		/// <summary>
		/// Represents the zone 5 temperature state address.
		/// </summary>
		protected string m_TemperatureStatusAddressZ5;
        /// <summary>
        /// Represents the zone 5 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ5;
        /// <summary>
        /// Represents the zone 5 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ5;
		/// <summary>
		/// Represents the zone 5 state.
		/// </summary>
		protected bool m_IsActiveZ5;
		/// <summary>
		/// Represents the zone 6 temperature state address.
		/// </summary>
		protected string m_TemperatureStatusAddressZ6;
        /// <summary>
        /// Represents the zone 6 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ6;
        /// <summary>
        /// Represents the zone 6 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ6;
		/// <summary>
		/// Represents the zone 6 state.
		/// </summary>
		protected bool m_IsActiveZ6;
		/// <summary>
		/// Represents the zone 7 temperature state address.
		/// </summary>
		protected string m_TemperatureStatusAddressZ7;
        /// <summary>
        /// Represents the zone 7 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ7;
        /// <summary>
        /// Represents the zone 7 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ7;
		/// <summary>
		/// Represents the zone 7 state.
		/// </summary>
		protected bool m_IsActiveZ7;
		/// <summary>
		/// Represents the zone 8 temperature state address.
		/// </summary>
		protected string m_TemperatureStatusAddressZ8;
        /// <summary>
        /// Represents the zone 8 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ8;
        /// <summary>
        /// Represents the zone 8 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ8;
		/// <summary>
		/// Represents the zone 8 state.
		/// </summary>
		protected bool m_IsActiveZ8;
		/// <summary>
		/// Represents the zone 9 temperature state address.
		/// </summary>
		protected string m_TemperatureStatusAddressZ9;
        /// <summary>
        /// Represents the zone 9 hvac mode address.
        /// </summary>
        protected string m_HvacModeStatusAddressZ9;
        /// <summary>
        /// Represents the zone 9 state address.
        /// </summary>
        protected string m_ZoneStateAddressZ9;
		/// <summary>
		/// Represents the zone 9 state.
		/// </summary>
		protected bool m_IsActiveZ9;

        /// <summary>
        /// Represents the list of all address of the Knx device register.
        /// </summary>
        private List<String> m_ListOfAddressToRegister;

        #region Public methods

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="deviceID">Represents the configuration file deviceId.</param>
        /// <param name="urn">Represents Urn.</param>
        /// <param name="friendlyName">Represents friendly name.</param>
        /// <param name="configuration">Represents configuration file.</param>
        public KnxGlobalModeSelector(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            // The address list is created before the configuration is read. That way it is already
            // non-null when ConfigureDevice hands this instance to KnxConfigurationReader, and
            // UpdateDevice can later lock on it. Swapping these two calls would leave the list
            // null during the first configuration pass.
            InitializeDevice();
            // ReadConfiguration runs only after the base constructor has returned. It therefore
            // works on an object whose base part is already built from the same deviceID, urn,
            // friendlyName and XmlDocument.
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="deviceID">Represents the configuration file deviceId.</param>
        /// <param name="friendlyName">Represents friendly name.</param>
        /// <param name="configuration">Represents configuration file.</param>
        public KnxGlobalModeSelector(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Same order as the other constructor: the list first, then the configuration. This
            // overload differs only in passing no urn to the base constructor.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Subscribers receive every outgoing telegram raised by FireKnxMessage, which in this
        /// class happens only from the PowerStateTarget setter. The handlers are kept in the
        /// private m_eventHandler delegate, and these custom accessors are the only code here that
        /// changes it.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            // MethodImplOptions.Synchronized on an instance accessor locks this object for the
            // duration of the call. Concurrent add and remove calls therefore cannot lose a
            // subscriber while the multicast delegate is being recombined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combining builds a new multicast delegate. Adding the same handler twice makes
                // it run twice for each telegram.
                m_eventHandler += value;
            }
            // Same instance lock as add, so a removal cannot interleave with an addition on
            // another thread.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged. Removing
                // the last handler sets m_eventHandler to null, which is the case FireKnxMessage
                // checks for.
                m_eventHandler -= value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_DelayAfterSend"/>.
        /// </summary>
        /// <value><see cref="m_DelayAfterSend"/></value>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            // The value is passed unchanged into each KnxMessage built by PowerStateTarget; the
            // field comment gives it in milliseconds. It is 0 until this setter runs.
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_DeviceReadingIndication"/>.
        /// </summary>
        /// <value><see cref="m_DeviceReadingIndication"/></value>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            // Overrides the base property with a backing field held in this class. The
            // DeviceReadingIndication configuration entry, of type DeviceReadingIndication, is
            // declared on it through the attribute above.
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_PowerCutStatusAddress"/>.
        /// </summary>
        /// <value><see cref="m_PowerCutStatusAddress"/></value>
        [DeviceConfiguration("PowerCutAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string PowerCutStatusAddress
        {
            // Incoming telegrams whose group address equals this string are read in
            // KNXFieldBusMessage as a one-byte power cut flag. The configuration key is
            // PowerCutAddress, not the property name.
            get { return m_PowerCutStatusAddress; }
            set { m_PowerCutStatusAddress = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_SystemStateStatusAddress"/>.
        /// </summary>
        /// <value><see cref="m_SystemStateStatusAddress"/></value>
        [DeviceConfiguration("SystemStateAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string SystemStateStatusAddress
        {
            // Telegrams on this address carry a selector state in their first byte, which
            // KNXFieldBusMessage casts straight to SelectorState. The configuration key is
            // SystemStateAddress.
            get { return m_SystemStateStatusAddress; }
            set { m_SystemStateStatusAddress = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_TargetAddress"/>.
        /// </summary>
        /// <value><see cref="m_TargetAddress"/></value>
        [DeviceConfiguration("TargetAddress", AttributeTypeEnum.KnxAddress)]
        public string TargetAddress
        {
            // This is the only address the device writes to: PowerStateTarget sends its orders
            // here. Unlike the status addresses, it carries no RegisterProperty attribute. When it
            // is null or empty, power orders are dropped without a log entry.
            get { return m_TargetAddress; }
            set { m_TargetAddress = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ1"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ1"/></value>
        [DeviceConfiguration("TemperatureIndicationZ1", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ1
        {
            // Configuration key TemperatureIndicationZ1. Telegrams on this address are decoded by
            // KnxConverters.EIS5ToValue, stored through TemperatureUpdateZ1 and announced as
            // "TemperatureZ1".
            get { return m_TemperatureStatusAddressZ1; }
            set
            {
                // The setter only stores the address; changing it adds nothing to
                // ListOfAddressToRegister and removes nothing from it.
                m_TemperatureStatusAddressZ1 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ1"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ1"/></value>
        [DeviceConfiguration("HvacModeZ1", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ1
        {
            // Configuration key HvacModeZ1. The first byte of telegrams on this address is stored
            // only when it is one of the four HVAC modes listed in KNXFieldBusMessage.
            get { return m_HvacModeStatusAddressZ1; }
            set { m_HvacModeStatusAddressZ1 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ1"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ1"/></value>
        [DeviceConfiguration("ZoneStateZ1", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ1
        {
            // Configuration key ZoneStateZ1. The first byte of telegrams here is cast to ZoneState
            // with no range check, because a C# enum cast accepts any integer.
            get { return m_ZoneStateAddressZ1; }
            set { m_ZoneStateAddressZ1 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ1"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ1"/></value>
		[DeviceConfiguration("StateZ1", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ1
		{
			// This is a configured boolean under key StateZ1, not a bus address. GetZones reads it
			// as the active flag of zone 1.
			get { return m_IsActiveZ1; }
			set
			{
				// Writing the value the flag already holds does nothing. Only a real change
				// updates the field and raises an event.
				if (m_IsActiveZ1 != value)
				{
					m_IsActiveZ1 = value;
					// Every zone's IsActive setter raises an event named "BinaryState" with the
					// new value and FieldBusMessageType.Command. The zone number is not part of
					// the event.
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ2"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ2"/></value>
        [DeviceConfiguration("TemperatureIndicationZ2", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ2
        {
            // Zone 2 uses keys TemperatureIndicationZ2, HvacModeZ2, ZoneStateZ2 and StateZ2,
            // handled exactly like zone 1. Telegrams here feed TemperatureUpdateZ2 and the
            // "TemperatureZ2" event.
            get { return m_TemperatureStatusAddressZ2; }
            set
            {
                m_TemperatureStatusAddressZ2 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ2"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ2"/></value>
        [DeviceConfiguration("HvacModeZ2", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ2
        {
            // A matching telegram updates StatusHVACModeZ2. For a Command that changes the mode,
            // it also adds a journal entry.
            get { return m_HvacModeStatusAddressZ2; }
            set { m_HvacModeStatusAddressZ2 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ2"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ2"/></value>
        [DeviceConfiguration("ZoneStateZ2", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ2
        {
            // Matching telegrams set ZoneStateUpdateZ2 and raise "ZoneStateZ2" with the state
            // converted to an int.
            get { return m_ZoneStateAddressZ2; }
            set { m_ZoneStateAddressZ2 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ2"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ2"/></value>
		[DeviceConfiguration("StateZ2", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ2
		{
			get { return m_IsActiveZ2; }
			set
			{
				// Same change check as zone 1. The raised event has the same name and message type
				// as in every other zone.
				if (m_IsActiveZ2 != value)
				{
					m_IsActiveZ2 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ3"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ3"/></value>
        [DeviceConfiguration("TemperatureIndicationZ3", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ3
        {
            // Zone 3 uses keys TemperatureIndicationZ3, HvacModeZ3, ZoneStateZ3 and StateZ3. Its
            // temperature, HVAC mode and zone state blocks in KNXFieldBusMessage differ from zone
            // 1 only in the zone number.
            get { return m_TemperatureStatusAddressZ3; }
            set
            {
                m_TemperatureStatusAddressZ3 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ3"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ3"/></value>
        [DeviceConfiguration("HvacModeZ3", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ3
        {
            get { return m_HvacModeStatusAddressZ3; }
            set { m_HvacModeStatusAddressZ3 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ3"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ3"/></value>
        [DeviceConfiguration("ZoneStateZ3", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ3
        {
            get { return m_ZoneStateAddressZ3; }
            set { m_ZoneStateAddressZ3 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ3"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ3"/></value>
		[DeviceConfiguration("StateZ3", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ3
		{
			get { return m_IsActiveZ3; }
			set
			{
				// Zone 3 flag: only a changed value is stored and announced as "BinaryState".
				if (m_IsActiveZ3 != value)
				{
					m_IsActiveZ3 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ4"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ4"/></value>
        [DeviceConfiguration("TemperatureIndicationZ4", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ4
        {
            // Zone 4 uses keys TemperatureIndicationZ4, HvacModeZ4, ZoneStateZ4 and StateZ4,
            // processed like the other zones.
            get { return m_TemperatureStatusAddressZ4; }
            set
            {
                m_TemperatureStatusAddressZ4 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ4"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ4"/></value>
        [DeviceConfiguration("HvacModeZ4", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ4
        {
            get { return m_HvacModeStatusAddressZ4; }
            set { m_HvacModeStatusAddressZ4 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ4"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ4"/></value>
        [DeviceConfiguration("ZoneStateZ4", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ4
        {
            get { return m_ZoneStateAddressZ4; }
            set { m_ZoneStateAddressZ4 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ4"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ4"/></value>
		[DeviceConfiguration("StateZ4", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ4
		{
			get { return m_IsActiveZ4; }
			set
			{
				// Zone 4 flag: only a change raises the event, with FieldBusMessageType.Command.
				if (m_IsActiveZ4 != value)
				{
					m_IsActiveZ4 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ5"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ5"/></value>
        [DeviceConfiguration("TemperatureIndicationZ5", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ5
        {
            // Zone 5 uses keys TemperatureIndicationZ5, HvacModeZ5, ZoneStateZ5 and StateZ5.
            // GetZones reports this zone under key 5.
            get { return m_TemperatureStatusAddressZ5; }
            set
            {
                m_TemperatureStatusAddressZ5 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ5"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ5"/></value>
        [DeviceConfiguration("HvacModeZ5", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ5
        {
            get { return m_HvacModeStatusAddressZ5; }
            set { m_HvacModeStatusAddressZ5 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ5"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ5"/></value>
        [DeviceConfiguration("ZoneStateZ5", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ5
        {
            get { return m_ZoneStateAddressZ5; }
            set { m_ZoneStateAddressZ5 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ5"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ5"/></value>
		[DeviceConfiguration("StateZ5", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ5
		{
			get { return m_IsActiveZ5; }
			set
			{
				// Zone 5 flag: writing an unchanged value is a no-op.
				if (m_IsActiveZ5 != value)
				{
					m_IsActiveZ5 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ6"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ6"/></value>
        [DeviceConfiguration("TemperatureIndicationZ6", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ6
        {
            // Zone 6 uses keys TemperatureIndicationZ6, HvacModeZ6, ZoneStateZ6 and StateZ6.
            // GetZones reports it under key 6.
            get { return m_TemperatureStatusAddressZ6; }
            set
            {
                m_TemperatureStatusAddressZ6 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ6"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ6"/></value>
        [DeviceConfiguration("HvacModeZ6", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ6
        {
            get { return m_HvacModeStatusAddressZ6; }
            set { m_HvacModeStatusAddressZ6 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ6"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ6"/></value>
        [DeviceConfiguration("ZoneStateZ6", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ6
        {
            get { return m_ZoneStateAddressZ6; }
            set { m_ZoneStateAddressZ6 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ6"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ6"/></value>
		[DeviceConfiguration("StateZ6", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ6
		{
			get { return m_IsActiveZ6; }
			set
			{
				if (m_IsActiveZ6 != value)
				{
					m_IsActiveZ6 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ7"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ7"/></value>
        [DeviceConfiguration("TemperatureIndicationZ7", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ7
        {
            // Zone 7 uses keys TemperatureIndicationZ7, HvacModeZ7, ZoneStateZ7 and StateZ7.
            // GetZones reports it under key 7.
            get { return m_TemperatureStatusAddressZ7; }
            set
            {
                m_TemperatureStatusAddressZ7 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ7"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ7"/></value>
        [DeviceConfiguration("HvacModeZ7", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ7
        {
            get { return m_HvacModeStatusAddressZ7; }
            set { m_HvacModeStatusAddressZ7 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ7"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ7"/></value>
        [DeviceConfiguration("ZoneStateZ7", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ7
        {
            get { return m_ZoneStateAddressZ7; }
            set { m_ZoneStateAddressZ7 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ7"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ7"/></value>
		[DeviceConfiguration("StateZ7", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ7
		{
			get { return m_IsActiveZ7; }
			set
			{
				if (m_IsActiveZ7 != value)
				{
					m_IsActiveZ7 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ8"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ8"/></value>
        [DeviceConfiguration("TemperatureIndicationZ8", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ8
        {
            // Zone 8 uses keys TemperatureIndicationZ8, HvacModeZ8, ZoneStateZ8 and StateZ8.
            // GetZones reports it under key 8.
            get { return m_TemperatureStatusAddressZ8; }
            set
            {
                m_TemperatureStatusAddressZ8 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ8"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ8"/></value>
        [DeviceConfiguration("HvacModeZ8", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ8
        {
            get { return m_HvacModeStatusAddressZ8; }
            set { m_HvacModeStatusAddressZ8 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ8"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ8"/></value>
        [DeviceConfiguration("ZoneStateZ8", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ8
        {
            get { return m_ZoneStateAddressZ8; }
            set { m_ZoneStateAddressZ8 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ8"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ8"/></value>
		[DeviceConfiguration("StateZ8", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ8
		{
			get { return m_IsActiveZ8; }
			set
			{
				if (m_IsActiveZ8 != value)
				{
					m_IsActiveZ8 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}
        /// <summary>
        /// Represents the member of <see cref="m_TemperatureStatusAddressZ9"/>.
        /// </summary>
        /// <value><see cref="m_TemperatureStatusAddressZ9"/></value>
        [DeviceConfiguration("TemperatureIndicationZ9", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureStatusAddressZ9
        {
            // Zone 9 is the last zone. It uses keys TemperatureIndicationZ9, HvacModeZ9,
            // ZoneStateZ9 and StateZ9, and GetZones reports it under key 9.
            get { return m_TemperatureStatusAddressZ9; }
            set
            {
                m_TemperatureStatusAddressZ9 = value;
            }
        }

        /// <summary>
        /// Represents the member of <see cref="m_HvacModeStatusAddressZ9"/>.
        /// </summary>
        /// <value><see cref="m_HvacModeStatusAddressZ9"/></value>
        [DeviceConfiguration("HvacModeZ9", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string HvacModeStatusAddressZ9
        {
            get { return m_HvacModeStatusAddressZ9; }
            set { m_HvacModeStatusAddressZ9 = value; }
        }

        /// <summary>
        /// Represents the member of <see cref="m_ZoneStateAddressZ9"/>.
        /// </summary>
        /// <value><see cref="m_ZoneStateAddressZ9"/></value>
        [DeviceConfiguration("ZoneStateZ9", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ZoneStateAddressZ9
        {
            get { return m_ZoneStateAddressZ9; }
            set { m_ZoneStateAddressZ9 = value; }
        }

		/// <summary>
		/// Represents the member of <see cref="m_IsActiveZ9"/>.
		/// </summary>
		/// <value><see cref="m_IsActiveZ9"/></value>
		[DeviceConfiguration("StateZ9", AttributeTypeEnum.Boolean)]
        [RegisterProperty]
		public bool IsActiveZ9
		{
			get { return m_IsActiveZ9; }
			set
			{
				// Zone 9 flag follows the same rule as the others: store and raise "BinaryState"
				// only when the value differs.
				if (m_IsActiveZ9 != value)
				{
					m_IsActiveZ9 = value;
					FirePropertyChangedEvent("BinaryState", value, FieldBusMessageType.Command);
				}
			}
		}

        /// <summary>
        /// Gets the zones status containing Zone active flag, temperature, hvac mode and zone state.
        /// </summary>
        /// <returns>Returns a dictionary Id,Data of each zone</returns>
        public override Dictionary<int, ZoneStatusDataContract> GetZones()
        {
            // A new dictionary is built on every call, so callers can change the result without
            // touching the device. Keys 1 to 9 are each added once, so Add never meets a duplicate
            // key.
            Dictionary<int, ZoneStatusDataContract> zonesStatus = new Dictionary<int, ZoneStatusDataContract>();

            // Each entry combines the local IsActive flag, the inherited TemperatureZn value
            // passed through GetTemperature, and the inherited HvacModeZn and ZoneStateZn values.
            // All four are read when this line runs.
            ZoneStatusDataContract z1 = new ZoneStatusDataContract(IsActiveZ1, GetTemperature(TemperatureZ1), HvacModeZ1, ZoneStateZ1);
            zonesStatus.Add(1, z1);
            ZoneStatusDataContract z2 = new ZoneStatusDataContract(IsActiveZ2, GetTemperature(TemperatureZ2), HvacModeZ2, ZoneStateZ2);
            zonesStatus.Add(2, z2);
            ZoneStatusDataContract z3 = new ZoneStatusDataContract(IsActiveZ3, GetTemperature(TemperatureZ3), HvacModeZ3, ZoneStateZ3);
            zonesStatus.Add(3, z3);
            ZoneStatusDataContract z4 = new ZoneStatusDataContract(IsActiveZ4, GetTemperature(TemperatureZ4), HvacModeZ4, ZoneStateZ4);
            zonesStatus.Add(4, z4);
            ZoneStatusDataContract z5 = new ZoneStatusDataContract(IsActiveZ5, GetTemperature(TemperatureZ5), HvacModeZ5, ZoneStateZ5);
            zonesStatus.Add(5, z5);
            ZoneStatusDataContract z6 = new ZoneStatusDataContract(IsActiveZ6, GetTemperature(TemperatureZ6), HvacModeZ6, ZoneStateZ6);
            zonesStatus.Add(6, z6);
            ZoneStatusDataContract z7 = new ZoneStatusDataContract(IsActiveZ7, GetTemperature(TemperatureZ7), HvacModeZ7, ZoneStateZ7);
            zonesStatus.Add(7, z7);
            ZoneStatusDataContract z8 = new ZoneStatusDataContract(IsActiveZ8, GetTemperature(TemperatureZ8), HvacModeZ8, ZoneStateZ8);
            zonesStatus.Add(8, z8);
            ZoneStatusDataContract z9 = new ZoneStatusDataContract(IsActiveZ9, GetTemperature(TemperatureZ9), HvacModeZ9, ZoneStateZ9);
            zonesStatus.Add(9, z9);

            // Exactly nine entries come back, whether or not a zone has any addresses configured.
            // A zone with no configuration still appears, holding whatever its flag and inherited
            // values currently contain.
            return zonesStatus;
        }

        /// <summary>
        /// Represents the member of <see cref="PowerStateTarget"/>.
        /// </summary>
        /// <value>The new PowerState</value>
        public override bool PowerStateTarget
		{
			// The getter reads the inherited m_Powerstate, and this setter never writes it.
			// Reading the property right after setting it therefore returns whatever m_Powerstate
			// already held.
			get { return m_Powerstate; }
			set
			{
                // This test works like string.IsNullOrEmpty. With no target address, no telegram
                // is built and nothing is logged, so the order is dropped silently.
                if (m_TargetAddress != null && m_TargetAddress != "")
                {
                    // The message carries the target address, the requested boolean and
                    // DelayAfterSend. For example, with a target address set and DelayAfterSend at
                    // 200, setting true raises one telegram with value true and delay 200.
                    KnxMessage knxMessage = new KnxMessage(m_TargetAddress, value, m_DelayAfterSend);
                    // Sending happens only through the KnxMessage event. With no subscribers
                    // FireKnxMessage does nothing, yet the debug line below still records the
                    // order.
                    FireKnxMessage(knxMessage);

                    if (logger.IsDebugEnabled)
                    {
                        // Logged only at Debug level, and only after FireKnxMessage has returned.
                        // If a handler throws, this line is not reached.
                        logger.Debug(DateTime.Now + " BinaryLight " + FriendlyName + " URN :  " + Urn + " PowerState Order : " + value);
                    }
                }
			}
		}

        /// <summary>
        /// UpdateDevice locks on, and clears, whatever list this property returns at that moment.
        /// The setter replaces the list object, so a lock held on the old list does not cover the
        /// new one.
        /// </summary>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

	    #endregion

        #region Public virtual methods
        
        /// <summary>
        /// This public virtual method is call by Knx Fieldbus physical Interface
        /// to inform that a new Knx message is available
        /// </summary>
        /// <param name="knxMessage">Represents Knx Message</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is ignored with no log entry. The check sits before the try block, so
            // the catch block's use of knxMessage never sees null.
            if (knxMessage == null)
            {
                return;
            }
            // Every block below is a separate if, not an else-if, so each telegram is tested
            // against all configured addresses. If two properties hold the same group address,
            // both blocks run in source order: system state, power cut, temperatures, HVAC modes,
            // zone states.
            try
            {
                // Each block requires a non-null MessageObjects, and most read only its first
                // byte. The group address is compared with == against the configured string.
                if (knxMessage.GroupAddress == m_SystemStateStatusAddress && knxMessage.MessageObjects != null)
                {
                    // The byte is widened to int and cast to SelectorState. A C# enum cast does
                    // not check that the value is defined, so an unknown code is stored as it is.
                    SystemStateUpdate = (SelectorState)(int)(knxMessage.MessageObjects[0]);
                    // The event carries m_SystemState as read after SystemStateUpdate has run,
                    // together with the telegram's own message type.
                    FirePropertyChangedEvent("SystemState", m_SystemState, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_PowerCutStatusAddress && knxMessage.MessageObjects != null)
                {
                    // Only a byte equal to 1 gives true. A value of 0 gives false, and so do 2 or
                    // 255, so any value other than 1 reads as no power cut.
                    PowerCutStateUpdate = (knxMessage.MessageObjects[0] == 1) ? true : false;
                    // The event value is m_PowerCutState as it stands after PowerCutStateUpdate
                    // has run.
                    FirePropertyChangedEvent("PowerCut", m_PowerCutState, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ1 && knxMessage.MessageObjects != null)
                {
                    // EIS 5 is the KNX two-byte floating value format, so the converter receives
                    // the whole MessageObjects array, not one byte. If it throws an
                    // ArgumentException, every later block is skipped and the catch below logs the
                    // telegram.
                    TemperatureUpdateZ1 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    // The event name includes the zone number ("TemperatureZ1"). The value is
                    // m_TemperatureZ1 after the update property has run.
                    FirePropertyChangedEvent("TemperatureZ1", m_TemperatureZ1, knxMessage.MessageType);
                }

                // Zones 2 to 9 repeat the zone 1 temperature block with their own address, update
                // property and event name.
                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ2 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ2 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ2", m_TemperatureZ2, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ3 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ3 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ3", m_TemperatureZ3, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ4 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ4 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ4", m_TemperatureZ4, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ5 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ5 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ5", m_TemperatureZ5, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ6 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ6 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ6", m_TemperatureZ6, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ7 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ7 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ7", m_TemperatureZ7, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ8 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ8 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ8", m_TemperatureZ8, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_TemperatureStatusAddressZ9 && knxMessage.MessageObjects != null)
                {
                    TemperatureUpdateZ9 = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                    FirePropertyChangedEvent("TemperatureZ9", m_TemperatureZ9, knxMessage.MessageType);
                }

                // HVAC mode handling differs from the other blocks: it filters the value, compares
                // it with the previous mode, and may write a journal entry.
                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ1 && knxMessage.MessageObjects != null)
                {
                    // The mode from before this telegram is kept so that the journal entry and
                    // event below are produced only when the telegram actually changes it.
                    HVACMode previousHVACMode = StatusHVACModeZ1;
                    // The first byte is cast to HVACMode, and only Comfort, Economy, Standby and
                    // BuildingProtection are stored. Any other value, including an undefined code,
                    // leaves StatusHVACModeZ1 unchanged.
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ1 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            // A rejected mode is written only to the debug log, with its raw
                            // value. When debug logging is off, it leaves no trace.
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    // Both conditions are needed. A non-Command telegram updates the mode
                    // silently, and a Command that repeats the current mode produces nothing.
                    // Example: the mode is Comfort and a Command telegram carries Economy, giving
                    // one journal entry "Economy" and one event; the same telegram again gives
                    // neither.
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ1 != previousHVACMode)
                    {
                        // The journal item carries this device's m_Urn,
                        // JournalTypeID.ThermostatHVACModeChanged, the new mode's enum name as
                        // text and AlertState.Inactive, at Severity.Informational. The zone number
                        // is not included.
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ1.ToString(), AlertState.Inactive));
                        // The event value is taken from the inherited field m_HvacModeZ1, not from
                        // the StatusHVACModeZ1 property tested above.
                        FirePropertyChangedEvent("StatusHVACModeZ1", m_HvacModeZ1, knxMessage.MessageType);
                    }
                }

                // Zones 2 to 9 repeat this HVAC block, each with its own previous-mode local,
                // status property, journal entry and "StatusHVACModeZn" event name.
                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ2 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ2; 
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ2 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    // As for zone 1, the journal entry and event for zone 2 need a Command
                    // telegram that changes the mode. The entry itself names only the mode and the
                    // device URN.
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ2 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ2.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ2", m_HvacModeZ2, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ3 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ3;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ3 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ3 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ3.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ3", m_HvacModeZ3, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ4 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ4;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ4 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ4 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ4.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ4", m_HvacModeZ4, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ5 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ5;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ5 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ5 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ5.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ5", m_HvacModeZ5, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ6 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ6;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ6 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ6 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ6.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ6", m_HvacModeZ6, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ7 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ7;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ7 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ7 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ7.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ7", m_HvacModeZ7, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ8 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ8;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ8 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ8 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ8.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ8", m_HvacModeZ8, knxMessage.MessageType);
                    }
                }

                if (knxMessage.GroupAddress == m_HvacModeStatusAddressZ9 && knxMessage.MessageObjects != null)
                {
                    HVACMode previousHVACMode = StatusHVACModeZ9;
                    switch ((HVACMode)knxMessage.MessageObjects[0])
                    {
                        case HVACMode.Comfort:
                        case HVACMode.Economy:
                        case HVACMode.Standby:
                        case HVACMode.BuildingProtection:
                            StatusHVACModeZ9 = (HVACMode)knxMessage.MessageObjects[0];
                            break;
                        default:
                            if (logger.IsDebugEnabled)
                            {
                                logger.Debug(DateTime.Now + " KNXThermostat KNXFieldBusMessage StatusModeAddress value " + knxMessage.MessageObjects[0]);
                            }
                            break;
                    }
                    if (knxMessage.MessageType == FieldBusMessageType.Command && StatusHVACModeZ9 != previousHVACMode)
                    {
                        FireAddJournalMessageRequested(new JournalItemData(JournalItemType.Status, DateTime.Now, JournalCategory.Automation, Severity.Informational, m_Urn, string.Empty, JournalTypeID.ThermostatHVACModeChanged, StatusHVACModeZ9.ToString(), AlertState.Inactive));
                        FirePropertyChangedEvent("StatusHVACModeZ9", m_HvacModeZ9, knxMessage.MessageType);
                    }
                }

                // The first byte goes to int and then to ZoneState with no check. The event passes
                // the stored state converted to an int, whereas the temperature and system state
                // events pass their stored values directly.
                if (knxMessage.GroupAddress == m_ZoneStateAddressZ1 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ1 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ1", (int)m_ZoneStateZ1, knxMessage.MessageType);
                }

                // Zones 2 to 9 repeat the zone state block, each raising "ZoneStateZn" with the
                // int value of its own inherited zone state field.
                if (knxMessage.GroupAddress == m_ZoneStateAddressZ2 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ2 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ2", (int)m_ZoneStateZ2, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ3 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ3 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ3", (int)m_ZoneStateZ3, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ4 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ4 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ4", (int)m_ZoneStateZ4, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ5 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ5 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ5", (int)m_ZoneStateZ5, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ6 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ6 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ6", (int)m_ZoneStateZ6, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ7 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ7 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ7", (int)m_ZoneStateZ7, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ8 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ8 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ8", (int)m_ZoneStateZ8, knxMessage.MessageType);
                }

                if (knxMessage.GroupAddress == m_ZoneStateAddressZ9 && knxMessage.MessageObjects != null)
                {
                    ZoneStateUpdateZ9 = (ZoneState)(int)knxMessage.MessageObjects[0];
                    FirePropertyChangedEvent("ZoneStateZ9", (int)m_ZoneStateZ9, knxMessage.MessageType);
                }
            
            }
            catch (ArgumentException e)
            {
                // Only ArgumentException is handled here; other exception types leave this method
                // to the caller. In both cases, any block after the failing one is skipped. The
                // error is logged at Info level only, so with Info disabled the failure is
                // swallowed.
                if (logger.IsInfoEnabled)
                {
                    String messageString = String.Empty;
                    // BitConverter.ToString renders the bytes as dash-separated hex pairs; for
                    // example, bytes 0x0C and 0x1A become "0C-1A". This puts the raw payload in
                    // the log next to the group address.
                    if (knxMessage.MessageObjects != null)
                        messageString = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageString + e.Message, e);
                }
            }

        }

        /// <summary>
        /// Sets the configuration from <see cref="XmlDocument"/>.
        /// </summary>
        /// <param name="config">The configuration as <see cref="XmlDocument"/>.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            // Both constructors go through this override into ConfigureDevice. Unlike
            // UpdateDevice, this path neither clears the address list nor reads the temperature
            // unit.
            ConfigureDevice(config);
        }

        /// <summary>
        /// Update the device configuration.
        /// </summary>
        /// <param name="friendlyName">Represents friendlyName of device.</param>
        /// <param name="config">Represents the configuration.</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // The lock is taken on the list object itself and covers only Clear. Code elsewhere
            // that locks the same list cannot interleave with the clearing, while the
            // configuration steps that follow run outside the lock.
            lock (ListOfAddressToRegister)
            {
                // Emptying the list first keeps addresses from the previous configuration out of
                // it.
                ListOfAddressToRegister.Clear();
            }
            // The new name is set before reconfiguring, so the configuration steps and the later
            // power-order debug log see the updated FriendlyName.
            FriendlyName = friendlyName;

            ConfigureDevice(config);

            // ReadTemperatureUnit runs last, after the KNX configuration has been applied. The
            // constructors never call it.
            ReadTemperatureUnit(config);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Configure device from configuration file.
        /// </summary>
        /// <param name="config">configuration file</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated from the document before KnxConfigurationReader reads into
            // this instance; both steps get the same XmlDocument.
            PopulateMetadatas(config);
            // The reader receives the device itself. Its address and flag properties are declared
            // with DeviceConfiguration attributes naming their keys, for example PowerCutAddress
            // for PowerCutStatusAddress.
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Driven by the KNX interface when sending a Knx Telegram.
        /// </summary>
        /// <param name="knxMessage">Represents the KNX message</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscriber, the telegram is dropped with no error. Otherwise each subscribed
            // handler runs synchronously on the caller's thread, in subscription order.
            if (m_eventHandler != null)
            {
                // An exception thrown by a handler stops the handlers after it and propagates out
                // through the PowerStateTarget setter.
                m_eventHandler(knxMessage);
            }
        }

        /// <summary>
        /// Intitalize all private class members.
        /// </summary>
        private void InitializeDevice()
        {
            // Only the constructors call this method, so every new device starts with an empty,
            // non-null address list.
            ListOfAddressToRegister = new List<string>();
        }

        #endregion
    }
}
