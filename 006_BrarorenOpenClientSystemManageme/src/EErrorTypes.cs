namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Enumeration of possible available error event types
    /// </summary>
    public enum EErrorTypes
    {
        /// <summary>
        /// One of the API bios usage is not supported
        /// </summary>
        ErrorApiBiosNotSupported,
        /// <summary>
        /// The Service required for this function is not ready
        /// </summary>
        ErrorApiServiceNotReady,
        /// <summary>
        /// The device has failed
        /// </summary>
        ErrorApiDeviceFailed,
        /// <summary>
        /// Invalid parameter
        /// </summary>
        ErrorApiInvalidParameter,
        /// <summary>
        /// Error is unexpected
        /// </summary>
        ErrorApiUnexpected,
        /// <summary>
        /// An error has occurred during API execution
        /// </summary>
        ErrorApiInterop,
        /// <summary>
        /// An error has occurred during Windows Management Instrumentation execution
        /// </summary>
        ErrorWmiNetwork,
        /// <summary>
        /// An error has occurred during audio configuration
        /// </summary>
        ErrorAudioInterop,
        /// <summary>
        /// An error has occurred during touchscreen configuration
        /// </summary>
        ErrorTouchscreenInterop,
        /// <summary>
        /// Unidentified error
        /// </summary>
        ErrorUnidentified,
        /// <summary>
        /// External error from event raised by a subclass
        /// </summary>
        ErrorFromEvent,
        /// <summary>
        /// External error from exception raised by a subclass
        /// </summary>
        ErrorFromException
    }
}
