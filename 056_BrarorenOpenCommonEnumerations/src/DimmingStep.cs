/*
 * Steps 1 to 7 go by position from DimmingStep1; ON_STEP_20_OFF_STEP_20 follows as 8.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum DimmingStep
    {
        DimmingStep1 = 1,
        DimmingStep2,
        DimmingStep3,
        DimmingStep4,
        DimmingStep5,
        DimmingStep6,
        DimmingStep7,
        ON_STEP_20_OFF_STEP_20
    }
}
