/*
 * Describes a dated exception to a time program, made of a begin and end date, a program type, a
 * target string and a state, plus a field-by-field copy constructor.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class ProgramExceptionBO : ITimeProgramBO
    {
        public int Id { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public TimeProgramType Type { get; set; }

        public string Target { get; set; }

        public ExceptionState State { get; set; }

        public ProgramExceptionBO()
        { }

        /// <summary>
        /// Each field is a value type or an immutable string, so plain assignment gives a fully
        /// independent copy; a null argument throws NullReferenceException.
        /// </summary>
        public ProgramExceptionBO(ProgramExceptionBO programException)
        {
            Id = programException.Id;
            BeginDate = programException.BeginDate;
            EndDate = programException.EndDate;
            Type = programException.Type;
            Target = programException.Target;
            State = programException.State;
        }
    }
}
