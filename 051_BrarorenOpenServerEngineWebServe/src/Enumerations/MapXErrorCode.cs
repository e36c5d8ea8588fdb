namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations
{
    /// <summary>
    /// Codes of Map-X error
    /// </summary>
    internal enum MapXErrorCode
    {
        /// <summary>
        /// No error
        /// </summary>
        NoError = 0,
        /// <summary>
        /// Unknown error
        /// </summary>
        UnknownError = -1,
        /// <summary>
        /// Indicates that the format of the xml is not valid
        /// </summary>
        BadXMLFormat = -101,
        /// <summary>
        /// Indicates that the format version of the xml is not supported
        /// </summary>
        UnknownXMLVersion = -102,
        /// <summary>
        /// indicates that a send configuration operation is already pending
        /// </summary>
        SendConfigurationAlreadyPending = -103,
        /// <summary>
        /// Indicates that the maximum number of groups is reached
        /// </summary>
        MaxGroupsReached = -104,
        /// <summary>
        /// Indicates that the maximum number of devices is reached
        /// </summary>
        MaxDevicesReached = -105,
        /// <summary>
        /// Indicates that the contract id does not match the one in the mapping file
        /// </summary>
        ContractIDMismatch = -106,
        /// <summary>
        /// indicates that the id is already in used
        /// </summary>
        IDAlreadyInUsed = -107,
        /// <summary>
        /// indicates that the configuration sent was too big to fit on the server
        /// </summary>
        SendConfigurationError = -108,
        /// <summary>
        /// indicates that no mapping file was found
        /// </summary>
        NoMappingFile = -201,
        /// <summary>
        /// indicates that an error occured while retrieving the file
        /// </summary>
        GetMappingFileError = -202,
        /// <summary>
        /// indicates that the reset is unavailable
        /// </summary>
        ResetUnavailable = -301,
        /// <summary>
        /// indicates that an error occured during the reset
        /// </summary>
        ResetError = -302,
        /// <summary>
        /// indicates that a request is already pending
        /// </summary>
        RequestAlreadyPending = -401,
        /// <summary>
        /// indicates that an error occured during the send configuration
        /// </summary>
        ErrorDuringSendConfiguration = -402,
        /// <summary>
        /// indicates that an error occured during the ready check
        /// </summary>
        CheckReadyError = -403,
        /// <summary>
        /// indicates that there is a pending restart operation 
        /// </summary>
        RestartPending = -404,
        /// <summary>
        /// indicates that there is a pending reset operation
        /// </summary>
        ResetPending = -405
    }
}
