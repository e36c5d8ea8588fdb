/*
 * Eight position and inclination modes numbered 0 to 7, with None at 0; inserting a member shifts
 * the number of every member after it.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum PositionInclinationMode
    {
        None, PositionInclinationPerCent, PositionPerCentInclinationDegree,
        PositionInclinationIn360,
        PositionInclinationInPercentages,
        PositionOnly,
        StateOrPosition,
        FineTuningPercentageMode
    }
}
