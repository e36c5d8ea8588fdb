/*
 * Names a method and its parameter string for a time program type, under an Id; it does not
 * implement ITimeProgramBO.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class TimeProgramActionBO
    {
        public int Id { get; set; }

        public TimeProgramType Type { get; set; }

        public string Method { get; set; }

        public string Parameters { get; set; }
    }
}
