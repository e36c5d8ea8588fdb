using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
	/// <summary>
	/// A TimeProgramServant class that allow management of TimePrograms.
	/// </summary>
	public class TimeProgramServantProxy : IServantProxy
	{
		/// <summary>
		/// The session runs each remote call; it is set once and kept for the lifetime of this
		/// proxy.
		/// </summary>
		private readonly ClientSession m_Session;
		private TimeProgramServantPrx m_TimeProgramServantPrx;
		/// <summary>
		/// One serializer is shared by all instances to encode criteria values sent to the server.
		/// </summary>
		private static readonly GenericSerializer SERIALIZER = new GenericSerializer();

		/// <summary>
		/// TimeProgramServantProxy constructor.
		/// </summary>
		/// <param name="session"></param>
		/// <param name="timeProgramServant"></param>
		public TimeProgramServantProxy(ClientSession session, TimeProgramServantPrx timeProgramServant)
		{
			m_Session = session;
			// The typed proxy may be null when the checked cast in the other constructor fails,
			// and Clean sets it to null as well.
			m_TimeProgramServantPrx = timeProgramServant;
		}

		/// <summary>
		/// TimeProgramServantProxy constructor.
		/// </summary>
		/// <param name="session"></param>
		/// <param name="timeProgramServant"></param>
		public TimeProgramServantProxy(ClientSession session, Ice.ObjectPrx timeProgramServant)
			: this (session, TimeProgramServantPrxHelper.checkedCast(timeProgramServant))
		{
		}

		#region User actions

		#region Calendar definition

		/// <summary>
		/// GetCalendarDefinition method.
		/// </summary>
		/// <returns>The CalendarDefinition associated.</returns>
		public CalendarDefinition GetCalendarDefinition()
		{
			// The call runs through the session so that its handling of the remote invocation is
			// applied; a non-OK code becomes an exception and the null return is never reached.
			return m_Session.ExecuteAction(delegate
            	{
					GetCalendarDefinitionResult result = m_TimeProgramServantPrx.GetCalendarDefinition();
					// The error code is compared as an int because the result carries it as a
					// plain int, not as the enum.
					if (result.RequestResult.ErrorCode != (int)Enumerations.ErrorCode.NoError)
					{
						ExceptionManager.ThrowGetCalendarDefinitionException(result);
						return null;
					}
					return result.Calendar;
				});
		}

		#endregion

		#region Actions

		/// <summary>
		/// SendAction method.
		/// </summary>
		/// <param name="timeProgramAction"></param>
		/// <returns>The result associated.</returns>
		public MethodResult SendAction(TimeProgramAction timeProgramAction)
		{
			return m_Session.ExecuteAction(delegate
            	{
					SendTimeProgramAction timeProgramActionRequest = new SendTimeProgramAction { Action = timeProgramAction };
					SendActionResult result = m_TimeProgramServantPrx.SendAction(timeProgramActionRequest);
					// A non-OK ActionResult is turned into an exception, so the null return only
					// keeps the delegate compiling.
					if (result.ActionResult.ErrorCode != (int)Enumerations.ErrorCode.NoError)
					{
						ExceptionManager.ThrowMethodException(result.ActionResult);
						return null;
					}
					return result.ActionResponse.Result;
				});
		}

		/// <summary>
		/// SendActions method.
		/// </summary>
		/// <param name="timeProgramActions"></param>
		/// <returns>The result associated.</returns>
		public List<MethodResult> SendActions(List<TimeProgramAction> timeProgramActions)
		{
			return m_Session.ExecuteAction(delegate
            	{
					SendTimeProgramActions sendTimeProgramActions = new SendTimeProgramActions { Actions = timeProgramActions };
					SendActionsResult result = m_TimeProgramServantPrx.SendActions(sendTimeProgramActions);
					// A single error code covers the whole batch; the per-action results are only
					// returned when it is OK.
					if (result.ActionResult.ErrorCode != (int)Enumerations.ErrorCode.NoError)
					{
						ExceptionManager.ThrowSendActionsException(result);
						return null;
					}
					return result.ActionResponse.Results;
				});
		}

		#endregion
		#endregion

		#region System Actions

		#region Get

		/// <summary>
		/// GetTimeProgramItems method.
		/// </summary>
		/// <param name="timeProgramItems"></param>
		/// <returns>The time program items.</returns>
		public List<TimeProgramItem> GetTimeProgramItems(List<GetTimeProgramItems> timeProgramItems)
		{
			// All lookups in this class go through this call, so one request carries every query
			// in the list and the server returns the matching items in one flat list.
			return m_Session.ExecuteAction(
				delegate
					{
						GetTimeProgramItemsRequest getTimeProgramItemsRequest = new GetTimeProgramItemsRequest { Items = timeProgramItems };
						GetTimeProgramItemsResult result =  m_TimeProgramServantPrx.GetTimeProgramItems(getTimeProgramItemsRequest);
						// On a non-OK code the exception is thrown and the null return is not
						// reached; callers therefore never see a null list from here.
						if (result.RequestResult.ErrorCode != (int)Enumerations.ErrorCode.NoError)
						{
							ExceptionManager.ThrowGetTimeProgramItemsException(result);
							return null;
						}
						return result.Items;
					});
		}

		/// <summary>
		/// UpdateTimeProgramItems method.
		/// </summary>
		/// <param name="timeProgramOperations"></param>
		/// <returns>The list of processed operations.</returns>
		public List<TimeProgramOperation> UpdateTimeProgramItems(List<TimeProgramOperation> timeProgramOperations)
		{
			return m_Session.ExecuteAction(
				delegate
					{
						// Every operation in the list is sent in one request, and the server
						// returns the processed operations in one list.
						UpdateTimeProgramItemsRequest updateTimeProgramItemsRequest = new UpdateTimeProgramItemsRequest(timeProgramOperations);
						UpdateTimeProgramItemsResult result = m_TimeProgramServantPrx.UpdateTimeProgramItems(updateTimeProgramItemsRequest);
						if (result.RequestResult.ErrorCode != (int)Enumerations.ErrorCode.NoError)
						{
							ExceptionManager.ThrowUpdateTimeProgramItemsException(result);
							return null;
						}
						return result.Operations;
					});
		}

		/// <summary>
		/// UpdateTimeProgramItem method.
		/// </summary>
		/// <param name="timeProgramOperation"></param>
		/// <returns>The item associated.</returns>
		public TimeProgramOperation UpdateTimeProgramItem(TimeProgramOperation timeProgramOperation)
		{
			return m_Session.ExecuteAction(
				delegate
					{
						UpdateTimeProgramItemRequest updateTimeProgramItemRequest = new UpdateTimeProgramItemRequest(timeProgramOperation);
						UpdateTimeProgramItemResult result = m_TimeProgramServantPrx.UpdateTimeProgramItem(updateTimeProgramItemRequest);
						// A non-OK code throws, so the returned operation is only reached on
						// success.
						if (result.RequestResult.ErrorCode != (int)Enumerations.ErrorCode.NoError)
						{
							ExceptionManager.ThrowUpdateTimeProgramItemException(result);
							return null;
						}
						return result.Operation;
					});
		}

		#endregion

		#region Calendar

		/// <summary>
		/// Get the program calendar.
		/// </summary>
		/// <returns>The program calendar.</returns>
		public ProgramCalendar GetProgramCalendar()
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.ProgramCalendar,
					Criterias = new List<Criteria>()
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the program.
			return timeProgramItems.FirstOrDefault() as ProgramCalendar;
		}

		/// <summary>
		/// Set the program calendar.
		/// </summary>
		/// <param name="calendar">The program calendar.</param>
		public void SetProgramCalendar(ProgramCalendar calendar)
		{
			// Create operations.
			TimeProgramOperation operation = new TimeProgramOperation()
			{
				Operation = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Update,
				Item = calendar
			};

			// Update the item.
			UpdateTimeProgramItem(operation);
		}

		#endregion

		#region Week History

		/// <summary>
		/// Get all week histories.
		/// </summary>
		/// <returns>List of week histories.</returns>
		public List<WeekHistory> GetAllWeekHistories()
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekHistory,
					Criterias = new List<Criteria>()
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the week history.
			return timeProgramItems.Cast<WeekHistory>().ToList();
		}

		/// <summary>
		/// Get a list of week histories.
		/// </summary>
		/// <param name="weekId">The Id of the week for history.</param>
		/// <returns>List of week histories.</returns>
		public List<WeekHistory> GetWeekHistories(int weekId)
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
			{
				Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekHistory,
				Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// Criteria names are matched by the server as plain
							  				// strings, so they must match its spelling exactly.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(weekId)
							  			}
							  	}
			};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the week history.
			return timeProgramItems.Cast<WeekHistory>().ToList();
		}

		/// <summary>
		/// Get a list of week histories.
		/// </summary>
		/// <param name="beginDate">The Begin date.</param>
		/// <param name="endDate">The End date.</param>
		/// <returns>List of week histories.</returns>
		public List<WeekHistory> GetWeekHistories(DateTime beginDate, DateTime endDate)
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
			{
				Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekHistory,
				Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// Both bounds are sent as separate criteria and
							  				// serialized with the shared serializer.
							  				Name = "BeginDate",
							  				Value = SERIALIZER.Serialize(beginDate)
							  			},
									new Criteria()
							  			{
							  				Name = "EndDate",
							  				Value = SERIALIZER.Serialize(endDate)
							  			}
							  	}
			};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the week history.
			return timeProgramItems.Cast<WeekHistory>().ToList();
		}

		/// <summary>
		/// Get the week history.
		/// </summary>
		/// <param name="weekId">Id of week to retrieve.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="endDate">The end date.</param>
		/// <returns></returns>
		public List<WeekHistory> GetWeekHistories(int weekId, DateTime beginDate, DateTime endDate)
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekHistory,
					Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// Id and date range are combined in one query, so each
							  				// item returned has to satisfy all three criteria.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(weekId)
							  			},
									new Criteria()
							  			{
							  				Name = "BeginDate",
							  				Value = SERIALIZER.Serialize(beginDate)
							  			},
									new Criteria()
							  			{
							  				Name = "EndDate",
							  				Value = SERIALIZER.Serialize(endDate)
							  			}
							  	}
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the week history.
			return timeProgramItems.Cast<WeekHistory>().ToList();
		}

		#endregion

		#region Week Model

		/// <summary>
		/// Get all week model.
		/// </summary>
		/// <returns>The list of available week models.</returns>
		public List<WeekModel> GetAllWeekModels()
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekModel,
					Criterias = new List<Criteria>()
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the week models.
			return timeProgramItems.Cast<WeekModel>().ToList();
		}

		/// <summary>
		/// Get the list of week model.
		/// </summary>
		/// <param name="ids">List of ids to retrieve.</param>
		/// <returns>The list of available week models.</returns>
		public List<WeekModel> GetWeekModels(List<int> ids)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no queries.
				throw new ArgumentNullException("ids");
			}

			// prepare the request list with all ids.
			List<GetTimeProgramItems> itemsCriterias = ids.ConvertAll(id => new GetTimeProgramItems
			{
				Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekModel,
				Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// One query is built per id, so duplicate ids are sent
							  				// twice and may return the same item twice.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(id)
							  			}
							  	}
			});

			// Get the item.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(itemsCriterias);

			// Returns the week models.
			return timeProgramItems.Cast<WeekModel>().ToList();
		}

		/// <summary>
		/// Get the week model.
		/// </summary>
		/// <param name="id">The id of week model to retrieve.</param>
		/// <param name="includeData">Boolean used to set if the returned object has to include datas.</param>
		/// <returns>The week model.</returns>
		private WeekModelWithData GetWeekModel(int id, bool includeData)
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekModel,
					Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// IncludeData asks the server to fill the day data,
							  				// which the update methods below rewrite and send
							  				// back.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(id)
							  			},
									new Criteria()
							  			{
							  				Name = "IncludeData",
							  				Value = SERIALIZER.Serialize(includeData)
							  			}
							  	}
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the week models.
			return timeProgramItems.FirstOrDefault() as WeekModelWithData;
		}

		/// <summary>
		/// Get the list of week model.
		/// </summary>
		/// <param name="ids">The week ids.</param>
		/// <param name="includeData">Boolean used to set if the returned object has to include datas.</param>
		/// <returns></returns>
		private List<WeekModelWithData> GetWeekModels(List<int> ids, bool includeData)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no queries.
				throw new ArgumentNullException("ids");
			}

			// prepare the request list with all ids.
			List<GetTimeProgramItems> itemsCriterias = ids.ConvertAll(id => new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.WeekModel,
					Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// One query per id, each also asking for the data to
							  				// be included.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(id)
							  			},
									new Criteria()
							  			{
							  				Name = "IncludeData",
							  				Value = SERIALIZER.Serialize(includeData)
							  			}
							  	}
			});

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(itemsCriterias);

			// Returns the week models.
			return timeProgramItems.Cast<WeekModelWithData>().ToList();
		}

		/// <summary>
		/// Clean the week models
		/// </summary>
		/// <param name="ids">The list of week model to clear.</param>
		public void CleanWeekModels(List<int> ids)
		{
			// Check parameters.
			if (ids == null)
			{
				// The null check comes before the fetch so no request is sent with a null list.
				throw new ArgumentNullException("ids");
			}

			// Get the week models.
			List<WeekModelWithData> weeks = GetWeekModels(ids, true);
			// Nothing to clean when none of the ids matched; no request is sent.
			if (weeks.Count == 0)
			{
				return;
			}

			// Process all weeks.
			weeks.ForEach(week =>
			{
				// Both day collections are replaced by empty lists rather than cleared, because
				// the received lists can be read-only. Each week is updated by its own request, so
				// a failure part way leaves earlier weeks already cleaned.
				week.ProgramIdsByDay = new List<ProgramIdsByDay>();
				week.ProgramsByDay = new List<ProgramsByDay>();

				// Prepare update operation.
				TimeProgramOperation operation = new TimeProgramOperation
					{
						Item = week,
						Operation = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Update
					};

				// Update the week.
				UpdateTimeProgramItem(operation);
			});
		}

		/// <summary>
		/// Clean the week model
		/// </summary>
		/// <param name="ids">The week model ids to update.</param>
		/// <param name="days">The days to clear.</param>
		public void CleanWeekModels(List<int> ids, List<int> days)
		{
			// Check parameters.
			if (ids == null)
			{
				// days is not checked here; a null days list fails later when filtering.
				throw new ArgumentNullException("ids");
			}

			// Get the week models.
			List<WeekModel> weeks = GetWeekModels(ids);
			// Nothing to clean when none of the ids matched; no request is sent.
			if (weeks.Count == 0)
			{
				return;
			}

			// Process all weeks.
			weeks.ForEach(week =>
			{
				// Extract given days.
				List<ProgramIdsByDay> newProgramIdsByDays = (from programByDay in week.ProgramIdsByDay where !days.Contains(programByDay.Day) select programByDay).ToList();
				// A new list is assigned instead of clearing the existing one, because the
				// received list can be read-only and Clear would throw. The filtered list keeps
				// every day not in days, so a null days argument throws inside the query rather
				// than at the parameter check.
				week.ProgramIdsByDay = newProgramIdsByDays; // rad issue do not use week.ProgramIdsByDay.Clear(); because for readonly list exception will be raised, but setting new lsit ok

				// Prepare update operation.
				TimeProgramOperation operation = new TimeProgramOperation
					{
						Item = week,
						Operation = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Update
					};

				// Update the week.
				UpdateTimeProgramItem(operation);
			});
		}

		/// <summary>
		/// Add programs to a given week model day.
		/// </summary>
		/// <param name="weekId">Id of week to update.</param>
		/// <param name="daysWithProgram">Days with programs to update.</param>
		public void AddProgramsToWeekModel(int weekId, Dictionary<int, List<int>> daysWithProgram)
		{
			// Check parameters.
			if (daysWithProgram == null)
			{
				// The dictionary is checked first; the week is fetched only when it is valid.
				throw new ArgumentNullException("daysWithProgram");
			}

			// Get the week model.
			WeekModelWithData weekModel = GetWeekModel(weekId, true);
			// An unknown weekId gives no model, and the method returns silently without sending an
			// update.
			if (weekModel != null)
			{
				// Convert the dictionary to the list.
				weekModel.ProgramIdsByDay = (from item in daysWithProgram select new ProgramIdsByDay(item.Key, item.Value)).ToList(); // rad issue do not use weekModel.ProgramIdsByDay.Clear(); because for readonly list exception will be raised, but setting new lsit ok

				// Prepare update operation.
				TimeProgramOperation operation = new TimeProgramOperation
					{
						Item = weekModel,
						Operation = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Update
					};

				// Update the week.
				UpdateTimeProgramItem(operation);
			}
		}

		#endregion

		#region Time Program

		/// <summary>
		/// Get all time programs.
		/// </summary>
		/// <returns>List of all time programs known.</returns>
		public List<TimeProgram> GetAllTimePrograms()
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.AutomationProgram,
					Criterias = new List<Criteria>()
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> {item});

			// Return the time programs.
			return timeProgramItems.Cast<TimeProgram>().ToList();
		}

		/// <summary>
		/// Get the list of time program.
		/// </summary>
		/// <param name="ids">List of ids for demand.</param>
		/// <returns>List of time programs for program ids.</returns>
		public List<TimeProgram> GetTimePrograms(List<int> ids)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no queries.
				throw new ArgumentNullException("ids");
			}

			// prepare the request list with all ids.
			List<GetTimeProgramItems> itemsCriterias = ids.ConvertAll(id => new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.AutomationProgram,
					Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// One query per id; duplicate ids produce duplicate
							  				// queries.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(id)
							  			}
							  	}
			});

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(itemsCriterias);

			// Returns the time programs.
			return timeProgramItems.Cast<TimeProgram>().ToList();
		}

		/// <summary>
		/// Get the time program.
		/// </summary>
		/// <param name="ids">Id of program to retrieve.</param>
		/// <param name="includeData">Boolean used to set if the returned object has to include datas.</param>
		/// <returns>the time program.</returns>
		private List<TimeProgramWithData> GetTimePrograms(List<int> ids, bool includeData)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no queries.
				throw new ArgumentNullException("ids");
			}

			// prepare the request list with all ids.
			List<GetTimeProgramItems> itemsCriterias = ids.ConvertAll(id => new GetTimeProgramItems
			{
				Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.AutomationProgram,
				Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// IncludeData makes the server return programs with
							  				// their steps filled.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(id)
							  			},
									new Criteria()
							  			{
							  				Name = "IncludeData",
							  				Value = SERIALIZER.Serialize(includeData)
							  			}
							  	}
			});

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(itemsCriterias);

			// Return the time programs.
			return timeProgramItems.Cast<TimeProgramWithData>().ToList();
		}

		#endregion

		#region Step

		/// <summary>
		/// Get all steps.
		/// </summary>
		/// <returns>List of all steps.</returns>
		public List<Step> GetAllSteps()
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.Step,
					Criterias = new List<Criteria>()
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the steps.
			return timeProgramItems.Cast<Step>().ToList();
		}

		/// <summary>
		/// Get the step.
		/// </summary>
		/// <param name="ids">List of ids to retrieve.</param>
		/// <returns>Reuqested list of steps.</returns>
		public List<Step> GetSteps(List<int> ids)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no queries.
				throw new ArgumentNullException("ids");
			}

			// prepare the request list with all ids.
			List<GetTimeProgramItems> itemsCriterias = ids.ConvertAll(id => new GetTimeProgramItems
			{
				Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.Step,
				Criterias = new List<Criteria>()
							  	{
							  		new Criteria()
							  			{
							  				// One query per id; duplicate ids produce duplicate
							  				// queries.
							  				Name = "Id",
							  				Value = SERIALIZER.Serialize(id)
							  			}
							  	}
			});

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(itemsCriterias);

			// Return the steps
			return timeProgramItems.Cast<Step>().ToList();
		}

		/// <summary>
		/// Get the list of steps by associated time programs.
		/// </summary>
		/// <param name="programIds">The time programs ids.</param>
		/// <returns>The steps of the given time programs.</returns>
		public List<Step> GetStepsByTimeProgramIds(List<int> programIds)
		{
			// Check parameters.
			if (programIds == null)
			{
				// The null check runs before any request is sent.
				throw new ArgumentNullException("programIds");
			}

			// Extract the given timeProgram.
			List<TimeProgramWithData> timePrograms = GetTimePrograms(programIds, true);
			// No matching programs gives an empty list, never null.
			if (timePrograms == null || timePrograms.Count == 0)
			{
				return new List<Step>();
			}

			// Return the steps.
			return (from timeProgram in timePrograms from step in timeProgram.Steps select step).ToList();
		}

		#endregion

		#region Programs

		#region Exceptions

		/// <summary>
		/// Get all program exceptions.
		/// </summary>
		/// <returns>List of all available program exceptions.</returns>
		public List<ProgramException> GetAllProgramExceptions()
		{
			// Set the request.
			GetTimeProgramItems item = new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.ProgramException,
					Criterias = new List<Criteria>()
				};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { item });

			// Return the program exceptions.
			return timeProgramItems.Cast<ProgramException>().ToList();
		}

		/// <summary>
		/// Get the list of association programs.
		/// </summary>
		/// <param name="ids">List of ids to retrieve.</param>
		/// <returns>List of program exceptions.</returns>
		public List<ProgramException> GetProgramExceptions(List<int> ids)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no queries.
				throw new ArgumentNullException("ids");
			}

			// prepare the request list with all ids.
			List<GetTimeProgramItems> itemsCriterias = ids.ConvertAll(id => new GetTimeProgramItems
				{
					Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.ProgramException,
					Criterias = new List<Criteria>
				  	{
				  		new Criteria
				  			{
				  				// One query per id; duplicate ids produce duplicate queries.
				  				Name = "Id",
				  				Value = SERIALIZER.Serialize(id)
				  			}
				  	}
				});

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(itemsCriterias);

			// Return the program exceptions.
			return timeProgramItems.Cast<ProgramException>().ToList();
		}

		/// <summary>
		/// Get the list of association programs.
		/// </summary>
		/// <param name="type">Kind of target</param>
		/// <param name="target">Id of target.</param>
		/// <returns>List of program exceptions.</returns>
		public List<ProgramException> GetProgramExceptions(Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType type, string target)
		{
			// Check parameters.
			if (string.IsNullOrEmpty(target))
			{
				// An empty string is rejected too, with the same exception type as null.
				throw new ArgumentNullException("target");
			}

			// Prepare the request.
			GetTimeProgramItems itemsCriterias = new GetTimeProgramItems
			{
				Type = (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.TimeProgramType.ProgramException,
				Criterias = new List<Criteria>
				  	{
				  		new Criteria
				  			{
				  				// The type is sent serialized as the enum, while the item type of
				  				// the query stays Exception.
				  				Name = "Type",
				  				Value = SERIALIZER.Serialize(type)
				  			},
						new Criteria
				  			{
				  				Name = "Target",
				  				Value = SERIALIZER.Serialize(target)
				  			}
				  	}
			};

			// Get the items.
			List<TimeProgramItem> timeProgramItems = GetTimeProgramItems(new List<GetTimeProgramItems> { itemsCriterias });

			// Return the program exceptions.
			return timeProgramItems.Cast<ProgramException>().ToList();
		}

		/// <summary>
		/// Add the program exceptions.
		/// </summary>
		/// <param name="exceptions">The program exceptions to add.</param>
		/// <returns>The updated program exceptions.</returns>
		public List<ProgramException> AddProgramExceptions(List<ProgramException> exceptions)
		{
			// Check parameters.
			if (exceptions == null)
			{
				// The null check runs before any operation is built.
				throw new ArgumentNullException("exceptions");
			}

			// Operation code 0 is used here where other methods use OperationType; the returned
			// list is mapped back one to one, and an item that is not a ProgramException comes
			// back as null in its slot.
			List<TimeProgramOperation> itemsCriterias = exceptions.ConvertAll(exception => new TimeProgramOperation(0, exception));

			// Get the items.
			List<TimeProgramOperation> timeProgramOperations = UpdateTimeProgramItems(itemsCriterias);

			// Return the program exceptions.
			return timeProgramOperations.ConvertAll(operation => operation.Item as ProgramException);
		}

		/// <summary>
		/// Remove the program exceptions.
		/// </summary>
		/// <param name="ids">The ids of program exceptions to remove.</param>
		public void RemoveProgramExceptions(List<int> ids)
		{
			// Check parameters.
			if (ids == null)
			{
				// An empty list is allowed and sends a request with no operations.
				throw new ArgumentNullException("ids");
			}

			// Create the operations.
			List<TimeProgramOperation> itemsCriterias = ids.ConvertAll(id => new TimeProgramOperation(1, new ProgramException { Id = id }));

			// Remove the items.
			UpdateTimeProgramItems(itemsCriterias);
		}

		/// <summary>
		/// Add and remove program exceptions.
		/// </summary>
		/// <param name="exceptions">The program exceptions to add.</param>
		/// <param name="ids">The ids of program exceptions to remove.</param>
		public void AddAndRemoveExceptions(List<ProgramException> exceptions, List<int> ids)
		{
			// Check parameters.
			if (exceptions == null)
			{
				// Both lists are checked before any operation is built, so a null either way sends
				// nothing.
				throw new ArgumentNullException("exceptions");
			}
			// An empty ids list is allowed and adds only.
			if (ids == null)
			{
				throw new ArgumentNullException("ids");
			}

			// Create the operations.
			List<TimeProgramOperation> exceptionAddOperations = exceptions.ConvertAll(exception => new TimeProgramOperation(0, exception));
			// Remove operations carry only the id, as in RemoveProgramExceptions.
			List<TimeProgramOperation> removeOperations = ids.ConvertAll(id => new TimeProgramOperation(1, new ProgramException { Id = id }));

			// Prepare operations list
			List<TimeProgramOperation> operations = new List<TimeProgramOperation>();
			operations.AddRange(exceptionAddOperations);
			// Removes follow adds in the list sent to the server.
			operations.AddRange(removeOperations);

			// Add and remove the items.
			UpdateTimeProgramItems(operations);
		}

		#endregion

		#endregion
		#endregion

		#region Events

		#region events management

		/// <summary>
		/// Route the serverEvent.
		/// </summary>
		/// <param name="serverEvent"></param>
		private void RouteServerEvent(TimeProgramItemChangedServerEvent serverEvent)
		{
			// Check parameters.
			if (serverEvent == null || serverEvent.TimeProgramOperations == null || serverEvent.TimeProgramOperations.Count == 0)
			{
				// A null event, a null list or an empty list is ignored without raising anything.
				return;
			}

			// Route the operations.
			RouteServerEventOperations(serverEvent.TimeProgramOperations);
		}

		/// <summary>
		/// Method for routing server event operations.
		/// </summary>
		/// <param name="operations">The operations.</param>
		private void RouteServerEventOperations(List<TimeProgramOperation> operations)
		{
			// Played steps.
			var playedSteps = operations
				.Where(operation => operation.Operation == (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Play)
				.Select(operation => operation.Item as Step)
				.Where(step => step != null)
				.ToList();
			// Played steps are fired first, then removals, additions and updates; handlers that
			// track state rely on this order within one server event. Items whose type is not Step
			// are dropped from the played list.
			RouteServerEventPlayedStepOperations(playedSteps);

			// Delete operations.
			var removedItems = operations
				.Where(operation => operation.Operation == (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Remove)
				.Select(operation => operation.Item)
				.ToList();
			RouteServerEventRemoveOperations(removedItems);

			// Add operations.
			var addedItems = operations
				.Where(operation => operation.Operation == (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Add)
				.Select(operation => operation.Item)
				.ToList();
			RouteServerEventAddOperations(addedItems);

			// Update operation.
			var updatedItems = operations
				.Where(operation => operation.Operation == (int)Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.Operation.Update)
				.Select(operation => operation.Item)
				.ToList();
			RouteServerEventUpdateOperations(updatedItems);
		}

		/// <summary>
		/// Method for routing played steps event.
		/// </summary>
		/// <param name="playedSteps">The step array containing the played steps.</param>
		private void RouteServerEventPlayedStepOperations(List<Step> playedSteps)
		{
			// Empty lists are not raised, so subscribers only see events that carry at least one
			// item.
			if (playedSteps != null && playedSteps.Count > 0)
			{
				FireStepsPlayedEvent(playedSteps);
			}
		}

		/// <summary>
		/// Method for routing update server event operations.
		/// </summary>
		/// <param name="updatedItems"></param>
		private void RouteServerEventUpdateOperations(List<TimeProgramItem> updatedItems)
		{
			// Time programs.
			var timePrograms = updatedItems.OfType<TimeProgram>().ToList();
			// OfType filters by runtime type, so an item that derives from more than one listed
			// type is reported in each matching event.
			if (timePrograms.Count > 0)
			{
				FireTimeProgramsUpdatedEvent(timePrograms);
			}

			// Steps
			var steps = updatedItems.OfType<Step>().ToList();
			if (steps.Count > 0)
			{
				FireStepsUpdatedEvent(steps);
			}

			// Program exceptions.
			var programExceptions = updatedItems.OfType<ProgramException>().ToList();
			if (programExceptions.Count > 0)
			{
				FireProgramExceptionsUpdatedEvent(programExceptions);
			}

			// WeekModel
			var weekModels = updatedItems.OfType<WeekModel>().ToList();
			if (weekModels.Count > 0)
			{
				FireWeekModelsUpdatedEvent(weekModels);
			}

			// ProgramCalendar
			var programCalendars = updatedItems.OfType<ProgramCalendar>().ToList();
			// Program calendars only have an updated event; adding or removing a calendar raises
			// nothing.
			if (programCalendars.Count > 0)
			{
				FireProgramCalendarsUpdatedEvent(programCalendars);
			}

            // HouseStatusProgram
            var houseStatusPrograms = updatedItems.OfType<HouseStatusProgramsWithData>().ToList();
            // Only HouseStatusProgramsWithData instances are routed; other house status item types
            // fall through without an event.
            if (houseStatusPrograms.Count > 0)
            {
                FireHouseStatusProgramsUpdatedEvent(houseStatusPrograms);
            }
        }

		/// <summary>
		/// Method for routing add server event operations.
		/// </summary>
		/// <param name="addedItems"></param>
		private void RouteServerEventAddOperations(List<TimeProgramItem> addedItems)
		{
			// Time Programs.
			var timePrograms = addedItems.OfType<TimeProgram>().ToList();
			if (timePrograms.Count > 0)
			{
				FireTimeProgramsAddedEvent(timePrograms);
			}

			// Steps.
			var steps = addedItems.OfType<Step>().ToList();
			if (steps.Count > 0)
			{
				FireStepsAddedEvent(steps);
			}

			// Program exceptions.
			var programExceptions = addedItems.OfType<ProgramException>().ToList();
			if (programExceptions.Count > 0)
			{
				FireProgramExceptionsAddedEvent(programExceptions);
			}

			// week models.
			var weekModels = addedItems.OfType<WeekModel>().ToList();
			if (weekModels.Count > 0)
			{
				FireWeekModelsAddedEvent(weekModels);
			}

			// week histories.
			var weekHistories = addedItems.OfType<WeekHistory>().ToList();
			// Week histories have added and removed events but no updated event, so an update of a
			// week history raises nothing.
			if (weekHistories.Count > 0)
			{
				FireWeekHistoriesAddedEvent(weekHistories);
			}

            // HouseStatus programs.
            var houseStatusPrograms = addedItems.OfType<HouseStatusProgramsWithData>().ToList();
            if (houseStatusPrograms.Count > 0)
            {
                FireHouseStatusProgramsAddedEvent(houseStatusPrograms);
            }
        }

		/// <summary>
		/// Method for routing remove server event operations.
		/// </summary>
		/// <param name="removedItems"></param>
		private void RouteServerEventRemoveOperations(List<TimeProgramItem> removedItems)
		{
			// Time Programs.
			var timePrograms = removedItems.OfType<TimeProgram>().ToList();
			if (timePrograms.Count > 0)
			{
				FireTimeProgramsRemovedEvent(timePrograms);
			}

			// steps.
			var steps = removedItems.OfType<Step>().ToList();
			if (steps.Count > 0)
			{
				FireStepsRemovedEvent(steps);
			}

			// program exceptions.
			var programExceptions = removedItems.OfType<ProgramException>().ToList();
			if (programExceptions.Count > 0)
			{
				FireProgramExceptionsRemovedEvent(programExceptions);
			}

			// week model.
			var weekModels = removedItems.OfType<WeekModel>().ToList();
			if (weekModels.Count > 0)
			{
				FireWeekModelsRemovedEvent(weekModels);
			}

			// week histories.
			var weekHistories = removedItems.OfType<WeekHistory>().ToList();
			if (weekHistories.Count > 0)
			{
				FireWeekHistoriesRemovedEvent(weekHistories);
			}

            // houstatus programs.
            var houseStatusPrograms = removedItems.OfType<HouseStatusProgramsWithData>().ToList();
            if (houseStatusPrograms.Count > 0)
            {
                FireHouseStatusProgramsRemovedEvent(houseStatusPrograms);
            }
        }

		#endregion

		#region interface management

		#region Event StepsPlayed

		/// <summary>
		/// StepsPlayed event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<Step>> StepsPlayed;

		/// <summary>
		/// Fires the StepsPlayed event.
		/// </summary>
		/// <param name="steps">The step array containing the played steps.</param>
		private void FireStepsPlayedEvent(List<Step> steps)
		{
		    // Copying the delegate before the null test keeps a concurrent unsubscribe from
		    // turning it null between the test and the call.
		    System.EventHandler<TimeProgramItemsEventArgs<Step>> handler = StepsPlayed;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<Step>(steps));
			}
		}
		#endregion

		#region Event WeekHistoriesAdded

		/// <summary>
		/// WeekHistoriesAdded event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<WeekHistory>> WeekHistoriesAdded;

		/// <summary>
		/// Fires the WeekHistoriesAdded event.
		/// </summary>
		/// <param name="weekHistories">The week history array containing the added week histories.</param>
		private void FireWeekHistoriesAddedEvent(List<WeekHistory> weekHistories)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<WeekHistory>> handler = WeekHistoriesAdded;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<WeekHistory>(weekHistories));
			}
		}
		#endregion

		#region Event WeekHistoriesRemoved

		/// <summary>
		/// WeekHistoriesRemoved event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<WeekHistory>> WeekHistoriesRemoved;

		/// <summary>
		/// Fires the WeekHistoriesRemoved event.
		/// </summary>
		/// <param name="weekHistories">The week history array containing the removed week histories.</param>
		private void FireWeekHistoriesRemovedEvent(List<WeekHistory> weekHistories)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<WeekHistory>> handler = WeekHistoriesRemoved;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<WeekHistory>(weekHistories));
			}
		}
		#endregion

		#region Event WeekModelsAdded

		/// <summary>
		/// WeekModelsAdded event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<WeekModel>> WeekModelsAdded;

        /// <summary>
		/// Fires the WeekModelsAdded event.
		/// </summary>
		/// <param name="weekModels">The week model array containing the added week models.</param>
		private void FireWeekModelsAddedEvent(List<WeekModel> weekModels)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<WeekModel>> handler = WeekModelsAdded;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<WeekModel>(weekModels));
			}
		}
		#endregion

		#region Event WeekModelsUpdated

		/// <summary>
		/// WeekModelsUpdated event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<WeekModel>> WeekModelsUpdated;

		/// <summary>
		/// Fires the WeekModelsUpdated event.
		/// </summary>
		/// <param name="weekModels">The week model array containing the updated week models.</param>
		private void FireWeekModelsUpdatedEvent(List<WeekModel> weekModels)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<WeekModel>> handler = WeekModelsUpdated;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<WeekModel>(weekModels));
			}
		}
		#endregion

		#region Event WeekModelsRemoved

		/// <summary>
		/// WeekModelsRemoved event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<WeekModel>> WeekModelsRemoved;

		/// <summary>
		/// Fires the WeekModelsRemoved event.
		/// </summary>
		/// <param name="weekModels">The week model array containing the removed week models.</param>
		private void FireWeekModelsRemovedEvent(List<WeekModel> weekModels)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<WeekModel>> handler = WeekModelsRemoved;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<WeekModel>(weekModels));
			}
		}
		#endregion

		#region Event TimeProgramsAdded

		/// <summary>
		/// TimeProgramsAdded event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<TimeProgram>> TimeProgramsAdded;

		/// <summary>
		/// Fires the TimeProgramsAdded event.
		/// </summary>
		/// <param name="timePrograms">The time program array containing the added time programs.</param>
		private void FireTimeProgramsAddedEvent(List<TimeProgram> timePrograms)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<TimeProgram>> handler = TimeProgramsAdded;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<TimeProgram>(timePrograms));
			}
		}
		#endregion

		#region Event TimeProgramsUpdated

		/// <summary>
		/// TimeProgramsUpdated event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<TimeProgram>> TimeProgramsUpdated;

		/// <summary>
		/// Fires the TimeProgramsUpdated event.
		/// </summary>
		/// <param name="timePrograms">The time program array containing the updated time programs.</param>
		private void FireTimeProgramsUpdatedEvent(List<TimeProgram> timePrograms)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<TimeProgram>> handler = TimeProgramsUpdated;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<TimeProgram>(timePrograms));
			}
		}
		#endregion

		#region Event TimeProgramsRemoved

		/// <summary>
		/// TimeProgramsRemoved event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<TimeProgram>> TimeProgramsRemoved;

		/// <summary>
		/// Fires the TimeProgramsRemoved event.
		/// </summary>
		/// <param name="timePrograms">The time program array containing the removed time programs.</param>
		private void FireTimeProgramsRemovedEvent(List<TimeProgram> timePrograms)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<TimeProgram>> handler = TimeProgramsRemoved;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<TimeProgram>(timePrograms));
			}
		}
		#endregion

		#region Event StepsAdded

		/// <summary>
		/// StepsAdded event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<Step>> StepsAdded;

		/// <summary>
		/// Fires the StepsAdded event.
		/// </summary>
		/// <param name="steps">The step array containing the added steps.</param>
		private void FireStepsAddedEvent(List<Step> steps)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<Step>> handler = StepsAdded;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<Step>(steps));
			}
		}
		#endregion

		#region Event StepsUpdated

		/// <summary>
		/// StepsUpdated event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<Step>> StepsUpdated;

		/// <summary>
		/// Fires the StepsUpdated event.
		/// </summary>
		/// <param name="steps">The step array containing the updated steps.</param>
		private void FireStepsUpdatedEvent(List<Step> steps)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<Step>> handler = StepsUpdated;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<Step>(steps));
			}
		}
		#endregion

		#region Event StepsRemoved

		/// <summary>
		/// StepsRemoved event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<Step>> StepsRemoved;

		/// <summary>
		/// Fires the StepsRemoved event.
		/// </summary>
		/// <param name="steps">The step array containing the removed steps.</param>
		private void FireStepsRemovedEvent(List<Step> steps)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<Step>> handler = StepsRemoved;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<Step>(steps));
			}
		}
		#endregion

		#region Event ProgramExceptionsAdded

		/// <summary>
        /// ProgramExceptionsAdded event handler
        /// </summary>
        public event System.EventHandler<TimeProgramItemsEventArgs<ProgramException>> ProgramExceptionsAdded;

        /// <summary>
        /// Fires the ProgramExceptionsAdded event.
        /// </summary>
        /// <param name="exceptions">The program exception array containing the added program exception.</param>
        private void FireProgramExceptionsAddedEvent(List<ProgramException> exceptions)
        {
            System.EventHandler<TimeProgramItemsEventArgs<ProgramException>> handler = ProgramExceptionsAdded;
            if (handler != null)
            {
                handler(this, new TimeProgramItemsEventArgs<ProgramException>(exceptions));
            }
        }
		#endregion

		#region Event ProgramExceptionsUpdated

		/// <summary>
        /// ProgramExceptionsUpdated event handler
        /// </summary>
        public event System.EventHandler<TimeProgramItemsEventArgs<ProgramException>> ProgramExceptionsUpdated;

        /// <summary>
        /// Fires the ProgramExceptionsUpdated event.
        /// </summary>
        /// <param name="exceptions">The program exception array containing the updated program exception.</param>
        private void FireProgramExceptionsUpdatedEvent(List<ProgramException> exceptions)
        {
            System.EventHandler<TimeProgramItemsEventArgs<ProgramException>> handler = ProgramExceptionsUpdated;
            if (handler != null)
            {
                handler(this, new TimeProgramItemsEventArgs<ProgramException>(exceptions));
            }
        }
		#endregion

		#region Event ProgramExceptionsRemoved

        /// <summary>
        /// ProgramExceptionsRemoved event handler
        /// </summary>
        public event System.EventHandler<TimeProgramItemsEventArgs<ProgramException>> ProgramExceptionsRemoved;

        /// <summary>
        /// Fires the ProgramExceptionsRemoved event.
        /// </summary>
        /// <param name="exceptions">The program exception array containing the removed program exception.</param>
        private void FireProgramExceptionsRemovedEvent(List<ProgramException> exceptions)
        {
            System.EventHandler<TimeProgramItemsEventArgs<ProgramException>> handler = ProgramExceptionsRemoved;
            if (handler != null)
            {
                handler(this, new TimeProgramItemsEventArgs<ProgramException>(exceptions));
            }
        }
		#endregion

		#region Event ProgramCalendarsUpdated

		/// <summary>
		/// ProgramCalendarsUpdated event handler
		/// </summary>
		public event System.EventHandler<TimeProgramItemsEventArgs<ProgramCalendar>> ProgramCalendarsUpdated;

		/// <summary>
		/// Fires the ProgramCalendarsUpdated event.
		/// </summary>
		/// <param name="programCalendars">The program calendar array containing the updated program calendars.</param>
		private void FireProgramCalendarsUpdatedEvent(List<ProgramCalendar> programCalendars)
		{
		    System.EventHandler<TimeProgramItemsEventArgs<ProgramCalendar>> handler = ProgramCalendarsUpdated;
		    if (handler != null)
			{
			    handler(this, new TimeProgramItemsEventArgs<ProgramCalendar>(programCalendars));
			}
		}
		#endregion

        #region Event HouseStatusProgramsAdded

        /// <summary>
        /// HouseStatusProgramsAdded event handler
        /// </summary>
        public event System.EventHandler<TimeProgramItemsEventArgs<HouseStatusProgramsWithData>> HouseStatusProgramsAdded;

        /// <summary>
        /// Fires the HouseStatusProgramsAdded event.
        /// </summary>
        /// <param name="houseStatusPrograms">The house status program array containing the added house status programs.</param>
        private void FireHouseStatusProgramsAddedEvent(List<HouseStatusProgramsWithData> houseStatusPrograms)
        {
            System.EventHandler<TimeProgramItemsEventArgs<HouseStatusProgramsWithData>> handler = HouseStatusProgramsAdded;
            if (handler != null)
            {
                handler(this, new TimeProgramItemsEventArgs<HouseStatusProgramsWithData>(houseStatusPrograms));
            }
        }
        #endregion

        #region Event HouseStatusProgramsUpdated

        /// <summary>
        /// HouseStatusProgramsUpdated event handler
        /// </summary>
        public event System.EventHandler<TimeProgramItemsEventArgs<HouseStatusProgramsWithData>> HouseStatusProgramsUpdated;

        /// <summary>
        /// Fires the HouseStatusProgramsUpdated event.
        /// </summary>
        /// <param name="houseStatusPrograms">The house status program array containing the updated house status programs.</param>
        private void FireHouseStatusProgramsUpdatedEvent(List<HouseStatusProgramsWithData> houseStatusPrograms)
        {
            System.EventHandler<TimeProgramItemsEventArgs<HouseStatusProgramsWithData>> handler = HouseStatusProgramsUpdated;
            if (handler != null)
            {
                handler(this, new TimeProgramItemsEventArgs<HouseStatusProgramsWithData>(houseStatusPrograms));
            }
        }
        #endregion

        #region Event HouseStatusProgramsRemoved

        /// <summary>
        /// HouseStatusProgramsRemoved event handler
        /// </summary>
        public event System.EventHandler<TimeProgramItemsEventArgs<HouseStatusProgramsWithData>> HouseStatusProgramsRemoved;

        /// <summary>
        /// Fires the HouseStatusProgramsRemoved event.
        /// </summary>
        /// <param name="houseStatusPrograms">The house status program array containing the removed house status programs.</param>
        private void FireHouseStatusProgramsRemovedEvent(List<HouseStatusProgramsWithData> houseStatusPrograms)
        {
            System.EventHandler<TimeProgramItemsEventArgs<HouseStatusProgramsWithData>> handler = HouseStatusProgramsRemoved;
            if (handler != null)
            {
                handler(this, new TimeProgramItemsEventArgs<HouseStatusProgramsWithData>(houseStatusPrograms));
            }
        }
        #endregion

		#endregion
		#endregion

		/// <summary>
		/// Gets the logical name of the servant.
		/// </summary>
		public string ServantIdentity
		{
			// This fixed name identifies the servant the proxy talks to.
			get { return "TimeProgramServant"; }
		}

		/// <summary>
		/// Process server events.
		/// </summary>
		/// <param name="serverEvents">A collection of server events.</param>
		public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
		{
			// A null collection is treated as having no events.
			if (serverEvents == null)
			{
				return;
			}

			// Events are handled one by one in the order given.
			foreach (var serverEvent in serverEvents)
			{
				// Only item-changed events are routed; other server event types are skipped
				// quietly.
				var timeProgramItemServerEvent = serverEvent as TimeProgramItemChangedServerEvent;
				if (null != timeProgramItemServerEvent)
				{
					// Each matching event is routed at once, so its handlers run before the next
					// event is read.
					RouteServerEvent(timeProgramItemServerEvent);
					continue;
				}
			}
		}

		/// <summary>
		/// Clean object.
		/// </summary>
		public void Clean()
		{
			// After this, any remote call on this proxy dereferences null; the session reference
			// is kept.
			m_TimeProgramServantPrx = null;
		}
	}
}
