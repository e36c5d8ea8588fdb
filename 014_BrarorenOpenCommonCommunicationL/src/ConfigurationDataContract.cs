/*
 * Defines the reply messages for the configuration contract. Nearly every class pairs one payload
 * with an ErrorDataContract, so a caller receives data and error status together. The payload is a
 * business object, a list of them, a stream, a byte array or a few plain values. The classes hold
 * no logic: a data contract serializer reads and writes the [DataMember] fields under their
 * declared names, so each field's name, type and presence is part of the wire format. Some
 * payloads come in numbered versions (profiles V5 to V9, cameras V2 to V4, subscriptions V2), each
 * a separate class wrapping the matching business object type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Each profile version below is its own contract type bound to its own ProfileBO version.
    /// Changing the fields of one affects only replies of that version, and a further version needs
    /// a new class of the same shape.
    /// </summary>
    [DataContract]
    public class ProfilesDataContractV5 
    {
        [DataMember]
        public List<ProfileBOV5> Profiles;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ProfilesDataContractV6 
    {
        [DataMember]
        public List<ProfileBOV6> Profiles;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ProfilesDataContractV7
    {
        [DataMember]
        public List<ProfileBOV7> Profiles;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ProfilesDataContractV8 
    {
        [DataMember]
        public List<ProfileBOV8> Profiles;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ProfilesDataContractV9
    {
        [DataMember]
        public List<ProfileBOV9> Profiles;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// The payload is carried as a Stream field rather than a byte array.
    /// </summary>
    [DataContract]
    public class ProfileSortingOrderStreamDataContract 
    {
        [DataMember]
        public Stream Stream;
        [DataMember]
        public ErrorDataContract Error;
    }

    public class RemoteAccessModeDataContract 
    {
        [DataMember]
        public bool IsRemoteAccessActivated;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ResourceDataContract 
    {
        [DataMember]
        public ResourceBO Resource;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ResourcesDataContract 
    {
        [DataMember]
        public List<ResourceBO> Resources;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Carries the resource as a Stream, while ResourceDataContract above carries it as a
    /// ResourceBO.
    /// </summary>
    [DataContract]
    public class ResourceStreamDataContract 
    {
        [DataMember]
        public System.IO.Stream Resource;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Besides the trigger itself, this reply carries a ChangeActionEvent value in Modification.
    /// The receiver therefore gets both the object and the kind of change reported with it.
    /// </summary>
    [DataContract]
    public class ScheduledTriggerDataContract 
    {
        [DataMember]
        public ChangeActionEvent Modification;
        [DataMember]
        public ScheduledTriggerBO ScheduledTrigger;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ScheduledTriggersDataContract 
    {
        [DataMember]
        public List<ScheduledTriggerBO> ScheduledTriggers;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SequenceDataDataContract 
    {
        [DataMember]
        public SequenceDataBO SequenceData;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SequenceDataFolderDataContract 
    {
        [DataMember]
        public SequenceDataFolderBO SequenceDataFolder;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SequenceDataFoldersDataContract 
    {
        [DataMember]
        public List<SequenceDataFolderBO> SequenceDataFolders;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SequenceDataListDataContract 
    {
        [DataMember]
        public List<SequenceDataBO> SequenceDataList;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SequenceTriggeredActionDataContract 
    {
        [DataMember]
        public SequenceTriggeredActionBO SequenceTriggeredAction;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SequenceTriggeredActionsDataContract 
    {
        [DataMember]
        public List<SequenceTriggeredActionBO> SequenceTriggeredActions;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Declaration order does not set the order on the wire. Without an Order on DataMember the
    /// serializer writes members alphabetically, so Error precedes SerialNumber whichever way the
    /// fields are listed.
    /// </summary>
    [DataContract]
    public class SerialNumberDataContract 
    {
        [DataMember]
        public ErrorDataContract Error;
        [DataMember]
        public string SerialNumber;
    }


    /// <summary>
    /// Each shortcut carries its own Error and is also nested in ShortcutsDataContract, which has
    /// an outer Error. A list reply can therefore report one overall failure and per-item errors
    /// separately.
    /// </summary>
    [DataContract]
    public class ShortcutDataContract 
    {
        [DataMember]
        public string Description;
        [DataMember]
        public string IconID;
        [DataMember]
        public int ID;
        [DataMember]
        public string Name;
        [DataMember]
        public int ParentID;
        [DataMember]
        public int GroupShortcutID;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ShortcutsDataContract 
    {
        [DataMember]
        public List<ShortcutDataContract> Shortcuts;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SNTPDataContract 
    {
        [DataMember]
        public string Server;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SpaceUsedDataContract 
    {
        /// <summary>
        /// The member name on the wire is the field name exactly as written, lower-case size
        /// included. Renaming the field renames the serialized element and breaks readers that
        /// expect the old name.
        /// </summary>
        [DataMember]
        public float size;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SubscriptionDataContract 
    {
        [DataMember]
        public SubscriptionBO Subscription;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SubscriptionDataContractV2 
    {
        [DataMember]
        public SubscriptionBOV2 Subscription;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SubscriptionHistoryDataContract 
    {
        /// <summary>
        /// Byte arrays are serialized as base64 text, and null and an empty array are distinct
        /// values a reader can tell apart. TariffHistoryDataContract below follows the same
        /// pattern.
        /// </summary>
        [DataMember]
        public Byte[] SubscriptionHistory;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SubscriptionsDataContract 
    {
        [DataMember]
        public List<SubscriptionBO> Subscriptions;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class SubscriptionsDataContractV2
    {
        [DataMember]
        public List<SubscriptionBOV2> Subscriptions;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Unlike the other classes here, the error field of this class is named ErrorData, so readers
    /// must look for that member name rather than Error.
    /// </summary>
    [DataContract]
    public class SystemInfoDataContract 
    {
        [DataMember]
        public string SerialNumber;
        [DataMember]
        public string IPAddress;
        [DataMember]
        public string MACAddress;
        [DataMember]
        public string BootLoaderVersion;
        [DataMember]
        public string BSP;
        /// <summary>
        /// DateTime is a value type and cannot be null. If no power failure time is assigned, the
        /// field is serialized as DateTime.MinValue rather than being left out.
        /// </summary>
        [DataMember]
        public DateTime LastPowerFailure;
        /// <summary>
        /// Two separate counters travel side by side. Nothing in this class ties them together, so
        /// any relation between valid and total certificate counts depends on whoever fills them
        /// in.
        /// </summary>
        [DataMember]
        public int NumberOfValidCertificate;
        [DataMember]
        public int NumberOfCertificate;
        [DataMember]
        public ErrorDataContract ErrorData;
    }

    [DataContract]
    public class TariffDataContract
    {
        [DataMember]
        public TariffBO Tariff;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class TariffHistoryDataContract 
    {
        [DataMember]
        public Byte[] TariffHistory;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class TariffsDataContract 
    {
        [DataMember]
        public List<TariffBO> Tariffs;
        [DataMember]
        public ErrorDataContract Error;

    }

    [DataContract]
    public class TelnetServerStateDataContract 
    {
        [DataMember]
        public bool Active;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// The fields form a standard and a daylight group with matching month, day of week, day in
    /// month, time of day and local offset members. This class does no range checking, so values
    /// such as a month of 0 or 13 pass through unchanged.
    /// </summary>
    [DataContract]
    public class TimeZoneInformationDataContract 
    {
        [DataMember]
		public string StandardName;
        /// <summary>
        /// UtcOffset and the two local offsets are signed ints, while the month and day fields are
        /// ushort and cannot hold negative values.
        /// </summary>
        [DataMember]
		public int UtcOffset;
        [DataMember]
		public ushort StandardMonth;
        [DataMember]
		public ushort StandardDayOfWeek;
        [DataMember]
		public ushort StandardDayInMonth;
        [DataMember]
		public DateTime StandardTimeOfDay;
        [DataMember]
		public int StandardLocalOffset;
        [DataMember]
		public ushort DaylightMonth;
        [DataMember]
		public ushort DaylightDayOfWeek;
        [DataMember]
		public ushort DaylightDayInMonth;
        [DataMember]
		public DateTime DaylightTimeOfDay;
        [DataMember]
		public int DaylightLocalOffset;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
	public class TriggerExceptionDataContract 
    {
        [DataMember]
        public TriggerExceptionBO TriggerException;
        [DataMember]
        public ErrorDataContract Error;
    }


    [DataContract]
    public class UsageDataContract 
    {
        [DataMember]
        public UsageBO Usage;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class UsagesDataContract 
    {
        [DataMember]
        public List<UsageBO> Usages;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class USBModeDataContract 
    {
        [DataMember]
        public ErrorDataContract Error;
        [DataMember]
        public bool IsDeviceOnly;
        [DataMember]
        public bool IsHostOnly;
        [DataMember]
        public bool IsJumperDriven;
    }

    /// <summary>
    /// This reply reports failure in two ways: a plain int ErrorCode next to the state and
    /// connection date, and the shared ErrorDataContract. A reader should check both.
    /// </summary>
    [DataContract]
    public class VPNStateDataContract 
    {
        [DataMember]
        public VPNState State;
        [DataMember]
        public System.DateTime ConnectionDate;
        [DataMember]
        public int ErrorCode;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class XmlSubscriptionTemplatesDataContract 
    {
        [DataMember]
        public byte[] TemplatesDefinition;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Content holds the raw bytes, and the two booleans and the offset travel with each message.
    /// </summary>
    [DataContract]
    public class ContentDataContract 
    {
        [DataMember]
        public byte[] Content;
        [DataMember]
        public bool BeginBackup;
        [DataMember]
        public bool EndBackup;
        /// <summary>
        /// The offset is an Int32, so positions above Int32.MaxValue (2,147,483,647, about 2 GB)
        /// cannot be expressed in this field.
        /// </summary>
        [DataMember]
        public Int32 CurrentBackupOffset;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CameraDataContract 
    {
        [DataMember]
        public CameraBO Camera;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CameraDataContractV2
    {
        [DataMember]
        public CameraBOV2 Camera;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CameraDataContractV3
    {
        [DataMember]
        public CameraBOV3 Camera;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CameraDataContractV4
    {
        [DataMember]
        public CameraBOV4 Camera;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CameraStreamDataContract 
    {
        [DataMember]
        public System.IO.Stream Image;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CameraVideoUrlDataContract 
    {
        [DataMember]
        public string VideoUrl;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// The list holds CameraPresetDataContract entries, which have no Error of their own, so the
    /// only error status for a preset query is the one on this wrapper.
    /// </summary>
    [DataContract]
    public class CameraPresetListDataContract
    {
        [DataMember]
        public List<CameraPresetDataContract> CameraPresetBOList;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// This is the only class here without an ErrorDataContract member.
    /// </summary>
    [DataContract]
    public class CameraPresetDataContract
    {
        [DataMember]
        public Int32 ID;
        [DataMember]
        public string CameraID;
        [DataMember]
        public Int32 Order;
        [DataMember]
        public string PresetName;
        [DataMember]
        public Byte[] PreviewImage;

        /// <summary>
        /// Declaring the five-argument constructor removes the compiler's implicit parameterless
        /// one. This empty constructor keeps new CameraPresetDataContract() available to code that
        /// fills the fields afterwards.
        /// </summary>
        public CameraPresetDataContract()
        {
        }

        /// <summary>
        /// Copies each argument into the field of the same name. The previewImage array reference
        /// is stored as given, not copied, so later changes to that array are visible through
        /// PreviewImage.
        /// </summary>
        public CameraPresetDataContract(Int32 id, string cameraID, Int32 order, string presetName, Byte[] previewImage)
        {
            ID = id;
            CameraID = cameraID;
            Order = order;
            PresetName = presetName;
            PreviewImage = previewImage;
        }
    }

    [DataContract]
    public class CamerasDataContract 
    {
        [DataMember]
        public List<CameraBO> ListOfCameras;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CamerasDataContractV2
    {
        [DataMember]
        public List<CameraBOV2> ListOfCameras;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CamerasDataContractV3
    {
        [DataMember]
        public List<CameraBOV3> ListOfCameras;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class CamerasDataContractV4
    {
        [DataMember]
        public List<CameraBOV4> ListOfCameras;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Password travels as a plain string field beside the two restriction flags. Both booleans
    /// default to false when a sender leaves them unset.
    /// </summary>
    [DataContract]
    public class ClientRestrictionsDataContract 
    {
        [DataMember]
        public string Password;
        [DataMember]
        public bool ClientRestricted;
        [DataMember]
        public bool ClientSettingsRestricted;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ComPortListDataContract 
    {
        [DataMember]
        public List<string> PortList;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ContactInfoDataContract 
    {
        /// <summary>
        /// The serialized member is named ContacInfo exactly as declared here and in
        /// ContactInfosDataContract, so clients must use that spelling.
        /// </summary>
        [DataMember]
        public ContactInfoBO ContacInfo;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ContactInfosDataContract 
    {
        [DataMember]
        public List<ContactInfoBO> ContacInfos;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class ControllerStatusDataContract 
    {
        [DataMember]
        public string PortName;
        [DataMember]
        public string Version;
        [DataMember]
        public string PhysicalAddress;
        [DataMember]
        public ErrorDataContract Error;
        [DataMember]
        public FieldBusConnectionState Status;
    }

    [DataContract]
    public class DeviceDataContract 
    {
        [DataMember]
        public DeviceBO Device;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class DeviceActionsDataContract 
    {
        /// <summary>
        /// DeviceActions is an XmlElement, so the serializer embeds it as a raw XML fragment. Its
        /// structure is not described by this contract and must be agreed on by sender and
        /// receiver.
        /// </summary>
        [DataMember]
        public XmlElement DeviceActions;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class DevicesDataContract 
    {
        [DataMember]
        public List<DeviceBO> ListOfDevices;
        [DataMember]
        public ErrorDataContract Error;
    }
}
