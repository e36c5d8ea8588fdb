/*
 * Value-type payload naming a TimeProgrammationType and holding lists of added, removed and
 * updated items.
 */
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using System;
using System.Collections.Generic;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    /// <summary>
    /// Copies of this struct share the same List instances, and each list is null until set.
    /// </summary>
    public struct ConfigurationChangedPayload
    {
        public TimeProgrammationType Type { get; set; }

        public List<TimeProgrammationItemBase> AddedItems { get; set; }

        public List<TimeProgrammationItemBase> RemovedItems { get; set; }

        public List<TimeProgrammationItemBase> UpdatedItems { get; set; }
    }
}
