namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the error codes returned by The API methods.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// No error has occured.
        /// </summary>
        NoError = 0,

        /// <summary>
        /// An unknown error occured.
        /// </summary>
        UnknownError = -1,

        /// <summary>
        /// An invalid parameter was passed.
        /// </summary>
        InvalidArgument = -2,

        #region ResourceTransferServant errors

        /// <summary>
        /// The specified action does not apply to specified resource.
        /// </summary>
        UnknownAction = -36,

        /// <summary>
        /// An error occurred while applying the action.
        /// </summary>
        ActionExecutionError = -37,

        /// <summary>
        /// An error occurred while making a serialization operation.
        /// </summary>
        SerializationError = -38,

        /// <summary>
        /// The client does not have write access for the specified resource.
        /// </summary>
        UnauthorizedResourceAccess = -39,

        /// <summary>
        /// The specified type does not match an existing resource type.
        /// </summary>
        UnknownResourceType = -40,

        /// <summary>
        /// The specified resource does not exist.
        /// </summary>
        ResourceNotFound = -41,

        /// <summary>
        /// The specified criterion does not match an existing resource.
        /// </summary>
        InvalidCriterion = -42,

        /// <summary>
        /// An error occurred accessing the data access.
        /// </summary>
        DataAccessError = -43,

        /// <summary>
        /// An error occurred while writing the resource.
        /// </summary>
        SystemWriteError = -44,

        /// <summary>
        /// Not enough space to upload the resource.
        /// </summary>
        UploadNotEnoughSpace = -45,

        /// <summary>
        /// The maximum number of resources reached.
        /// </summary>
        UploadMaxNumberOfResourcesReached = -46,

        /// <summary>
        /// The specified resource is a background, while its size exceeds 300 kilo-bytes.
        /// </summary>
        UploadBackgroundTooLarge = -47,

        /// <summary>
        /// The specified resource is an icon, while its size exceeds 10 kilo-bytes.
        /// </summary>
        UploadIconTooLarge = -48,

        /// <summary>
        /// The specified device does not exist.
        /// </summary>
        DeviceNotFound = -49,

        /// <summary>
        /// The specified action parameters are not valid.
        /// </summary>
        InvalidActionParameters = -50,

        /// <summary>
        /// The specified request ID is not a valid upload or download request ID.
        /// </summary>
        InvalidRequestId = -51,

        /// <summary>
        /// The number of file transfer sessions was exceeded.
        /// </summary>
        TooManyFileTransferSessions = -52,

        #endregion ResourceTransferServant errors

        #region Other errors

        /// <summary>
        /// The specified item does not exist.
        /// </summary>
        ItemNotFound = -53,

        /// <summary>
        /// The specified parameter is invalid.
        /// </summary>
        InvalidParameter = -100,

        /// <summary>
        /// An invalid session id was passed.
        /// </summary>
        InvalidSessionId = -101,

        /// <summary>
        /// The authentication failed.
        /// </summary>
        AuthenticationFailed = -102,

        /// <summary>
        /// The maximum number of sessions was reached.
        /// </summary>
        MaxNumberOfSessionsReached = -103,

        /// <summary>
        /// The method has been removed from the contract.
        /// </summary>
        DeprecatedMethod = -104,

        #endregion Other errors

        #region Automation errors (the server's refusals of an automation or house status action)

        /// <summary>
        /// The action was sent without exactly one parameter.
        /// </summary>
        BadNumberOfParameters = -3,

        /// <summary>
        /// The house status parameter is not a number.
        /// </summary>
        BadHouseStatus = -4,

        /// <summary>
        /// The sequence mode parameter is not a number.
        /// </summary>
        BadSequenceMode = -5,

        /// <summary>
        /// The sequence action parameter is not a number.
        /// </summary>
        BadSequenceAction = -6,

        #endregion Automation errors
    }
}
