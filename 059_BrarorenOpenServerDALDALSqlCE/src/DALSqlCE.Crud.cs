/*
 * Stores and reads cyclic triggers, sequence data folders and scheduled triggers in a SQL Server
 * Compact database through the shared SqlCeConnectionInstance, taking lock(this) around every
 * command so only one runs on that connection at a time. Writes judge success by the row count
 * from ExecuteNonQuery. For cyclic triggers a successful write raises the CyclicTriggerChanged
 * event. A failed insert or update runs SELECT @@ERROR and logs the answer at Info level. Caught
 * exceptions go to ExceptionManager with the method name and SQL text, so what the caller sees on
 * failure depends on that method. Both public scheduled-trigger queries pass their SQL to one
 * private reader, which folds the joined exception rows into one object per trigger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Data;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.Enumerations;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml.Schema;
using System.Xml.Linq;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Représente un accès DB en SqlCe
    /// </summary>

    #region CyclicTriggers
    public sealed partial class DALSqlCE
    {
        /// <summary>
        /// Backing delegate for CyclicTriggerChanged. The write methods check it for null and
        /// invoke it directly, so handlers run synchronously on the thread doing the write.
        /// </summary>
        private DataSourceChangedEventHandler<CyclicTriggerBO> OnCyclicTriggerChanged;
        /// <summary>
        /// Notifies when cyclic trigger data change
        /// </summary>
        public event DataSourceChangedEventHandler<CyclicTriggerBO> CyclicTriggerChanged
        {
            // MethodImplOptions.Synchronized on an instance accessor locks on this, the same
            // monitor the data methods take with lock(this). A subscribe or unsubscribe therefore
            // waits while a command is running.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                OnCyclicTriggerChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                OnCyclicTriggerChanged -= value;
            }
        }
        /// <summary>
        /// Renvoi l'ensemble des déclenchements cycliques
        /// </summary>
        public List<CyclicTriggerBO> GetCyclicTriggers()
        {
            // The list stays empty when the table has no rows. If the reader fails midway and
            // ExceptionManager returns instead of throwing, the rows read so far are returned.
            List<CyclicTriggerBO> cyclicTriggersList = new List<CyclicTriggerBO>();
            string request = "SELECT id, timespan, activated, target FROM cyclictrigger";
            // The connection is shared by the whole instance, so each command and its reader run
            // under the instance lock.
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Direct casts require non-null columns of exactly these CLR
                                // types: bigint timespan to long, bit to bool, int target to int.
                                // A NULL or a different type throws InvalidCastException, which
                                // the catch passes to ExceptionManager.
                                cyclicTriggersList.Add(new CyclicTriggerBO((Guid)dr["id"], (long)dr["timespan"],
                                    (bool)dr["activated"], (int)dr["target"]));
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        ExceptionManager(err, "GetCyclicTriggers " + request);
                    }
                }
            }
            return cyclicTriggersList;
        }
        /// <summary>
        /// Delete a cyclictrigger. 
        /// </summary>
        public int RemoveCyclicTriggers(List<Guid> cyclicTriggersId)
        {
            // Stays 0 when the list is null or empty, and then no SQL is run and no event is
            // raised.
            int returnValue = 0;
            if (cyclicTriggersId != null && cyclicTriggersId.Count > 0)
            {
                // Link rows in sequencercyclictrigger that name these trigger ids are deleted
                // before the triggers themselves, so no link is left pointing at a removed
                // trigger. The count from this first delete is discarded.
                NonQueryRequestWithListFilter(
                    "DELETE FROM sequencercyclictrigger", "cyclictriggerid", System.Data.SqlDbType.UniqueIdentifier,
                    cyclicTriggersId);
                returnValue = NonQueryRequestWithListFilter("DELETE FROM cyclictrigger", "id",
                                                            System.Data.SqlDbType.UniqueIdentifier, cyclicTriggersId);
                // The result is the number of cyclictrigger rows deleted. As soon as it is above
                // zero, a Remove notification goes out for every requested id, including ids that
                // matched nothing. For example, 3 ids with 1 row deleted gives a return of 1 and 3
                // events.
                if (returnValue > 0)
                {
                    // Each notification carries a placeholder object in which only the id is
                    // meaningful: zero delay, activated true, target 0. Unlike the add and update
                    // paths, these events are raised outside the instance lock.
                    if (OnCyclicTriggerChanged != null)
                        cyclicTriggersId.ForEach(cyclicid => OnCyclicTriggerChanged(ChangeActionEvent.Remove, new CyclicTriggerBO(cyclicid, 0L, true, 0)));
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Ajout un déclenchement cyclique.
        /// </summary>
        public CyclicTriggerBO AddCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            // Nothing is written when the trigger is null, has an empty Guid, or has a delay equal
            // to TimeSpan.MaxValue or MinValue. In those cases the argument is returned unchanged.
            if (cyclicTrigger != null && cyclicTrigger.Id != Guid.Empty && cyclicTrigger.CyclicDelay != System.TimeSpan.MaxValue && cyclicTrigger.CyclicDelay != System.TimeSpan.MinValue)
            {
                string request = "INSERT INTO cyclictrigger (id, timespan, target, activated) VALUES(@newid, @timespan, @target, @activated)";
                lock (this)
                {
                    int nwrErr = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                    {
                        // Parameter types are declared before Prepare, and values are assigned
                        // afterwards. The parameter order differs from the column list, which is
                        // fine because binding is by name.
                        cmd.Parameters.Add("@newid", System.Data.SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add("@timespan", System.Data.SqlDbType.BigInt);
                        cmd.Parameters.Add("@activated", System.Data.SqlDbType.Bit);
                        cmd.Parameters.Add("@target", System.Data.SqlDbType.Int);
                        cmd.Prepare(); // recommended by info center (optimized)

                        cmd.Parameters["@newid"].Value = cyclicTrigger.Id;
                        // The delay is stored as a tick count of 100 ns units, so a 5 second delay
                        // is written as 50,000,000. GetCyclicTriggers reads the same column back
                        // as a long.
                        cmd.Parameters["@timespan"].Value = cyclicTrigger.CyclicDelay.Ticks;
                        cmd.Parameters["@activated"].Value = cyclicTrigger.Activated;
                        cmd.Parameters["@target"].Value = cyclicTrigger.Target;

                        // Any parameter value still null is replaced with DBNull.Value, the value
                        // ADO.NET uses to send SQL NULL.
                        foreach (SqlCeParameter cp in cmd.Parameters)
                            if (cp.Value == null)
                                cp.Value = DBNull.Value;

                        try
                        {
                            // nwrErr keeps its initial 0 when ExecuteNonQuery throws, so an
                            // exception ends up in the same failure branch as an insert that
                            // affected no row.
                            nwrErr = cmd.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            ExceptionManager(err, "AddCyclicTrigger " + request);
                        }
                        finally
                        {
                            cmd.Dispose();
                        }
                    }
                    // post test -- record ok an no transaction ?
                    if (nwrErr == 1)
                    {
                        // Exactly one inserted row counts as success. The Add event is raised
                        // while the instance lock is still held, so a handler that calls back into
                        // this object on another thread would wait.
                        if (OnCyclicTriggerChanged != null)
                            OnCyclicTriggerChanged(ChangeActionEvent.Add, cyclicTrigger);
                    }
                    else
                    {
                        // Any other count falls through to SELECT @@ERROR on the same connection,
                        // and the result is only logged. The caller still receives the trigger it
                        // passed in, so it cannot detect the failure from the return value.
                        request = "SELECT @@ERROR"; // no transaction available
                        using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string res = cmd.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(res);
                            }
                            catch (Exception err)
                            {
                                ExceptionManager(err, "AddCyclicTrigger " + request);
                            }
                            finally
                            {
                                cmd.Dispose();
                            }
                        }
                    }
                }
            }
            // The same instance comes back whether the insert succeeded, failed or was skipped by
            // the validation above.
            return cyclicTrigger;
        }

        /// <summary>
        /// Inserts a new trigger from a delay and a target. The id is generated here and the
        /// trigger is always stored as activated. The delay gets none of the range checks the other
        /// overload applies. Returns the new object only when one row was inserted, otherwise null.
        /// </summary>
        public CyclicTriggerBO AddCyclicTrigger(TimeSpan timeSpan, int target)
        {
            CyclicTriggerBO cyclicTrigger = null;
            string request = "INSERT INTO cyclictrigger (id, timespan, target, activated) VALUES(@newid, @timespan, @target, @activated)";
            lock (this)
            {
                int nwrErr = 0;
                // The Guid is created on the client before the insert, so the identifier is known
                // without reading it back from the database.
                Guid triggerGuid = Guid.NewGuid();
                using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@newid", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@timespan", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add("@activated", System.Data.SqlDbType.Bit);
                    cmd.Parameters.Add("@target", System.Data.SqlDbType.Int);
                    cmd.Prepare(); // recommended by info center (optimized)

                    cmd.Parameters["@newid"].Value = triggerGuid;
                    cmd.Parameters["@timespan"].Value = timeSpan.Ticks;
                    cmd.Parameters["@activated"].Value = true;
                    cmd.Parameters["@target"].Value = target;

                    foreach (SqlCeParameter cp in cmd.Parameters)
                        if (cp.Value == null)
                            cp.Value = DBNull.Value;

                    try
                    {
                        nwrErr = cmd.ExecuteNonQuery();
                    }
                    catch (Exception err)
                    {
                        ExceptionManager(err, "AddCyclicTrigger " + request);
                    }
                    finally
                    {
                        cmd.Dispose();
                    }
                }
                // post test -- record ok an no transaction ?
                if (nwrErr == 1)
                {
                    // The returned object is built only after the row count confirms the insert,
                    // so callers never get an object whose row does not exist.
                    cyclicTrigger = new CyclicTriggerBO(triggerGuid, timeSpan, true, target);
                    if (OnCyclicTriggerChanged != null)
                        OnCyclicTriggerChanged(ChangeActionEvent.Add, cyclicTrigger);
                }
                else
                {
                    request = "SELECT @@ERROR"; // no transaction available
                    using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                    {
                        try
                        {
                            string res = cmd.ExecuteScalar().ToString();
                            if (logger.IsInfoEnabled)
                                logger.Info(res);
                        }
                        catch (Exception err)
                        {
                            ExceptionManager(err, "AddCyclicTrigger " + request);
                        }
                        finally
                        {
                            cmd.Dispose();
                        }
                    }
                }
            }
            return cyclicTrigger;
        }
        /// <summary>
        /// Mise à jour d'un déclenchement cyclique
        /// </summary>
        public void SetCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            // A null trigger is ignored without any SQL or event.
            if (cyclicTrigger != null)
            {
                // Matches the row by its Guid id. The id itself is never changed by this update.
                string request = "UPDATE cyclictrigger SET timespan = @timespan, activated = @activated, target = @target WHERE (id = @cyclictriggerid)";
                lock (this)
                {
                    int nwrErr = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                    {
                        cmd.Parameters.Add("@timespan", System.Data.SqlDbType.BigInt);
                        cmd.Parameters.Add("@activated", System.Data.SqlDbType.Bit);
                        cmd.Parameters.Add("@target", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@cyclictriggerid", System.Data.SqlDbType.UniqueIdentifier);
                        // Unlike the insert paths, values are not mapped to DBNull here, so every
                        // property used below must be non-null.
                        cmd.Prepare(); // recommended by info center (optimized)

                        cmd.Parameters["@timespan"].Value = cyclicTrigger.CyclicDelay.Ticks;
                        cmd.Parameters["@activated"].Value = cyclicTrigger.Activated;
                        cmd.Parameters["@target"].Value = cyclicTrigger.Target;
                        cmd.Parameters["@cyclictriggerid"].Value = cyclicTrigger.Id;

                        try
                        {
                            nwrErr = cmd.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            ExceptionManager(err, "SetCyclicTrigger " + request);
                        }
                        finally
                        {
                            cmd.Dispose();
                        }
                    }
                    // post test -- record ok an no transaction ?
                    if (nwrErr == 0)
                    {
                        // Zero affected rows covers both an id with no matching row and an
                        // exception caught above. Either way @@ERROR is logged and no event is
                        // raised.
                        request = "SELECT @@ERROR"; // no transaction available
                        using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string res = cmd.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(res);
                            }
                            catch (Exception err)
                            {
                                ExceptionManager(err, "SetCyclicTrigger " + request);
                            }
                            finally
                            {
                                cmd.Dispose();
                            }
                        }
                    }
                    else if (OnCyclicTriggerChanged != null)
                        OnCyclicTriggerChanged(ChangeActionEvent.Update, cyclicTrigger);
                }
            }
        }
        /// <summary>
        /// Ajout un dossier de donnée de sequence
        /// </summary>
        public SequenceDataFolderBO AddSequenceDataFolderBO(string name, bool constant, int sequenceId)
        {
            // Returns null when the name is null, when the insert fails, or when the row count is
            // not exactly one.
            SequenceDataFolderBO sequenceDtFoldBO = null;
            if (name != null)
            {
                string request = "INSERT INTO sequencedatafolder (name, constant, sequenceid) VALUES(@name,@constant,@sequenceid)";
                lock (this)
                {
                    int nwrErr = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                    {
                        cmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
                        cmd.Parameters.Add("@constant", System.Data.SqlDbType.Bit);
                        cmd.Parameters.Add("@sequenceid", System.Data.SqlDbType.Int);
                        cmd.Prepare(); // recommended by info center (optimized)

                        cmd.Parameters["@name"].Value = name;
                        cmd.Parameters["@constant"].Value = constant;
                        // A sequenceId of -1 means the folder has no owning sequence and is stored
                        // as NULL. Any other value is written as given.
                        cmd.Parameters["@sequenceid"].Value = (sequenceId == -1) ? DBNull.Value : sequenceId;

                        foreach (SqlCeParameter cp in cmd.Parameters)
                            if (cp.Value == null)
                                cp.Value = DBNull.Value;

                        try
                        {
                            nwrErr = cmd.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            ExceptionManager(err, "AddSequenceDataFolderBO " + request);
                        }
                        finally
                        {
                            cmd.Dispose();
                        }
                    }
                    // post test -- record ok an no transaction ?
                    if (nwrErr == 1)
                    {
                        // The id column is filled by the database, so the new value is read back
                        // with @@IDENTITY on the same connection right after the insert. This
                        // happens inside the same lock, so no other insert from this instance can
                        // run in between.
                        request = "SELECT @@IDENTITY"; // no transaction available
                        int id = 0;
                        using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                        {
                            try
                            {
                                // If this read fails and ExceptionManager returns, id stays 0 and
                                // the folder object below is still built with id 0.
                                id = int.Parse(cmd.ExecuteScalar().ToString());
                            }
                            catch (Exception err)
                            {
                                ExceptionManager(err, "AddSequenceDataFolderBO " + request);
                            }
                            finally
                            {
                                cmd.Dispose();
                            }
                        }
                        // The object keeps the sequenceId exactly as passed, so -1 is kept as -1
                        // rather than null.
                        sequenceDtFoldBO = new SequenceDataFolderBO(id, name, constant, sequenceId);
                    }
                    else
                    {
                        request = "SELECT @@ERROR"; // no transaction available
                        using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string res = cmd.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(res);
                            }
                            catch (Exception err)
                            {
                                ExceptionManager(err, "AddSequenceDataFolderBO " + request);
                            }
                            finally
                            {
                                cmd.Dispose();
                            }
                        }
                    }
                }
            }
            return sequenceDtFoldBO;
        }
        /// <summary>
        /// Mise à jour d'un dossier de donnée de sequence
        /// </summary>
        public void SetSequenceDataFolderBO(SequenceDataFolderBO sequenceDataFolder)
        {
            // Null is ignored. Unlike SetCyclicTrigger, a successful update raises no event, and
            // the method returns nothing, so callers cannot tell whether a row matched.
            if (sequenceDataFolder != null)
            {
                string request = "UPDATE sequencedatafolder SET name = @name, constant = @constant, sequenceid = @sequenceid WHERE (id = @datafolderid)";
                lock (this)
                {
                    int nwrErr = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                    {
                        cmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
                        cmd.Parameters.Add("@constant", System.Data.SqlDbType.Bit);
                        cmd.Parameters.Add("@sequenceid", System.Data.SqlDbType.Int);
                        cmd.Parameters.Add("@datafolderid", System.Data.SqlDbType.Int);
                        cmd.Prepare(); // recommended by info center (optimized)

                        cmd.Parameters["@name"].Value = sequenceDataFolder.Name;
                        cmd.Parameters["@constant"].Value = sequenceDataFolder.Constant;
                        // A SequenceOwner of -1 clears the owner column to NULL, matching the
                        // convention in AddSequenceDataFolderBO.
                        cmd.Parameters["@sequenceid"].Value = (sequenceDataFolder.SequenceOwner == -1) ? DBNull.Value : sequenceDataFolder.SequenceOwner;
                        cmd.Parameters["@datafolderid"].Value = sequenceDataFolder.Id;

                        foreach (SqlCeParameter cp in cmd.Parameters)
                            if (cp.Value == null)
                                cp.Value = DBNull.Value;

                        try
                        {
                            nwrErr = cmd.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            ExceptionManager(err, "SetSequenceDataFolderBO " + request);
                        }
                        finally
                        {
                            cmd.Dispose();
                        }
                    }
                    // post test -- record ok an no transaction ?
                    if (nwrErr == 0)
                    {
                        // Zero affected rows, from an unknown id or a caught exception, only leads
                        // to @@ERROR being logged.
                        request = "SELECT @@ERROR"; // no transaction available
                        using (SqlCeCommand cmd = new SqlCeCommand(request, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string res = cmd.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(res);
                            }
                            catch (Exception err)
                            {
                                ExceptionManager(err, "SetSequenceDataFolderBO " + request);
                            }
                            finally
                            {
                                cmd.Dispose();
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Schedulers
        /// <summary>
        /// The SQL passed in must return the aliased columns trigid, excpid, excepdatetime and the
        /// other trig/excep names used below. Because it is a LEFT OUTER JOIN of triggers to
        /// exceptions, each trigger appears once per exception, or once with NULL exception columns
        /// if it has none. Rows with the same trigid are merged into one object. For example,
        /// trigger A with two exceptions and trigger B with none give three rows and two objects: A
        /// with two exceptions and B with an empty list.
        /// </summary>
        private List<ScheduledTriggerBO> GetScheduledTriggers(string command)
        {
            List<ScheduledTriggerBO> scheduledTriggersList = new List<ScheduledTriggerBO>();
            if (!string.IsNullOrEmpty(command))
            {
                lock (this)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        try
                        {
                            using (SqlCeDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    Guid triggerId = (Guid)dr["trigid"];
                                    // Existing triggers are looked up by a linear Find over the
                                    // list built so far, so the cost grows with the square of the
                                    // row count.
                                    ScheduledTriggerBO scheduled = scheduledTriggersList.Find(schdTrigger => schdTrigger.Id == triggerId);
                                    TriggerExceptionBO exception = null;
                                    
                                    // A NULL excpid marks a joined row in which the trigger has no
                                    // exception. The exception fields are read only when it is
                                    // set.
                                    if (dr["excpid"] != DBNull.Value)
                                    {
                                        exception = new TriggerExceptionBO((int)dr["excpid"], triggerId, (long)dr["excepdatetime"],
                                            (long)dr["excepuserdatetime"], (TriggerExceptionType)dr["excepexceptiontype"]);
                                    }
                                    
                                    if (scheduled == null)
                                    {
                                        // Integer columns are cast straight to their enum types
                                        // without range checks, and daysofweek is the only column
                                        // read as nullable. The first row seen for a trigger
                                        // supplies all of its scalar fields.
                                        scheduled = new ScheduledTriggerBO(triggerId, (long)dr["trigbegindate"], (long)dr["trigenddate"],
                                            (int)dr["trigephe"], (RecursivityMode)dr["trigrecurs"], (int)dr["trigstep"],
                                            (RankDay)dr["trigrankday"], (long)dr["triginterval"], (int)dr["trignbexec"],
                                            (bool)dr["trigactivated"], (DateTimeComponent)dr["trigdatepart"],
                                            dr["trigdays"] == DBNull.Value ? null : (string)dr["trigdays"],
                                            (int)dr["trighouroffset"], (int)dr["trigminoffset"], (int)dr["trigtarget"],
                                            exception==null ? new List<TriggerExceptionBO>() : new List<TriggerExceptionBO> { exception });

                                        scheduledTriggersList.Add(scheduled);
                                    }
                                    else
                                    {
                                        // With the join queries in this file, a repeated trigid
                                        // can only come from another exception row, so exception
                                        // is set whenever this branch runs.
                                        scheduled.TriggerExceptions.Add(exception);
                                    }
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            ExceptionManager(err, "GetScheduledTriggers " + command);
                        }
                        finally
                        {
                            // The reader is closed by its using block before this Dispose, and the
                            // outer using disposes the command again on exit.
                            cmd.Dispose();
                        }
                    }
                }
            }
            return scheduledTriggersList;
        }


        /// <summary>
        /// Renvoi l'ensemble des scheduledTriggers
        /// </summary>
        public List<ScheduledTriggerBO> GetScheduledTriggers()
        {
            // Loads every scheduled trigger with all its exceptions, with no filter.
            string command = "SELECT triggerexception.datetimeexception AS excepdatetime, triggerexception.userdatetime AS excepuserdatetime, triggerexception.exceptiontype AS excepexceptiontype, "
                + "triggerexception.id AS excpid, scheduledtrigger.id AS trigid, scheduledtrigger.begindate AS trigbegindate, scheduledtrigger.enddate AS trigenddate, scheduledtrigger.ephemeride AS trigephe, scheduledtrigger.recursivitymode AS trigrecurs, scheduledtrigger.step AS trigstep, "
                + "scheduledtrigger.rankday AS trigrankday, scheduledtrigger.numberofexecutions AS trignbexec, scheduledtrigger.interval AS triginterval, scheduledtrigger.target AS trigtarget, scheduledtrigger.minuteoffset AS trigminoffset, scheduledtrigger.houroffset AS trighouroffset, "
                + "scheduledtrigger.daysofweek AS trigdays, scheduledtrigger.datepart AS trigdatepart, scheduledtrigger.activated AS trigactivated "
                + "FROM scheduledtrigger LEFT OUTER JOIN "
                + "triggerexception ON scheduledtrigger.id = triggerexception.scheduledtriggerid";
            return GetScheduledTriggers(command);
         }

        public List<ScheduledTriggerBO> GetScheduledTriggers(List<Guid> triggerIds)
        {
            // An empty list returns an empty result without querying, which also avoids producing
            // an IN () clause with nothing inside. A null list throws NullReferenceException here.
            if (triggerIds.Count == 0)
                return new List<ScheduledTriggerBO>();
            StringBuilder sB = new StringBuilder("SELECT triggerexception.datetimeexception AS excepdatetime, \r\n" +
                        "triggerexception.userdatetime AS excepuserdatetime, \r\n" +
                        "triggerexception.exceptiontype AS excepexceptiontype, \r\n" +
                        "triggerexception.id AS excpid, \r\n" +
                        "scheduledtrigger.id AS trigid, \r\n" +
                        "scheduledtrigger.begindate AS trigbegindate, \r\n" +
                        "scheduledtrigger.enddate AS trigenddate, \r\n" +
                        "scheduledtrigger.ephemeride AS trigephe, \r\n" +
                        "scheduledtrigger.recursivitymode AS trigrecurs, \r\n" +
                        "scheduledtrigger.step AS trigstep, \r\n" +
                        "scheduledtrigger.rankday AS trigrankday, \r\n" +
                        "scheduledtrigger.numberofexecutions AS trignbexec, \r\n" +
                        "scheduledtrigger.interval AS triginterval, \r\n" +
                        "scheduledtrigger.target AS trigtarget, \r\n" +
                        "scheduledtrigger.minuteoffset AS trigminoffset, \r\n" +
                        "scheduledtrigger.houroffset AS trighouroffset, \r\n" +
                        "scheduledtrigger.daysofweek AS trigdays, \r\n" +
                        "scheduledtrigger.datepart AS trigdatepart, \r\n" +
                        "scheduledtrigger.activated AS trigactivated \r\n" +
                "FROM \r\n" +
                        "scheduledtrigger LEFT OUTER JOIN \r\n" +
                        "triggerexception ON scheduledtrigger.id = triggerexception.scheduledtriggerid \r\n" +
                "WHERE   scheduledtrigger.id IN (");
            // Each Guid is written into the SQL text as a quoted literal followed by a comma,
            // using the default Guid string form of hex digits and hyphens.
            triggerIds.ForEach((triggerId) =>
                {
                    sB.Append("'");
                    sB.Append(triggerId);
                    sB.Append("',");
                });
            // Drops the trailing comma left by the loop. For example, two ids produce IN
            // ('id1','id2') once the closing parenthesis is added.
            sB.Remove(sB.Length - 1, 1);
            sB.Append(")");
            return GetScheduledTriggers(sB.ToString());
        }
        #endregion
    }

}
