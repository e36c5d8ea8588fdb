namespace Braroren.Open.Common.ExceptionManagement.Enumerations
{
    /// <summary>
    /// Codes put in a Result's ErrorCode and ResultData entries by the configuration services.
    /// </summary>
    public static class ErrorManager
    {
        /// <summary>
        /// HRESULT-like codes: S_OK (0) and S_FALSE (1) for success, negative values for failures.
        /// </summary>
        public enum ErrorCodes
        {
            S_OK = 0,
            S_FALSE = 1,
            E_INVALIDARG = -2147024809,
            ApplicationException = -1,
            DBWriteFailed = -2,
            ErrorWhileModifyingDB = -3,
            ErrorWhileCreatingEasyData = -4,
            IncorrectComand = -5,
            IncorrectObjectIdType = -6,
            IncorrectOperation = -7,
            InvalidArgument = -8,
            NotSupportedRequest = -9,
            NullParameter = -10,
            UnknownCriterion = -11,
            WrongCriterionValue = -12,
            Success = S_OK,
            SuccessCode = S_OK
        }
    }

    /// <summary>
    /// Codes of the errors a configuration client caused (journal and item filters).
    /// </summary>
    public enum UserErrorCode
    {
        StandardUserError = -40,
        InvalidCriterion = -42,
        DBError = -43
    }

    /// <summary>
    /// Codes of a configuration request's outcome.
    /// </summary>
    public enum ErrorCode
    {
        Success = 0,
        Other = -1,
        Parameter_Null = -2,
        Parameter_Value_Invalid = -3,
        DataBaseAccessError = -4,
        ClientBadOperation = -5
    }

    /// <summary>
    /// Outcome of an automation action or property read.
    /// </summary>
    public enum ResultType
    {
        ACTION_SEND_OK = 0,
        PROPERTIES_GET_OK = 0,
        ACTION_SEND_ERROR = -1,
        UNKNOWN_METHOD = -2,
        BAD_NUMBER_OF_PARAMETERS = -3,
        BAD_HOUSESTATUS = -4,
        BAD_SEQUENCEMODE = -5,
        BAD_SEQUENCIEACTION = -6
    }

    /// <summary>
    /// Criterion keys of a profile item request, as the clients send them.
    /// </summary>
    public static class KnownProfileItemKeys
    {
        public const string Id = "Id";
        public const string ExtensionType = "ExtensionType";
    }
}
