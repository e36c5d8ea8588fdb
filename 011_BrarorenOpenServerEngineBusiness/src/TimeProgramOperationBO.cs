/*
 * Pairs one time program item with the ChangeActionEvent applied to it.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class TimeProgramOperationBO
    {
        public ITimeProgramBO ProgramItem { get; set; }

        public ChangeActionEvent Action { get; set; }
    }
}
