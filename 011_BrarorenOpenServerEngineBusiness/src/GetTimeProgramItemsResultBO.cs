/*
 * Pairs a Result with a list typed by the ITimeProgramBO interface, so one list can mix different
 * item classes.
 */
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class GetTimeProgramItemsResultBO
    {
        public Result Result { get; set; }

        public List<ITimeProgramBO> TimeProgramItems { get; set; }
    }
}
