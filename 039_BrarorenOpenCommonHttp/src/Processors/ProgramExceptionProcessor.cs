using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Framework.Serialization.GenericSerialization;
using ISerializer = Braroren.Open.Common.Http.Serializers.ISerializer;

namespace Braroren.Open.Common.Http.Processors {
	/// <summary>
	/// Program exception processor.
	/// </summary>
	public class ProgramExceptionProcessor : IProcessor {

		/// <summary>
		/// The time program engine.
		/// </summary>
		private ITimeProgramEngine m_TimeProgramEngine;

		/// <summary>
		/// Gets or sets the time program engine.
		/// </summary>
		/// <value>The time program engine.</value>
		public ITimeProgramEngine TimeProgramEngine {
			get {
				return m_TimeProgramEngine;
			}
			set {
				// Assigning the same engine again is a no-op. Nothing here checks for null, and
				// every request path dereferences this field.
				if (m_TimeProgramEngine == value) {
					return;
				} else {
					m_TimeProgramEngine = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the HTTP verbs.
		/// </summary>
		/// <value>The HTTP verbs.</value>
		public HttpVerb HttpVerbs { get; set; }

		/// <summary>
		/// Gets or sets the processor path.
		/// </summary>
		/// <value>The processor path.</value>
		public string ProcessorPath { get; set; }

		/// <summary>
		/// Gets the process.
		/// </summary>
		/// <returns>The process.</returns>
		/// <param name="parameters">Parameters.</param>
		/// <param name="queries">Queries.</param>
		/// <param name="body">Body.</param>
		/// <param name="serializationType">Serialization type.</param>
		public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType) {
			string responseBody = string.Empty;
			// With no URL segment the query string drives paging and filtering. With one segment
			// it is read as an id list and the query string is ignored. More segments throw
			// FormatException.
			List<ProgramExceptionBO> ptfItems = GetProgramExceptions(parameters, queries);
			List<ProgramExceptionHttpBO> ptfHttpItems = ConvertBOtoHttp(ptfItems);

			ISerializer serializer = SerializerAccessor.GetSerializer<ProgramExceptionHttpBO>(serializationType);
			responseBody = serializer.Serialize(ptfHttpItems);
			// The lists are cleared only after serialization has produced the response string.
			// Clearing earlier would serialize an empty list.
			if (ptfItems != null) {
				ptfItems.Clear();
				ptfItems = null;
			}

			if (ptfHttpItems != null) {
				ptfHttpItems.Clear();
				ptfHttpItems = null;
			}


			return responseBody;
		}

		/// <summary>
		/// Gets the program exceptions.
		/// </summary>
		/// <returns>The program exceptions.</returns>
		/// <param name="queries">Queries.</param>
		/// <param name="parameters">Parameters.</param>
		private List<ProgramExceptionBO> GetProgramExceptions(List<string> parameters, Dictionary<string, string> queries) {
			switch (parameters.Count) {
			case 0:
				return GetProgramExceptionItems(queries);
			case 1:
				return GetProgramExceptionItems(parameters[0]);
			default:
				throw new FormatException("HTTP not valid url");
			}
		}
		/// <summary>
		/// Gets the program exception items.
		/// </summary>
		/// <returns>The program exception items.</returns>
		/// <param name="queries">Queries.</param>
		private List<ProgramExceptionBO> GetProgramExceptionItems(Dictionary<string, string> queries) {
			int? ptfOffset, ptfLimit, ptfFilter;
			HttpQuery.GetQueryParameters(queries, out ptfOffset, out ptfLimit, out ptfFilter);

			var ptfItems = m_TimeProgramEngine.GetAllProgramExceptions();

			if (ptfOffset.HasValue && ptfLimit.HasValue) {
				if (ptfFilter.HasValue) {
					// Paging runs before the type filter, so a page can hold fewer than ptfLimit
					// items. With offset 10, limit 5 and a filter, items 10 to 14 are taken and
					// then only the matching ones among them are returned, not the next five
					// matches.
					return ptfItems.Skip(ptfOffset.Value).Take(ptfLimit.Value).ToList().FindAll(t => (int)t.Type == ptfFilter.Value);
				} else {
					return ptfItems.Skip(ptfOffset.Value).Take(ptfLimit.Value).ToList();
				}
			} else if (ptfLimit.HasValue) {
				if (ptfFilter.HasValue) {
					return ptfItems.Take(ptfLimit.Value).ToList().FindAll(t => (int)t.Type == ptfFilter.Value);
				} else {
					return ptfItems.Take(ptfLimit.Value).ToList();
				}
			} else if (ptfOffset.HasValue) {
				if (ptfFilter.HasValue) {
					return ptfItems.Skip(ptfOffset.Value).ToList().FindAll(t => (int)t.Type == ptfFilter.Value);
				} else {
					return ptfItems.Skip(ptfOffset.Value).ToList();
				}
			} else if (ptfFilter.HasValue) {
				// Filter without paging uses FindAll on the engine's list directly, which returns
				// a new list and leaves the engine's list unchanged.
				return ptfItems.FindAll(t => (int)t.Type == ptfFilter.Value);
			}

			// With no query parameters the engine's list is returned as is, so the clearing in
			// GetProcess runs on that same list object.
			return ptfItems;
		}

		/// <summary>
		/// Gets the program exception items.
		/// </summary>
		/// <returns>The program exception items.</returns>
		/// <param name="id">Identifier.</param>
		private List<ProgramExceptionBO> GetProgramExceptionItems(string id) {
			// Duplicate ids are collapsed before the engine lookup, so "4,4" asks for id 4 once.
			List<int> ptfIdList = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
			return m_TimeProgramEngine.GetProgramExceptionsByIds(ptfIdList);
		}

		/// <summary>
		/// Posts the process.
		/// </summary>
		/// <returns>The process.</returns>
		/// <param name="parameters">Parameters.</param>
		/// <param name="queries">Queries.</param>
		/// <param name="body">Body.</param>
		/// <param name="serializationType">Serialization type.</param>
		public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType) {
			string responseBody = string.Empty;
			// An empty or null body skips the add entirely and returns an empty string, not an
			// error.
			if (!string.IsNullOrEmpty(body)) {
				ISerializer serializer = SerializerAccessor.GetSerializer<ProgramExceptionHttpBO>(serializationType);
				List<ProgramExceptionHttpBO> ptfItems = serializer.Deserialize<ProgramExceptionHttpBO>(body);

				List<ProgramExceptionBO> ptfExceptions = AddProgramExceptions(ptfItems, parameters);

				// The response is built from what the engine returns, not from the posted body.
				// Any Id or field the engine assigns or alters on add is therefore what the caller
				// sees.
				ptfItems = ConvertBOtoHttp(ptfExceptions);

				serializer = SerializerAccessor.GetSerializer<ProgramExceptionHttpBO>(serializationType);
				responseBody = serializer.Serialize(ptfItems);

				if (ptfItems != null) {
					ptfItems.Clear();
					ptfItems = null;
				}

				if (ptfExceptions != null) {
					ptfExceptions.Clear();
					ptfExceptions = null;
				}
			}
			return responseBody;
		}

		/// <summary>
		/// Adds the program exceptions.
		/// </summary>
		/// <returns>The program exceptions.</returns>
		/// <param name="items">Items.</param>
		/// <param name="parameters">Parameters.</param>
		private List<ProgramExceptionBO> AddProgramExceptions(List<ProgramExceptionHttpBO> items, List<string> parameters) {
			int count = parameters.Count;
			// POST accepts no id segment; ids for new items come only from the body.
			if (count == 0) {
				return AddProgramExceptionItems(items);
			}
			throw new FormatException("HTTP not valid url");
		}

		/// <summary>
		/// Adds the program exception items.
		/// </summary>
		/// <returns>The program exception items.</returns>
		/// <param name="items">Items.</param>
		private List<ProgramExceptionBO> AddProgramExceptionItems(List<ProgramExceptionHttpBO> items) {
			List<ProgramExceptionBO> ptfItems = ConvertHttptoBO(items);

			return m_TimeProgramEngine.AddProgramExceptions(ptfItems);
		}

		/// <summary>
		/// Puts the process.
		/// </summary>
		/// <returns>The process.</returns>
		/// <param name="parameters">Parameters.</param>
		/// <param name="queries">Queries.</param>
		/// <param name="body">Body.</param>
		/// <param name="serializationType">Serialization type.</param>
		public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType) {
			string responseBody = string.Empty;
			// An empty or null body skips the update and returns an empty string. A successful
			// update also returns an empty string, since the engine result is not serialized.
			if (!string.IsNullOrEmpty(body)) {
				ISerializer serializer = SerializerAccessor.GetSerializer<ProgramExceptionHttpBO>(serializationType);
				List<ProgramExceptionHttpBO> ptfItems = serializer.Deserialize<ProgramExceptionHttpBO>(body);

				PutProgramExceptions(parameters, ptfItems);

				if (ptfItems != null) {
					ptfItems.Clear();
					ptfItems = null;
				}
			}
			return responseBody;
		}

		/// <summary>
		/// Puts the program exceptions.
		/// </summary>
		/// <param name="items">Values.</param>
		/// <param name="parameters">Parameters.</param>
		private void PutProgramExceptions(List<string> parameters, List<ProgramExceptionHttpBO> items) {
			int count = parameters.Count;
			// PUT needs exactly one segment holding the target ids. Zero or more than one segment
			// throws FormatException.
			if (count == 1) {
				PutProgramExceptionItems(parameters[0], items);
			} else {
				throw new FormatException("HTTP not valid url");
			}
		}

		/// <summary>
		/// Puts the program exception items.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="items">Values.</param>
		private void PutProgramExceptionItems(string id, List<ProgramExceptionHttpBO> items) {
			List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

			// Body items whose Id is not among the ids in the URL are dropped before the update.
			// With URL ids "1,2" and body Ids 1, 2 and 3, only 1 and 2 reach the engine. This
			// mutates the deserialized list in place.
			items.RemoveAll(item => !ids.Contains(item.Id));

			List<ProgramExceptionBO> ptfItems = ConvertHttptoBO(items);
			m_TimeProgramEngine.UpdateProgramExceptions(ptfItems);
		}

		/// <summary>
		/// Deletes the process.
		/// </summary>
		/// <returns>The process.</returns>
		/// <param name="parameters">Parameters.</param>
		/// <param name="queries">Queries.</param>
		/// <param name="body">Body.</param>
		/// <param name="serializationType">Serialization type.</param>
		public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType) {
			string responseBody = string.Empty;
			DeleteProgramExceptions(parameters);
			return responseBody;
		}

		/// <summary>
		/// Deletes the program exceptions.
		/// </summary>
		/// <param name="parameters">Parameters.</param>
		private void DeleteProgramExceptions(List<string> parameters) {
			// Zero segments means delete all, one means delete by ids, and any other count throws
			// FormatException before the engine is touched.
			switch (parameters.Count) {
			case 0:
				DeleteProgramExceptionItems();
				break;
			case 1:
				DeleteProgramExceptionItems(parameters[0]);
				break;
			default:
				throw new FormatException("HTTP not valid url");
			}
		}

		/// <summary>
		/// Deletes the program exception items.
		/// </summary>
		private void DeleteProgramExceptionItems() {
			// With no id segment in the URL, DELETE removes every program exception. No query or
			// body is consulted to narrow it.
			m_TimeProgramEngine.RemoveAllProgramExceptions();
		}

		/// <summary>
		/// Deletes the program exception items.
		/// </summary>
		/// <param name="id">Identifier.</param>
		private void DeleteProgramExceptionItems(string id) {
			List<int> ptfIdList = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
			m_TimeProgramEngine.RemoveProgramExceptionsByIds(ptfIdList);
		}

		/// <summary>
		/// Converts the BO to http.
		/// </summary>
		/// <returns>The BO to http.</returns>
		/// <param name="items">Items.</param>
		private List<ProgramExceptionHttpBO> ConvertBOtoHttp(List<ProgramExceptionBO> items) {
			// A null list passes through as null, so callers and the serializer must accept null.
			if (items == null) {
				return null;
			}
			return items.ConvertAll(ConvertBOtoHttp);
		}

		/// <summary>
		/// Converts the BO to http.
		/// </summary>
		/// <returns>The BO to http.</returns>
		/// <param name="item">Item.</param>
		private ProgramExceptionHttpBO ConvertBOtoHttp(ProgramExceptionBO item) {
			// Only Id, BeginDate, EndDate, Target and Type are copied. A field added to either
			// type must be added here and in ConvertHttptoBO, or it is silently dropped in that
			// direction.
			ProgramExceptionHttpBO ptfitem = new ProgramExceptionHttpBO() {
				Id = item.Id,
				BeginDate = item.BeginDate,
				EndDate = item.EndDate,
				Target = item.Target,
				Type = item.Type
			};
			return ptfitem;
		}

		/// <summary>
		/// Converts the http to BO.
		/// </summary>
		/// <returns>The http to BO.</returns>
		/// <param name="items">Items.</param>
		private List<ProgramExceptionBO> ConvertHttptoBO(List<ProgramExceptionHttpBO> items) {
			if (items == null) {
				return null;
			}
			return items.ConvertAll(ConvertHttptoBO);
		}

		/// <summary>
		/// Converts the http to BO.
		/// </summary>
		/// <returns>The http to BO.</returns>
		/// <param name="item">Item.</param>
		private ProgramExceptionBO ConvertHttptoBO(ProgramExceptionHttpBO item) {
			ProgramExceptionBO ptfitem = new ProgramExceptionBO() {
				Id = item.Id,
				BeginDate = item.BeginDate,
				EndDate = item.EndDate,
				Target = item.Target,
				Type = item.Type

			};
			return ptfitem;
		}
	}
}
