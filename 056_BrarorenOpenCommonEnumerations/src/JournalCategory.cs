namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// None is 0.
    /// </summary>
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
        Sequence_Engine = Automation,
        Other = None,
        Gateway = Hbox
    }
}
