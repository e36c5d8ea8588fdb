/*
 * Turns a house configuration (cameras, groups, house statuses, sequences, time programs,
 * settings, profiles, tariffs and devices) into serialized text or XML, and patches single XML
 * sections when one object changes. Serialize builds one HouseConfigurationExtendedBO and hands it
 * to a serializer picked by mode, while SerializeSections builds one XElement per flagged section
 * with the per-section XML serializers held as fields. UpdateSerializedSection later rewrites one
 * of those sections for a single created, updated or deleted object. Devices take the same route
 * in all three paths: SortDevicesByCategories filters each device's metadata parameters and groups
 * devices by category, using the static lookup tables. DeviceCategoryExtendedBO is the
 * per-category container that this grouping produces.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization
{
    /// <summary>
    /// Holds no per-call state; the only instance state is the section serializers, which are built
    /// with the object and reused by SerializeSections and UpdateSerializedSection.
    /// </summary>
    public class BOSerializer
    {
        #region Ids, tags and attributes

        /// <summary>
        /// Element names matched in a device's MetadataConfiguration XML: only Parameter elements
        /// below a DeviceParameters element are read, and the id attribute gives each parameter's
        /// name.
        /// </summary>
        private const string m_RootNodeName = "DeviceParameters";

        private const string m_ParameterNodeName = "Parameter";
        private const string m_IdAttribute = "id";

        private const string m_GroupAggregationExclusionName = "GroupAggregationExclusion";

        #endregion Ids, tags and attributes

        #region Class level logger

        private static readonly ILog logger = LogManager.GetLogger("Common.BOSerializer");

        #endregion Class level logger

        #region HouseConfiguration serialization

        /// <summary>
        /// The serializer is chosen by casting serializerType to SerializationMode, so the two
        /// enums must share numeric values for each mode. The scalar fields and the five lists are
        /// copied as they are, while devices are regrouped into categories before serialization.
        /// </summary>
        public String Serialize(SerializerType serializerType, HouseConfigurationBO houseConfig)
        {
            HouseConfigurationExtendedBO houseConfigExtended = new HouseConfigurationExtendedBO();
            // ContainedElements is a flags value and is stored as its integer form on the extended
            // object.
            houseConfigExtended.ContainedElements = (int)houseConfig.ContainedElements;
            houseConfigExtended.Settings = houseConfig.ServerSettings;

            // List.AddRange throws ArgumentNullException on a null source, so each of these five
            // lists must be non-null here, unlike Devices, which may be null.
            houseConfigExtended.Cameras.AddRange(houseConfig.Cameras);
            houseConfigExtended.Groups.AddRange(houseConfig.Groups);
            houseConfigExtended.HouseStatuses.AddRange(houseConfig.HouseStatuses);
            houseConfigExtended.Sequences.AddRange(houseConfig.Sequences);
            houseConfigExtended.TimePrograms.AddRange(houseConfig.TimePrograms);

            // Only the category objects are kept, one per category that has at least one device; a
            // null or empty device list adds no categories.
            houseConfigExtended.Categories.AddRange(SortDevicesByCategories(houseConfig.Devices).Values);

            return SerializerFactory.GetSerializer((SerializationMode)serializerType).Serialize(houseConfigExtended);
        }

        /// <summary>
        /// Builds one DeviceExtendedBO per device, keeps only the metadata parameters that pass
        /// both filters below, and files each device under the category found for its BasicType.
        /// Example: two DimmableLight devices and one RainSensor yield two entries, Lights with two
        /// devices and Sensors with one. The map is also used by UpdateSerializedSection with a
        /// one-device list.
        /// </summary>
        private Dictionary<DeviceCategoryType, DeviceCategoryExtendedBO> SortDevicesByCategories(List<PortalDeviceBO> portalDevices)
        {
            Dictionary<DeviceCategoryType, DeviceCategoryExtendedBO> categories = new Dictionary<DeviceCategoryType, DeviceCategoryExtendedBO>();

            // A null list is treated like an empty one and gives an empty dictionary rather than
            // an exception.
            if (portalDevices != null)
            {
                portalDevices.ForEach((deviceBO) =>
                {
                    DeviceExtendedBO deviceExtendedBO = new DeviceExtendedBO(deviceBO);

                    // Devices with no metadata text skip parsing and keep an empty
                    // MetadataProperties list. Malformed XML makes XDocument.Parse throw, which
                    // stops the whole grouping.
                    if (!string.IsNullOrEmpty(deviceBO.MetadataConfiguration))
                    {
                        XDocument metaDataConfigurationVerbose = XDocument.Parse(deviceBO.MetadataConfiguration);

                        // Descendants at both levels means Parameter elements are found at any
                        // depth under any DeviceParameters element, not only as direct children.
                        foreach (var parameter in metaDataConfigurationVerbose.Descendants(m_RootNodeName).Descendants(m_ParameterNodeName))
                        {
                            // First filter, on the id: a parameter whose id is in
                            // m_SpecialParametersNames is dropped, while an empty id passes.
                            // Example: id "Code" is always dropped, whatever its value.
                            if (string.IsNullOrEmpty(parameter.Attribute(m_IdAttribute).Value)
                                || !m_SpecialParametersNames.Contains(parameter.Attribute(m_IdAttribute).Value))
                            {
                                // Second filter, on the value: empty values and values equal to
                                // one of the default labels are dropped. Example: id "Label" with
                                // value "BOCustomLabelON" is dropped, and with value "Kitchen" it
                                // becomes a MetaDataProperty("Label", "Kitchen").
                                if (!string.IsNullOrEmpty(parameter.Value)
                                && !m_SpecialParametersDefaultValues.Contains(parameter.Value))
                                {
                                    deviceExtendedBO.MetadataProperties.Add(new MetaDataProperty(parameter.Attribute(m_IdAttribute).Value, parameter.Value));
                                }
                            }
                        }
                    }

                    // The dictionary indexer throws KeyNotFoundException when BasicType is not a
                    // key of m_categoriesByDevice, so every device type must be listed there
                    // before it can be serialized.
                    if (!categories.ContainsKey(m_categoriesByDevice[deviceBO.BasicType]))
                    {
                        categories.Add(m_categoriesByDevice[deviceBO.BasicType], new DeviceCategoryExtendedBO(m_categoriesByDevice[deviceBO.BasicType]));
                    }

                    // By this point the category entry exists, either from an earlier device of
                    // the same category or from the Add just above.
                    DeviceCategoryExtendedBO category = categories[m_categoriesByDevice[deviceBO.BasicType]];

                    category.Devices.Add(deviceExtendedBO);

                });
            }

            return categories;
        }

        /// <summary>
        /// Maps a device's BasicType string to the category it is serialized under. Keys are
        /// compared exactly, including case, and several types share a category (for example
        /// WaterMeter and GasMeter go to ElectricMeter). A new device type needs an entry here, or
        /// grouping throws for that device.
        /// </summary>
        private static Dictionary<string, DeviceCategoryType> m_categoriesByDevice =
            new Dictionary<string, DeviceCategoryType>()
            {
                { "Shutter", DeviceCategoryType.Shutters },
                { "ShutterBlind", DeviceCategoryType.Shutters },
                { "ExtendedShutter", DeviceCategoryType.Shutters },
                { "ExtendedShutterBlind", DeviceCategoryType.Shutters },
                { "BinaryLight", DeviceCategoryType.Lights },
                { "DimmableLight", DeviceCategoryType.Lights },
                { "RelativeDimmableLight", DeviceCategoryType.Lights },
                { "BinaryOutput", DeviceCategoryType.Outputs },
                { "BinarySensor", DeviceCategoryType.Sensors },
                { "LuminositySensor", DeviceCategoryType.Sensors },
                { "WindSpeedSensor", DeviceCategoryType.Sensors },
                { "RainSensor", DeviceCategoryType.Sensors },
                { "WeatherStation", DeviceCategoryType.Sensors },
                { "HumiditySensor", DeviceCategoryType.Sensors },
                { "CO2Sensor", DeviceCategoryType.Sensors },
                { "Scene", DeviceCategoryType.Scenes },
                { "TemperatureSensor", DeviceCategoryType.HVAC },
                { "Thermostat", DeviceCategoryType.HVAC },
                { "HeatingCoolingThermostat", DeviceCategoryType.HVAC },
                { "ECSModeSelector", DeviceCategoryType.HVAC },
                { "GlobalModeSelector", DeviceCategoryType.HVAC },
                { "AudioZone", DeviceCategoryType.AudioZone },
                { "Priority", DeviceCategoryType.AudioZone },
                { "AlarmSensor", DeviceCategoryType.Alarm },
                { "AlarmControl", DeviceCategoryType.Alarm },
                { "ElectricalEnergy", DeviceCategoryType.ElectricMeter },
                { "ElectricalPower", DeviceCategoryType.ElectricMeter },
                { "ElectricMeter", DeviceCategoryType.ElectricMeter },
                { "ElectricalTariff", DeviceCategoryType.ElectricMeter },
                { "SubElectricMeter", DeviceCategoryType.ElectricMeter },
                { "ProductionElectricMeter", DeviceCategoryType.ElectricMeter },
                { "PushButton", DeviceCategoryType.PushButton },
                { "DeadManButton", DeviceCategoryType.PushButton },
                { "PulseButton", DeviceCategoryType.PushButton },
                { "OtherOutput", DeviceCategoryType.Outputs },
                { "MixedShutter", DeviceCategoryType.Shutters },
                { "MixedShutterBlind", DeviceCategoryType.Shutters },
                { "MixedCommandThermostat", DeviceCategoryType.HVAC },
                { "OtherShutter", DeviceCategoryType.Shutters },
                { "PulseElectricMeter", DeviceCategoryType.ElectricMeter },
                { "AlarmZone", DeviceCategoryType.Alarm },
                { "GlobalAlarmControl", DeviceCategoryType.Alarm },
                { "Battery", DeviceCategoryType.AudioZone },
                { "GenericDevice", DeviceCategoryType.AudioZone },
                { "MixedThermostat", DeviceCategoryType.HVAC },
                { "RGBLight", DeviceCategoryType.Lights },
                { "Ventilation", DeviceCategoryType.HVAC },
                { "MixedElectricMeter", DeviceCategoryType.ElectricMeter },
                { "WaterMeter", DeviceCategoryType.ElectricMeter },
                { "GasMeter", DeviceCategoryType.ElectricMeter },
                { "WeatherComfort", DeviceCategoryType.Shutters },
                { "MixedAtcThermostat", DeviceCategoryType.HVAC },
                { "WeatherComfort531", DeviceCategoryType.Shutters }
            };

        /// <summary>
        /// Parameter values that are dropped from device metadata. Matching uses exact,
        /// case-sensitive string equality, so "BOCustomLabelON" and "BICustomLabelOn" each match
        /// only their own spelling.
        /// </summary>
        private static List<string> m_SpecialParametersDefaultValues = new List<string>()
        {
            #region Binary Output

            "BOCustomLabelON",
            "BOCustomLabelOFF",

            #endregion Binary Output

            #region Binary Input

            "BICustomLabelOn",
            "BICustomLabelOff",

            #endregion Binary Input

            #region Alarms Sensors and Control

            "ASCustomLabelOn",
            "ASCustomLabelOff",

            #endregion  Alarms Sensors and Control

            #region Priority

            "PCustomLabelBeginPriority",
            "PCustomLabelEndPriority",

            #endregion Priority

            #region Push Button

            "PBCustomButtonLabelON",
            "PBCustomButtonLabelOFF",

            #endregion Push Button

            #region DeadMan Button

            "DMCustomButtonLabelON",
            "DMCustomButtonLabelOFF",

            #endregion DeadMan Button

            #region Pulse Button

            "PuBCustomButtonLabelON",

            #endregion Pulse Button

            #region Audio Zone

            "CLFrontName1",
            "CLFrontName2",
            "CLFrontName3",
            "CLFrontName4"

            #endregion Audio Zone
        };

        /// <summary>
        /// Parameter ids that are dropped from device metadata whatever their value; it has one
        /// entry.
        /// </summary>
        private static List<string> m_SpecialParametersNames = new List<string>()
        {
            #region Binary Output

            "Code",

            #endregion Binary Output
        };

        #endregion HouseConfiguration serialization

        #region HouseConfiguration deserialization

        /// <summary>
        /// Uses the same enum cast as Serialize to pick the serializer. It returns the extended
        /// form, with devices grouped under categories, not the HouseConfigurationBO that Serialize
        /// takes.
        /// </summary>
        public HouseConfigurationExtendedBO Deserialize(SerializerType serializerType, String content)
        {
            return SerializerFactory.GetSerializer((SerializationMode)serializerType).Deserialize<HouseConfigurationExtendedBO>(content);
        }

        #endregion HouseConfiguration deserialization

        #region New HouseConfiguration serialization

        /// <summary>
        /// One instance of each section serializer lives for the life of this BOSerializer and is
        /// shared by SerializeSections and UpdateSerializedSection.
        /// </summary>
        private HouseConfigurationXmlSerializer houseConfigurationXmlSerializer = new HouseConfigurationXmlSerializer();
        private CamerasXmlSerializer m_CamerasXmlSerializer = new CamerasXmlSerializer();
        private DevicesXmlSerializer m_DevicesXmlSerializer = new DevicesXmlSerializer();
        private GroupsXmlSerializer m_GroupsXmlSerializer = new GroupsXmlSerializer();
        private SequencesXmlSerializer m_SequencesXmlSerializer = new SequencesXmlSerializer();
        private HouseStatusesXmlSerializer m_HouseStatusesXmlSerializer = new HouseStatusesXmlSerializer();
        private ServerSettingsXmlSerializer m_ServerSettingsXmlSerializer = new ServerSettingsXmlSerializer();
        private ProfilesXmlSerializer m_ProfilesXmlSerializer = new ProfilesXmlSerializer();
        private TariffsXmlSerializer m_TariffsXmlSerializer = new TariffsXmlSerializer();
        private TimeProgramsXmlSerializer m_TimeProgramsXmlSerializer = new TimeProgramsXmlSerializer();

        /// <summary>
        /// Only XmlSerializerExtended produces output; any other type returns an empty dictionary.
        /// Otherwise each section whose flag is set in ContainedElements gets one entry keyed by
        /// that flag. Example: Cameras | Devices gives exactly two entries. The result has the
        /// dictionary type that BuildHouseConfiguration takes.
        /// </summary>
        public Dictionary<ElementTypeFlags, XElement> SerializeSections( SerializerType serializerType,HouseConfigurationBO houseConfig)
        {
            Dictionary<ElementTypeFlags, XElement> serializedSections = new Dictionary<ElementTypeFlags, XElement>();

            if (serializerType == SerializerType.XmlSerializerExtended)
            {
                // A bitwise test: the section is serialized only when all bits of that flag are
                // set in ContainedElements.
                if ((houseConfig.ContainedElements & ElementTypeFlags.Cameras)
                    == ElementTypeFlags.Cameras)
                {
                    serializedSections.Add(ElementTypeFlags.Cameras,
                        m_CamerasXmlSerializer.Serialize(houseConfig.Cameras));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.Devices)
                    == ElementTypeFlags.Devices)
                {
                    // Devices go through the same category grouping and metadata filtering as in
                    // Serialize before reaching the devices serializer.
                    serializedSections.Add(ElementTypeFlags.Devices,
                        m_DevicesXmlSerializer.Serialize(new List<DeviceCategoryExtendedBO>(this.SortDevicesByCategories(houseConfig.Devices).Values)));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.Groups)
                    == ElementTypeFlags.Groups)
                {
                    serializedSections.Add(ElementTypeFlags.Groups,
                        m_GroupsXmlSerializer.Serialize(houseConfig.Groups));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.Sequences)
                    == ElementTypeFlags.Sequences)
                {
                    serializedSections.Add(ElementTypeFlags.Sequences,
                        m_SequencesXmlSerializer.Serialize(houseConfig.Sequences));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.HouseStatuses)
                    == ElementTypeFlags.HouseStatuses)
                {
                    serializedSections.Add(ElementTypeFlags.HouseStatuses,
                        m_HouseStatusesXmlSerializer.Serialize(houseConfig.HouseStatuses));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.Settings)
                    == ElementTypeFlags.Settings)
                {
                    // The single ServerSettings object is wrapped in a one-item list for a
                    // serializer that takes a list.
                    serializedSections.Add(ElementTypeFlags.Settings,
                        m_ServerSettingsXmlSerializer.Serialize(new List<ServerSettingsBO>(){ houseConfig.ServerSettings }));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.Profiles)
                    == ElementTypeFlags.Profiles)
                {
                    serializedSections.Add(ElementTypeFlags.Profiles,
                        m_ProfilesXmlSerializer.Serialize(houseConfig.Profiles));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.Tariffs)
                    == ElementTypeFlags.Tariffs)
                {
                    serializedSections.Add(ElementTypeFlags.Tariffs,
                        m_TariffsXmlSerializer.Serialize(houseConfig.Tariffs));
                }

                if ((houseConfig.ContainedElements & ElementTypeFlags.TimePrograms)
                    == ElementTypeFlags.TimePrograms)
                {
                    serializedSections.Add(ElementTypeFlags.TimePrograms,
                        m_TimeProgramsXmlSerializer.Serialize(houseConfig.TimePrograms));
                }
            }

            return serializedSections;
        }

        /// <summary>
        /// Combines the given per-section elements with the version strings into one document
        /// string through the house configuration serializer; no sections are built here.
        /// </summary>
        public String BuildHouseConfiguration(String houseConfigurationVersion, Dictionary<ElementTypeFlags, String> versions, Dictionary<ElementTypeFlags, XElement> elementsToSerialize)
        {
            return houseConfigurationXmlSerializer.Serialize(houseConfigurationVersion, versions, elementsToSerialize);
        }

        #endregion New HouseConfiguration serialization

        #region New HouseConfiguration sections update

        /// <summary>
        /// Rewrites one serialized section for one changed object and returns the new element. It
        /// returns null when xmlToUpdate or dataToUpdate is null, when elementType matches no case,
        /// or when the data type or action matches no branch in that case. In most cases the
        /// business object is wrapped in its Portal form before the section serializer's UpdateXml
        /// is called.
        /// </summary>
        public XElement UpdateSerializedSection(ElementTypeFlags elementType, XElement xmlToUpdate, Object dataToUpdate, ChangeActionEvent action)
        {
            XElement xmlResult = null;
            if (xmlToUpdate != null && dataToUpdate != null)
            {
                switch (elementType)
                {
                    // Profile case 
                    case ElementTypeFlags.Profiles:
                        // Six profile types are accepted, and each is converted to
                        // PortalProfileBO; any other type leaves the result null.
                        if (dataToUpdate is ProfileBO)
                        {
                            xmlResult = m_ProfilesXmlSerializer.UpdateXml(xmlToUpdate, new PortalProfileBO((ProfileBO)dataToUpdate), action);
                        }
                        else if (dataToUpdate is ProfileBOV2)
                        {
                            xmlResult = m_ProfilesXmlSerializer.UpdateXml(xmlToUpdate, new PortalProfileBO((ProfileBOV2)dataToUpdate), action);
                        }
                        else if (dataToUpdate is ProfileBOV3)
                        {
                            xmlResult = m_ProfilesXmlSerializer.UpdateXml(xmlToUpdate, new PortalProfileBO((ProfileBOV3)dataToUpdate), action);
                        }
                        else if (dataToUpdate is ProfileBOV4)
                        {
                            xmlResult = m_ProfilesXmlSerializer.UpdateXml(xmlToUpdate, new PortalProfileBO((ProfileBOV4)dataToUpdate), action);
                        }
                        else if (dataToUpdate is ProfileBOV5)
                        {
                            xmlResult = m_ProfilesXmlSerializer.UpdateXml(xmlToUpdate, new PortalProfileBO((ProfileBOV5)dataToUpdate), action);
                        }
                        else if (dataToUpdate is ProfileBOV6)
                        {
                            xmlResult = m_ProfilesXmlSerializer.UpdateXml(xmlToUpdate, new PortalProfileBO((ProfileBOV6)dataToUpdate), action);
                        }
                        break;
                    // Tariffs
                    case ElementTypeFlags.Tariffs:
                        // Tariffs, Settings and TimePrograms cast without a type check, so passing
                        // another type throws InvalidCastException.
                        xmlResult = m_TariffsXmlSerializer.UpdateXml(xmlToUpdate, new PortalTariffBO((TariffBO)dataToUpdate), action);

                        break;
                    // Sequences
                    case ElementTypeFlags.Sequences:
                        SequenceBO sequence = (SequenceBO)dataToUpdate;
                        // An Update for an object whose PublicationScope is Never (-1) is turned into a
                        // Delete, so the object is removed from the serialized section instead of
                        // being rewritten. The same rule is applied to cameras, house statuses and
                        // devices below.
                        if (sequence.PublicationScope == (int)PublicationScope.Never && action == ChangeActionEvent.Update)
                        {
                            action = ChangeActionEvent.Delete;
                        }
                        // The Portal wrapper is built after the action may have been changed to
                        // Delete, so the serializer receives the changed action.
                        xmlResult = m_SequencesXmlSerializer.UpdateXml(xmlToUpdate, new PortalSequenceBO((SequenceBO)dataToUpdate), action);
                        break;
                    // Cameras
                    case ElementTypeFlags.Cameras:
                        CameraBO camera = (CameraBO)dataToUpdate;
                        if (camera.PublicationScope == (int)PublicationScope.Never && action == ChangeActionEvent.Update)
                        {
                            action = ChangeActionEvent.Delete;
                        }
                        xmlResult = m_CamerasXmlSerializer.UpdateXml(xmlToUpdate, new PortalCameraBO((CameraBO)dataToUpdate), action);
                        break;
                    // HouseStatuses
                    case ElementTypeFlags.HouseStatuses:
                        HouseStatusInstanceBO houseStatus = (HouseStatusInstanceBO)dataToUpdate;
                        if (houseStatus.PublicationScope == (int)PublicationScope.Never && action == ChangeActionEvent.Update)
                        {
                            action = ChangeActionEvent.Delete;
                        }
                        xmlResult = m_HouseStatusesXmlSerializer.UpdateXml(xmlToUpdate, new PortalHouseStatusInstanceBO((HouseStatusInstanceBO)dataToUpdate), action);
                        break;
                    // Settings
                    case ElementTypeFlags.Settings:
                        // Settings data must be a ServerBOV2; it is converted to ServerSettingsBO
                        // before the update.
                        xmlResult = m_ServerSettingsXmlSerializer.UpdateXml(xmlToUpdate, new ServerSettingsBO((ServerBOV2)dataToUpdate), action);
                        break;
                    // Devices
                    case ElementTypeFlags.Devices:
                        DeviceBO deviceBO = (DeviceBO)dataToUpdate;

                        if (deviceBO.PublicationScope == (int)PublicationScope.Never && action == ChangeActionEvent.Update)
                        {
                            action = ChangeActionEvent.Delete;
                        }

                        // The device is converted to its Portal form so that it can go through
                        // SortDevicesByCategories like the devices in a full serialization, with
                        // the same metadata filtering.
                        PortalDeviceBO deviceToSerialize = new PortalDeviceBO((DeviceBO)dataToUpdate);

                        // A one-device list gives a dictionary with one category holding that
                        // device, and that category is what the devices serializer updates. An
                        // unknown BasicType throws inside the grouping before this check is
                        // reached.
                        Dictionary<DeviceCategoryType, DeviceCategoryExtendedBO> categories = this.SortDevicesByCategories(new List<PortalDeviceBO>(){ deviceToSerialize });

                        if (categories != null && categories.Count == 1) // There should always be only one
                        {
                            xmlResult = m_DevicesXmlSerializer.UpdateXml(xmlToUpdate, categories.First().Value, action);
                        }
                        break;
                    // Groups
                    case ElementTypeFlags.Groups:
                        // Group sections take four kinds of input: a group itself, a content
                        // entry, a shortcut, or a grouped object whose membership changed.
                        if (dataToUpdate is GroupBO)
                        {
                            xmlResult = m_GroupsXmlSerializer.UpdateXml(xmlToUpdate, new PortalGroupBO((GroupBO)dataToUpdate), action);
                        }
                        else if (dataToUpdate is GroupContentBO)
                        {
                            // Content and shortcut entries support only Create and Delete; any
                            // other action leaves the result null.
                            switch (action)
                            {
                                case ChangeActionEvent.Create:
                                    xmlResult = m_GroupsXmlSerializer.AddGroupContent(xmlToUpdate, (GroupContentBO)dataToUpdate);
                                    break;
                                case ChangeActionEvent.Delete:
                                    xmlResult = m_GroupsXmlSerializer.RemoveGroupContent(xmlToUpdate, (GroupContentBO)dataToUpdate);
                                    break;
                            }
                        }
                        else if (dataToUpdate is GroupShortcutBO)
                        {
                            switch (action)
                            {
                                case ChangeActionEvent.Create:
                                    xmlResult = m_GroupsXmlSerializer.AddGroupShortcut(xmlToUpdate, (GroupShortcutBO)dataToUpdate);
                                    break;
                                case ChangeActionEvent.Delete:
                                    xmlResult = m_GroupsXmlSerializer.RemoveGroupShortcut(xmlToUpdate, (GroupShortcutBO)dataToUpdate);
                                    break;
                            }
                        }
                        #region object group update. xml update is managed in another way
                        else
                        {
                            // Used for an object's group membership: the object's identifier and
                            // current parent group ids are passed, and action is not used. If the
                            // data is none of the three types, an empty identifier, a null parent
                            // list and the Devices type are passed.
                            string objUuid = string.Empty;
                            List<int> currentParentIDs = null;
                            ElementTypeFlags objectElementType = ElementTypeFlags.Devices;
                            if (dataToUpdate is DeviceBO)
                            {
                                DeviceBO device = (DeviceBO)dataToUpdate;
                                objUuid = device.Urn;
                                // A null parent list is replaced by an empty one, which reads as
                                // membership in no group.
                                currentParentIDs = device.ListParentID == null ? new List<int>() : device.ListParentID;
                                objectElementType = ElementTypeFlags.Devices;
                            }
                            else if (dataToUpdate is SequenceBO)
                            {
                                SequenceBO groupedSequence = (SequenceBO)dataToUpdate;
                                // Sequences are identified by their numeric ID as text, while
                                // devices and cameras use their Urn.
                                objUuid = groupedSequence.ID.ToString();
                                currentParentIDs = groupedSequence.ListParentID == null ? new List<int>() : groupedSequence.ListParentID;
                                objectElementType = ElementTypeFlags.Sequences;
                            }
                            else if (dataToUpdate is CameraBO)
                            {
                                CameraBO groupedCamera = (CameraBO)dataToUpdate;
                                objUuid = groupedCamera.Urn;
                                currentParentIDs = groupedCamera.ListParentID == null ? new List<int>() : groupedCamera.ListParentID;
                                objectElementType = ElementTypeFlags.Cameras;
                            }
                            xmlResult = m_GroupsXmlSerializer.UpdateObjGroups(xmlToUpdate, objUuid, currentParentIDs, objectElementType);
                        }
                        #endregion
                        break;
                    // Time Programs
                    case ElementTypeFlags.TimePrograms:
                        // Unlike the other cases, the data is expected to already be a
                        // PortalTimeProgramBO and is not wrapped.
                        xmlResult = m_TimeProgramsXmlSerializer.UpdateXml(xmlToUpdate, (PortalTimeProgramBO)dataToUpdate, action);
                        break;
                }
            }
            return xmlResult;
        }
       
        #endregion New HouseConfiguration sections update
    }

    /// <summary>
    /// Holds the devices of one category for serialization; SortDevicesByCategories creates one per
    /// category it encounters.
    /// </summary>
    public class DeviceCategoryExtendedBO : IConfigurationObject
    {
        /// <summary>
        /// Both backing fields are kept in step by the two property setters, so either property can
        /// be read after either one is set.
        /// </summary>
        private DeviceCategoryType m_Category;
        private int m_CategoryInt;

        /// <summary>
        /// Excluded from XML; the category reaches the XML only through CategoryInt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DeviceCategoryType Category
        {
            get
            {
                return m_Category;
            }
            set
            {
                m_Category = value;
                m_CategoryInt = (int)value;
            }
        }

        /// <summary>
        /// Serialized as the CategoryID attribute. Its setter is what restores Category on
        /// deserialization, for example CategoryID="3" sets Category to (DeviceCategoryType)3. An
        /// enum cast does not check that the value is defined.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("CategoryID")]
        public Int32 CategoryInt
        {
            get
            {
                return m_CategoryInt;
            }
            set
            {
                m_CategoryInt = value;
                m_Category = (DeviceCategoryType)value;
            }
        }

        [System.Xml.Serialization.XmlArray(ElementName = "Devices"), System.Xml.Serialization.XmlArrayItem(ElementName = "Device")]
        public List<DeviceExtendedBO> Devices { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Starting with an empty Devices
        /// list lets callers Add without a null check.
        /// </summary>
        public DeviceCategoryExtendedBO() 
        {
            this.Devices = new List<DeviceExtendedBO>();
        }

        /// <summary>
        /// Sets the category through the Category property so that CategoryInt is set too.
        /// </summary>
        public DeviceCategoryExtendedBO(DeviceCategoryType deviceCategory) : this()
        {
            this.Category = deviceCategory;
        }
    }
}
