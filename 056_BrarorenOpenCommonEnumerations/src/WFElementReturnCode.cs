/*
 * Codes 0 to 6, then aliases: KO and FAIL equal Error (2), yet NOK is its own value, 6, and OK and
 * Success equal Done (0).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum WFElementReturnCode
    {
        Done,
        Timeout,
        Error,
        Other,
        DeviceNotFound,
        NoRealTimeData,
        NOK,
        OK = Done,
        Success = Done,
        DONE = Done,
        TimeOut = Timeout,
        GENERIC_ERROR = Error,
        Failed = Error,
        FAIL = Error,
        KO = Error,
        OTHER_ERROR = Other,
        VALUE_NOT_READ_FROM_DEVICE = NoRealTimeData
    }
}
