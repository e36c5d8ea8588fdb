namespace Braroren.Open.Client.SystemManagement.Common.Network
{
    /// <summary>
    /// Error raised by the network manager: the WMI function that failed and the code it returned
    /// </summary>
    public class NetworkManagerErrorEventArgs : AManagerErrorEventArgs
    {
        /// <summary>
        /// Name of the failed function
        /// </summary>
        public string SourceFunctionName { get; private set; }

        /// <summary>
        /// WMI return code
        /// </summary>
        public EWmiNetworkReturnCodes NetworkReturnCode { get; private set; }

        public NetworkManagerErrorEventArgs(string sourceFunctionName, EWmiNetworkReturnCodes networkReturnCode)
            : base(NetworkManager.MANAGER_ID, EErrorTypes.ErrorWmiNetwork, "WMI network error")
        {
            this.SourceFunctionName = sourceFunctionName;
            this.NetworkReturnCode = networkReturnCode;
        }
    }
}
