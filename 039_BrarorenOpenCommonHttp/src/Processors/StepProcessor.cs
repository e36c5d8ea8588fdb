namespace Braroren.Open.Common.Http.Processors
{
    using Braroren.Open.Common.Http.BusinessObjects;
    using Braroren.Open.Common.Http.Serializers;
    using Braroren.Open.Common.Http.Tools;
    using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
    using Braroren.Open.Server.Engine.EngineInterface;
    using Braroren.Framework.Serialization.GenericSerialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ISerializer = Braroren.Open.Common.Http.Serializers.ISerializer;

    /// <summary>
    /// Process input and output of time program operation
    /// </summary>
    public class StepProcessor : IProcessor
    {
        #region Fields

        /// <summary>
        /// Point to time program engine interface on device engine
        /// </summary>
        private ITimeProgramEngine m_TimeProgramEngine;

        #endregion

        #region Properties
        /// <summary>
        /// Access to time program engine interface on device engine
        /// </summary>
        public ITimeProgramEngine TimeProgramEngine
        {
            get { return m_TimeProgramEngine; }
            set
            {
                // Assigning the same engine reference again changes nothing.
                if (m_TimeProgramEngine == value)
                    return;
                m_TimeProgramEngine = value;
            }
        }

        /// <summary>
        /// Http verb configure with process
        /// </summary>
        public HttpVerb HttpVerbs
        {
            get;
            set;
        }

        /// <summary>
        /// Http path configure with process
        /// </summary>
        public string ProcessorPath
        {
            get;
            set;
        }
        #endregion

        #region IProcessor Members

        /// <summary>
        /// Process GET request
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="queries">Queries string</param>
        /// <param name="body">String message</param>
        /// <param name="serializationType">Serialization type to use</param>
        /// <returns>String message</returns>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string response = string.Empty;
            // GetSteps throws FormatException for an unknown route, so nothing is serialized in
            // that case.
            List<StepBO> boItems = this.GetSteps(parameters, queries);
            List<StepHttpBO> httpItems = this.ConvertBOtoHttp(boItems);
            // The serializer follows the format the caller asked for, and the same step list is
            // rendered in each format.
            ISerializer serializer = SerializerAccessor.GetSerializer<StepHttpBO>(serializationType);
            response = serializer.Serialize<StepHttpBO>(httpItems);

            // Clearing happens after Serialize has produced the response string, so the reply is
            // not affected.
            if (boItems != null)
            {
                boItems.Clear();
                boItems = null;
            }
            if (httpItems != null)
            {
                httpItems.Clear();
                httpItems = null;
            }

            return response;
        }

        /// <summary>
        /// Route selector for get steps
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="queries">Queries string</param>
        /// <returns>Step item list</returns>
        private List<StepBO> GetSteps(List<string> parameters, Dictionary<string, string> queries)
        {
            // The URL segment count picks the route: none lists every step, one is a ';'-separated
            // id list, and two must be "timeprograms/<id>".
            int parametersCounter = parameters.Count;

            switch (parametersCounter)
            {
                case 0:
                    return GetStepItems(queries);
                case 1:
                    return GetStepItems(parameters[0]);
                case 2:
                    // Lowered so that "timeprograms" matches in any letter case.
                    string command = parameters[0].ToLower();
                    string timeProgramId = parameters[1];
                    switch (command)
                    {
                        case "timeprograms":
                            return GetStepItemsByTimeProgram(timeProgramId, queries);
                        default:
                            throw new FormatException("HTTP not valid url");
                    }
                default:
                    throw new FormatException("HTTP not valid url");
            }

        }

        /// <summary>
        /// GET http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/steps/
        /// get all steps from device engine
        /// </summary>
        /// <param name="queries">Queries string</param>
        /// <returns>Step item list</returns>
        private List<StepBO> GetStepItems(Dictionary<string, string> queries)
        {
            int? lower, offset;

            HttpQuery.GetQueryParameters(queries, out lower, out offset);

            List<StepBO> boItems = m_TimeProgramEngine.GetAllSteps();

            // "lower" is how many steps to skip and "offset" is how many to return after that. For
            // example, lower=10 and offset=5 on 30 steps returns steps 10 to 14 (counting from
            // zero). A skip past the end gives an empty list.
            if (lower.HasValue && offset.HasValue)
            {
                return boItems.Skip(lower.Value).Take(offset.Value).ToList();
            }
            if (offset.HasValue)
            {
                return boItems.Take(offset.Value).ToList();
            }
            if (lower.HasValue)
            {
                return boItems.Skip(lower.Value).ToList();
            }
            else
            {
                // With no paging query, the engine's list is returned as it came back, without a
                // copy.
                return boItems;
            }
        }
        /// <summary>
        /// GET http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/steps/<step id>
        /// Steps parameter separed by ; to ask for specific steps
        /// </summary>
        /// <param name="id">Ids list, separated with ';'</param>
        /// <returns>Step item list</returns>
        private List<StepBO> GetStepItems(string id)
        {
            // Duplicate ids are dropped before the engine query, so "4;4;7" asks only for steps 4
            // and 7.
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            return m_TimeProgramEngine.GetStepsByIds(ids);
        }

        /// <summary>
        /// GET http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/timeprograms/<timeprogram
        /// id>/steps
        /// Get all steps of a time program id
        /// </summary>
        /// <param name="idTimeProgram">Id time program</param>
        /// <param name="queries">Queries string</param>
        /// <returns>Step item list</returns>
        private List<StepBO> GetStepItemsByTimeProgram(string idTimeProgram, Dictionary<string, string> queries)
        {
            int? lower, offset;

            HttpQuery.GetQueryParameters(queries, out lower, out offset);

            // int.Parse throws FormatException for a non-numeric id and OverflowException for one
            // outside the Int32 range.
            List<StepBO> boItems = m_TimeProgramEngine.GetStepByTimeProgramId(int.Parse(idTimeProgram));

            // Paging works the same as in GetStepItems(queries). For example, lower=2 and offset=3
            // returns the third to fifth steps of this time program.
            if (lower.HasValue && offset.HasValue)
            {
                return boItems.Skip(lower.Value).Take(offset.Value).ToList();
            }
            if (offset.HasValue)
            {
                return boItems.Take(offset.Value).ToList();
            }
            if (lower.HasValue)
            {
                return boItems.Skip(lower.Value).ToList();
            }
            else
            {
                return boItems;
            }
        }

        /// <summary>
        /// Process POST request
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="queries">Queries string</param>
        /// <param name="body">String message</param>
        /// <param name="serializationType">Serialization type to use</param>
        /// <returns>String message</returns>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string response = string.Empty;

            // An empty body skips routing entirely and returns an empty string. A POST to
            // /steps/<id>?play therefore needs some body before the step is played.
            if (!string.IsNullOrEmpty(body))
            {
                ISerializer serializerDeserializer = SerializerAccessor.GetSerializer<StepHttpBO>(serializationType);
                // The body is always read as a list of steps, so one step or several can be posted
                // the same way.
                List<StepHttpBO> deserializedObject = serializerDeserializer.Deserialize<StepHttpBO>(body);

                List<StepBO> boAddedItems = this.AddSteps(deserializedObject, parameters, queries);

                // The reply reports the steps as the engine returned them after the add, not the
                // steps that were posted.
                deserializedObject = ConvertBOtoHttp(boAddedItems);

                serializerDeserializer = SerializerAccessor.GetSerializer<StepHttpBO>(serializationType);
                response = serializerDeserializer.Serialize<StepHttpBO>(deserializedObject);

                // The lists are cleared only after serialization, because the response is already
                // a separate string by then.
                if (deserializedObject != null)
                {
                    deserializedObject.Clear();
                    deserializedObject = null;
                }
                if (boAddedItems != null)
                {
                    boAddedItems.Clear();
                    boAddedItems = null;
                }
            }

            return response;
        }

        /// <summary>
        /// Route selector for add steps
        /// </summary>
        /// <param name="items">Http step item list</param>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="queries">Queries string</param>
        /// <returns>Step item list</returns>
        private List<StepBO> AddSteps(List<StepHttpBO> items, List<string> parameters, Dictionary<string, string> queries)
        {
            // A single segment is not an add: it plays a step and leaves the result null, so the
            // POST reply is serialized from a null list. Two segments add the body's steps to a
            // time program.
            int parametersCounter = parameters.Count;

            switch (parametersCounter)
            {
                case 1:
                    this.ExecuteStep(parameters[0], queries);
                    break;
                case 2:
                    string command = parameters[0].ToLower();
                    string idInString = parameters[1];
                    switch (command)
                    {
                        case "timeprograms":
                            return this.AddStepItems(idInString, items);
                        default:
                            throw new FormatException("HTTP not valid url");
                    }
                default:
                    throw new FormatException("HTTP not valid url");
            }
            // Reached only after the play route, because the add route returns inside the switch
            // and every other count throws.
            return null;
        }

        /// <summary>
        /// POST http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/timeprograms/<timeprogram
        /// id>/steps
        /// Add steps to a given time program id
        /// </summary>
        /// <param name="id">Id time program</param>
        /// <param name="items">Step item list</param>
        /// <returns>Step item list</returns>
        private List<StepBO> AddStepItems(string id, List<StepHttpBO> items)
        {
            List<StepBO> boItems = this.ConvertHttptoBO(items);
            return m_TimeProgramEngine.AddStepsByTimeProgramId(boItems, int.Parse(id));
        }

        /// <summary>
        /// Process PUT request
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="queries">Queries string</param>
        /// <param name="body">String message</param>
        /// <param name="serializationType">Serialization type to use</param>
        /// <returns>String message</returns>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string response = string.Empty;

            // An empty body returns at once, even when the request would only play a step.
            if (!string.IsNullOrEmpty(body))
            {
                ISerializer serializerDeserializer = SerializerAccessor.GetSerializer<StepHttpBO>(serializationType);
                // The body is read as a list of steps. For the update route, only the ones named
                // in the URL are used later.
                List<StepHttpBO> deserializedObject = serializerDeserializer.Deserialize<StepHttpBO>(body);

                // PUT always answers with an empty string, whatever the route does.
                this.PutSteps(parameters, deserializedObject, queries);

                if (deserializedObject != null)
                {
                    deserializedObject.Clear();
                    deserializedObject = null;
                }
            }

            return response;
        }

        /// <summary>
        /// Route selector for put steps
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="items">Http step item list</param>
        /// <param name="queries">Queries string</param>
        private void PutSteps(List<string> parameters, List<StepHttpBO> items, Dictionary<string, string> queries)
        {
            // PUT accepts only /steps/<ids>. Any other segment count raises FormatException.
            int parametersCounter = parameters.Count;

            switch (parametersCounter)
            {
                case 1:
                    this.PutStepItems(parameters[0], items, queries);
                    break;
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// PUT http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/steps/<step id or ids list>
        /// If the ?play query tag is set the first step of the ids list is played
        /// Only the step are updated. ONE STEP OR LIST OR STEPS are given in the body
        /// </summary>
        /// <param name="id">Id list, separated with ';'</param>
        /// <param name="items">Step item list</param>
        /// <param name="queries">Queries string</param>
        private void PutStepItems(string id, List<StepHttpBO> items, Dictionary<string, string> queries)
        {
            string play;

            HttpQuery.GetQueryParameters(queries, out play);

            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            // With the play query set, only the first id left after removing duplicates is played.
            // The body is then ignored and nothing is updated.
            if (!string.IsNullOrEmpty(play) && ids.Count != 0)
            {
                this.PlayStep(ids[0]);
                return;
            }

            // Only body steps whose Id appears in the URL are updated. For example, URL "3;5" with
            // body ids 3 and 4 updates step 3 alone.
            items.RemoveAll(t => !ids.Contains(t.Id));
            List<StepBO> boItems = ConvertHttptoBO(items);

            m_TimeProgramEngine.UpdateSteps(boItems);
        }

        /// <summary>
        /// Process DELETE request
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        /// <param name="queries">Queries string</param>
        /// <param name="body">String message</param>
        /// <param name="serializationType">Serialization type to use</param>
        /// <returns>String message</returns>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string response = string.Empty;

            // The body and serialization type are not used, and the reply is always empty.
            this.DeleteSteps(parameters);

            return response;
        }

        /// <summary>
        /// Route selector for delete steps
        /// </summary>
        /// <param name="parameters">Parameter list attached to request url</param>
        private void DeleteSteps(List<string> parameters)
        {
            int parametersCounter = parameters.Count;

            switch (parametersCounter)
            {
                // With no id segment, every step on the engine is removed.
                case 0:
                    this.DeleteStepItems();
                    break;
                case 1:
                    this.DeleteStepItems(parameters[0]);
                    break;
                case 2:
                    string command = parameters[0].ToLower();
                    string idInString = parameters[1];
                    switch (command)
                    {
                        case "timeprograms":
                            this.DeleteStepItemsByTimeProgram(idInString);
                            break;
                        default:
                            throw new FormatException("HTTP not valid url");
                    }
                    break;
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Delete all steps if no id parameter is included in request url
        /// DELETE http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/steps/
        /// Remove all steps
        /// </summary>
        private void DeleteStepItems()
        {
            m_TimeProgramEngine.RemoveAllSteps();
        }

        /// <summary>
        /// DELETE http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/steps/<ids separated by ;>
        /// The given steps are removed
        /// </summary>
        /// <param name="id">Id list, separated with ';'</param>
        private void DeleteStepItems(string id)
        {
            // Duplicate ids are removed first, so each step is passed to the engine once.
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            m_TimeProgramEngine.RemoveStepsByIds(ids);
        }

        /// <summary>
        /// DELETE http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in the engine
        /// configuration file of the Device section +100>/timeprograms/<time program id>/steps
        /// Delete all steps of a given time program id
        /// </summary>
        /// <param name="idTimeProgram">Id time program</param>
        private void DeleteStepItemsByTimeProgram(string idTimeProgram)
        {
            // The single time program id is wrapped in a list because the engine call takes a set
            // of ids. A non-numeric id makes int.Parse throw before anything is removed.
            m_TimeProgramEngine.RemoveStepsByTimeProgramIds(new List<int>() { int.Parse(idTimeProgram) });
        }
        #endregion

        #region Functions
        /// <summary>
        /// POST http://<ip running the engine service as defined in the engine configuration file of the
        /// XMLWeBserver section>:<port running the engine service as defined in
        /// the engine configuration file of the Device section +100>/steps/<step id>?play
        /// </summary>
        /// <param name="id">Id list, separated with ';'</param>
        /// <param name="queries">Queries string</param>
        private void ExecuteStep(string id, Dictionary<string, string> queries)
        {
            string play;

            HttpQuery.GetQueryParameters(queries, out play);

            // Both the id segment and a non-empty play query are required; without them the POST
            // is treated as an invalid URL.
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(play))
            {
                throw new FormatException("HTTP not valid url");
            }

            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            // An id string that yields no ids is rejected instead of reaching ids[0].
            if (ids == null || ids.Count == 0)
            {
                throw new FormatException("HTTP not valid url");
            }

            // Even when several ids are given, only the first is played.
            this.PlayStep(ids[0]);
        }

        /// <summary>
        /// Function to play a step
        /// </summary>
        /// <param name="id">Step id</param>
        private void PlayStep(int id)
        {
            m_TimeProgramEngine.PlayStep(id);
        }
        #endregion

        #region Converters

        /// <summary>
        /// Convert step bo item list to http item list
        /// </summary>
        /// <param name="items">Step bo item list</param>
        /// <returns>Step http item list</returns>
        private List<StepHttpBO> ConvertBOtoHttp(List<StepBO> items)
        {
            // A null list stays null instead of becoming empty, so callers and serializers can
            // still tell a missing list from an empty one.
            if (items == null)
            {
                return null;
            }

            return items.ConvertAll(ConvertBOtoHttp);
        }

        /// <summary>
        /// Convert step bo item to http item 
        /// </summary>
        /// <param name="item">Step bo item</param>
        /// <returns>Step http item</returns>
        private StepHttpBO ConvertBOtoHttp(StepBO item)
        {
            // Every field is copied one to one. A field added to StepBO or StepHttpBO must also be
            // added here and in the reverse converter, or it is silently lost.
            var convertedItem = new StepHttpBO()
            {
                Id = item.Id,
                Hour = item.Hour,
                Mode = item.Mode,
                State = item.State,
                StepActions = ConvertBOtoHttp(item.StepActions)
            };

            return convertedItem;
        }

        /// <summary>
        /// Convert step http item list to bo item list
        /// </summary>
        /// <param name="items">Step http item list</param>
        /// <returns>Step bo item list</returns>
        private List<StepBO> ConvertHttptoBO(List<StepHttpBO> items)
        {
            if (items == null)
            {
                return null;
            }

            return items.ConvertAll(ConvertHttptoBO);
        }

        /// <summary>
        /// Convert a step http item to bo item 
        /// </summary>
        /// <param name="item">Step http item</param>
        /// <returns>Step bo item</returns>
        private StepBO ConvertHttptoBO(StepHttpBO item)
        {
            // This mirrors ConvertBOtoHttp(StepBO). A null StepActions list stays null.
            var convertedItem = new StepBO()
            {
                Id = item.Id,
                Hour = item.Hour,
                Mode = item.Mode,
                State = item.State,
                StepActions = ConvertHttptoBO(item.StepActions)
            };

            return convertedItem;
        }

        /// <summary>
        /// Convert step action bo item list to http item list
        /// </summary>
        /// <param name="items">Step action bo item list</param>
        /// <returns>Step action http item list</returns>
        private List<StepActionHttpBO> ConvertBOtoHttp(List<StepActionBO> items)
        {
            // A step with no action list keeps a null list here rather than an empty one.
            if (items == null)
            {
                return null;
            }

            return items.ConvertAll(ConvertBOtoHttp);
        }

        /// <summary>
        /// Convert step action bo item to http item 
        /// </summary>
        /// <param name="item">Step action bo item</param>
        /// <returns>Step action http item</returns>
        private StepActionHttpBO ConvertBOtoHttp(StepActionBO item)
        {
            // This must stay in step with ConvertHttptoBO(StepActionHttpBO) so that actions
            // survive a round trip unchanged.
            var convertedItem = new StepActionHttpBO()
            {
                Id = item.Id,
                State = item.State,
                Method = item.Method,
                Param = item.Param,
                Target = item.Target,
                Type = item.Type
            };

            return convertedItem;
        }

        /// <summary>
        /// Convert step action http item list to bo item list
        /// </summary>
        /// <param name="items">Step action http item list</param>
        /// <returns>Step action bo item list</returns>
        private List<StepActionBO> ConvertHttptoBO(List<StepActionHttpBO> items)
        {
            // Null is passed through so that a body step without actions gives a StepBO with null
            // StepActions.
            if (items == null)
            {
                return null;
            }

            return items.ConvertAll(ConvertHttptoBO);
        }

        /// <summary>
        /// Convert a step action http item to bo item 
        /// </summary>
        /// <param name="item">Step action http item</param>
        /// <returns>Step action bo item</returns>
        private StepActionBO ConvertHttptoBO(StepActionHttpBO item)
        {
            // These fields mirror ConvertBOtoHttp(StepActionBO). Keep both lists of fields the
            // same.
            var convertedItem = new StepActionBO()
            {
                Id = item.Id,
                State = item.State,
                Method = item.Method,
                Param = item.Param,
                Target = item.Target,
                Type = item.Type
            };

            return convertedItem;
        }
        #endregion
    }
}
