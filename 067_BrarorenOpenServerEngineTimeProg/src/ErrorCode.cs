namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    /// <summary>
    /// Error codes of the time program configuration results (Result.ErrorCode and ResultData's
    /// code, both int). The numbers are the ones the client (025's ErrorCode) reads: 0 is success.
    /// </summary>
    internal static class ErrorCode
    {
        public const int ExecuteOk = 0;
        public const int CommunicationProtocolProcessingException = -1;
        public const int ItemMissing = -2;
        public const int UnsupportedActionName = -36;
        public const int UnCompatibleCriterion = -42;
        public const int ObjectNotFound = -53;
        public const int UnCompatibleType = -100;
    }
}
