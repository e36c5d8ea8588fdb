/*
 * Value-type payload holding a Date and a List of int ids, which is null until set.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public struct StepsPlayedPayload
    {
        public DateTime Date { get; set; }

        public List<int> PlayedStepIds { get; set; }
    }
}
