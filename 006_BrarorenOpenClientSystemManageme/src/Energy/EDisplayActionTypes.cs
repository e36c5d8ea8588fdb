/*
 * Names the display action choices: none, screen saver on, display on, or display off.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    public enum EDisplayActionTypes
    {
        ActionNone,
        ActionScreenSaverOn,
        ActionDisplayOn,
        ActionDisplayOff
    }
}
