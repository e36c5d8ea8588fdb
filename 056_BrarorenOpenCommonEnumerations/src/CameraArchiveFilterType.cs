/*
 * Filter kinds 0 to 7; the later upper-case members are other names, e.g. LIMIT is Count (5).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CameraArchiveFilterType
    {
        All,
        CameraID,
        ArchiveID,
        Date,
        Name,
        Count,
        MATCHING_ALARM_AUDIT_ID,
        MATCHING_ALARM_JOURNAL_ID,
        CAMERA_URN = CameraID,
        DATE = Date,
        ALL = All,
        CODE = ArchiveID,
        LIMIT = Count,
        NAME = Name
    }
}
