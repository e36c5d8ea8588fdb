/*
 * Describes a time program by name, description, icon, state and recording mode, holding its steps
 * only as a list of ids, with a copy constructor.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class TimeProgramBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public ProgramState State { get; set; }

        public RecordingMode RecordingMode { get; set; }

        public List<int> StepIds { get; set; }

        public TimeProgramBO()
        { }

        public TimeProgramBO(TimeProgramBO timeProgram)
        {
            Id = timeProgram.Id;
            Name = timeProgram.Name;
            Icon = timeProgram.Icon;
            Description = timeProgram.Description;
            State = timeProgram.State;
            RecordingMode = timeProgram.RecordingMode;
            // StepIds gets its own list, so adding or removing ids on the copy leaves the source
            // unchanged; a null source StepIds makes this constructor throw.
            StepIds = new List<int>(timeProgram.StepIds);
        }
    }
}
