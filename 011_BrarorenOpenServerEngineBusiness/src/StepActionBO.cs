/*
 * One action inside a step: a target and a method name with a parameter string, an item type and a
 * state, all settable properties.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class StepActionBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public string Target { get; set; }

        public string Method { get; set; }

        public string Param { get; set; }

        public ItemType Type { get; set; }

        public StepActionState State { get; set; }
    }
}
