/*
 * Links a time program, by its id, to a device through the DeviceUrn string.
 */
namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class TimeProgramRDeviceBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public int TimeProgramId { get; set; }

        public string DeviceUrn { get; set; }
    }
}
