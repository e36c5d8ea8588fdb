/*
 * Defines the error payload passed through the communication layer: a serializable class holding
 * an ErrorCode and a message, a method attribute holding per-operation timeouts and a thread
 * priority, and the ErrorCode enumeration. A catch block typically hands its exception to
 * ErrorContractFactory. The factory tests the exception against a fixed order of types and builds
 * a contract from the first match. Zero means success and failures are negative. Many enum members
 * are aliases of earlier values, so they compare equal to the primary codes.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;


namespace Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract
{
    /// <summary>
    /// Both public fields are serialized as data members. When DataContractSerializer deserializes
    /// an instance, no constructor runs, so the defaults below apply only to instances created in
    /// code.
    /// </summary>
    [DataContract]
    public class ErrorDataContract
    {
        [DataMember]
        public ErrorCode ErrorCode;
        [DataMember]
        public string ErrorMessage;

        public ErrorDataContract(ErrorCode code, string message)
        {
            ErrorCode = code;
            ErrorMessage = message;
        }

        public ErrorDataContract(ErrorCode code)
        {
            ErrorCode = code;
            ErrorMessage = (ErrorCode.NoError).ToString();
        }

        /// <summary>
        /// Chains to the code-only constructor with NoError. The factory uses it when it receives
        /// no exception.
        /// </summary>
        public ErrorDataContract()
            : this(ErrorCode.NoError)
        {
        }


        #region Error Contract Factory
        /// <summary>
        /// The order of the tests matters, because a derived type must be tested before its base.
        /// ObjectDisposedException derives from InvalidOperationException, so it yields
        /// ObjectDisposedError (-12) rather than InvalidOperationError (-9). SocketException and
        /// IOException both derive from SystemException, so they are tested before the SystemError
        /// catch-all. Exceptions outside the SystemException hierarchy, such as types derived
        /// directly from Exception, end in UnknownError (-1). Each case copies the exception's
        /// Message unchanged.
        /// </summary>
        public static ErrorDataContract ErrorContractFactory(Exception except)
        {
            // A null exception produces a NoError contract, so callers may pass an exception that
            // may or may not be set.
            if (except == null)
                return new ErrorDataContract();
            else if (except is ArgumentOutOfRangeException)
                return new ErrorDataContract(ErrorCode.ArgumentOutOfRangeError, (except as ArgumentOutOfRangeException).Message);
            else if (except is ArgumentNullException)
                return new ErrorDataContract(ErrorCode.ArgumentNullError, (except as ArgumentNullException).Message);
            else if (except is DivideByZeroException)
                return new ErrorDataContract(ErrorCode.DivideByZeroError, (except as DivideByZeroException).Message);
            else if (except is ObjectDisposedException)
                return new ErrorDataContract(ErrorCode.ObjectDisposedError, (except as ObjectDisposedException).Message);
            else if (except is InvalidOperationException)
                return new ErrorDataContract(ErrorCode.InvalidOperationError, (except as InvalidOperationException).Message);
            else if (except is NullReferenceException)
                return new ErrorDataContract(ErrorCode.NullReferenceError, (except as NullReferenceException).Message);
            else if (except is System.Net.Sockets.SocketException)
                return new ErrorDataContract(ErrorCode.SocketErrorOrTimeout, (except as System.Net.Sockets.SocketException).Message);
            else if (except is System.IO.IOException)
                return new ErrorDataContract(ErrorCode.FileSystemError, (except as System.IO.IOException).Message);
            else if (except is SystemException)
                return new ErrorDataContract(ErrorCode.SystemError, (except as SystemException).Message);
            else
                return new ErrorDataContract(ErrorCode.UnknownError, except.Message);
        }
        #endregion
    }

    /// <summary>
    /// Only one instance is allowed per method. Properties can be overridden as named arguments,
    /// for example [OperationDetails(OperationTimeoutInMilliseconds = 5000)], and any property left
    /// unset keeps the default from the constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class OperationDetailsAttribute : Attribute
    {
        /// <summary>
        /// The defaults are 120000 ms (two minutes) for the operation and 10000 ms (ten seconds)
        /// for the result. The fields are static but not readonly, and the constructor copies them,
        /// so each new attribute instance takes the values current at the time it is built.
        /// </summary>
        private static int OPERATION_TIMEOUT = 120000;
        private static int RESULT_TIMEOUT = 10000;

        #region Constructor
        public OperationDetailsAttribute()
        {
            this.m_operationTimeoutInMilliseconds = OperationDetailsAttribute.OPERATION_TIMEOUT;
            this.m_resultTimeoutInMilliseconds = OperationDetailsAttribute.RESULT_TIMEOUT;
            this.m_processingPriority = ThreadPriority.Normal;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// No setter validates its value, so zero or negative timeouts are stored as given.
        /// </summary>
        private int m_operationTimeoutInMilliseconds;
        public int OperationTimeoutInMilliseconds
        {
            get { return m_operationTimeoutInMilliseconds; }
            set { this.m_operationTimeoutInMilliseconds = value; }
        }
        private int m_resultTimeoutInMilliseconds;
        public int ResultTimeoutInMilliseconds
        {
            get { return m_resultTimeoutInMilliseconds; }
            set { this.m_resultTimeoutInMilliseconds = value; }
        }
        private ThreadPriority m_processingPriority;
        public ThreadPriority ProcessingPriority
        {
            get { return m_processingPriority; }
            set { this.m_processingPriority = value; }
        }
        #endregion
    }

    /// <summary>
    /// Success is 0 and every failure code is negative. When several names share one value, the
    /// framework does not specify which name Enum.ToString returns.
    /// </summary>
    public enum ErrorCode
    {
        NoError = 0,

        UnknownError = -1,
        ArgumentOutOfRangeError = -2,
        ArgumentNullError = -3,

        DALAccessError = -4,
        DALError = -5,
        DeviceTypeError = -6,
        DivideByZeroError = -7,
        DuplicateValueDALError = -8,
        InvalidOperationError = -9,
        InvalidParameterDALError = -10,
        NullReferenceError = -11,
        ObjectDisposedError = -12,
        RequestFailedDALError = -13,
        SystemError = -14,
        TooLongParameterDALError = -15,
        SocketErrorOrTimeout = -16,
        PublicationFailed = -17,
        PublicationPending = -18,
        FileSystemError = -19,
        PortalNotResponding = -20,

        ArchiveNotFound = -21,
        ArchiveAlreadyExists = -22,
        ArchiveBufferIsFull = -23,

        InvalidDatabaseFile = -24,
        DALMaxElementReached = -25,


        InvalidSerialNumber = -26,
        InvalidActivationCode = -27,

        OutOfMemoryCode = -28,
        ArchiveAlreadyProcessingCode = -29,

        PublicationAlreadyDone = -30,

        SessionRunning = -31,
        NoSession = -32,

        BadSessionId = -33,
        PortalArchiveTooBig = -34,

        InvalidNetBIOSName = -35,
        RegistryUpdateError = -36,
        AlreadyExistError = -37,

        NotImplementedOnThisBSP = -38,
        NotImplementedOnPC = -39,
        ResetPending = -40,
        InvalidParameter = -41,
        ObjectNotFound = -42,
        ProfileGetFailed = -43,
        ObjectNull = -44,
        ServerBusinessError = -45,
        DescriptionDataError = -46,

        /// <summary>
        /// Every name from here down to BACKUP_SIZE_ERROR reuses an earlier value, so for example
        /// code == ErrorCode.OK is the same test as code == ErrorCode.NoError. A switch cannot list
        /// two aliases of one value as separate case labels, because the compiler rejects duplicate
        /// cases.
        /// </summary>
        OK = NoError,
        None = NoError,
        _Ok = NoError,
        NotDefine = NoError,
        _InvalidParameter = InvalidParameter,
        INVALID_PARAMETER = InvalidParameter,
        ObjectNotFoundError = ObjectNotFound,
        NOT_FOUND = ObjectNotFound,
        CONTRACT_PROFILE_PROFILE_NOT_EXIST = ObjectNotFound,
        ERROR_OK = NoError,
        NONE = NoError,
        NO_ERR = NoError,
        NO_ERROR = NoError,
        Ok = NoError,
        Successful = NoError,
        RequestAccepted = NoError,
        ERR_UNKNOWN = UnknownError,
        UNKNOWN_ERROR = UnknownError,
        UNDEFINED = UnknownError,
        Unknown = UnknownError,
        UnexpectedError = UnknownError,
        InternalServerError = UnknownError,
        ERROR = UnknownError,
        Error = UnknownError,
        GenericDal = DALError,
        DALException = DALError,
        ERR_SQLEXCEPTION = DALError,
        RequestFailure = RequestFailedDALError,
        DuplicateValue = DuplicateValueDALError,
        TooLongParameter = TooLongParameterDALError,
        DeviceMissingInformationMaxElementReached = DALMaxElementReached,
        Access = DALAccessError,
        ERR_BADSESSION = BadSessionId,
        BACKUP_WRONG_SESSION = BadSessionId,
        ERR_SESSIONLOCKED = SessionRunning,
        ERR_NOFILE = FileSystemError,
        ERR_UNKNOWN_ID_ARCHIVE = ArchiveNotFound,
        BACKUP_ARCHIVE_NOT_FOUND = ArchiveNotFound,
        INVALID_ACTIVATIONCODE = InvalidActivationCode,
        INVALID_SERIALNUMBER = InvalidSerialNumber,
        PORTAL_UNAVAILABLE = PortalNotResponding,
        PUBLISH_ERROR = PublicationFailed,
        PUBLISH_PENDING = PublicationPending,
        GENERAL_OPERATION_IN_PROGRESS = ArchiveAlreadyProcessingCode,
        BACKUP_SIZE_ERROR = PortalArchiveTooBig,
        /// <summary>
        /// From here the members get new distinct values, continuing after -46. A new code needs an
        /// unused value, because reusing one turns it into an alias of an existing code.
        /// </summary>
        SERIALNUMBER_NOT_MATCHING_ACTIVATIONCODE = -47,
        PORTAL_DB_LOCKED = -48,
        BACKUP_ERROR = -49,
        BACKUP_FATAL_ERROR = -50,
        BACKUP_INFO_NOT_EQUAL = -51,
        BACKUP_MISSING_TAG = -52,
        BACKUP_NOT_ALLOWED = -53,
        UncleanSystemState = -54,
        ERROR_DBARCHIVE_BACKUP_HEADER = -55,
        ERROR_DBARCHIVE_BACKUP_INPROGRESS = -56,
        ERROR_DBARCHIVE_BACKUP_READING = -57,
        ERROR_DBARCHIVE_BACKUP_SAVING = -58,
        ERROR_DBARCHIVE_IMPORT_CORRUPTED_FILE = -59,
        ERROR_DBARCHIVE_IMPORT_INPROGRESS = -60,
        ERROR_DBARCHIVE_IMPORT_INSTALLER_LOGO = -61,
        ERROR_DBARCHIVE_PATCH_IN_PROGRESS = -62,
        ERROR_DBARCHIVE_RESTORE_ARCHIVE = -63,
        ERROR_DBARCHIVE_RESTORE_PORTAL = -64,
        ERROR_DBARCHIVE_RESTORE_SQL = -65
    }
}
