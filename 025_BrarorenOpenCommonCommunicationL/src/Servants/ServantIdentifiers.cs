using Braroren.Open.Common.CommunicationLayer.ContractsV2;


namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    /// <summary>
    /// This class is an imitation of an enum that holds the identifiers used for Ice related to servants
    /// </summary>
    public static class ServantIdentifiers
    {
        /// <summary>
        /// Identity for the IAutomationService
        /// </summary>
        public const string AUTOMATIONSERVANT_IDENTITY = "AutomationServant";

        /// <summary>
        /// Identity for the IDataAccessService
        /// </summary>
        public const string DATAACCESSSERVANT_IDENTITY = "DataAccessServant";

        /// <summary>
        /// Identity for the IDeviceService
        /// </summary>
        public const string DEVICESERVANT_IDENTITY = "DeviceServant";

        /// <summary>
        /// Identity for the IResourceTransferService
        /// </summary>
        public const string RESOURCETRANSFERSERVANT_IDENTITY = "ResourceTransferServant";

        /// <summary>
        /// Identity for the IServer
        /// </summary>
        public const string SERVERSERVANT_IDENTITY = "ServerServant";

        /// <summary>
        /// Identity for the ISession
        /// </summary>
        public const string SESSIONSERVANT_IDENTITY = "SessionServant";

        /// <summary>
        /// Identity for the IProfileService
        /// </summary>
        public const string PROFILESERVANT_IDENTITY = "ProfileServant";

        /// <summary>
        /// Identity for the IHistoryService
        /// </summary>
        public const string HISTORYSERVANT_IDENTITY = "HistoryServant";

        /// <summary>
        /// Identity for the ITimeProgramService
        /// </summary>
        public const string TIMEPROGRAMSERVANT_IDENTITY = "TimeProgramServant";
    }
}
