/*
 * Asks for scheduled objects of one AutomationItemType, filtered by a list of Criterion values.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetScheduledObjectRequest
    {
        public AutomationItemType ObjectType { get; set; }

        public List<Criterion> Criterias { get; set; }

        /// <summary>
        /// Leaves Criterias null instead of creating an empty list, so callers must assign a list
        /// before adding to it.
        /// </summary>
        public GetScheduledObjectRequest()
        {
        }

        public GetScheduledObjectRequest(AutomationItemType objectType, List<Criterion> criterias)
        {
            ObjectType = objectType;
            Criterias = criterias;
        }
    }
}
