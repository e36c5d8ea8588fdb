/*
 * Stores and reads scheduled triggers and cyclic sequence actions in a SQL Server Compact database
 * through the shared SqlCeConnectionInstance. Each method that builds its own command here does so
 * inside lock(this), and the event accessors are synchronized on the same instance, so these steps
 * never interleave with each other. Writes follow one pattern: declare typed parameters, call
 * Prepare, assign values, turn null values into DBNull, then execute, passing any exception to
 * ExceptionManager with the method name and query text. After a write that affects rows,
 * OnScheduledTriggerChanged is raised with Add, Update or Remove so listeners can follow the
 * change. When an insert or update affects no row, SELECT @@ERROR is run and its result logged at
 * info level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces;
using System.Text;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// DOC:CLASS The DALSQLCE class is a manager for access to SqlCE data and provides all IDALXXX interfaces for data querying.
    /// <summary>
    /// The DALSQLCE class is a manager for access to SqlCE data and provides all IDALXXX interfaces for data querying.
    /// </summary>
    public sealed partial class DALSqlCE : IDAL
    {
        /// <summary>
        /// Deletes the given triggers and their link rows, and returns the number of
        /// scheduledtrigger rows deleted; a null or empty list touches nothing and returns 0. For
        /// each id it first raises a removal event for the sequencer action or house status tied to
        /// it, then runs the DELETE statements, then raises one trigger removal event per id.
        /// </summary>
        public int RemoveScheduledTriggers(List<Guid> scheduledTriggersId)
        {
            int removedItem = 0;
            if (scheduledTriggersId != null && scheduledTriggersId.Count > 0)
            {
                // The lookups run before any DELETE below, so they query each id while its rows
                // still exist; moved after the deletes, they would find nothing to report.
                scheduledTriggersId.ForEach(scheduledTrigger =>
                {
                    // Inform the scheduled action deletion
                    var action = GetScheduledAction(scheduledTrigger);
                    // Each id raises at most one of the two removal events: the action event when
                    // a scheduled action is found, otherwise the house status event if a status is
                    // found and someone listens.
                    if (action != null)
                    {
                        if (this.OnScheduledActionChanged != null)
                        {
                            this.OnScheduledActionChanged(ChangeActionEvent.Remove, action);
                        }
                    }
                    else
                    {
                        var status = GetScheduledHouseStatus(scheduledTrigger);
                        if (status != null && this.OnScheduledHouseStatusChanged != null)
                        {
                            this.OnScheduledHouseStatusChanged(ChangeActionEvent.Remove, status);
                        }
                    }
                });
                // The rows in sequencerscheduledtrigger, housestatusrscheduledtrigger and
                // triggerexception that refer to the ids are deleted before the scheduledtrigger
                // rows; their counts are discarded and only the last statement's count becomes the
                // result.
                NonQueryRequestWithListFilter("DELETE FROM sequencerscheduledtrigger", "scheduledtriggerid", SqlDbType.UniqueIdentifier, scheduledTriggersId);
                NonQueryRequestWithListFilter("DELETE FROM housestatusrscheduledtrigger", "scheduledtriggerid", SqlDbType.UniqueIdentifier, scheduledTriggersId);
                NonQueryRequestWithListFilter("DELETE FROM triggerexception", "scheduledtriggerid", SqlDbType.UniqueIdentifier, scheduledTriggersId);
                removedItem = NonQueryRequestWithListFilter("DELETE FROM scheduledtrigger", "id", SqlDbType.UniqueIdentifier, scheduledTriggersId);

                // Once at least one row was deleted, the event fires for every requested id, not
                // just the ones that existed: with three ids of which one exists, removedItem is 1
                // and three Remove events are raised. Each event carries a placeholder BO in which
                // only the id is meaningful; dates are DateTime.MinValue ticks and the other
                // fields are zero, default, true or null.
                if (removedItem > 0 && OnScheduledTriggerChanged != null)
                {
                    scheduledTriggersId.ForEach(scheduledId => OnScheduledTriggerChanged(ChangeActionEvent.Remove,
                        new ScheduledTriggerBO(scheduledId, DateTime.MinValue.Ticks, DateTime.MinValue.Ticks, 0, default(RecursivityMode), 0, default(RankDay), 0L, 0, true, default(DateTimeComponent), null, 0, 0, 0, null)));
                }
            }
            return removedItem;
        }

        /// <summary>
        /// Overwrites every stored column of the trigger row matching scheduledTrigger.Id; a null
        /// argument does nothing. The trigger's existing triggerexception rows are deleted first,
        /// outside the lock, and this method inserts no exception rows of its own.
        /// </summary>
        public void SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger)
        {
            if (scheduledTrigger != null)
            {
                var scheduledList = new List<Guid> { scheduledTrigger.Id };
                // Remove first the old exceptions
                NonQueryRequestWithListFilter("DELETE FROM triggerexception", "scheduledtriggerid", SqlDbType.UniqueIdentifier, scheduledList);

                int result = 0;

                // Begin date, end date and interval are stored as tick counts in BigInt columns,
                // enum-like values as Int, and the days of week as the DaysString text.
                string query = "UPDATE scheduledtrigger " +
                               "SET begindate = @begindate, enddate = @enddate, ephemeride = @ephemeride, recursivitymode = @recursivitymode, " +
                               "step = @step, rankday = @rankday, numberofexecutions = @numberofexecutions, interval = @interval, " +
                               "datepart = @datepart, daysofweek = @daysofweek, " +
                               "houroffset = @houroffset, minuteoffset = @minuteoffset, " +
                               "activated = @activated, target = @target " +
                               "WHERE (id = @scheduledtriggerid)";

                // The lock keeps the shared connection for this command and the follow-up @@ERROR
                // query from being used by another of these methods at the same time.
                lock (this)
                {
                    using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                    {
                        command.Parameters.Add("@begindate", SqlDbType.BigInt);
                        command.Parameters.Add("@enddate", SqlDbType.BigInt);
                        command.Parameters.Add("@ephemeride", SqlDbType.Int);
                        command.Parameters.Add("@recursivitymode", SqlDbType.Int);
                        command.Parameters.Add("@numberofexecutions", SqlDbType.Int);
                        command.Parameters.Add("@interval", SqlDbType.BigInt);
                        command.Parameters.Add("@activated", SqlDbType.Bit);
                        command.Parameters.Add("@datepart", SqlDbType.Int);
                        command.Parameters.Add("@daysofweek", SqlDbType.NVarChar);
                        command.Parameters.Add("@houroffset", SqlDbType.Int);
                        command.Parameters.Add("@minuteoffset", SqlDbType.Int);
                        command.Parameters.Add("@scheduledtriggerid", SqlDbType.UniqueIdentifier);
                        command.Parameters.Add("@target", SqlDbType.Int);
                        command.Parameters.Add("@step", SqlDbType.Int);
                        command.Parameters.Add("@rankday", SqlDbType.Int);

                        // Execute query
                        command.Prepare();
                        // Values are assigned only after Prepare, once every parameter has its
                        // declared type; each parameter name must match a placeholder in the query
                        // text.
                        command.Parameters["@begindate"].Value = scheduledTrigger.BeginDate.Ticks;
                        command.Parameters["@enddate"].Value = scheduledTrigger.EndDate.Ticks;
                        command.Parameters["@ephemeride"].Value = scheduledTrigger.EphemerideMode;
                        command.Parameters["@recursivitymode"].Value = scheduledTrigger.Recursivity;
                        command.Parameters["@numberofexecutions"].Value = scheduledTrigger.NumberOfExecutions;
                        command.Parameters["@interval"].Value = scheduledTrigger.Interval.Ticks;
                        command.Parameters["@activated"].Value = scheduledTrigger.Activated;
                        command.Parameters["@datepart"].Value = scheduledTrigger.DatePart;
                        command.Parameters["@daysofweek"].Value = scheduledTrigger.DaysString;
                        command.Parameters["@houroffset"].Value = scheduledTrigger.HourOffset;
                        command.Parameters["@minuteoffset"].Value = scheduledTrigger.MinuteOffset;
                        command.Parameters["@scheduledtriggerid"].Value = scheduledTrigger.Id;
                        command.Parameters["@target"].Value = scheduledTrigger.Target;
                        command.Parameters["@step"].Value = scheduledTrigger.Step;
                        command.Parameters["@rankday"].Value = scheduledTrigger.RankDay;


                        // Handle parameters with null values
                        foreach (SqlCeParameter p in command.Parameters)
                        {
                            // A parameter whose Value is null is treated as not supplied, so nulls
                            // such as a missing DaysString are replaced by DBNull to store a
                            // database NULL instead.
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }
                        try
                        {
                            // If execution throws, result stays 0 and control falls through to the
                            // no-row branch below, exactly as when the id matches no row.
                            result = command.ExecuteNonQuery();
                        }
                        catch (Exception exception)
                        {
                            ExceptionManager(exception, "SetScheduledTrigger " + query);
                        }
                    }

                    // Raise event to inform all clients that a scheduled trigger has been modified.
                    if (result > 0)
                    {
                        // Listeners receive the caller's own scheduledTrigger instance as the
                        // updated value.
                        if (OnScheduledTriggerChanged != null)
                        {
                            OnScheduledTriggerChanged(ChangeActionEvent.Update, scheduledTrigger);
                        }
                    }
                    else
                    {
                        // Reached when no row was updated, either because the id is unknown or
                        // because execution failed. The query variable is reused, so any exception
                        // reported from here carries the SELECT @@ERROR text rather than the
                        // UPDATE.
                        if (logger.IsInfoEnabled)
                        {
                            query = "SELECT @@ERROR";
                            using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                            {
                                try
                                {
                                    var reader = command.ExecuteScalar();
                                    string logMessage = reader.ToString();
                                    logger.Info(logMessage);
                                }
                                catch (Exception exception)
                                {
                                    ExceptionManager(exception, "SetScheduledTrigger " + query);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a row using the BO's own Id and returns the same instance whether or not the
        /// insert worked; a null argument is returned as null without touching the database. Unlike
        /// the update path, daysofweek is built from the DaysOfWeek list rather than DaysString.
        /// </summary>
        public ScheduledTriggerBO AddScheduledTrigger(ScheduledTriggerBO triggerToAdd)
        {
            if (triggerToAdd != null)
            {
                string query =
                    "INSERT INTO scheduledtrigger (id, begindate, enddate, ephemeride, recursivitymode, step, rankday, numberofexecutions, interval, datepart, daysofweek, houroffset, minuteoffset, target, activated ) " +
                    "VALUES(@newid,@begindate,@enddate,@ephemeride,@recursivitymode,@step,@rankday,@numberofexecutions,@interval,@datepart,@daysofweek,@houroffset,@minuteoffset,@target,@activated)";
                int result = 0;

                lock (this)
                {
                    using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                    {
                        command.Parameters.Add("@newid", SqlDbType.UniqueIdentifier);
                        command.Parameters.Add("@begindate", SqlDbType.BigInt);
                        command.Parameters.Add("@enddate", SqlDbType.BigInt);
                        command.Parameters.Add("@ephemeride", SqlDbType.Int);
                        command.Parameters.Add("@recursivitymode", SqlDbType.Int);
                        command.Parameters.Add("@numberofexecutions", SqlDbType.Int);
                        command.Parameters.Add("@interval", SqlDbType.BigInt);
                        command.Parameters.Add("@datepart", SqlDbType.Int);
                        command.Parameters.Add("@houroffset", SqlDbType.Int);
                        command.Parameters.Add("@minuteoffset", SqlDbType.Int);
                        command.Parameters.Add("@target", SqlDbType.Int);
                        command.Parameters.Add("@activated", SqlDbType.Bit);
                        command.Parameters.Add("@daysofweek", SqlDbType.NVarChar);
                        command.Parameters.Add("@rankday", SqlDbType.Int);
                        command.Parameters.Add("@step", SqlDbType.Int);

                        // Execute query
                        command.Prepare();
                        command.Parameters["@newid"].Value = triggerToAdd.Id;
                        command.Parameters["@begindate"].Value = triggerToAdd.BeginDate.Ticks;
                        command.Parameters["@enddate"].Value = triggerToAdd.EndDate.Ticks;
                        command.Parameters["@ephemeride"].Value = triggerToAdd.EphemerideMode;
                        command.Parameters["@recursivitymode"].Value = triggerToAdd.Recursivity;
                        command.Parameters["@numberofexecutions"].Value = triggerToAdd.NumberOfExecutions;
                        command.Parameters["@interval"].Value = triggerToAdd.Interval.Ticks;
                        command.Parameters["@datepart"].Value = triggerToAdd.DatePart;
                        command.Parameters["@houroffset"].Value = triggerToAdd.HourOffset;
                        command.Parameters["@minuteoffset"].Value = triggerToAdd.MinuteOffset;
                        command.Parameters["@target"].Value = triggerToAdd.Target;
                        // A new row is always stored as activated, whatever triggerToAdd.Activated
                        // holds.
                        command.Parameters["@activated"].Value = true;
                        command.Parameters["@rankday"].Value = triggerToAdd.RankDay;
                        command.Parameters["@step"].Value = triggerToAdd.Step;

                        // Create now compound string of days of week
                        if (triggerToAdd.DaysOfWeek != null)
                        {
                            // Days are stored as their integer values joined by ";", for example
                            // Monday and Wednesday give "1;3". An empty list stores an empty
                            // string; a null list leaves the value null, which the loop below
                            // turns into DBNull.
                            var builder = new StringBuilder();
                            for (int index = 0; index < triggerToAdd.DaysOfWeek.Count; index++)
                            {
                                if (index != 0)
                                {
                                    builder.Append(";");
                                }
                                builder.Append((int)triggerToAdd.DaysOfWeek[index]);
                            }
                            command.Parameters["@daysofweek"].Value = builder.ToString();
                        }

                        // Handle parameters with null values
                        foreach (SqlCeParameter p in command.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }

                        try
                        {
                            result = command.ExecuteNonQuery();
                        }
                        catch (Exception exception)
                        {
                            ExceptionManager(exception, "AddScheduledTrigger " + query);
                        }
                    }

                    // The Add event is raised only when exactly one row was inserted; a failed
                    // insert leaves result at 0.
                    if (result == 1)
                    {
                        if (OnScheduledTriggerChanged != null)
                        {
                            OnScheduledTriggerChanged(ChangeActionEvent.Add, triggerToAdd);
                        }
                    }
                    else
                    {
                        // As in the update path, SELECT @@ERROR is queried only when info logging
                        // is enabled, and its scalar result is logged as text.
                        if (logger.IsInfoEnabled)
                        {
                            query = "SELECT @@ERROR";
                            using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                            {
                                try
                                {
                                    var reader = command.ExecuteScalar();
                                    string logMessage = reader.ToString();
                                    logger.Info(logMessage);
                                }
                                catch (Exception exception)
                                {
                                    ExceptionManager(exception, "AddScheduledTrigger " + query);
                                }
                            }
                        }
                    }
                }
            }
            return triggerToAdd;
        }

        /// <summary>
        /// Add new scheduled trigger with all needed elements.
        /// </summary>
        /// <param name="beginDate">Scheduled starting date.</param>
        /// <param name="endDate">Scheduled ending date.</param>
        /// <param name="ephemeride">Ephemeride combination.</param>
        /// <param name="recursivity">Scheduled recursivity.</param>
        /// <param name="step">Scheduled step.</param>
        /// <param name="rankDay">Scheduled rank of the day.</param>
        /// <param name="interval">Scheduled interval.</param>
        /// <param name="numberOfExecutions">Scheduled number of executions.</param>
        /// <param name="datePart">Scheduled date part.</param>
        /// <param name="daysOfWeek">days of week for selective scheduled trigger</param>
        /// <param name="hourOffset">hour offset for selective scheduled trigger</param>
        /// <param name="minuteOffset">minute offset for selective scheduled trigger</param>
        /// <param name="target">scheduled target (status or sequence)</param>
        /// <returns>The new scheduled trigger.</returns>
        public ScheduledTriggerBO AddScheduledTrigger(DateTime beginDate, DateTime endDate, int ephemeride, RecursivityMode recursivity, int step, RankDay rankDay, TimeSpan interval, int numberOfExecutions, DateTimeComponent datePart, List<DayOfWeek> daysOfWeek, int hourOffset, int minuteOffset, int target)
        {
            // Build new trigger
            Guid newId = Guid.NewGuid();
            // Stays null unless the insert succeeds, so callers of this overload get null on
            // failure instead of a trigger.
            ScheduledTriggerBO newTrigger = null;
            // A fresh Guid made above is the new row's id, so each call inserts a distinct
            // trigger; activated is always written as true.
            string query = "INSERT INTO scheduledtrigger (id, begindate, enddate, ephemeride, recursivitymode, step, rankday, numberofexecutions, interval, datepart, daysofweek, houroffset, minuteoffset, target, activated ) " + 
                "VALUES(@newid,@begindate,@enddate,@ephemeride,@recursivitymode,@step,@rankday,@numberofexecutions,@interval,@datepart,@daysofweek,@houroffset,@minuteoffset,@target,@activated)";
            int result = 0;
            lock (this)
            {
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@newid", SqlDbType.UniqueIdentifier);
                    command.Parameters.Add("@begindate", SqlDbType.BigInt);
                    command.Parameters.Add("@enddate", SqlDbType.BigInt);
                    command.Parameters.Add("@ephemeride", SqlDbType.Int);
                    command.Parameters.Add("@recursivitymode", SqlDbType.Int);
                    command.Parameters.Add("@numberofexecutions", SqlDbType.Int);
                    command.Parameters.Add("@interval", SqlDbType.BigInt);
                    command.Parameters.Add("@datepart", SqlDbType.Int);
                    command.Parameters.Add("@houroffset", SqlDbType.Int);
                    command.Parameters.Add("@minuteoffset", SqlDbType.Int);
                    command.Parameters.Add("@target", SqlDbType.Int);
                    command.Parameters.Add("@activated", SqlDbType.Bit);
                    command.Parameters.Add("@daysofweek", SqlDbType.NVarChar);
                    command.Parameters.Add("@rankday", SqlDbType.Int);
                    command.Parameters.Add("@step", SqlDbType.Int);

                    // Execute query
                    command.Prepare();
                    // Enum arguments such as recursivity, datePart and rankDay go into Int
                    // parameters, and dates and interval are stored as their tick counts.
                    command.Parameters["@newid"].Value = newId;
                    command.Parameters["@begindate"].Value = beginDate.Ticks;
                    command.Parameters["@enddate"].Value = endDate.Ticks;
                    command.Parameters["@ephemeride"].Value = ephemeride;
                    command.Parameters["@recursivitymode"].Value = recursivity;
                    command.Parameters["@numberofexecutions"].Value = numberOfExecutions;
                    command.Parameters["@interval"].Value = interval.Ticks;
                    command.Parameters["@datepart"].Value = datePart;
                    command.Parameters["@houroffset"].Value = hourOffset;
                    command.Parameters["@minuteoffset"].Value = minuteOffset;
                    command.Parameters["@target"].Value = target;
                    command.Parameters["@activated"].Value = true;
                    command.Parameters["@rankday"].Value = rankDay;
                    command.Parameters["@step"].Value = step;

                    // Create now compound string of days of week
                    if (daysOfWeek != null)
                    {
                        // Same encoding as the BO overload: integer day values joined by ";", an
                        // empty string for an empty list, and NULL for a null list.
                        var builder = new StringBuilder();
                        for (int index = 0; index < daysOfWeek.Count; index++)
                        {
                            if (index != 0)
                            {
                                builder.Append(";");
                            }
                            builder.Append((int)daysOfWeek[index]);
                        }
                        command.Parameters["@daysofweek"].Value = builder.ToString();
                    }

                    // Handle parameters with null values
                    foreach (SqlCeParameter p in command.Parameters)
                    {
                        if (p.Value == null)
                        {
                            p.Value = DBNull.Value;
                        }
                    }
                    try
                    {
                        result = command.ExecuteNonQuery();
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "AddScheduledTrigger " + query);
                    }
                }
                // The returned BO is built only after the row exists, marked activated and given
                // an empty exception list, matching what was inserted.
                if (result == 1)
                {
                    // Send event to inform that a new trigger has been added if the addition to the table has been done, without error
                    newTrigger = new ScheduledTriggerBO(newId, beginDate, endDate, ephemeride,
                                                        recursivity,
                                                        step, rankDay, interval, numberOfExecutions, true, datePart, daysOfWeek, hourOffset, minuteOffset, target, new List<TriggerExceptionBO>());
                    if (OnScheduledTriggerChanged != null)
                    {
                        OnScheduledTriggerChanged(ChangeActionEvent.Add, newTrigger);
                    }
                }
                else
                {
                    // Unlike the BO overload, SELECT @@ERROR is executed whatever the log level;
                    // only the writing of its result depends on IsInfoEnabled.
                    query = "SELECT @@ERROR";
                    using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                    {
                        try
                        {
                            var reader = command.ExecuteScalar();
                            string logMessage = reader.ToString();
                            if (logger.IsInfoEnabled)
                            {
                                logger.Info(logMessage);
                            }
                        }
                        catch (Exception exception)
                        {
                            ExceptionManager(exception, "AddScheduledTrigger " + query);
                        }
                    }
                }
            }
            return newTrigger;
        }
        
        /// DOC:EVENT Event to notify all clients that a specific scheduled trigger changed.
        /// <summary>
        /// Event to notify all clients that a specific scheduled trigger changed.
        /// </summary>
        public event DataSourceChangedEventHandler<ScheduledTriggerBO> ScheduledTriggerChanged
        {
            // Synchronized instance accessors lock on this object, the same monitor as the
            // lock(this) blocks, so subscribing or unsubscribing waits for any running database
            // step here.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnScheduledTriggerChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnScheduledTriggerChanged -= value;
            }
        }

        /// DOC:METHOD Get list of Cyclic actions
        /// <summary>
        /// Get list of Cyclic actions
        /// </summary>
        /// <returns>List of all cyclics actions (strongly typed)</returns>
        public List<SequenceTriggeredActionBO> GetCyclicActions()
        {
            // Reads every row of sequencercyclictrigger into SequenceTriggeredActionBO objects; an
            // empty table gives an empty list, never null. Columns are cast directly, so
            // sequenceid must be an int, cyclictriggerid a Guid and action convertible to
            // SequenceAction. If reading throws, the rows added before the failure are still
            // returned.
            var hseStatusesList = new List<SequenceTriggeredActionBO>();
            const string query = "SELECT sequenceid, cyclictriggerid, action FROM sequencercyclictrigger";
            lock (this)
            {
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var newSmg = new SequenceTriggeredActionBO((Guid)reader["cyclictriggerid"],
                                                              new SequenceActionBO((int)reader["sequenceid"],
                                                                                   (SequenceAction)reader["action"]));

                                hseStatusesList.Add(newSmg);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "GetCyclicActions " + query);
                    }
                }
            }
            return hseStatusesList;
        }

        /// DOC:METHOD Get cyclic action corresponding to a cyclic trigger
        /// <summary>
        /// Get cyclic action corresponding to a cyclic trigger
        /// </summary>
        /// <param name="triggerId">The id of the trigger</param>
        /// <param name="sequenceId">The id of the sequence</param>
        /// <returns></returns>
        public SequenceTriggeredActionBO GetCyclicAction(Guid triggerId, int sequenceId)
        {
            // Returns null when no row matches the trigger and sequence pair; if several rows
            // match, each overwrites the previous one, so the last row read is returned.
            SequenceTriggeredActionBO action = null;
            const string query = "SELECT sequenceid, cyclictriggerid, action FROM sequencercyclictrigger WHERE (cyclictriggerid = @cyclictriggerid) AND (sequenceid = @sequenceid)";
            lock (this)
            {
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@cyclictriggerid", SqlDbType.UniqueIdentifier);
                    command.Parameters.Add("@sequenceid", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@cyclictriggerid"].Value = triggerId;
                    command.Parameters["@sequenceid"].Value = sequenceId;
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                action = new SequenceTriggeredActionBO((Guid)reader["cyclictriggerid"],
                                                              new SequenceActionBO((int)reader["sequenceid"],
                                                                                   (SequenceAction)reader["action"]));
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "GetCyclicAction " + query);
                    }
                }
            }
            return action;
        }

        /// <summary>
        /// Remove a cyclic action corresponding to a trigger id and a sequence id
        /// </summary>
        /// <param name="triggerId">the cyclic trigger id</param>
        /// <param name="sequenceId">the sequence id</param>
        /// <returns></returns>
        public int RemoveCyclicAction(Guid triggerId, int sequenceId)
        {
            // Returns the number of deleted rows, or 0 without touching the database when
            // triggerId is Guid.Empty or sequenceId is zero or negative.
            int result = 0;
            if (triggerId != Guid.Empty && sequenceId > 0)
            {
                string query = @"DELETE FROM sequencercyclictrigger
                                   WHERE cyclictriggerid = @triggerid
                                   AND sequenceid = @sequenceid";
                lock (this)
                {
                    using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                    {
                        command.Parameters.Add("@triggerid", SqlDbType.UniqueIdentifier);
                        command.Parameters.Add("@sequenceid", SqlDbType.Int);

                        // Execute query
                        command.Prepare();
                        command.Parameters["@triggerid"].Value = triggerId;
                        command.Parameters["@sequenceid"].Value = sequenceId;

                        // Handle parameters with null values
                        foreach (SqlCeParameter p in command.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }
                        try
                        {
                            // The row count comes from ExecuteNonQuery; if it throws, result stays
                            // 0 and the exception goes to ExceptionManager.
                            result = command.ExecuteNonQuery();
                        }
                        catch (Exception exception)
                        {
                            ExceptionManager(exception, "RemoveCyclicAction " + query);
                        }
                    }
                }
            }
            return result;
        }
        
    }
}
