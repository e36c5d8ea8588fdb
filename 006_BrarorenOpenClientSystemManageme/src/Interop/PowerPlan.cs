/*
 * Names the three power plan choices: automatic, high performance and power saver.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    public enum PowerPlan
    {
        Automatic,
        HighPerformance,
        PowerSaver
    }
}
