/*
 * Callback that receives the failing source name and its WMI network return code.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Network
{
    public delegate void OnWmiNetworkErrorActionCallback(string source, EWmiNetworkReturnCodes returnCode);
}
