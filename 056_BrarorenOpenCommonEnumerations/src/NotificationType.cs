/*
 * Kinds 0 to 5; the rest are aliases, e.g. Alarm and Security equal SecurityNotification (3) and
 * Unknown equals Undefined (4).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum NotificationType
    {
        BasicNotification,
        DoorPhoneNotification,
        ExtendedNotification,
        SecurityNotification,
        Undefined,
        Camera,
        Alarm = SecurityNotification,
        Security = SecurityNotification,
        DoorPhone = DoorPhoneNotification,
        Doorphone = DoorPhoneNotification,
        GENERAL = BasicNotification,
        Unknown = Undefined
    }
}
