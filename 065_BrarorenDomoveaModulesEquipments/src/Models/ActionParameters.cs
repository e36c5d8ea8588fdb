namespace Braroren.Domovea.Modules.Equipments.Models
{
    /// <summary>
    /// Parameter positions of the alarm zone's SetAlarmTarget action (user code, then target state).
    /// </summary>
    public enum AlarmZoneParameter
    {
        Code = 0,
        Status = 1
    }

    /// <summary>
    /// Parameter positions of the ECS mode selector's SetECSStateTarget action.
    /// </summary>
    public enum ECSActionParameters
    {
        ECSState = 0
    }

    /// <summary>
    /// Parameter positions of the SetPriorityStateTarget action.
    /// </summary>
    public enum PriorityActions
    {
        State = 0
    }
}
