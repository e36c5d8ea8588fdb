/*
 * Pairs a list of ScheduledObject items with a Result. The parameterless constructor leaves both
 * null.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ScheduledObjectsResult
    {
        /// <summary>
        /// Although named Instances, this list holds ScheduledObject items, and each of those
        /// carries its own list of Instance values.
        /// </summary>
        public List<ScheduledObject> Instances { get; set; }

        public Result Result { get; set; }

        public ScheduledObjectsResult()
        {
        }

        public ScheduledObjectsResult(List<ScheduledObject> instances, Result result)
        {
            Instances = instances;
            Result = result;
        }
    }
}
