/*
 * Action names are numbered 0 to 19 by position, with no aliases, so inserting a member shifts
 * every later value.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ActionName
    {
        SetPowerOn,
        SetPowerOff,
        SetLoadLevel,
        SetLoadLevel0,
        SetLoadLevel25,
        SetLoadLevel50,
        SetLoadLevel75,
        SetLoadLevel100,
        LaunchScene,
        Open,
        Close,
        ChangeHvacMode,
        SetPosition,
        SetInclination,
        SetShutterPosition,
        SetCoolingMode,
        SetHeatingMode,
        SetVolume,
        MuteOn,
        MuteOff
    }
}
