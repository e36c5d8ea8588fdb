/*
 * Down steps take 1 to 7 and up steps 9 to 15, so UpDimmingStepN is N plus 8 and 8 itself has no
 * member.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum DimmingStepControl
    {
        DownDimmingStep1 = 1,
        DownDimmingStep2,
        DownDimmingStep3,
        DownDimmingStep4,
        DownDimmingStep5,
        DownDimmingStep6,
        DownDimmingStep7,
        UpDimmingStep1 = 9,
        UpDimmingStep2,
        UpDimmingStep3,
        UpDimmingStep4,
        UpDimmingStep5,
        UpDimmingStep6,
        UpDimmingStep7
    }
}
