/*
 * Values 0 to 2; the upper-case members are other names for two of them.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum AutomationCommandErrorType
    {
        SendAction,
        GetAutomationItems,
        SetAutomationItems,
        SEND_ACTION = SendAction,
        SETPROPERTIES = SetAutomationItems
    }
}
