/*
 * Lowercase URL path segments, one constant per kind of resource. Most are plural nouns, but
 * EphemerisProcessor and VersionProcessor hold singular words. Because they are const, their
 * values are copied into each place that uses them, so a change only takes effect once that code
 * is rebuilt.
 */
namespace Braroren.Open.Common.Http.Processors
{
    internal static class ProcessorIdentifiers
    {
        //Paths to call to retrieve information
        public const string TimeProgramProcessor = "timeprograms";
        public const string StepProcessor = "steps";
        public const string ProgramExceptionProcessor = "programexceptions";
        public const string ProgramCalendarProcessor = "programcalendars";
        public const string WeekModelProcessor = "weekmodels";
        public const string GroupProcessor = "groups";
        public const string DeviceProcessor = "devices";
        public const string CameraProcessor = "cameras";
        public const string SequenceProcessor = "sequences";
        public const string CalendarProcessor = "calendars";
        public const string HouseStatusProcessor = "housestatuses";
        public const string EphemerisProcessor = "ephemeris";
        public const string WeekHistoryProcessor = "weekhistories";
        public const string ResourceProcessor = "resources";
        public const string HolidayProcessor = "holidays";
        public const string VersionProcessor = "version";
    }
}
