/*
 * Adds to an exception the item it applies to, typed by the interface; the copy constructor leaves
 * Item null.
 */
namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class ProgramExceptionWithDataBO : ProgramExceptionBO
    {
        public ITimeProgramBO Item { get; set; }

        public ProgramExceptionWithDataBO()
        { }

        public ProgramExceptionWithDataBO(ProgramExceptionBO programException)
            : base(programException)
        { }
    }
}
