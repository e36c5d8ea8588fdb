/*
 * DateTimeTogether is 0 and SeparateDateAndTime is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum KNXClockSendFormat
    {
        DateTimeTogether,
        SeparateDateAndTime
    }
}
