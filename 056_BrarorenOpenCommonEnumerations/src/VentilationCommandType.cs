/*
 * OnOff 0, Percentage 1, OutputComplete 2, TenStep 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum VentilationCommandType
    {
        OnOff,
        Percentage,
        OutputComplete,
        TenStep
    }
}
