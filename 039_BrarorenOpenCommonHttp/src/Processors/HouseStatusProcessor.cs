/*
 * Serves house statuses over HTTP by pairing the schedules that the time program engine holds for
 * each status with the status details from the sequence engine. A GET routes on the number of path
 * parameters to either a paged listing or a lookup by ids. It adds statuses that have no schedule,
 * converts each entry to its HTTP shape and serializes the list in the requested mode. A PUT
 * deserializes the body, keeps only entries whose ids appear in the path, converts them back and
 * passes them to the time program engine. Both engines are held in fields and must be assigned
 * before any request is processed.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using System.Collections.Generic;
using System;
using Braroren.Open.Common.Enumerations;
using System.Linq;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using ISerializer = Braroren.Open.Common.Http.Serializers.ISerializer;

namespace Braroren.Open.Common.Http.Processors
{
	public class HouseStatusProcessor : IProcessor
	{
		#region Fields
		/// <summary>
		/// Source of the schedules per house status, read on GET and written on PUT; the methods
		/// below dereference it without a null check.
		/// </summary>
		private ITimeProgramEngine m_TimeProgramEngine;
		/// <summary>
		/// Supplies the known house statuses with name, description, icon and publication scope,
		/// used both to fill gaps and to describe every outgoing entry.
		/// </summary>
		private ISequenceEngine m_SequenceEngine;
		#endregion


		#region Interface ITimeProgramEngine and ISequenceEngine
		public ITimeProgramEngine TimeProgramEngine
		{
			get { return m_TimeProgramEngine; }
			set
			{
				if (m_TimeProgramEngine == value)
					return;
				m_TimeProgramEngine = value;
			}
		}
		public ISequenceEngine SequenceEngine
		{
			get { return m_SequenceEngine; }
			set
			{
				if (m_SequenceEngine == value)
					return;
				m_SequenceEngine = value;
			}
		}
		#endregion

		#region IProcessor Implementation Methods
		public HttpVerb HttpVerbs { get; set; }
		public string ProcessorPath { get; set; }
		/// <summary>
		/// A path with more than one parameter makes GetHouseStatuses throw FormatException before
		/// anything is serialized.
		/// </summary>
		public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
		{
			string result = string.Empty;
			List<HouseStatusProgramsWithDataBO> items = GetHouseStatuses(parameters, queries);

			//convert aux bo to http bo
			List<HouseStatusHttpBO> itemsHttp = ConvertBOtoHttp(items);

			//serialize
			ISerializer serializer = SerializerAccessor.GetSerializer<HouseStatusHttpBO>(serializationType);
			result = serializer.Serialize(itemsHttp);

			// Both lists are emptied once the result string exists.
			if (items != null)
			{
				items.Clear();
				items = null;
			}
			if (itemsHttp != null)
			{
				itemsHttp.Clear();
				itemsHttp = null;
			}

			return result;
		}
		private List<HouseStatusProgramsWithDataBO> GetHouseStatuses(List<string> parameters, Dictionary<string, string> queries)
		{
			// Zero parameters means a listing controlled by the skip and take queries; one
			// parameter is an id list, and the queries are then ignored.
			switch (parameters.Count)
			{
				case 0:
					return GetHouseStatusItems(queries);
				case 1:
					return GetHouseStatusItems(parameters[0]);
				default:
					throw new FormatException("HTTP not valid url");
			}
		}
		private List<HouseStatusProgramsWithDataBO> GetHouseStatusItems(Dictionary<string, string> queries)
		{
			// get queries
			int? queriesSkip;
			int? queriesTake;
			// Either value stays null when its query is absent, and each null switches off that
			// half of the paging below.
			HttpQuery.GetQueryParameters(queries, out queriesSkip, out queriesTake);

			// get all house statuses
			var items = m_TimeProgramEngine.GetAllHouseStatuses(true);
			// A status counts as missing when no item carries its id; each one gets an entry with
			// no programs, so every known status appears once in the full list even if the engine
			// returned no schedule for it.
			if (items != null)
			{
				List<HouseStatus> houseStatuses = m_SequenceEngine.GetHouseStatuses();
				List<HouseStatus> missingStatuses = (from x in houseStatuses where items.Count(h => h.Id == x.Id) == 0 select x).ToList();
				// Missing statuses are appended after the engine's items, so they land at the end
				// and the paging below works on the combined list.
				items.AddRange(ConvertHouseStatustoBO(missingStatuses));
			}
			// With 10 items, skip 2 and take 3 returns the items at positions 2, 3 and 4; take
			// alone keeps the first entries and skip alone drops them.
			if (queriesSkip.HasValue && queriesTake.HasValue)
				return items.Skip(queriesSkip.Value).Take(queriesTake.Value).ToList();
			if (queriesTake.HasValue)
				return items.Take(queriesTake.Value).ToList();
			if (queriesSkip.HasValue)
				return items.Skip(queriesSkip.Value).ToList();
			return items;
		}
		private List<HouseStatusProgramsWithDataBO> GetHouseStatusItems(string id)
		{
			// Duplicate ids in the path collapse here, so each requested status is fetched and
			// filled at most once.
			List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
			//get house statuses based on ids
			var items = m_TimeProgramEngine.GetHouseStatusesByIds(ids, true);
			// A requested status with no schedule still gets an entry with no programs.
			if (items != null)
			{
				// A status is added only if it was requested and the sequence engine knows it; an
				// id the sequence engine lacks produces no entry.
				List<HouseStatus> missingStatuses = (from x in m_SequenceEngine.GetHouseStatuses() where ids.Contains(x.Id) && items.Count(h => h.Id == x.Id) == 0 select x).ToList();
				items.AddRange(ConvertHouseStatustoBO(missingStatuses));
			}
			return items;
		}
		public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
		{
			string result = string.Empty;
			if (!string.IsNullOrEmpty(body))
			{
				ISerializer serializer = SerializerAccessor.GetSerializer<HouseStatusHttpBO>(serializationType);
				List<HouseStatusHttpBO> itemsHttp = serializer.Deserialize<HouseStatusHttpBO>(body);
				List<HouseStatusProgramsWithDataBO> items = AddHouseStatuses(itemsHttp, parameters);

				//convert aux bo to http bo
				itemsHttp = ConvertBOtoHttp(items);

				//serialize
				serializer = SerializerAccessor.GetSerializer<HouseStatusHttpBO>(serializationType);
				result = serializer.Serialize(itemsHttp);

				if (itemsHttp != null) itemsHttp.Clear();
				if (items != null) items.Clear();
			}
			return result;
		}
		private List<HouseStatusProgramsWithDataBO> AddHouseStatuses(List<HouseStatusHttpBO> items, List<string> parameters)
		{
			switch (parameters.Count)
			{
				default:
					throw new FormatException("HTTP not valid url");
			}
		}
		public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
		{
			string result = string.Empty;

			// An empty or null body skips all work, and the method returns an empty string whether
			// or not an update happened.
			if (!string.IsNullOrEmpty(body))
			{
				//deserialize string
				ISerializer serializer = SerializerAccessor.GetSerializer<HouseStatusHttpBO>(serializationType);
				List<HouseStatusHttpBO> itemsHttp = serializer.Deserialize<HouseStatusHttpBO>(body);

				//update housestauses
				PutHouseStatuses(parameters, itemsHttp);

				if (itemsHttp != null)
				{
					itemsHttp.Clear();
					itemsHttp = null;
				}
			}
			//return string
			return result;
		}
		private void PutHouseStatuses(List<string> parameters, List<HouseStatusHttpBO> items)
		{
			switch (parameters.Count)
			{
				// Exactly one path parameter is accepted, so the body alone cannot choose which
				// statuses are updated.
				case 1:
					PutHouseStatusItems(parameters[0], items);
					break;
				default:
					throw new FormatException("HTTP not valid url");
			}
		}
		private void PutHouseStatusItems(string id, List<HouseStatusHttpBO> items)
		{
			//get ids
			List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

			//get only selected items
			items.RemoveAll(t => !ids.Contains(t.Id));

			//convert http to bo
			List<HouseStatusProgramsWithDataBO> timePrograms = ConvertHttptoBO(items);
			m_TimeProgramEngine.UpdateHouseStatuses(timePrograms);
		}
		public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
		{
			string result = string.Empty;
			DeleteHouseStatuses(parameters);
			return result;
		}
		private void DeleteHouseStatuses(List<string> parameters)
		{
			switch (parameters.Count)
			{
				default:
					throw new FormatException("HTTP not valid url");
			};
		}

		private List<HouseStatusHttpBO> ConvertBOtoHttp(List<HouseStatusProgramsWithDataBO> items)
		{
			if (items == null)
				return null;
			//convert bo to http
			List<HouseStatus> houseStatuses = m_SequenceEngine.GetHouseStatuses();
			// First throws if an item's id is absent from the sequence engine's statuses, so the
			// null checks in the per-item overload never see a null from here.
			return items.ConvertAll(item => ConvertBOtoHttp(item, houseStatuses.First(hs => hs.Id == item.Id)));
		}
		/// <summary>
		/// The id and programs come from the schedule item and the rest from the sequence engine's
		/// status; a null status yields empty strings and int.MinValue for the scope.
		/// </summary>
		private HouseStatusHttpBO ConvertBOtoHttp(HouseStatusProgramsWithDataBO item, HouseStatus houseStatus)
		{
			HouseStatusHttpBO result =
				new HouseStatusHttpBO
				{
					Id = item.Id,
					Name = houseStatus == null ? string.Empty : houseStatus.Name,
					Description = houseStatus == null ? string.Empty : houseStatus.Description,
					Icon = houseStatus == null ? string.Empty : houseStatus.Icon,
					PublicationScope = houseStatus == null ? int.MinValue : houseStatus.PublicationScope,
					TimePrograms = ConvertTimeProgramBOtoHttp(item.Programs)
				};
			return result;
		}

		private List<HouseStatusProgramsWithDataBO> ConvertHttptoBO(List<HouseStatusHttpBO> items)
		{
			if (items == null)
				return null;
			return items.ConvertAll(item => ConvertHttptoBO(item));
		}
		/// <summary>
		/// Only the id and the programs are carried back, so any name, description, icon or scope
		/// in the body never reaches the engine.
		/// </summary>
		private HouseStatusProgramsWithDataBO ConvertHttptoBO(HouseStatusHttpBO item)
		{
			HouseStatusProgramsWithDataBO result =
				new HouseStatusProgramsWithDataBO
				{
					Id = item.Id,
					Programs = ConvertTimeProgramHttptoBO(item.TimePrograms),
				};
			return result;
		}

		private List<HouseStatusProgramsWithDataBO> ConvertHouseStatustoBO(List<HouseStatus> items)
		{
			if (items == null)
				return null;
			return items.ConvertAll(item => ConvertHouseStatustoBO(item));
		}
		/// <summary>
		/// Programs is left unset here; if that leaves it null, ConvertTimeProgramBOtoHttp returns
		/// an empty TimePrograms list for the entry.
		/// </summary>
		private HouseStatusProgramsWithDataBO ConvertHouseStatustoBO(HouseStatus item)
		{
			HouseStatusProgramsWithDataBO result =
				new HouseStatusProgramsWithDataBO
				{
					Id = item.Id,
				};
			return result;
		}
		#endregion
		
		#region Aux
		private Dictionary<ProgramState, List<TimeProgramBO>> ConvertTimeProgramHttptoBO(List<HouseStatusTimeProgramsHttpBO> items)
		{
			Dictionary<ProgramState, List<TimeProgramBO>> result = new Dictionary<ProgramState, List<TimeProgramBO>>();
			//no time programs
			if (items == null)
				return result;
			// Each state becomes one dictionary key, so two body entries with the same State make
			// Add throw ArgumentException.
			items.ToList().ForEach(v => result.Add(v.State, TimeProgramProcessor.ConvertHttptoBO(v.TimePrograms)));
			return result;
		}

		private List<HouseStatusTimeProgramsHttpBO> ConvertTimeProgramBOtoHttp(Dictionary<ProgramState, List<TimeProgramBO>> items)
		{
			List<HouseStatusTimeProgramsHttpBO> result = new List<HouseStatusTimeProgramsHttpBO>();
			//no time programs
			if (items == null)
				return result;
			// One HTTP entry is produced per state key, in the order the dictionary enumerates
			// them.
			items.ToList().ForEach(v => result.Add(new HouseStatusTimeProgramsHttpBO { State = v.Key, TimePrograms = TimeProgramProcessor.ConvertBOtoHttp(v.Value) }));
			return result;
		}
		#endregion
	}
}
