/*
 * Stores and reads the links between sequences and their scheduled or cyclic triggers, and the
 * dated exceptions of scheduled triggers, in a SQL Server Compact database, and tells subscribers
 * about each change through three events. Every command runs on the shared SqlCeConnectionInstance
 * inside lock(this), so calls on one instance run one at a time. The event accessors use
 * MethodImplOptions.Synchronized, which locks the same instance, so subscribing waits while a
 * database call holds the lock. Insert methods raise their event only after exactly one row is
 * written, and each Add or Remove notice carries a business object built from the arguments rather
 * than read back from the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Runtime.CompilerServices;

using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

#pragma warning disable 0618

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal,
        IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion,
        IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource,
        IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder,
        IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region ISchedulerDAL Implementation

        /// <summary>
        /// Writes one row into sequencercyclictrigger and returns the new link, or null when the
        /// arguments fail the check or the insert does not report exactly one row. For example, a
        /// sequenceId of 0 or an empty triggerId returns null without touching the database.
        /// </summary>
        public SequenceTriggeredActionBO AddCyclicAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction)
        {
            SequenceTriggeredActionBO actionBo = null;

            // Both a positive sequence id and a non-empty trigger Guid are required; nothing is
            // written otherwise.
            if ((sequenceId > 0) && (!triggerId.Equals(Guid.Empty)))
            {
                string sqlCommandString = @"INSERT INTO sequencercyclictrigger (
                                       cyclictriggerid, 
                                       sequenceid,
                                       action
                                   ) 
                                   VALUES (
                                       @cyclictriggerid,
                                       @sequenceid,
                                       @action
                                   )";

                // The lock covers the insert, the follow-up read of @@ERROR and the event, so no
                // other command on the shared connection can run between them.
                lock (this)
                {
                    var rowsAffected = 0;
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                    {
                        #region Parameters

                        sqlCommand.Parameters.Add("@cyclictriggerid", SqlDbType.UniqueIdentifier);
                        sqlCommand.Parameters.Add("@sequenceid", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@action", SqlDbType.Int);

                        // The parameters are declared with their SQL types before Prepare, and
                        // only then are values assigned.
                        sqlCommand.Prepare();

                        sqlCommand.Parameters["@cyclictriggerid"].Value = triggerId;
                        sqlCommand.Parameters["@sequenceid"].Value = sequenceId;
                        // The enum is passed boxed and stored in the Int column; the readers below
                        // cast the stored int back to SequenceAction.
                        sqlCommand.Parameters["@action"].Value = sequenceAction;

                        #endregion Parameters

                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                                param.Value = DBNull.Value;
                        }

                        try
                        {
                            rowsAffected = sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            // If the handler returns instead of throwing, rowsAffected stays 0 and
                            // the @@ERROR branch below runs.
                            ExceptionManager(exc, "AddCyclicAction " + sqlCommandString);
                        }
                    }

                    // Only a single inserted row counts as success; zero or several rows fall
                    // through to the error-number logging.
                    if (1 == rowsAffected)
                    {
                        actionBo = new SequenceTriggeredActionBO(triggerId, new SequenceActionBO(sequenceId, sequenceAction));
                        // Subscribers are called while lock(this) is still held, so a handler on
                        // another thread that calls into this instance waits until the handler
                        // returns.
                        if (null != OnCyclicActionChanged)
                            OnCyclicActionChanged(ChangeActionEvent.Add, actionBo);
                    }
                    else
                    {
                        // Reads the engine's last error number on the same connection and logs it
                        // at Info level only; the method still returns null.
                        sqlCommandString = "SELECT @@ERROR";
                        using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string errorNo = sqlCommand.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(errorNo);
                            }
                            catch (Exception exc)
                            {
                                ExceptionManager(exc, "ADDException " + sqlCommandString);
                            }
                        }
                    }

                }
            }

            return actionBo;
        }

        /// <summary>
        /// Custom accessors keep the delegate in the OnCyclicActionChanged field, which
        /// AddCyclicAction checks for null before raising.
        /// </summary>
        public event DataSourceChangedEventHandler<SequenceTriggeredActionBO> CyclicActionChanged
        {
            // Synchronized on an instance accessor locks this object, the same monitor the data
            // methods take with lock(this).
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnCyclicActionChanged = (DataSourceChangedEventHandler<SequenceTriggeredActionBO>)Delegate.Combine(OnCyclicActionChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnCyclicActionChanged = (DataSourceChangedEventHandler<SequenceTriggeredActionBO>)Delegate.Remove(OnCyclicActionChanged, value); }
        }

        /// <summary>
        /// Runs any SELECT and turns each row into a SequenceTriggeredActionBO; the query must
        /// return the aliases rtrigid (Guid), rseqid (int) and raction (int), as the three public
        /// queries below do.
        /// </summary>
        private List<SequenceTriggeredActionBO> GetScheduledActions(string command)
        {
            List<SequenceTriggeredActionBO> actionList = new List<SequenceTriggeredActionBO>();

            // A null or empty command returns an empty list, never null.
            if (!String.IsNullOrEmpty(command))
            {

                lock (this)
                {

                    using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {

                        try
                        {
                            // The reader is disposed before the lock is released, so the shared
                            // connection is free for the next command.
                            using (SqlCeDataReader dataReader = sqlCommand.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    // Each row builds one trigger link; a column that is DBNull or
                                    // of another type throws on the cast and ends the loop.
                                    SequenceTriggeredActionBO actionBo = new SequenceTriggeredActionBO(
                                        (Guid)dataReader["rtrigid"], 
                                        new SequenceActionBO((int)dataReader["rseqid"],
                                            (SequenceAction)dataReader["raction"])); 
                                    actionList.Add(actionBo);
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // Rows read before a failure stay in the list, so the caller may get a
                            // partial result if the handler returns.
                            ExceptionManager(exc, "GetScheduledActions " + command);
                        }

                    }

                }
            }

            return actionList;
        }

        /// <summary>
        /// Returns every scheduled-trigger link in the table, in the order the engine yields them.
        /// </summary>
        public List<SequenceTriggeredActionBO> GetScheduledActions()
        {
            string command = @"SELECT sequencerscheduledtrigger.sequenceid AS rseqid, sequencerscheduledtrigger.scheduledtriggerid AS rtrigid, sequencerscheduledtrigger.action AS raction FROM sequencerscheduledtrigger";

            return GetScheduledActions(command);
        }

        /// <summary>
        /// Returns the scheduled-trigger links of one sequence, or an empty list when it has none.
        /// </summary>
        public List<SequenceTriggeredActionBO> GetScheduledActions(int sequenceId)
        {
            // Ids below 1 throw DALExceptionInvalidParameter here, while the add and remove
            // methods silently skip the same input.
            if (sequenceId<1)
            {
                throw new DALExceptionInvalidParameter("GetScheduledActions : sequenceId is invalid (<1)");
            }

            // The id is an int, so the formatted text holds only digits and an optional minus
            // sign.
            string command = string.Format(@"SELECT 
                                sequencerscheduledtrigger.sequenceid AS rseqid, 
                                sequencerscheduledtrigger.scheduledtriggerid AS rtrigid, 
                                sequencerscheduledtrigger.action AS raction 
                             FROM sequencerscheduledtrigger 
                             WHERE sequencerscheduledtrigger.sequenceid = {0}",sequenceId);
            return GetScheduledActions(command);
        }

        /// <summary>
        /// Looks up a scheduled-trigger link by trigger Guid alone; an empty Guid throws
        /// DALExceptionInvalidParameter.
        /// </summary>
        public SequenceTriggeredActionBO GetScheduledAction(Guid triggerId)
        {
            if (Guid.Empty.Equals(triggerId))
            {
                throw new DALExceptionInvalidParameter("GetScheduledAction : Guid is invalid");
            }

            // The Guid is formatted in its default hyphenated form inside quotes and compared to
            // the scheduledtriggerid column.
            string command = string.Format(@"SELECT 
                                sequencerscheduledtrigger.sequenceid AS rseqid, 
                                sequencerscheduledtrigger.scheduledtriggerid AS rtrigid, 
                                sequencerscheduledtrigger.action AS raction 
                             FROM sequencerscheduledtrigger 
                             WHERE sequencerscheduledtrigger.scheduledtriggerid = '{0}'", triggerId);
            // Returns the first matching link, or null when none matches; further links of the
            // same trigger to other sequences are dropped.
            return GetScheduledActions(command).FirstOrDefault();
        }



        /// <summary>
        /// Looks up the link of one trigger to one sequence with typed parameters; unlike the
        /// overloads above it checks neither argument and returns null when no row matches.
        /// </summary>
        public SequenceTriggeredActionBO GetScheduledAction(Guid triggerId, int sequenceId)
        {

            SequenceTriggeredActionBO actionBo = null;

            string sqlCommandString = @"SELECT sequencerscheduledtrigger.sequenceid AS rseqid, sequencerscheduledtrigger.scheduledtriggerid AS rtrigid, sequencerscheduledtrigger.action AS raction FROM sequencerscheduledtrigger WHERE (sequencerscheduledtrigger.scheduledtriggerid = @triggerid) AND (sequencerscheduledtrigger.sequenceid = @sequenceid)";

            lock (this)
            {
                using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                {
                    #region Parameters

                    sqlCommand.Parameters.Add("@triggerid", SqlDbType.UniqueIdentifier);
                    sqlCommand.Parameters.Add("@sequenceid", SqlDbType.Int);

                    sqlCommand.Prepare();

                    sqlCommand.Parameters["@triggerid"].Value = triggerId;
                    sqlCommand.Parameters["@sequenceid"].Value = sequenceId;

                    #endregion Parameters

                    try
                    {

                        using (SqlCeDataReader dataReader = sqlCommand.ExecuteReader())
                        {

                            // If several rows match, each overwrites actionBo, so the last one
                            // read is returned.
                            while (dataReader.Read())
                            {
                                actionBo = new SequenceTriggeredActionBO((Guid)dataReader["rtrigid"], new SequenceActionBO((int)dataReader["rseqid"], (SequenceAction)dataReader["raction"]));
                            }

                        }

                    }
                    catch (Exception exc)
                    {
                        ExceptionManager(exc, "GetScheduledAction " + sqlCommandString);
                    }

                }
            }

            return actionBo;
        }

        /// <summary>
        /// Deletes the link between one scheduled trigger and one sequence and returns the number
        /// of rows removed, or 0 when an argument is invalid or the delete fails.
        /// </summary>
        public int RemoveScheduledAction(Guid triggerId, int sequenceId)
        {
            int rowsAffected = 0;

            // An empty Guid or a sequence id of 0 or less skips the delete and returns 0.
            if ((!triggerId.Equals(Guid.Empty)) && (sequenceId > 0))
            {


                string sqlCommandString = @"DELETE FROM sequencerscheduledtrigger WHERE (scheduledtriggerid = @triggerid) AND (sequenceid = @sequenceid)";


                lock (this)
                {
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                    {
                        #region Parameters

                        sqlCommand.Parameters.Add("@triggerid", SqlDbType.UniqueIdentifier);
                        sqlCommand.Parameters.Add("@sequenceid", SqlDbType.Int);

                        sqlCommand.Prepare();
 

                        sqlCommand.Parameters["@triggerid"].Value = triggerId;
                        sqlCommand.Parameters["@sequenceid"].Value = sequenceId;

                        #endregion Parameters

                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                                param.Value = DBNull.Value;
                        }

                        try
                        {
                            rowsAffected = sqlCommand.ExecuteNonQuery();

                            // The Remove notice follows any delete that runs without throwing,
                            // even when no row matched; its action is UndefinedAction because the
                            // stored action is not read.
                            if (null != OnScheduledActionChanged)
                                OnScheduledActionChanged(ChangeActionEvent.Remove, new SequenceTriggeredActionBO(triggerId, new SequenceActionBO(sequenceId, SequenceAction.UndefinedAction)));                           
                        }
                        catch (Exception exc)
                        {
                            ExceptionManager(exc, "RemoveScheduledAction " + sqlCommandString);
                        }

                    }
                }

            }

            // With the composite key, the count is normally 0 or 1.
            return rowsAffected;
        }

        /// <summary>
        /// Inserts a scheduled-trigger link and returns it, or null when the sequence id is not
        /// positive or the insert does not report exactly one row.
        /// </summary>
        public SequenceTriggeredActionBO AddScheduledAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction)
        {
            SequenceTriggeredActionBO actionBo = null;

            // Only the sequence id is checked here; the trigger Guid is passed to the insert as
            // given.
            if ((sequenceId > 0) )
            {

                string sqlCommandString = @"INSERT INTO sequencerscheduledtrigger ( scheduledtriggerid, sequenceid, action) VALUES ( @scheduledtriggerid, @sequenceid, @action )";
                
                lock (this)
                {
                    var rowsAffected=0;
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                    {
                        #region Parameters

                        sqlCommand.Parameters.Add("@scheduledtriggerid", SqlDbType.UniqueIdentifier);
                        sqlCommand.Parameters.Add("@sequenceid", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@action", SqlDbType.Int);

                        sqlCommand.Prepare();

                        sqlCommand.Parameters["@scheduledtriggerid"].Value = triggerId;
                        sqlCommand.Parameters["@sequenceid"].Value = sequenceId;
                        sqlCommand.Parameters["@action"].Value = sequenceAction;

                        #endregion Parameters

                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                                param.Value = DBNull.Value;
                        }

                        try
                        {
                            rowsAffected=sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            ExceptionManager(exc, "AddScheduledAction " + sqlCommandString);
                        }
                    }

                    // Any count other than one takes the logging branch and leaves actionBo null.
                    if (1 != rowsAffected)
                    {
                        sqlCommandString = "SELECT @@ERROR";
                        using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string errorNo = sqlCommand.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(errorNo);
                            }
                            catch (Exception exc)
                            {
                                ExceptionManager(exc, "ADDException " + sqlCommandString);
                            }
                        }

                    }
                    else
                    {
                        // The returned object is built from the arguments, matching what was just
                        // written.
                        actionBo = new SequenceTriggeredActionBO(triggerId, new SequenceActionBO(sequenceId, sequenceAction));
                        if (null != OnScheduledActionChanged)
                            OnScheduledActionChanged(ChangeActionEvent.Add, actionBo);                        
                    }

                }
            }

            return actionBo;
        }

        /// <summary>
        /// Stores subscribers in OnScheduledActionChanged, raised by AddScheduledAction and
        /// RemoveScheduledAction.
        /// </summary>
        public event DataSourceChangedEventHandler<SequenceTriggeredActionBO> ScheduledActionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnScheduledActionChanged = (DataSourceChangedEventHandler<SequenceTriggeredActionBO>)Delegate.Combine(OnScheduledActionChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnScheduledActionChanged = (DataSourceChangedEventHandler<SequenceTriggeredActionBO>)Delegate.Remove(OnScheduledActionChanged, value); }
        }

        /// <summary>
        /// Records one dated exception for a scheduled trigger and returns it with the identity the
        /// database assigned, or null when the input fails the check or the insert does not write
        /// exactly one row.
        /// </summary>
        public TriggerExceptionBO AddTriggerException(Guid triggerId, DateTime dateTime, DateTime userDateTime, TriggerExceptionType exceptionType)
        {
            TriggerExceptionBO triggerExceptionBO = null;

            // The exception date must be later than the local DateTime.Now at the time of the call
            // and must not be DateTime.MaxValue; a date in the past or present returns null.
            if ((!triggerId.Equals(Guid.Empty)) && (dateTime != DateTime.MaxValue) && (dateTime>DateTime.Now))
            {

                string sqlCommandString = @"INSERT INTO triggerexception (scheduledtriggerid, datetimeexception, userdatetime, exceptiontype) VALUES (@triggerId, @dateTime, @userDateTime, @exceptionType)";

                lock (this)
                {
                    var rowsAffected = 0;
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                    {
                        #region Parameters

                        sqlCommand.Parameters.Add("@triggerId", SqlDbType.UniqueIdentifier);
                        // Both dates are stored as BigInt tick counts, 100-nanosecond units since
                        // 0001-01-01, so 1 second equals 10,000,000 ticks.
                        sqlCommand.Parameters.Add("@dateTime", SqlDbType.BigInt);
                        sqlCommand.Parameters.Add("@userDateTime", SqlDbType.BigInt);
                        sqlCommand.Parameters.Add("@exceptionType", SqlDbType.Int);

                        sqlCommand.Prepare();

                        sqlCommand.Parameters["@triggerId"].Value = triggerId;
                        // Storing Ticks drops DateTimeKind, so a value read back cannot tell local
                        // time from UTC.
                        sqlCommand.Parameters["@dateTime"].Value = dateTime.Ticks;
                        sqlCommand.Parameters["@userDateTime"].Value = userDateTime.Ticks;
                        sqlCommand.Parameters["@exceptionType"].Value = (int)exceptionType;

                        #endregion Parameters

                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                                param.Value = DBNull.Value;
                        }

                        try
                        {
                            rowsAffected = sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            ExceptionManager(exc, "AddTriggerException " + sqlCommandString);
                        }
                    }

                    if (1 != rowsAffected)
                    {
                        sqlCommandString = "SELECT @@ERROR";
                        using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string errorNo = sqlCommand.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                    logger.Info(errorNo);
                            }
                            catch (Exception exc)
                            {
                                ExceptionManager(exc, "AddTriggerException " + sqlCommandString);
                            }
                        }

                    }
                    else
                    {
                        // Get the added TriggerExceptionBO.
                        sqlCommandString = "SELECT @@IDENTITY";
                        // @@IDENTITY returns the last identity made on this connection, which is
                        // why it is read inside the same lock right after the insert.
                        var InsertedId = 0;
                        using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                        {
                            try
                            {
                                // The scalar is turned into text and parsed as int; if the read
                                // fails and the handler returns, InsertedId stays 0 and that Id is
                                // still returned.
                                InsertedId = int.Parse(sqlCommand.ExecuteScalar().ToString());
                            }
                            catch (Exception exc)
                            {
                                ExceptionManager(exc, "AddTriggerException " + sqlCommandString);
                            }
                        }

                        // The new object holds the caller's DateTime values, not the stored tick
                        // numbers read back.
                        triggerExceptionBO = new TriggerExceptionBO(InsertedId, triggerId, dateTime, userDateTime, exceptionType);
                        if (null != OnTriggerExceptionChanged)
                            OnTriggerExceptionChanged(ChangeActionEvent.Add, triggerExceptionBO);
                    }

                }
            }

            return triggerExceptionBO;
        }

        /// <summary>
        /// Deletes every exception row of one trigger and returns the count; an empty Guid returns
        /// 0.
        /// </summary>
        public int RemoveTriggerException(Guid triggerId)
        {

            int rowsAffected = 0;

            if (!triggerId.Equals(Guid.Empty))
            {

                string sqlCommandString = @"DELETE FROM triggerexception WHERE (scheduledtriggerid = @scheduledtriggerid)";


                lock (this)
                {
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                    {
                        #region Parameters

                        sqlCommand.Parameters.Add("@scheduledtriggerid", SqlDbType.UniqueIdentifier);
                        sqlCommand.Prepare();

                        sqlCommand.Parameters["@scheduledtriggerid"].Value = triggerId;

                        #endregion Parameters

                        // Unlike the other methods, a failure here is logged and reported as 0
                        // rows, and no event is raised on success either.
                        try
                        {
                            rowsAffected = sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            logger.Error("RemoveTriggerException ", exc);
                            rowsAffected = 0;
                        }

                    }
                }

            }

            return rowsAffected;
        }

        /// <summary>
        /// Deletes the exceptions of one trigger whose stored ticks equal exceptionDateTime.Ticks
        /// exactly; a date differing by even one tick matches nothing.
        /// </summary>
        public int RemoveTriggerException(Guid triggerId, DateTime exceptionDateTime)
        {

            int rowsAffected = 0;

            if (!triggerId.Equals(Guid.Empty))
            {

                string sqlCommandString = @"DELETE FROM triggerexception WHERE (scheduledtriggerid = @scheduledtriggerid) AND (datetimeexception = @datetimeexception)";


                lock (this)
                {
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                    {
                        #region Parameters

                        sqlCommand.Parameters.Add("@scheduledtriggerid", SqlDbType.UniqueIdentifier);
                        sqlCommand.Parameters.Add("@datetimeexception", SqlDbType.BigInt);
                        sqlCommand.Prepare();

                        sqlCommand.Parameters["@scheduledtriggerid"].Value = triggerId;
                        sqlCommand.Parameters["@datetimeexception"].Value = exceptionDateTime.Ticks;

                        #endregion Parameters

                        try
                        {
                            rowsAffected = sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            logger.Error("RemoveTriggerException ", exc);
                            rowsAffected = 0;
                        }

                    }
                }

                // The Remove notice goes out only when a row was deleted and after the lock is
                // released; it carries Id -1 and DateTime.MinValue as the user date because the
                // row is not read before the delete.
                if( (rowsAffected > 0) && (null != OnTriggerExceptionChanged) )
                    OnTriggerExceptionChanged(ChangeActionEvent.Remove, new TriggerExceptionBO(-1,triggerId,exceptionDateTime,DateTime.MinValue,TriggerExceptionType.None));

            }

            return rowsAffected;
        }


        /// <summary>
        /// Raises an Update with only the trigger id set, an Id of -1 and MinValue dates. Listeners
        /// get a change notice for the trigger without any row having changed.
        /// </summary>
        public void FireFakeTriggerExceptionChanged(Guid triggerId)
        {
            // Uses the same -1 Id and MinValue placeholders as the Remove notice above, with
            // ChangeActionEvent.Update, and touches no table.
            if (null != OnTriggerExceptionChanged)
                OnTriggerExceptionChanged(ChangeActionEvent.Update, new TriggerExceptionBO(-1, triggerId, DateTime.MinValue, DateTime.MinValue, TriggerExceptionType.None));
        }

        /// <summary>
        /// Stores subscribers in OnTriggerExceptionChanged, raised by AddTriggerException, the
        /// dated RemoveTriggerException and FireFakeTriggerExceptionChanged.
        /// </summary>
        public event DataSourceChangedEventHandler<TriggerExceptionBO> TriggerExceptionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnTriggerExceptionChanged = (DataSourceChangedEventHandler<TriggerExceptionBO>)Delegate.Combine(OnTriggerExceptionChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnTriggerExceptionChanged = (DataSourceChangedEventHandler<TriggerExceptionBO>)Delegate.Remove(OnTriggerExceptionChanged, value); }
        }


        /// <summary>
        /// remove all triggers which are defined but not used
        /// </summary>
        public void CleanSequenceTriggers()
        {

            // Picks scheduled triggers that neither sequencerscheduledtrigger nor
            // housestatusrscheduledtrigger refers to; a trigger used by either is kept.
            string sqlCommandString = @"SELECT id 
                             FROM scheduledtrigger 
                             WHERE (id NOT IN 
                             (SELECT schedtrig.id 
                              FROM scheduledtrigger AS schedtrig INNER JOIN 
                                sequencerscheduledtrigger ON schedtrig.id = sequencerscheduledtrigger.scheduledtriggerid))
                                AND (id NOT IN 
                             (SELECT schedtrig.id 
                              FROM scheduledtrigger AS schedtrig INNER JOIN 
                                housestatusrscheduledtrigger ON schedtrig.id = housestatusrscheduledtrigger.scheduledtriggerid))"; 

            List<Guid> allTriggerIds = new List<Guid>();
            
            // Only the read happens under the lock; the ids are collected first so the reader is
            // closed before the removal call.
            lock (this)
            {
                using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // If reading fails partway, the error is logged and only the ids
                                // read so far are passed on.
                                allTriggerIds.Add((Guid)dataReader["id"]);
                            }
                        }

                    }
                    catch (Exception exc)
                    {
                        logger.Error("CleanTriggers ", exc);
                    }
                }
            }

            // An empty list skips the removal call.
            if (allTriggerIds.Count > 0) 
                RemoveScheduledTriggers(allTriggerIds);
          

            // Second pass over cyclic triggers: any id that sequencercyclictrigger does not refer
            // to is selected.
            sqlCommandString = @"SELECT id FROM cyclictrigger WHERE (id NOT IN (SELECT cyclictrig.id FROM cyclictrigger AS cyclictrig INNER JOIN sequencercyclictrigger ON cyclictrig.id = sequencercyclictrigger.cyclictriggerid))";

            // A fresh list keeps the scheduled ids from the first pass out of the cyclic removal.
            allTriggerIds = new List<Guid>();

            lock (this)
            {
                using (SqlCeCommand sqlCommand = new SqlCeCommand(sqlCommandString, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                allTriggerIds.Add((Guid)dataReader["id"]);
                            }
                        }

                    }
                    catch (Exception exc)
                    {
                        logger.Error("CleanTriggers ", exc);
                    }
                }
            }

            // Removal again runs outside the lock and only when at least one unused cyclic trigger
            // was found.
            if (allTriggerIds.Count > 0)
                RemoveCyclicTriggers(allTriggerIds);
        }
        #endregion ISchedulerDAL Implementation


    }
}
