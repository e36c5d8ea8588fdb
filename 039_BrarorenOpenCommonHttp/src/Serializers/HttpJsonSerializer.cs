/*
 * Builds JSON text by hand for the project's HTTP business objects, with no JSON library involved.
 * Each public list method passes every element to a private per-element method and joins the
 * results with commas inside square brackets, so an empty list gives "[]". Each element method
 * locks a static StringBuilder, clears it, appends "{", then key/value pairs through the four
 * format constants, then "}", and returns the text. Nested objects are built by calling an inner
 * list method as a format argument, and that method uses a different builder, so the outer
 * builder's partial text is left intact. Text fields that may hold user input are escaped through
 * ReplaceForbiddenCharacters first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Text;
using Braroren.Open.Common.Http.BusinessObjects;

namespace Braroren.Open.Common.Http.Serializers
{
    /// <summary>
    /// All callers share the static builders declared below, so each element method takes a lock
    /// before clearing and refilling a builder. Without it, two threads could interleave their
    /// appends into one object's text.
    /// </summary>
    internal static class HttpJsonSerializer
    {
        #region Fields
        /// <summary>
        /// There is one builder per top-level element type. Every element method clears its builder
        /// on entry. An element method that calls another serializer therefore needs that inner
        /// serializer to use a different builder, or the inner call would wipe the outer object's
        /// partial text.
        /// </summary>
        private static readonly StringBuilder DEVICE_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder HOLIDAY_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder SUBSCRIPTION_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder WEEK_HISTORY_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder WEEK_MODEL_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder EXCEPTION_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder CALENDAR_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder HOUSE_STATUS_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder SEQUENCE_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder EPHEMERIS_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder STEP_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder TARIFF_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder RESOURCE_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder GROUP_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder CAMERA_SERIALIZER = new StringBuilder();
        private static readonly StringBuilder VERSION_SERIALIZER = new StringBuilder();

        /// <summary>
        /// These builders serve the nested levels: house status time programs, step actions, device
        /// metadata, day time programs, metadata key/value pairs, and time programs. Time programs
        /// are reached both from week models through day programs and from house statuses. Locks
        /// are always taken from outer to inner along these paths.
        /// </summary>
        private static readonly StringBuilder SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET = new StringBuilder();
        private static readonly StringBuilder SERIALIZER_STEP_ACTION_SUBSET = new StringBuilder();
        private static readonly StringBuilder SERIALIZER_METADATA_SUBSET = new StringBuilder();
        private static readonly StringBuilder SERIALIZER_DAY_TIME_PROGRAM_SUBSET = new StringBuilder();
        private static readonly StringBuilder SERIALIZER_METADATA_VALUE = new StringBuilder();
        private static readonly StringBuilder SERIALIZER_TIME_PROGRAMS = new StringBuilder();

        /// <summary>
        /// The STRING formats wrap the value in quotes and the NUMBER formats do not. The NUMBER
        /// formats are also used for booleans, nested arrays and the literal null. The _COMMA
        /// variants go on every field except the last, so no object ends with a trailing comma. For
        /// example, Id 5 then Name Hall gives "Id":5,"Name":"Hall".
        /// </summary>
        private const string FORMAT_STRING_COMMA = "\"{0}\":\"{1}\",";
        private const string FORMAT_NUMBER_COMMA = "\"{0}\":{1},";
        private const string FORMAT_STRING = "\"{0}\":\"{1}\"";
        private const string FORMAT_NUMBER = "\"{0}\":{1}";
        #endregion
        #region Methods
        #region Common
        /// <summary>
        /// Replace Forbidden characters for on json \ and "
        /// </summary>
        /// <param name="item">A string to parse</param>
        /// <returns>Parsed String</returns>
        public static string ReplaceForbiddenCharacters(string item) 
        {
            // Backslashes must be doubled before quotes are escaped. For a"b\c, the first Replace
            // gives a"b\\c and the second gives a\"b\\c. If the order were reversed, the backslash
            // added in front of the quote would be doubled as well, giving a\\"b\\c, which ends
            // the string early. Only these two characters are changed, and a null item throws
            // NullReferenceException.
            return item.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
        #endregion
        #region Cameras
        public static string SerializeCameras(List<CameraHttpBO> cameras)
        {
            // Enumerable.Select throws ArgumentNullException for a null list. An empty list joins
            // to an empty string, so the result is "[]". Two cameras give "[{...},{...}]" in list
            // order.
            return string.Format("[{0}]", string.Join(",", cameras.Select(item => SerializeCamera(item)).ToArray()));
        }
        private static string SerializeCamera(CameraHttpBO camera)
        {
            // Each call holds the lock on CAMERA_SERIALIZER for the whole build, so concurrent
            // camera calls run one after another.
            lock (CAMERA_SERIALIZER)
            {
                // Length must be set to 0 before Capacity. StringBuilder rejects a Capacity below
                // the current Length. Setting both also drops the text and the buffer left over
                // from the previous element.
                CAMERA_SERIALIZER.Length = 0;
                CAMERA_SERIALIZER.Capacity = 0;

                CAMERA_SERIALIZER.Append("{");

                CAMERA_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", camera.Id);
                CAMERA_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(camera.Description));
                CAMERA_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(camera.Name));
                // Urn is inserted as is, while Description and Name are escaped.
                CAMERA_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Urn", camera.Urn);
                // A null GroupIds list becomes the bare literal null. Otherwise the ids are
                // written with the invariant culture and joined, so ids 3 and 7 give
                // "GroupIds":[3,7]. This is the last field, so it uses the format without a comma.
                CAMERA_SERIALIZER.AppendFormat(FORMAT_NUMBER, "GroupIds", camera.GroupIds != null ? "[" + string.Join(",", camera.GroupIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray()) + "]" : "null");

                CAMERA_SERIALIZER.Append("}");

                // ToString returns a new string, so the next call that clears this builder does
                // not change a result already returned.
                return CAMERA_SERIALIZER.ToString();
            }
        }
        #endregion
        #region Devices
        public static string SerializeDevices(List<DeviceHttpBO> devices)
        {
            return string.Format("[{0}]", string.Join(",", devices.Select(item => SerializeDevice(item)).ToArray()));
        }

        private static string SerializeDevice(DeviceHttpBO device)
        {
            lock (DEVICE_SERIALIZER)
            {
                DEVICE_SERIALIZER.Length = 0;
                DEVICE_SERIALIZER.Capacity = 0;

                DEVICE_SERIALIZER.Append("{");

                DEVICE_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", device.Id);
                DEVICE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(device.Description));
                DEVICE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(device.Name));
                DEVICE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Icon", device.Icon);
                DEVICE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Urn", device.Urn);
                DEVICE_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "BasicType", device.BasicType);
                // SerializeMetadataDevices runs while this lock is held. It fills
                // SERIALIZER_METADATA_SUBSET, and its result is inserted unquoted as a JSON array.
                // A null Metadata list throws ArgumentNullException from Select.
                DEVICE_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Metadata", SerializeMetadataDevices(device.Metadata));
                DEVICE_SERIALIZER.AppendFormat(FORMAT_NUMBER, "GroupIds", device.GroupIds != null ? "[" + string.Join(",", device.GroupIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray()) + "]" : "null");

                DEVICE_SERIALIZER.Append("}");

                return DEVICE_SERIALIZER.ToString();
            }
        }
        #endregion
        #region MetadataDevice
        /// <summary>
        /// Serialize a list of device's metadata in Json.
        /// </summary>
        public static string SerializeMetadataDevices(List<MetadataHttpBO> metadatas)
        {
            // Each metadata entry becomes an object with a Name and a Values array, joined in list
            // order.
            return string.Format("[{0}]", string.Join(",", metadatas.Select(item => SerializeMetadataDevice(item)).ToArray()));
        }
        /// <summary>
        /// Serialize a device's metadata in Json.
        /// </summary>
        private static string SerializeMetadataDevice(MetadataHttpBO metadata)
        {
            // This is reached with DEVICE_SERIALIZER already locked when called from
            // SerializeDevice. It then locks SERIALIZER_METADATA_VALUE through
            // SerializeMetadataValues, which gives the order device, metadata, value.
            lock (SERIALIZER_METADATA_SUBSET)
            {
                SERIALIZER_METADATA_SUBSET.Length = 0;
                SERIALIZER_METADATA_SUBSET.Capacity = 0;

                SERIALIZER_METADATA_SUBSET.Append("{");
                SERIALIZER_METADATA_SUBSET.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(metadata.Name));
                // The values array is computed in full before AppendFormat appends it. The inner
                // builder is separate, so the "{" and Name already in this builder stay in place.
                SERIALIZER_METADATA_SUBSET.AppendFormat(FORMAT_NUMBER, "Values", SerializeMetadataValues(metadata.Values));
                SERIALIZER_METADATA_SUBSET.Append("}");

                return SERIALIZER_METADATA_SUBSET.ToString();
            }
        }
        /// <summary>
        /// Serialize a list of metadata values in Json.
        /// </summary>
        public static string SerializeMetadataValues(List<KeyValueHttpBO> values)
        {
            // A null Values list throws ArgumentNullException from Select. An empty list yields
            // "[]".
            return string.Format("[{0}]", string.Join(",", values.Select(item => SerializeMetadataValue(item)).ToArray()));
        }
        /// <summary>
        /// Serialize a metadata value in Json.
        /// </summary>
        private static string SerializeMetadataValue(KeyValueHttpBO value)
        {
            lock (SERIALIZER_METADATA_VALUE)
            {
                SERIALIZER_METADATA_VALUE.Length = 0;
                SERIALIZER_METADATA_VALUE.Capacity = 0;

                SERIALIZER_METADATA_VALUE.Append("{");
                SERIALIZER_METADATA_VALUE.AppendFormat(FORMAT_STRING_COMMA, "Key", ReplaceForbiddenCharacters(value.Key));
                // Both Key and Value are escaped. Value is the last field, so FORMAT_STRING closes
                // it without a comma, for example {"Key":"k","Value":"v"}.
                SERIALIZER_METADATA_VALUE.AppendFormat(FORMAT_STRING, "Value", ReplaceForbiddenCharacters(value.Value));
                SERIALIZER_METADATA_VALUE.Append("}");

                return SERIALIZER_METADATA_VALUE.ToString();
            }
        }
        #endregion
        #region Groups
        public static string SerializeGroups(List<GroupHttpBO> groups)
        {
            // Same join pattern as the other lists. Each group is serialized under
            // GROUP_SERIALIZER's lock.
            return string.Format("[{0}]", string.Join(",", groups.Select(item => SerializeGroup(item)).ToArray()));
        }

        private static string SerializeGroup(GroupHttpBO group)
        {
            lock (GROUP_SERIALIZER)
            {
                GROUP_SERIALIZER.Length = 0;
                GROUP_SERIALIZER.Capacity = 0;

                GROUP_SERIALIZER.Append("{");

                GROUP_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", group.Id);
                GROUP_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(group.Description));
                GROUP_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(group.Name));
                // ParentId goes in unquoted, in the same way as Id.
                GROUP_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "ParentId", group.ParentId);
                GROUP_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Icon", group.Icon);
                GROUP_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Background", group.Background);
                // The booleans are written as true or false literals because bool.ToString gives
                // True and False, which are not JSON tokens.
                GROUP_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "ContainsLights", group.ContainsLights ? "true" : "false");
                GROUP_SERIALIZER.AppendFormat(FORMAT_NUMBER, "ContainsShutters", group.ContainsShutters ? "true" : "false");

                GROUP_SERIALIZER.Append("}");

                return GROUP_SERIALIZER.ToString();
            }
        }
        #endregion
        #region Resources
        public static string SerializeResources(List<ResourceHttpBO> resources)
        {
            // Resources are joined in list order. A null list throws ArgumentNullException from
            // Select.
            return string.Format("[{0}]", string.Join(",", resources.Select(item => SerializeResource(item)).ToArray()));
        }
        private static string SerializeResource(ResourceHttpBO resource)
        {
            lock (RESOURCE_SERIALIZER)
            {
                RESOURCE_SERIALIZER.Length = 0;
                RESOURCE_SERIALIZER.Capacity = 0;

                RESOURCE_SERIALIZER.Append("{");

                RESOURCE_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", resource.Id);
                RESOURCE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(resource.Name));
                // Path is inserted without escaping, unlike Name.
                RESOURCE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Path", resource.Path);
                // The enums are cast to int so that the numeric value is emitted. Formatting an
                // enum directly would emit its member name, which the unquoted NUMBER format would
                // leave as invalid JSON.
                RESOURCE_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Type", (int)resource.Type);
                RESOURCE_SERIALIZER.AppendFormat(FORMAT_NUMBER, "Kind", (int)resource.Kind);
                
                RESOURCE_SERIALIZER.Append("}");

                return RESOURCE_SERIALIZER.ToString();
            }
        }
        #endregion
        #region TimePrograms
        public static string SerializeTimePrograms(List<TimeProgramHttpBO> programs)
        {
            // This list method is also called from SerializeDayTimeProgram and
            // SerializeHouseStatusTimeProgram. In those cases their builders are already locked
            // when this runs.
            return string.Format("[{0}]", string.Join(",", programs.Select(item => SerializeTimeProgram(item)).ToArray()));
        }

        private static string SerializeTimeProgram(TimeProgramHttpBO program)
        {
            // SERIALIZER_TIME_PROGRAMS is the innermost builder on both the week model path and
            // the house status path. It calls no further serializer, so it never takes another
            // lock while holding this one.
            lock (SERIALIZER_TIME_PROGRAMS)
            {
                SERIALIZER_TIME_PROGRAMS.Length = 0;
                SERIALIZER_TIME_PROGRAMS.Capacity = 0;

                SERIALIZER_TIME_PROGRAMS.Append("{");

                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_NUMBER_COMMA, "Id", program.Id);
                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(program.Description));
                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(program.Name));
                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_STRING_COMMA, "Icon", program.Icon);
                // State and RecordingMode are cast to int, so the JSON carries the enum numbers
                // rather than their names.
                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_NUMBER_COMMA, "State", (int)program.State);
                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_NUMBER_COMMA, "RecordingMode", (int)program.RecordingMode);
                // A null StepIds list becomes null. Otherwise the ids are joined with the
                // invariant culture, so ids 1, 2 and 4 give "StepIds":[1,2,4].
                SERIALIZER_TIME_PROGRAMS.AppendFormat(FORMAT_NUMBER, "StepIds", program.StepIds != null ? "[" + string.Join(",", program.StepIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray()) + "]" : "null");

                SERIALIZER_TIME_PROGRAMS.Append("}");

                return SERIALIZER_TIME_PROGRAMS.ToString();
            }
        }
        #endregion
        #region Steps
        public static string SerializeSteps(List<StepHttpBO> steps)
        {
            // A null list throws ArgumentNullException from Select. Each step nests its own
            // actions array.
            return string.Format("[{0}]", string.Join(",", steps.Select(item => SerializeStep(item)).ToArray()));
        }

        private static string SerializeStep(StepHttpBO step)
        {
            lock (STEP_SERIALIZER)
            {
                STEP_SERIALIZER.Length = 0;
                STEP_SERIALIZER.Capacity = 0;

                STEP_SERIALIZER.Append("{");

                STEP_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", step.Id);
                // The step's preformatted HourString is written under the key Hour, inside quotes
                // and without escaping.
                STEP_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Hour", step.HourString);
                STEP_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Mode", (int)step.Mode);
                STEP_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "State", (int)step.State);
                // SerializeStepActions fills SERIALIZER_STEP_ACTION_SUBSET while STEP_SERIALIZER
                // is locked. Its result, either an array or null, is inserted unquoted.
                STEP_SERIALIZER.AppendFormat(FORMAT_NUMBER, "StepActions", SerializeStepActions(step.StepActions));

                STEP_SERIALIZER.Append("}");

                return STEP_SERIALIZER.ToString();
            }
        }

        public static string SerializeStepActions(List<StepActionHttpBO> actions)
        {
            // Unlike the other list methods, a null list here returns the literal null instead of
            // throwing. The StepActions field therefore reads "StepActions":null.
            if (actions == null)
            {
                return "null";
            }

            // A non-null empty list gives "[]". Actions keep their list order.
            return string.Format("[{0}]", string.Join(",", actions.Select(item => SerializeStepAction(item)).ToArray()));
        }

        private static string SerializeStepAction(StepActionHttpBO action)
        {
            lock (SERIALIZER_STEP_ACTION_SUBSET)
            {
                SERIALIZER_STEP_ACTION_SUBSET.Length = 0;
                SERIALIZER_STEP_ACTION_SUBSET.Capacity = 0;

                SERIALIZER_STEP_ACTION_SUBSET.Append("{");

                SERIALIZER_STEP_ACTION_SUBSET.AppendFormat(FORMAT_NUMBER_COMMA, "Id", action.Id);
                SERIALIZER_STEP_ACTION_SUBSET.AppendFormat(FORMAT_STRING_COMMA, "Method", action.Method);
                // Only Param is escaped. Method and Target go in as given.
                SERIALIZER_STEP_ACTION_SUBSET.AppendFormat(FORMAT_STRING_COMMA, "Param", ReplaceForbiddenCharacters(action.Param));
                SERIALIZER_STEP_ACTION_SUBSET.AppendFormat(FORMAT_STRING_COMMA, "Target", action.Target);
                SERIALIZER_STEP_ACTION_SUBSET.AppendFormat(FORMAT_NUMBER_COMMA, "State", (int)action.State);
                // Type is the last field, so no trailing comma follows. Both State and Type are
                // enum numbers.
                SERIALIZER_STEP_ACTION_SUBSET.AppendFormat(FORMAT_NUMBER, "Type", (int)action.Type);

                SERIALIZER_STEP_ACTION_SUBSET.Append("}");

                return SERIALIZER_STEP_ACTION_SUBSET.ToString();
            }
        }
        #endregion
        #region Sequences
        public static string SerializeSequences(List<SequenceHttpBO> sequences)
        {
            // Sequences are serialized one at a time under SEQUENCE_SERIALIZER's lock and joined
            // with commas.
            return string.Format("[{0}]", string.Join(",", sequences.Select(item => SerializeSequence(item)).ToArray()));
        }
        private static string SerializeSequence(SequenceHttpBO sequence)
        {
            lock (SEQUENCE_SERIALIZER)
            {
                SEQUENCE_SERIALIZER.Length = 0;
                SEQUENCE_SERIALIZER.Capacity = 0;

                SEQUENCE_SERIALIZER.Append("{");

                SEQUENCE_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", sequence.Id);
                SEQUENCE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(sequence.Description));
                SEQUENCE_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(sequence.Name));
                // The same null handling applies as for camera GroupIds: null becomes the literal
                // null, and otherwise the ids are written with the invariant culture.
                SEQUENCE_SERIALIZER.AppendFormat(FORMAT_NUMBER, "GroupIds", sequence.GroupIds != null ? "[" + string.Join(",", sequence.GroupIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray()) + "]" : "null");

                SEQUENCE_SERIALIZER.Append("}");

                return SEQUENCE_SERIALIZER.ToString();
            }
        }
        #endregion
        #region DayTimeProgram
        
        /// <summary>
        /// Puts the calculated DayTimePrograms into a Json array
        /// </summary>
        /// <param name="programs">The calculated programs</param>
        /// <returns>Json array with the programs</returns>
        public static string SerializeDayTimePrograms(List<DayTimeProgramsHttpBO> programs)
        {
            // This is called from SerializeWeekModel with WEEK_MODEL_SERIALIZER locked. Each
            // element in turn calls SerializeTimePrograms, so three builders are in use at once.
            return string.Format("[{0}]", string.Join(",", programs.Select(item => SerializeDayTimeProgram(item)).ToArray()));
        }
        /// <summary>
        /// Puts a single DayTimeProgram into a Json object
        /// </summary>
        /// <param name="program">A DayTime program for a single day</param>
        /// <returns>Returns a Json object with the program</returns>
        private static string SerializeDayTimeProgram(DayTimeProgramsHttpBO program)
        {
            // The lock order here is SERIALIZER_DAY_TIME_PROGRAM_SUBSET first, then
            // SERIALIZER_TIME_PROGRAMS inside SerializeTimePrograms.
            lock (SERIALIZER_DAY_TIME_PROGRAM_SUBSET)
            {
                SERIALIZER_DAY_TIME_PROGRAM_SUBSET.Length = 0;
                SERIALIZER_DAY_TIME_PROGRAM_SUBSET.Capacity = 0;

                SERIALIZER_DAY_TIME_PROGRAM_SUBSET.Append("{");

                SERIALIZER_DAY_TIME_PROGRAM_SUBSET.AppendFormat(FORMAT_NUMBER_COMMA, "Day", program.Day);
                // The nested time program array is inserted unquoted. A null TimePrograms list
                // throws ArgumentNullException from Select inside SerializeTimePrograms.
                SERIALIZER_DAY_TIME_PROGRAM_SUBSET.AppendFormat(FORMAT_NUMBER, "TimePrograms", SerializeTimePrograms(program.TimePrograms));

                SERIALIZER_DAY_TIME_PROGRAM_SUBSET.Append("}");

                return SERIALIZER_DAY_TIME_PROGRAM_SUBSET.ToString();
            }
        }
        #endregion
        #region Ephemeris
        
        /// <summary>
        /// Builds a Json array of Ephemerides
        /// </summary>
        /// <param name="ephemeris">The ephemeris to send</param>
        /// <returns>The Json array with the Ephemeris</returns>
        public static string SerializeEphemeris(List<EphemerisHttpBO> ephemeris)
        {
            // The lambda's item is an EphemerisHttpBO, so overload resolution picks the private
            // single-object SerializeEphemeris rather than calling this list overload recursively.
            return string.Format("[{0}]", string.Join(",", ephemeris.Select(item => SerializeEphemeris(item)).ToArray()));
        }

        /// <summary>
        /// Builds Json Object with Ephemeris
        /// </summary>
        /// <param name="ephemeris">Ephemeris to send</param>
        /// <returns>Json object with Ephemeris</returns>
        private static string SerializeEphemeris(EphemerisHttpBO ephemeris)
        {
            lock (EPHEMERIS_SERIALIZER)
            {
                EPHEMERIS_SERIALIZER.Length = 0;
                EPHEMERIS_SERIALIZER.Capacity = 0;

                EPHEMERIS_SERIALIZER.Append("{");

                EPHEMERIS_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", ephemeris.Id);
                // The three dates come from the object's preformatted strings. They are quoted but
                // not escaped, and SunsetDate is the last field.
                EPHEMERIS_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "CurrentDate", ephemeris.CurrentDateString);
                EPHEMERIS_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "SunriseDate", ephemeris.SunriseDateString);
                EPHEMERIS_SERIALIZER.AppendFormat(FORMAT_STRING, "SunsetDate", ephemeris.SunsetDateString);

                EPHEMERIS_SERIALIZER.Append("}");

                return EPHEMERIS_SERIALIZER.ToString();
            }
        }
        #endregion
        #region HouseStatus
        
        /// <summary>
        /// Creates a Json array with all HouseStatuses
        /// </summary>
        public static string SerializeHouseStatuses(List<HouseStatusHttpBO> statuses)
        {
            // The house statuses are joined in list order. A null list throws
            // ArgumentNullException from Select.
            return string.Format("[{0}]", string.Join(",", statuses.Select(item => SerializeHouseStatus(item)).ToArray()));
        }

        /// <summary>
        /// Creates a Json object with a HouseStatus
        /// </summary>
        /// <param name="status">HouseStatus</param>
        /// <returns>Json Object with HouseStatus</returns>
        private static string SerializeHouseStatus(HouseStatusHttpBO status)
        {
            lock (HOUSE_STATUS_SERIALIZER)
            {
                HOUSE_STATUS_SERIALIZER.Length = 0;
                HOUSE_STATUS_SERIALIZER.Capacity = 0;

                HOUSE_STATUS_SERIALIZER.Append("{");

                HOUSE_STATUS_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", status.Id);
                HOUSE_STATUS_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(status.Description));
                HOUSE_STATUS_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(status.Name));
                // Icon is escaped here, while the Icon fields of devices, groups and time programs
                // are not.
                HOUSE_STATUS_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Icon", ReplaceForbiddenCharacters(status.Icon));
                HOUSE_STATUS_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "PublicationScope", status.PublicationScope);
                // SerializeHouseStatusTimePrograms locks
                // SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET and then SERIALIZER_TIME_PROGRAMS.
                // Those builders differ from HOUSE_STATUS_SERIALIZER, so this object's partial
                // text survives.
                HOUSE_STATUS_SERIALIZER.AppendFormat(FORMAT_NUMBER, "TimePrograms", SerializeHouseStatusTimePrograms(status.TimePrograms));

                HOUSE_STATUS_SERIALIZER.Append("}");

                return HOUSE_STATUS_SERIALIZER.ToString();
            }
        }
        #endregion
        #region HouseStatus TimePrograms
        public static string SerializeHouseStatusTimePrograms(List<HouseStatusTimeProgramsHttpBO> programs)
        {
            // Each entry pairs an enum State with a nested array of time programs.
            return string.Format("[{0}]", string.Join(",", programs.Select(item => SerializeHouseStatusTimeProgram(item)).ToArray()));
        }

        private static string SerializeHouseStatusTimeProgram(HouseStatusTimeProgramsHttpBO program)
        {
            lock (SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET)
            {
                SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.Length = 0;
                SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.Capacity = 0;

                SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.Append("{");

                SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.AppendFormat(FORMAT_NUMBER_COMMA, "State", (int)program.State);
                // The time program array is produced by the shared SerializeTimePrograms. It is
                // inserted unquoted as the last field.
                SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.AppendFormat(FORMAT_NUMBER, "TimePrograms", SerializeTimePrograms(program.TimePrograms));

                SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.Append("}");

                return SERIALIZER_HOUSE_STATUS_TIME_PROGRAM_SUBSET.ToString();
            }
        }
        #endregion
        #region ProgramCalendar
        
        /// <summary>
        /// Builds a Json array with the list of ProgramCalendar
        /// </summary>
        /// <param name="calendars">The ProgramCalendar wich are to send</param>
        /// <returns>Json array with ProgramCalendar</returns>
        public static string SerializeProgramCalendars(List<ProgramCalendarHttpBO> calendars)
        {
            // Calendars are joined in list order. An empty list gives "[]".
            return string.Format("[{0}]", string.Join(",", calendars.Select(item => SerializeProgramCalendar(item)).ToArray()));
        }

        /// <summary>
        /// Builds a Json object with a ProgramCalendar
        /// </summary>
        /// <param name="calendar">The ProgramCalendar wich are to send</param>
        /// <returns>Json object</returns>
        private static string SerializeProgramCalendar(ProgramCalendarHttpBO calendar)
        {
            lock (CALENDAR_SERIALIZER)
            {
                CALENDAR_SERIALIZER.Length = 0;
                CALENDAR_SERIALIZER.Capacity = 0;

                CALENDAR_SERIALIZER.Append("{");

                CALENDAR_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", calendar.Id);
                CALENDAR_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "CurrentWeek", calendar.CurrentWeek);
                CALENDAR_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "DefaultWeek", calendar.DefaultWeek);
                // Only State is cast to int. Id, CurrentWeek and DefaultWeek are formatted by
                // AppendFormat as given.
                CALENDAR_SERIALIZER.AppendFormat(FORMAT_NUMBER, "State", (int)calendar.State);

                CALENDAR_SERIALIZER.Append("}");

                return CALENDAR_SERIALIZER.ToString();
            }
        }
        #endregion
        #region ProgramException
        
        /// <summary>
        /// Builds a Json array with the list of ProgramExceptions
        /// </summary>
        /// <param name="exceptions">ProgramExceptions wich are to send</param>
        public static string SerializeProgramExceptions(List<ProgramExceptionHttpBO> exceptions)
        {
            // A null list throws ArgumentNullException from Select. Each exception becomes one
            // object.
            return string.Format("[{0}]", string.Join(",", exceptions.Select(item => SerializeProgramException(item)).ToArray()));
        }

        /// <summary>
        /// Builds a Json object with the ProgramException
        /// </summary>
        /// <param name="exception">ProgramException wich are to send</param>
        /// <returns>Json object</returns>
        private static string SerializeProgramException(ProgramExceptionHttpBO exception)
        {
            lock (EXCEPTION_SERIALIZER)
            {
                EXCEPTION_SERIALIZER.Length = 0;
                EXCEPTION_SERIALIZER.Capacity = 0;

                EXCEPTION_SERIALIZER.Append("{");

                EXCEPTION_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", exception.Id);
                // BeginDate and EndDate come from preformatted strings and are quoted but not
                // escaped. Target is handled the same way.
                EXCEPTION_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "BeginDate", exception.BeginDateString);
                EXCEPTION_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "EndDate", exception.EndDateString);
                EXCEPTION_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Target", exception.Target);
                EXCEPTION_SERIALIZER.AppendFormat(FORMAT_NUMBER, "Type", (int)exception.Type);

                EXCEPTION_SERIALIZER.Append("}");

                return EXCEPTION_SERIALIZER.ToString();
            }
        }
        #endregion
        #region WeekHistory
        
        /// <summary>
        /// Build a Json array with a given WeekHistory list
        /// </summary>
        /// <param name="histories">The WeekHistories wich are to send</param>
        /// <returns>Json array</returns>
        public static string SerializeWeekHistories(List<WeekHistoryHttpBO> histories)
        {
            // Histories are joined in list order under WEEK_HISTORY_SERIALIZER's lock, one at a
            // time.
            return string.Format("[{0}]", string.Join(",", histories.Select(item => SerializeWeekHistory(item)).ToArray()));
        }

        /// <summary>
        /// Build a Json object with a given WeekHistory
        /// </summary>
        /// <param name="history">The WeekHistory wich is to send</param>
        /// <returns>Json object</returns>
        private static string SerializeWeekHistory(WeekHistoryHttpBO history)
        {
            lock (WEEK_HISTORY_SERIALIZER)
            {
                WEEK_HISTORY_SERIALIZER.Length = 0;
                WEEK_HISTORY_SERIALIZER.Capacity = 0;

                WEEK_HISTORY_SERIALIZER.Append("{");

                WEEK_HISTORY_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", history.Id);
                WEEK_HISTORY_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Start", history.StartString);
                // WeekModelId is the last field and is written unquoted.
                WEEK_HISTORY_SERIALIZER.AppendFormat(FORMAT_NUMBER, "WeekModelId", history.WeekModelId);

                WEEK_HISTORY_SERIALIZER.Append("}");

                return WEEK_HISTORY_SERIALIZER.ToString();
            }
        }
        #endregion
        #region WeekModel
        
        /// <summary>
        /// Build a Json array with a list of WeekModels
        /// </summary>
        /// <param name="models">WeekModels wich should be send</param>
        /// <returns>Json array</returns>
        public static string SerializeWeekModels(List<WeekModelHttpBO> models)
        {
            // Each week model expands through day programs into time programs, so this is the
            // deepest chain in the class.
            return string.Format("[{0}]", string.Join(",", models.Select(item => SerializeWeekModel(item)).ToArray()));
        }

        /// <summary>
        /// Build a Json object with a WeekModel
        /// </summary>
        /// <param name="model">WeekModel wich should be send</param>
        /// <returns>Json object</returns>
        private static string SerializeWeekModel(WeekModelHttpBO model)
        {
            lock (WEEK_MODEL_SERIALIZER)
            {
                WEEK_MODEL_SERIALIZER.Length = 0;
                WEEK_MODEL_SERIALIZER.Capacity = 0;

                WEEK_MODEL_SERIALIZER.Append("{");

                WEEK_MODEL_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", model.Id);
                WEEK_MODEL_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(model.Description));
                WEEK_MODEL_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", ReplaceForbiddenCharacters(model.Name));
                WEEK_MODEL_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "WeekColor", model.WeekColor);
                // The path runs through SerializeDayTimePrograms and then SerializeTimePrograms,
                // locking in the order week model, day program, time program. Each level has its
                // own builder, so none clears another's text. A null ProgramIdsByDays throws
                // ArgumentNullException from Select.
                WEEK_MODEL_SERIALIZER.AppendFormat(FORMAT_NUMBER, "ProgramIdsByDays", SerializeDayTimePrograms(model.ProgramIdsByDays));

                WEEK_MODEL_SERIALIZER.Append("}");

                return WEEK_MODEL_SERIALIZER.ToString();
            }
        }
        #endregion
        #region Holiday
        
        /// <summary>
        /// Builds a Json array with a given Holiday list
        /// </summary>
        /// <param name="holidays">Holidays which are to send</param>
        /// <returns>Json array</returns>
        public static string SerializeHolidays(List<HolidayHttpBO> holidays)
        {
            // Holidays are joined in list order. An empty list gives "[]".
            return string.Format("[{0}]", string.Join(",", holidays.Select(item => SerializeHoliday(item)).ToArray()));
        }

        /// <summary>
        /// Builds a Json object with a given Holiday
        /// </summary>
        /// <param name="holiday">Holiday wich has to be send</param>
        /// <returns>Json object</returns>
        private static string SerializeHoliday(HolidayHttpBO holiday)
        {
            lock (HOLIDAY_SERIALIZER)
            {
                HOLIDAY_SERIALIZER.Length = 0;
                HOLIDAY_SERIALIZER.Capacity = 0;

                HOLIDAY_SERIALIZER.Append("{");

                HOLIDAY_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", holiday.Id);
                HOLIDAY_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Description", ReplaceForbiddenCharacters(holiday.Description));
                // Name is the last field and is escaped like Description. For Id 2, Description
                // Eve and Name X, the result is {"Id":2,"Description":"Eve","Name":"X"}.
                HOLIDAY_SERIALIZER.AppendFormat(FORMAT_STRING, "Name", ReplaceForbiddenCharacters(holiday.Name));

                HOLIDAY_SERIALIZER.Append("}");

                return HOLIDAY_SERIALIZER.ToString();
            }
        }
        #endregion
        #region Invoicing
        #region Subscription
        /// <summary>
        /// Serialize a list of Subscription in a Json array.
        /// </summary>
        /// <param name="subscriptions">The list of subscriptions</param>
        /// <returns>The Json array</returns>
        public static string SerializeSubsriptions(List<SubscriptionHttpBO> subscriptions)
        {
            // The lambda's item is a SubscriptionHttpBO, so the private single-object overload is
            // chosen, not this list method.
            return string.Format("[{0}]", string.Join(",", subscriptions.Select(item => SerializeSubsriptions(item)).ToArray()));
        }

        /// <summary>
        /// Serialize a Subscription in a Json object.
        /// </summary>
        /// <param name="subscription">The subscription.</param>
        /// <returns>The Json object</returns>
        private static string SerializeSubsriptions(SubscriptionHttpBO subscription)
        {
            lock (SUBSCRIPTION_SERIALIZER)
            {
                SUBSCRIPTION_SERIALIZER.Length = 0;
                SUBSCRIPTION_SERIALIZER.Capacity = 0;

                SUBSCRIPTION_SERIALIZER.Append("{");

                SUBSCRIPTION_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", subscription.Id);
                // SerializeTariffs builds each tariff in TARIFF_SERIALIZER. That leaves the "{"
                // and Id already in SUBSCRIPTION_SERIALIZER untouched while the tariffs array is
                // computed.
                SUBSCRIPTION_SERIALIZER.AppendFormat(FORMAT_NUMBER, "Tariffs", SerializeTariffs(subscription.Tariffs));

                SUBSCRIPTION_SERIALIZER.Append("}");

                return SUBSCRIPTION_SERIALIZER.ToString();
            }
        }
        #endregion
        #region Tariff
        /// <summary>
        /// Serialize a list of Tariffs in a Json array.
        /// </summary>
        /// <param name="tariffs">The list of tariffs</param>
        /// <returns>The Json array</returns>
        public static string SerializeTariffs(List<TariffHttpBO> tariffs)
        {
            // This is called from SerializeSubsriptions while SUBSCRIPTION_SERIALIZER is locked. A
            // null list throws ArgumentNullException from Select.
            return string.Format("[{0}]", string.Join(",", tariffs.Select(item => SerializeTariff(item)).ToArray()));
        }

        /// <summary>
        /// Serialize a Tariff in a Json object.
        /// </summary>
        /// <param name="tariff">The tariff</param>
        /// <returns>The Json object</returns>
        private static string SerializeTariff(TariffHttpBO tariff)
        {
            // The lock object is SUBSCRIPTION_SERIALIZER, while the text goes into
            // TARIFF_SERIALIZER. C# locks are reentrant, so when the call comes from
            // SerializeSubsriptions, the same thread re-enters this lock without blocking.
            lock (SUBSCRIPTION_SERIALIZER)
            {
                TARIFF_SERIALIZER.Length = 0;
                TARIFF_SERIALIZER.Capacity = 0;

                TARIFF_SERIALIZER.Append("{");

                TARIFF_SERIALIZER.AppendFormat(FORMAT_NUMBER_COMMA, "Id", tariff.Id);
                // Name is inserted without escaping, unlike the Name fields of most other objects
                // here.
                TARIFF_SERIALIZER.AppendFormat(FORMAT_STRING_COMMA, "Name", tariff.Name);
                // Cost and Consumption are inserted unquoted through AppendFormat, which uses the
                // invariant culture for the number text.
                TARIFF_SERIALIZER.AppendFormat(CultureInfo.InvariantCulture, FORMAT_NUMBER_COMMA, "Cost", tariff.Cost);
                TARIFF_SERIALIZER.AppendFormat(CultureInfo.InvariantCulture, FORMAT_NUMBER, "Consumption", tariff.Consumption);
                TARIFF_SERIALIZER.Append("}");

                return TARIFF_SERIALIZER.ToString();
            }
        }
        #endregion
        #endregion
        #region Version

        /// <summary>
        /// Builds a Json object with a given Version
        /// </summary>
        /// <param name="version">Version wich has to be send</param>
        /// <returns>Json object</returns>
        public static string SerializeVersion(VersionHttpBO version)
        {
            // Unlike the other public methods, this one takes a single object and returns a JSON
            // object, not an array.
            lock (VERSION_SERIALIZER)
            {
                VERSION_SERIALIZER.Length = 0;
                VERSION_SERIALIZER.Capacity = 0;

                VERSION_SERIALIZER.Append("{");

                // Id is written as a quoted string through FORMAT_STRING, not as a number, and is
                // not escaped. For Id 1.2 the result is {"Id":"1.2"}.
                VERSION_SERIALIZER.AppendFormat(FORMAT_STRING, "Id", version.Id);

                VERSION_SERIALIZER.Append("}");

                return VERSION_SERIALIZER.ToString();
            }
        }
        #endregion 
        #endregion
    }
}
