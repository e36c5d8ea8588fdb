/*
 * Carries a list of Criterion values and a TimeProgramType as settable properties; nothing sets
 * defaults, so Criterias stays null until assigned.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class GetTimeProgramItemsBO
    {
        public List<Criterion> Criterias { get; set; }

        public TimeProgramType Type { get; set; }
    }
}
