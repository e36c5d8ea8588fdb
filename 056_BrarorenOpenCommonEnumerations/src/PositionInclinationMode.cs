/*
 * Modes 0 to 4; Percent and Degree are other names for the two PerCent modes, 1 and 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum PositionInclinationMode
    {
        None,
        PositionInclinationPerCent,
        PositionPerCentInclinationDegree,
        DependentAtStop,
        IndependentBlockable,
        Percent = PositionInclinationPerCent,
        Degree = PositionPerCentInclinationDegree
    }
}
