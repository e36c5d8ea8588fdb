/*
 * Read access to a meter's running daily minimum and maximum.
 */
namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    interface IMinMaxMeter
    {
        double Min { get; }
        double Max { get; }
    }
}
