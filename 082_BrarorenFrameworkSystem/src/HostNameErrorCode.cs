/*
 * Defines integer result codes where zero means success and each listed failure has its own
 * negative value.
 */
namespace Braroren.Framework.System
{
    public enum HostNameErrorCode
    {
        NoError = 0,
        UnknownError = -1,  // -1 is an unknown error
        ArgumentNullError = -3,
        SystemError = -4,
        InvalidNetBIOSName = -35,
        RegistryUpdateError = -36,
        AlreadyExistError = -37,
        NotImplementedOnThisBSP = -38,
        NotImplementedOnPC = -39
    }
}
