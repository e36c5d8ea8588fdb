/*
 * Value-type payload pairing one StepItem with a DateTime held in Day.
 */
using Braroren.Domovea.Business.TimeProgrammation.Model;
using System;

namespace Braroren.Domovea.Infrastructure.Events.TimeProgrammation
{
    public struct StepUpdatedPayload
    {
        public StepItem Step { get; set; }

        public DateTime Day { get; set; }
    }
}
