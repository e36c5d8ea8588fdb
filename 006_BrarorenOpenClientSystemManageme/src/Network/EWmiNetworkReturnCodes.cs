/*
 * Names the unsigned return codes of WMI network configuration calls. Code 0 reports success and
 * code 1 reports success that also needs a reboot, while the values from 64 through 103 name
 * distinct failures.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Network
{
    public enum EWmiNetworkReturnCodes : uint
    {
        /// <summary>
        /// SystemManager's error formatter shows a code that has a member here by that member's
        /// name, and shows any other value, such as 99, as its number.
        /// </summary>
        Success = 0,
        SuccessWithRebootRequired = 1,
        MethodNotSupported = 64,
        UnknowFailure = 65,
        InvalidSubnetMask = 66,
        ErrorOccurred = 67,
        InvalidInputParameter = 68,
        MoreThanFiveGatewaysSpecified = 69,
        InvalidIpAddress = 70,
        InvalidGatewayIpAddress = 71,
        RegistryAccessError = 72,
        InvalidDomainName = 73,
        InvalidHostName = 74,
        NoWinsServerDefined = 75,
        InvalidFile = 76,
        InvalidSystemPath = 77,
        FileCopyFailed = 78,
        InvalidSecurityParameter = 79,
        TcpIpServiceUnableToConfigure = 80,
        DhcpServiceUnableToConfigure = 81,
        DhcpLeaseUnableToRenew = 82,
        DhcpLeaseUnableToRelease = 83,
        AdapterIpNotEnabled = 84,
        AdapterIpxNotEnabled = 85,
        FrameOrNetworkNumberBoundsError = 86,
        InvalidFrameType = 87,
        InvalidNetworkNumber = 88,
        DuplicateNetworkNumber = 89,
        ParameterOutOfBounds = 90,
        AccessDenied = 91,
        OutOfMemory = 92,
        AlreadyExists = 93,
        NotFound = 94,
        UnableToNotifyService = 95,
        UnableToNotifyDnsService = 96,
        InterfaceNotConfigurable = 97,
        NotAllDhcpLeasesReleasedOrRenewed = 98,
        AdapterDhcpNotEnabled = 100,
        NoAdapterError = 101,
        AdapterNullError = 102,
        WmiExceptionError = 103
    }
}
