/*
 * Codes are explicit: 0 for no error and negatives for failures, jumping from -2 to -36, so -3 to
 * -35 have no member.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ServerErrorCode
    {
        NoError = 0,
        UnknownError = -1,
        InvalidArgument = -2,
        /// <summary>
        /// A code outside this list, cast from a number, prints as the number itself.
        /// </summary>
        UnknownAction = -36,
        ActionExecutionError = -37,
        SerializationError = -38,
        UnauthorizedResourceAccess = -39,
        UnknownResourceType = -40,
        ResourceNotFound = -41,
        InvalidCriterion = -42,
        DataAccessError = -43,
        SystemWriteError = -44,
        UploadNotEnoughSpace = -45,
        UploadMaxNumberOfResourcesReached = -46,
        UploadBackgroundTooLarge = -47,
        UploadIconTooLarge = -48,
        DeviceNotFound = -49,
        InvalidActionParameters = -50,
        InvalidRequestId = -51,
        TooManyFileTransferSessions = -52,
        ItemNotFound = -53
    }
}
