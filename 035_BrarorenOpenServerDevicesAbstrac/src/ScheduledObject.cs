/*
 * Groups the instances of one scheduled item, identified by an integer id and an
 * AutomationItemType.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ScheduledObject
    {
        public int ID { get; private set; }

        public AutomationItemType ObjectType { get; private set; }

        /// <summary>
        /// Unlike ID and ObjectType, this list can be replaced after construction. It starts as
        /// whatever list was passed in, which may be null.
        /// </summary>
        public List<Instance> Instances { get; set; }

        public ScheduledObject(int id, AutomationItemType objectType, List<Instance> instances)
        {
            ID = id;
            ObjectType = objectType;
            Instances = instances;
        }

    }
}
