/*
 * Seven features numbered 0 to 6 in declaration order, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ThermostatFeature
    {
        Braroren,
        Dranenia,
        ATC,
        Personnalized,
        HeatingCooling2Stages,
        Standard,
        StandardHvac
    }
}
