/*
 * Categories are numbered 0 to 21 with no aliases, so near-twins differ: Shutter is 0 but Shutters
 * is 12, and Scene is 5 but Scenes is 20.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum DeviceCategoryType
    {
        Shutter,
        Lightings,
        Appliances,
        NotUsed,
        SafetySensor,
        Scene,
        HVAC,
        AudioVideo,
        Security,
        EnergyManagement,
        Command,
        Others,
        Shutters,
        ElectricMeter,
        Sensors,
        Lights,
        AudioZone,
        Alarm,
        PushButton,
        Outputs,
        Scenes,
        ctServer
    }
}
