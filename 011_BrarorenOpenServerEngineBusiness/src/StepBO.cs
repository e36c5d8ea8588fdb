/*
 * A time program step made of a mode, a TimeSpan in Hour, a state, and the list of StepActionBO
 * objects it holds.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class StepBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public StepMode Mode { get; set; }

        public TimeSpan Hour { get; set; }

        public StepActionState State { get; set; }

        public List<StepActionBO> StepActions { get; set; }
    }
}
