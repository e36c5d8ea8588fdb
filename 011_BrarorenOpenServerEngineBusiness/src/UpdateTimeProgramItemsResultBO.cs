/*
 * Carries a Result together with a list of operations, each one pairing an item with its change
 * action.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class UpdateTimeProgramItemsResultBO
    {
        public Result Result { get; set; }

        public List<TimeProgramOperationBO> Operations { get; set; }
    }
}
