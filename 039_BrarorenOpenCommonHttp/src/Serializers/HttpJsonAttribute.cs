/*
 * Member names for JSON, as PascalCase string constants. Several of them match properties of the
 * HTTP objects that WeekModelProcessor builds: Id, Name, Description, WeekColor and
 * ProgramIdsByDays on WeekModelHttpBO, and Day and TimePrograms on DayTimeProgramsHttpBO.
 */
using System;

namespace Braroren.Open.Common.Http.Serializers
{
    /// <summary>
    /// Def all name attributes for json
    /// </summary>
    internal static class HttpJsonAttribute
    {
        /// <summary>
        /// JSON member names are case-sensitive, so a change only in letter case here still gives a
        /// different name.
        /// </summary>
        public const string ATTRIBUTE_ID = "Id";
        public const string ATTRIBUTE_DESCRIPTION = "Description";
        public const string ATTRIBUTE_NAME = "Name";
        public const string ATTRIBUTE_URN = "Urn";
        public const string ATTRIBUTE_ICON = "Icon";
        public const string ATTRIBUTE_PUBLICATION_SCOPE = "PublicationScope";
        public const string ATTRIBUTE_BASIC_TYPE = "BasicType";
        public const string ATTRIBUTE_METADATA = "Metadata";
        public const string ATTRIBUTE_GROUP_IDS = "GroupIds";
        public const string ATTRIBUTE_PARENT_ID = "ParentId";
        public const string ATTRIBUTE_BACKGROUND = "Background";
        public const string ATTRIBUTE_CONTAINS_LIGHTS = "ContainsLights";
        public const string ATTRIBUTE_CONTAINS_SHUTTERS = "ContainsShutters";
        public const string ATTRIBUTE_PATH = "Path";
        public const string ATTRIBUTE_TYPE = "Type";
        public const string ATTRIBUTE_COST = "Cost";
        public const string ATTRIBUTE_CONSUMPTION = "Consumption";
        public const string ATTRIBUTE_KIND = "Kind";
        public const string ATTRIBUTE_STATE = "State";
        public const string ATTRIBUTE_STEP_IDS = "StepIds";
        public const string ATTRIBUTE_HOUR = "Hour";
        public const string ATTRIBUTE_MODE = "Mode";
        public const string ATTRIBUTE_STEP_ACTIONS = "StepActions";
        public const string ATTRIBUTE_METHOD = "Method";
        public const string ATTRIBUTE_PARAM = "Param";
        public const string ATTRIBUTE_TARGET = "Target";
        /// <summary>
        /// Day and TimePrograms match the per-day entries that WeekModelProcessor creates from each
        /// dictionary key and its list of time programs.
        /// </summary>
        public const string ATTRIBUTE_DAY = "Day";
        public const string ATTRIBUTE_TIME_PROGRAMS = "TimePrograms";
        public const string ATTRIBUTE_CURRENT_DATE = "CurrentDate";
        public const string ATTRIBUTE_SUNSET_DATE = "SunsetDate";
        public const string ATTRIBUTE_SUNRISE_DATE = "SunriseDate";
        public const string ATTRIBUTE_CURRENT_WEEK = "CurrentWeek";
        public const string ATTRIBUTE_DEFAULT_WEEK = "DefaultWeek";
        public const string ATTRIBUTE_BEGIN_DATE = "BeginDate";
        public const string ATTRIBUTE_END_DATE = "EndDate";
        public const string ATTRIBUTE_START = "Start";
        public const string ATTRIBUTE_WEEK_MODEL_ID = "WeekModelId";
        /// <summary>
        /// WeekColor matches the string produced by Color.ToString, and ProgramIdsByDays matches
        /// the list of per-day entries; WeekModelProcessor reads both back with Color.Parse and
        /// into a dictionary keyed by day.
        /// </summary>
        public const string ATTRIBUTE_WEEK_COLOR = "WeekColor";
        public const string ATTRIBUTE_PROGRAM_IDS_BY_DAYS = "ProgramIdsByDays";
        public const string ATTRIBUTE_KEY = "Key";
        public const string ATTRIBUTE_VALUES = "Values";
        public const string ATTRIBUTE_VALUE = "Value";
        public const string ATTRIBUTE_RECORDING_MODE = "RecordingMode";
        public const string ATTRIBUTE_TARIFFS = "Tariffs";
    }
}
