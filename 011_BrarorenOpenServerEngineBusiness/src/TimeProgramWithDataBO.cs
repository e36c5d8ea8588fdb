/*
 * Adds the full StepBO list to a program; the copy constructor copies the base fields and leaves
 * Steps null.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class TimeProgramWithDataBO : TimeProgramBO
    {
        public List<StepBO> Steps { get; set; }

        public TimeProgramWithDataBO()
        { }

        public TimeProgramWithDataBO(TimeProgramBO timeProgram)
            : base(timeProgram)
        { }
    }
}
