/*
 * Pairs a Result with the CalendarDefinitionBO it carries, as two plain settable properties with
 * no checks.
 */
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class GetCalendarDefinitionResultBO
    {
        public Result Result { get; set; }

        public CalendarDefinitionBO Calendar { get; set; }
    }
}
