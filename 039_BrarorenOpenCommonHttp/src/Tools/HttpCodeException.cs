/*
 * Numeric error codes. Values 0 to 11 are named after system exception types and 12 to 18 after
 * time-program exceptions. Every value is explicit, so adding a member does not shift the others.
 * InternalServerError is 0, which is also the value of any unset field of this type.
 */
namespace Braroren.Open.Common.Http.Tools
{
    public enum HttpCodeException
    {
        //System exceptions
        InternalServerError = 0,
        ArgumentException = 1,
        ArgumentNullException = 2,
        KeyNotFoundException = 3,
        DataException = 4,
        FormatException = 5,
        InvalidOperationException = 6,
        InvalidDataException = 7,
        NullReferenceException = 8,
        XmlException = 9,
        UnauthorizedAccessException = 10,
        NotImplementedException = 11,
        //TimeProgram exceptions
        TimeProgramAccessException = 12,
        TimeProgramDuplicateValueException = 13,
        TimeProgramException = 14,
        TimeProgramInvalidParameterException = 15,
        TimeProgramMaxElementReachedException = 16,
        TimeProgramRequestFailedException = 17,
        TimeProgramTooLongParameterException = 18
    }
}
