/*
 * Serves program calendars from the time-program engine over HTTP and converts between the
 * engine's ProgramCalendarBO objects and their serializable ProgramCalendarHttpBO form. Each verb
 * method picks a serializer from the requested SerializationMode and then dispatches on the number
 * of URL path parameters. GET and PUT accept only an empty parameter list. The add and delete
 * dispatchers accept no count at all, so a POST with a body and every DELETE throw
 * FormatException. TimeProgramEngine must be set before a GET or PUT, because those paths call it
 * directly.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using log4net;
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;

namespace Braroren.Open.Common.Http.Processors
{
    public class ProgramCalendarProcessor : IProcessor
    {
        private ITimeProgramEngine m_TimeProgramEngine;

        public ITimeProgramEngine TimeProgramEngine
        {
            get { return m_TimeProgramEngine; }
            set
            {
                // Assigning the same instance returns early, which has the same result as a plain
                // assignment.
                if (m_TimeProgramEngine == value)
                {
                    return;
                }
                m_TimeProgramEngine = value;
            }
        }

        public HttpVerb HttpVerbs { get; set; }
        public string ProcessorPath { get; set; }

        /// <summary>
        /// Ignores queries and body; the path parameters only decide whether the request is valid.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string retour = string.Empty;

            List<ProgramCalendarBO> programCalendars = GetProgramCalendars(parameters, queries);

            List<ProgramCalendarHttpBO> programCalendarsHttp = ConvertBOtoHttp(programCalendars);
            // The serializer is chosen per request from serializationType, so one processor can
            // answer in whichever format that mode names.
            var serializer = SerializerAccessor.GetSerializer<ProgramCalendarHttpBO>(serializationType);
            retour = serializer.Serialize<ProgramCalendarHttpBO>(programCalendarsHttp);

            // The lists are cleared only after serialization has produced retour, so the returned
            // string is unaffected.
            if (programCalendars != null)
            {
                programCalendars.Clear();
                programCalendars = null;
            }

            if (programCalendarsHttp != null)
            {
                programCalendarsHttp.Clear();
                programCalendarsHttp = null;
            }

            return retour;
        }

        private List<ProgramCalendarBO> GetProgramCalendars(List<string> parameters, Dictionary<string, string> queries)
        {
            // Zero parameters, as in a request to the bare collection path, returns every
            // calendar; any segment after it, such as an id, is rejected.
            int parametersCount = parameters.Count;
            switch (parametersCount)
            {
                case 0:
                    return GetProgramCalendarItems();
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        private List<ProgramCalendarBO> GetProgramCalendarItems()
        {
            return m_TimeProgramEngine.GetAllProgramCalendars();
        }

        /// <summary>
        /// An empty or null body skips all the work and returns an empty string.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string retour = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<ProgramCalendarHttpBO>(serializationType);
                List<ProgramCalendarHttpBO> programCalendars = serializer.Deserialize<ProgramCalendarHttpBO>(body);
                // AddProgramCalendars throws FormatException for any parameter count, so a
                // non-empty body never reaches the steps after this line.
                List<ProgramCalendarBO> calendarAdd = AddProgramCalendars(programCalendars, parameters);
                programCalendars = ConvertBOtoHttp(calendarAdd);
                serializer = SerializerAccessor.GetSerializer<ProgramCalendarHttpBO>(serializationType);
                retour = serializer.Serialize<ProgramCalendarHttpBO>(programCalendars);
                if (programCalendars != null)
                {
                    programCalendars.Clear();
                    programCalendars = null;
                }

                if (calendarAdd != null)
                {
                    calendarAdd.Clear();
                    calendarAdd = null;
                }
            }
            return retour;
        }

        private List<ProgramCalendarBO> AddProgramCalendars(List<ProgramCalendarHttpBO> items, List<string> parameters)
        {
            int parametersCount = parameters.Count;
            switch (parametersCount)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Always returns an empty string, so the updated calendars are not sent back; an empty
        /// body sends nothing to the engine.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string retour = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<ProgramCalendarHttpBO>(serializationType);
                List<ProgramCalendarHttpBO> programCalendars = serializer.Deserialize<ProgramCalendarHttpBO>(body);
                PutProgramCalendars(parameters, programCalendars);
                if (programCalendars != null)
                {
                    programCalendars.Clear();
                    programCalendars = null;
                }
            }
            return retour;
        }

        private void PutProgramCalendars(List<string> parameters, List<ProgramCalendarHttpBO> items)
        {
            int parametersCount = parameters.Count;
            switch (parametersCount)
            {
                case 0:
                    PutProgramCalendarItems(items);
                    break;
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        private void PutProgramCalendarItems(List<ProgramCalendarHttpBO> items)
        {
            List<ProgramCalendarBO> calendars;
            calendars = ConvertHttptoBO(items);
            // The whole converted list goes to the engine in a single call.
            m_TimeProgramEngine.UpdateProgramCalendars(calendars);
        }

        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string retour = string.Empty;
            DeleteProgramCalendars(parameters);
            return retour;
        }

        private void DeleteProgramCalendars(List<string> parameters)
        {
            // The switch has only a default branch, so every call throws FormatException whatever
            // the count.
            int parametersCount = parameters.Count;
            switch (parametersCount)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// A null list maps to null; otherwise ConvertAll keeps count and order, so output item n
        /// comes from input item n.
        /// </summary>
        private List<ProgramCalendarHttpBO> ConvertBOtoHttp(List<ProgramCalendarBO> items)
        {
            if (items == null)
            {
                return null;
            }
            return items.ConvertAll<ProgramCalendarHttpBO>(ConvertBOtoHttp);
        }

        private ProgramCalendarHttpBO ConvertBOtoHttp(ProgramCalendarBO item)
        {
            // Copies the four fields one to one, so a field added to either type must also be
            // added here and in ConvertHttptoBO to survive the round trip; a null item throws
            // NullReferenceException.
            ProgramCalendarHttpBO calendarHttp = new ProgramCalendarHttpBO
            {
                Id = item.Id,
                CurrentWeek = item.CurrentWeek,
                DefaultWeek = item.DefaultWeek,
                State = item.State
            };

            return calendarHttp;
        }

        /// <summary>
        /// Mirrors the list conversion above and is used by PUT to turn deserialized items into
        /// engine objects.
        /// </summary>
        private List<ProgramCalendarBO> ConvertHttptoBO(List<ProgramCalendarHttpBO> items)
        {
            if (items == null)
            {
                return null;
            }
            return items.ConvertAll<ProgramCalendarBO>(ConvertHttptoBO);
        }

        private ProgramCalendarBO ConvertHttptoBO(ProgramCalendarHttpBO item)
        {
            ProgramCalendarBO calendar = new ProgramCalendarBO
            {
                Id = item.Id,
                CurrentWeek = item.CurrentWeek,
                DefaultWeek = item.DefaultWeek,
                State = item.State
            };

            return calendar;
        }
    }
}
