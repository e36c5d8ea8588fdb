/*
 * Names the system action choices: none, shutdown, reboot, hibernate or standby.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    public enum ESystemActionTypes
    {
        ActionNone,
        ActionShutdown,
        ActionReboot,
        ActionHibernate,
        ActionStandBy
    }
}
