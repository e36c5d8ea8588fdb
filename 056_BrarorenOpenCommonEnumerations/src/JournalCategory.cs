/*
 * Categories 0 to 15, followed by four aliases of earlier values.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum JournalCategory
    {
        None,
        Automation,
        Security,
        Sensor,
        EnergyManagement,
        HVAC,
        Camera,
        Hbox,
        HouseStatus,
        UserAction,
        Configuration,
        Database,
        DevicesEngine,
        Home,
        OTHER,
        jcPassive,
        Sequence_Engine = Automation,
        /// <summary>
        /// Other equals None (0), while OTHER above is a separate value, 14.
        /// </summary>
        Other = None,
        Surveillance = Security,
        Gateway = Hbox
    }
}
