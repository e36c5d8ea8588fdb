/*
 * Keeps house status to time program assignments in the data layer, reads the current house
 * status, computes daily sun times from the server's stored longitude and latitude, raises
 * StepPlayed for a step id, stores device links for a time program, and seeds a default week model
 * and calendar at start-up. Both UpdateHouseStatuses overloads clear the stored rows for the given
 * house status ids and then add one row per state and program. The overload that takes full
 * program data also reads the assignments before and after the update and fires a Delete change
 * for the programs that were dropped. InitializeEngine seeds the database before it hooks DAL
 * events and loads the next steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.BusinessObjects;
using log4net;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using mbos = Braroren.Open.Server.Engine.BusinessObjects;
using dao = Braroren.Open.Server.DAL.DALInterfaces;
using System.Runtime.CompilerServices;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    /// <summary>
    /// This is the engine that controls time programs , calendars, weeks, days within the Exedra system.
    /// 
    /// This service exposes:
    ///     CRUD:
    ///         -Time Programs
    ///             -Steps
    ///                 -StepDays
    ///                 -Virtual Steps
    ///                     -StepDays
    ///                 -Ephemeris Steps
    ///                     -StepDays
    ///         -Week Models
    ///             -Week Series
    ///         -Calendars
    ///             -Day Models
    ///         -House Status Time Program
    ///             -Calendars
    ///     Read:
    ///         -StepDatas:
    ///             -Actuators from the different steps in the time programs assigned to the house status in question
    ///                     that are programmed for playing in the day in question.
    /// </summary>
	public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
	{
		#region IEngine Members

        #region House Status programs

        /// <summary>
        /// Replaces the program assignments of each given house status and reports the programs
        /// that were assigned before but not after. Null or empty input returns without touching
        /// the data layer. Errors inside are handled by TryCatch.
        /// </summary>
        public void UpdateHouseStatuses(List<HouseStatusProgramsWithDataBO> houseStatuses)
        {
            if (houseStatuses == null || houseStatuses.Count == 0) { return; }

            TryCatch(() =>
                {
                    //Get all the time programs affected
                    var timeProgramIds = houseStatuses.ConvertAll(hs => hs.Id).Distinct().ToList();
                    // The snapshot must be read before Clear. Once the rows are gone, the removed
                    // programs can no longer be worked out. The ids are deduplicated, so a house
                    // status that appears twice in the input is read only once.
                    var oldHouseStatusPrograms = GetHouseStatusesByIds(timeProgramIds, true);

                    //Delete the houses and their calendar
                    DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.Clear(houseStatuses.ConvertAll(t => t.Id).ToList());

                    //----------
                    //Add
                    var houseStatusPrograms = new List<HouseStatusProgramDO>();
                    // Flattens the input into one row per house status, state and program. For
                    // example, status 3 with state A holding programs 10 and 11 and state B
                    // holding program 12 yields three rows.
                    foreach (var houseStatus in houseStatuses)
                    {
                        foreach (var programsByState in houseStatus.Programs)
                        {
                            // The lambda below reads the state key through this local.
                            var doByState = programsByState;
                            var programByStateList = doByState.Value;

                            houseStatusPrograms.AddRange(programByStateList.ConvertAll(program => new HouseStatusProgramDO
                                                                                                {
                                                                                                    HouseStatusId = houseStatus.Id,
                                                                                                    State = doByState.Key,
                                                                                                    TimeProgramId = program.Id
                                                                                                }));
                        }
                    }
                    //Add the Home-hose program and its generated calendar
                    DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.Add(houseStatusPrograms);

                    // Read again after Add, so the comparison uses what the data layer now holds
                    // rather than the input objects.
                    var freshHouseStatusPrograms = GetHouseStatusesByIds(timeProgramIds, true);

                    // When no assignments existed before the update, nothing can have been
                    // removed, so no event fires.
                    if (oldHouseStatusPrograms != null && oldHouseStatusPrograms.Count > 0)
                    {
                        //Determine what time programs have been removed
                        var removedHouseStatusPrograms = GetRemovedHouseStatusPrograms(oldHouseStatusPrograms, freshHouseStatusPrograms)
                            .Where(hs => hs.Programs.Any(p => p.Value.Count > 0)).ToList();
                        // The Where clause above drops house statuses whose every state list
                        // became empty after subtraction, so only statuses that actually lost
                        // programs are reported.
                        if (removedHouseStatusPrograms.Count > 0)
                        {
                            // The event carries the old house status objects, trimmed down to just
                            // the removed programs.
                            FireTimeProgramItemsChanged(ChangeActionEvent.Delete, removedHouseStatusPrograms.Cast<ITimeProgramBO>().ToList());
                        }
                    }
                });
        }

        /// <summary>
        /// Works out removed programs by editing oldHouseStatusPrograms in place and returning that
        /// same list. For each old status that has a match in the new list, it removes every
        /// program the new status still holds under the same state. For example, old state A
        /// [1,2,3] and new state A [2] leave old A as [1,3]. Old statuses with no match, and old
        /// states absent from the new status, are left whole, so their programs all count as
        /// removed.
        /// </summary>
        private static List<HouseStatusProgramsWithDataBO> GetRemovedHouseStatusPrograms(List<HouseStatusProgramsWithDataBO> oldHouseStatusPrograms, List<HouseStatusProgramsWithDataBO> newHouseStatusPrograms)
        {
            foreach (var houseStatus in oldHouseStatusPrograms)
            {
                // If several new entries share the id, only the first is compared.
                var sameHouseStatuses = newHouseStatusPrograms.Where(hs => hs.Id == houseStatus.Id).ToList();
                var sameHouseStatus = sameHouseStatuses.FirstOrDefault();
                if (sameHouseStatus != null)
                {
                    var programsByStateToRemove = new Dictionary<ProgramState, List<int>>();

                    // ProgramIds and Programs hold the same assignments as ids and as objects.
                    // Both are trimmed, so they stay consistent for the event.
                    foreach (var programsByState in houseStatus.ProgramIds)
                    {
                        if (sameHouseStatus.ProgramIds.ContainsKey(programsByState.Key))
                        {
                            var programsIdsToRemoveFromOldList = sameHouseStatus.ProgramIds[programsByState.Key].ToList();
                            // When the new status has no ids for this state, nothing is recorded,
                            // and the old list stays whole.
                            if (programsIdsToRemoveFromOldList != null && programsIdsToRemoveFromOldList.Count > 0)
                            {
                                programsByStateToRemove.Add(programsByState.Key, programsIdsToRemoveFromOldList);
                                // Only the list stored as the value changes, not the dictionary
                                // being enumerated, so the loop stays valid.
                                programsByState.Value.RemoveAll(id => programsIdsToRemoveFromOldList.Contains(id));
                            }
                        }
                    }
                    // A second pass applies the ids collected above to the program objects,
                    // matching them by Id.
                    foreach (var programByState in houseStatus.Programs)
                    {
                        if (programsByStateToRemove.ContainsKey(programByState.Key))
                        {
                            programByState.Value.RemoveAll(p => programsByStateToRemove[programByState.Key].Contains(p.Id));
                        }
                    }
                }
            }
            return oldHouseStatusPrograms;
        }

        /// <summary>
        /// Overload for id-only input. It does the same clear-then-add, but takes no snapshot and
        /// fires no change event. Null or empty input is ignored.
        /// </summary>
        public void UpdateHouseStatuses(List<HouseStatusProgramsBO> houseStatuses)
        {
            if (houseStatuses == null || houseStatuses.Count == 0) { return; }

            TryCatch(() =>
            {
                //Delete the houses and their calendar
                DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.Clear(houseStatuses.ConvertAll(t => t.Id).ToList());

                //----------
                //Add
                var houseStatusPrograms = new List<HouseStatusProgramDO>();
                foreach (var houseStatus in houseStatuses)
                {
                    // Adds one row per program id in each state.
                    foreach( var programsByState in houseStatus.ProgramIds)
                    {
                        var doByState = programsByState;
                        var programIdsList = doByState.Value;

                        houseStatusPrograms.AddRange(programIdsList.ConvertAll(programId => new HouseStatusProgramDO
                        {
                            HouseStatusId = houseStatus.Id,
                            State = doByState.Key,
                            TimeProgramId = programId
                        }));

                    }
                }
                //Add the Home-hose program and its generated calendar
                DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.Add(houseStatusPrograms);
            });
        }

        #endregion

        #region Current House Status
        /// <summary>
        /// After reading the data from the database, it will return the HouseStatus kept there.
        /// </summary>
        /// <returns>The current status in the database. If some error occur, will return 0</returns>
        public int GetCurrentHouseStatusId()
        {
            int currentHouseStatus = 0;
            try
            {
                var houseStatus = DALAccessor.Instance.DataLayer.GetCurrentHouseStatus();
                // The value is 0 both when the stored status casts to 0 and when any exception is
                // thrown, including one from a null result, because the catch only logs.
                currentHouseStatus = (int)houseStatus.HouseStatus;
            }
            catch (Exception e)
            {
                logger.Error("TimeProgramEngine GetCurrentHouseStatusId", e);
            }

            return currentHouseStatus;
        }
        #endregion

        #region Ephemeris
        public List<EphemerideData> GetAllEphemeris()
        {
            // Covers the current calendar year. The loop in the overload starts at 1 Jan 00:00 and
            // steps one day at a time; 31 Dec 00:00 is still before 23:59:59, so the result has
            // 365 or 366 entries.
            var year = DateTime.Today.Year;

            return GetAllEphemeris(new DateTime(year, 1, 1)
                                    , new DateTime(year, 12, 31, 23, 59, 59));
        }

        /// <summary>
        /// Returns one entry per day from since to to, inclusive, keeping since's time of day. For
        /// example, since 10 Jan 12:00 and to 12 Jan 08:00 give 10 Jan and 11 Jan; 12 Jan 12:00 is
        /// past to, so it is not included. If since is after to, the list is empty.
        /// </summary>
        public List<EphemerideData> GetAllEphemeris(DateTime since,  DateTime to)
        {

            List<EphemerideData> listEphemerisData = new List<EphemerideData>();

            try
            {
                // The server coordinates are read once and used for every day in the range.
                var exdServer = DALAccessor.Instance.DataLayer.GetExDServer();
                for (; since <= to; since = since.AddDays(1))
                {
                    var timeInfo = Framework.NetUtils.Ephemeride.TimeExtendedInfo.GetTimeInfo(since, exdServer.Longitude, exdServer.Latitude);
                    var ephemeris = new EphemerideData()
                                    {
                                        Date = since,
                                        MidnightTime = timeInfo.MidnightTime,
                                        NoonTime = timeInfo.NoonTime,
                                        SunriseTime = timeInfo.SunriseTime,
                                        SunsetTime = timeInfo.SunsetTime
                                    };
                    listEphemerisData.Add(ephemeris);
                }
            }

            catch (Exception e)
            {
                logger.Error("TimeProgramEngine GetAllEphemeris by dates", e);
                // Unlike GetCurrentHouseStatusId, errors here are logged and then passed on to the
                // caller.
                throw e;
            }

            return listEphemerisData;
        }


        /// <summary>
        /// Single-day form of the range query. Date is stored exactly as passed, including its
        /// time, and errors are logged and rethrown.
        /// </summary>
        public EphemerideData GetEphemeris(DateTime date)
        {
            var ephemerisData = new EphemerideData();

            try
            {
                var exdServer = DALAccessor.Instance.DataLayer.GetExDServer();
                var timeInfo = Framework.NetUtils.Ephemeride.TimeExtendedInfo.GetTimeInfo(date, exdServer.Longitude, exdServer.Latitude);
                ephemerisData.Date = date;
                ephemerisData.MidnightTime = timeInfo.MidnightTime;
                ephemerisData.NoonTime = timeInfo.NoonTime;
                ephemerisData.SunriseTime = timeInfo.SunriseTime;
                ephemerisData.SunsetTime = timeInfo.SunsetTime;
            }

            catch (Exception e)
            {
                logger.Error("TimeProgramEngine GetEphemeris", e);
                throw e;
            }

            return ephemerisData;
        }
        #endregion

        #region Steps Search
        /// <summary>
        /// Backing delegate for StepPlayed. It holds every subscribed handler.
        /// </summary>
        private Action<StepBO> m_StepPlayed;

        public event Action<StepBO> StepPlayed
        {
            // Adding and removing handlers is synchronized so that concurrent subscribers do not
            // lose each other's updates to m_StepPlayed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_StepPlayed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_StepPlayed -= value; }
        }

        /// <summary>
        /// Looks the step up by id and raises StepPlayed with it. Nothing fires if the step is not
        /// found or there are no subscribers.
        /// </summary>
        void FireStepPlayed(int stepId)
        {
            var step = GetStepsByIds(new List<int>() { stepId }).FirstOrDefault();
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            Action<StepBO> handler = m_StepPlayed;
            if (handler != null && step != null) { handler(step); }
        }

        #endregion

        #region TimeProgramRDevice
        /// <summary>
        /// Stores one link row per URN for the given program. Duplicate URNs are not merged. Null
        /// or empty input does nothing. There is no TryCatch here, so data layer errors reach the
        /// caller.
        /// </summary>
        public void AddTimeProgramRDevices(int timeProgamId, List<string> deviceUrn)
        {
            if (deviceUrn == null || deviceUrn.Count == 0)
            { return; }

            List<TimeProgramRDeviceDO> timeProgramRDevice = new List<TimeProgramRDeviceDO>();
            foreach (var sDeviceUrn in deviceUrn)
            {
                var programRDevice = new TimeProgramRDeviceDO();
                programRDevice.TimeProgramId = timeProgamId;
                programRDevice.DeviceUrn = sDeviceUrn;
                timeProgramRDevice.Add(programRDevice);
            }

            DALAccessor.Instance.DataLayer.TimeProgramRDeviceCRUD.Add(timeProgramRDevice);
        }

        public void RemoveAllTimeProgramRDevices()
        {
            // Removes the device links of all time programs at once. Errors are handled by
            // TryCatch.
            TryCatch(() =>
                         {
                             DALAccessor.Instance.DataLayer.TimeProgramRDeviceCRUD.RemoveAll();
                         });
        }
        #endregion

        #endregion

        #region Initialize/Uninitialize Engine
        /// <summary>
        /// Initializes the engine.
        /// </summary>
        void InitializeEngine()
        {
            //Initializes the DB
            InitializeDatabase();
            // This runs after InitializeDatabase, so the default week model and calendar are
            // already stored before the events are hooked up and the next steps are loaded.
            InitializeDALEvents();
            // Subscribe to time program start/end messages
            InitializeTimeProgramsRecording();
            // Retrieve next steps from database and inits records in memory
            GetNextSteps(false);
        }

        /// <summary>
        /// Initialize the Database specifically for the engine
        /// </summary>
        void InitializeDatabase()
        {
            //Check for week
            var weekModels = GetAllWeekModels(false);
            // A null result is treated as an empty list, so seeding still runs.
            if (weekModels == null)
            {
                weekModels = new List<WeekModelWithDataBO>();
            }
            if (weekModels.Count == 0)
            {
                weekModels.Add(new WeekModelWithDataBO
                {
                    Name = WEEK_MODEL_DEFAULT_NAME,
                    Description = WEEK_MODEL_DEFAULT_DESCRIPTION,
                    WeekColor = 5007310
                });
                // The returned list replaces the local one, so weekModels[0].Id below is the id
                // that was stored rather than the unsaved object's value.
                weekModels = AddWeekModels(weekModels);
            }
            //Check for Calendar
            var programCalendars = GetAllProgramCalendars();
            if (programCalendars == null)
            {
                programCalendars = new List<ProgramCalendarBO>();
            }
            if (programCalendars.Count == 0)
            {
                // The seeded calendar uses the first week model as both its current and its
                // default week. It is active from creation.
                programCalendars.Add(new ProgramCalendarBO
                    {
                        CurrentWeek = weekModels[0].Id,
                        DefaultWeek = weekModels[0].Id,
                        State = CalendarState.Active
                    });
                AddProgramCalendars(programCalendars);
            }
        }

        /// <summary>
        /// Closes down engine.
        /// </summary>
        void UninitializeEngine()
        {
            // Only the DAL event handlers are detached here.
            UninitializeDALEvents();
        }
        #endregion
	}
}
