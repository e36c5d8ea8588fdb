/*
 * Reads and updates house status definitions, the start/stop/allowed settings of each house status
 * per sequence, and the links between house statuses and scheduled triggers, all through the
 * shared SqlCeConnectionInstance. Every database method runs its command inside lock(this). The
 * Synchronized add and remove accessors of the four change events lock on the same instance, so
 * subscribing waits for any running command. A write method raises its change event only after its
 * command has run without throwing, and it raises the event while it still holds the lock. The
 * three public GetScheduledHouseStatus overloads only build SQL text and hand it to one private
 * reader that turns each row into a HouseStatusTriggeredActionBO.
 */
#region NAMESPACES
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;
using log4net;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// C# Class created from visio activity : HouseStatusClass
    /// Data Access Layer Class for all database interactions with HouseStatus table
    /// </summary>
    public sealed partial class DALSqlCE
    {

        /// <summary>
        /// Holds the combined subscriber list for HouseStatusInstanceChanged and is null while
        /// nobody is subscribed, which is why SetHouseStatusInstance tests it before invoking it.
        /// </summary>
        private DataSourceChangedEventHandler<HouseStatusInstanceBO> OnHouseStatusInstanceChanged; // left managed as we transssmit events wether we are handling the same BO or notS

        /// <summary>
        /// Attach to this eventhanlder to receive notifications when data is changed.
        /// IMPLEMENTATION OF THIS EVENT MUST BE THREADSAFE 
        /// </summary>
        public event DataSourceChangedEventHandler<HouseStatusInstanceBO> HouseStatusInstanceChanged
        {
                // Synchronized on an instance accessor locks on this object, the same monitor the
                // data methods take with lock(this), so a subscription waits until a running query
                // or update has finished.
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    // Delegate.Combine returns a new delegate, so the field is replaced rather
                    // than changed in place; combining with a null value leaves the list as it
                    // was.
                    OnHouseStatusInstanceChanged = (DataSourceChangedEventHandler<HouseStatusInstanceBO>)Delegate.Combine(OnHouseStatusInstanceChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    // Delegate.Remove drops the last occurrence of value from the invocation list;
                    // when value was the only subscriber the field becomes null again.
                    OnHouseStatusInstanceChanged = (DataSourceChangedEventHandler<HouseStatusInstanceBO>)Delegate.Remove(OnHouseStatusInstanceChanged, value);
                }
        }

        private DataSourceChangedEventHandler<HouseStatusBO> OnHouseStatusChanged; // left managed as we transssmit events wether we are handling the same BO or notS

        /// <summary>
        /// Attach to this eventhanlder to receive notifications when data is changed.
        /// IMPLEMENTATION OF THIS EVENT MUST BE THREADSAFE 
        /// </summary>
        public event DataSourceChangedEventHandler<HouseStatusBO> HouseStatusChanged
        {
            // Uses the same instance lock as the other event accessors.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnHouseStatusChanged = (DataSourceChangedEventHandler<HouseStatusBO>)Delegate.Combine(OnHouseStatusChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnHouseStatusChanged = (DataSourceChangedEventHandler<HouseStatusBO>)Delegate.Remove(OnHouseStatusChanged, value);
            }
        }

        /// <summary>
        /// Subscriber list for HouseStatusSequenceChanged; SetHouseStatusSequence passes it the raw
        /// house status, sequence id, start, stop and allowed values instead of a business object.
        /// </summary>
        private HouseStatusSequencesChangedEventHandler OnHouseStatusSequenceChanged; // left managed as we transssmit events wether we are handling the same BO or notS

        /// <summary>
        /// Attach to this eventhanlder to receive notifications when data is changed.
        /// IMPLEMENTATION OF THIS EVENT MUST BE THREADSAFE 
        /// </summary>
        public event HouseStatusSequencesChangedEventHandler HouseStatusSequenceChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Using += on a delegate field is Delegate.Combine, so this accessor behaves like
                // the explicit Combine calls of the other events.
                OnHouseStatusSequenceChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnHouseStatusSequenceChanged -= value;
            }
        }

        #region DALInterfaces.IDALHouseStatus Members

        /// <summary>
        /// Updates start, stop and allowed on the existing sequencerhousestatus row keyed by house
        /// status and sequence id; it never inserts, so that row must already exist. Example: (3,
        /// 9, 10, 20, true) with no row for status 3 and sequence 9 gives res 0, an error log entry
        /// and DALExceptionRequestFailed, and no event is raised.
        /// </summary>
        public void SetHouseStatusSequence(int houseStatus, int sequenceId, int start, int stop, bool allowed)
        {
            string command = 
                "UPDATE sequencerhousestatus " +
                "SET start = @start, stop = @stop, allowed = @allowed " +
                "WHERE (housestatusid = @housestatusid) AND (sequenceid = @sequenceid)";

            // Stays 0 if execution throws and ExceptionManager returns, which sends control into
            // the request-failed branch below.
            int res = 0;
            // Serialises use of the shared connection; the change event further down is also
            // raised inside this lock, so other threads' calls into this object wait until every
            // handler has returned.
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add(new SqlCeParameter("@housestatusid", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@sequenceid", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@start", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@stop", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@allowed", System.Data.SqlDbType.Bit));
                      
                    // Parameters are declared with their types before Prepare and only get their
                    // values afterwards, the order every parameterised command in this class
                    // follows.
                    cmd.Prepare();

                    cmd.Parameters["@housestatusid"].Value = houseStatus;
                    cmd.Parameters["@sequenceid"].Value = sequenceId;
                    cmd.Parameters["@start"].Value = start;
                    cmd.Parameters["@stop"].Value = stop;
                    cmd.Parameters["@allowed"].Value = allowed;                    

                    try
                    {
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception ErrorEx)
                    {
                        ExceptionManager(ErrorEx, "SetHouseStatusSequence " + command);
                    }
                }
                if (res < 1) // No record found
                {
                    logger.Error("SQLCeDAL SetHouseStatusSequence error res<1, Command : " + command);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetHouseStatusSequence Failed Command : " + command);
                }
                // Reached only when at least one row was updated; handlers receive
                // ChangeActionEvent.Update with the arguments exactly as passed in.
                if (this.OnHouseStatusSequenceChanged != null)
                {
                    this.OnHouseStatusSequenceChanged(ChangeActionEvent.Update, houseStatus, sequenceId, start, stop, allowed);
                }
            }
        }

        #region HouseStatusInstance
        /// <summary>
        /// Returns the HouseStatus row with the given id as a business object, or null when no row
        /// matches; a negative id throws before any query. Only the first row read is used. The
        /// direct casts mean a NULL name, description or icon throws inside the try and goes to
        /// ExceptionManager, after which null is returned if that call returns.
        /// </summary>
        public HouseStatusInstanceBO GetHouseStatusInstanceByID(int housestatusid)
        {
            if (housestatusid < 0)
            {
                throw new DALExceptionInvalidParameter("GetHouseStatusInstance houseStatusID");
            }
            string command = "SELECT id, PublicationScope, name, description, icon FROM HouseStatus WHERE id = @housestatusid";

            HouseStatusInstanceBO houseStatusInstance = null;
            try
            {
                lock (this)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        cmd.Parameters.Add(new SqlCeParameter("@housestatusid", System.Data.SqlDbType.Int));                        

                        cmd.Prepare();
                        cmd.Parameters["@housestatusid"].Value = housestatusid;
                        using (SqlCeDataReader drSqlCe = cmd.ExecuteReader())
                        {
                            if (drSqlCe.Read())
                            {
                                houseStatusInstance = new HouseStatusInstanceBO(
                                    (int)drSqlCe["id"], (int)drSqlCe["PublicationScope"], 
                                    (string)drSqlCe["name"], (string)drSqlCe["description"], (string)drSqlCe["icon"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "GetHouseStatusInstanceByID " + command); }

            return houseStatusInstance;
        }
        /// <summary>
        /// Reads every HouseStatus row into a new list in reader order; an empty table gives an
        /// empty list, never null. If a row fails to read and ExceptionManager returns, the rows
        /// read before the failure are still returned.
        /// </summary>
        public List<HouseStatusInstanceBO> GetHouseStatusInstances()
        {
            List<HouseStatusInstanceBO> houseStatusInstances = new List<HouseStatusInstanceBO>();

            string command = "SELECT id, PublicationScope, name, description, icon FROM HouseStatus";

            try
            {
                lock (this)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {                       
                        using (SqlCeDataReader drSqlCe = cmd.ExecuteReader())
                        {
                            while (drSqlCe.Read())
                            {
                                houseStatusInstances.Add(new HouseStatusInstanceBO(
                                    (int)drSqlCe["id"], (int)drSqlCe["PublicationScope"],
                                    (string)drSqlCe["name"], (string)drSqlCe["description"], (string)drSqlCe["icon"]));
                            }
                        }
                    }
                }
            }
            catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "GetHouseStatusInstances " + command); }

            return houseStatusInstances;
        }
        /// <summary>
        /// Overwrites publication scope, name, description and icon of the existing HouseStatus row
        /// whose id equals the object's ID. A null argument throws NullReferenceException at the ID
        /// check, and a negative ID throws DALExceptionInvalidParameter. If no row is updated, or
        /// execution fails and ExceptionManager returns, the method throws
        /// DALExceptionRequestFailed; otherwise HouseStatusInstanceChanged receives an Update
        /// carrying the same object that was passed in.
        /// </summary>
        public void SetHouseStatusInstance(HouseStatusInstanceBO houseStatusInstance)
        {
            if (houseStatusInstance.ID < 0)
            {
                throw new DALExceptionInvalidParameter("SetHouseStatusInstance ID invalid");
            }
            string command = "UPDATE HouseStatus SET PublicationScope = @publicationscope, name = @name, description = @description, icon = @icon WHERE id = @housestatusid";

            int res = 0;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add(new SqlCeParameter("@housestatusid", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlCeParameter("@publicationscope", System.Data.SqlDbType.Int));
                    // Name, description and icon are all sent as NText, while the id and
                    // publication scope are sent as Int.
                    cmd.Parameters.Add(new SqlCeParameter("@name", System.Data.SqlDbType.NText));
                    cmd.Parameters.Add(new SqlCeParameter("@description", System.Data.SqlDbType.NText));
                    cmd.Parameters.Add(new SqlCeParameter("@icon", System.Data.SqlDbType.NText));        

                    cmd.Prepare();

                    cmd.Parameters["@housestatusid"].Value = houseStatusInstance.ID;                    
                    cmd.Parameters["@publicationscope"].Value = houseStatusInstance.PublicationScope;
                    cmd.Parameters["@name"].Value = houseStatusInstance.Name;
                    cmd.Parameters["@description"].Value = houseStatusInstance.Description;                    
                    cmd.Parameters["@icon"].Value = houseStatusInstance.Icon;                    

                    try
                    {
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception ErrorEx)
                    {
                        ExceptionManager(ErrorEx, "SetHouseStatusInstance " + command);
                    }
                }
                if (res < 1) // No record found
                {
                    logger.Error("SQLCeDAL SetHouseStatusInstance error res<1, Command : " + command);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetHouseStatusInstance Failed Command : " + command);
                }
                if (this.OnHouseStatusInstanceChanged != null)
                {
                    this.OnHouseStatusInstanceChanged(ChangeActionEvent.Update, houseStatusInstance);
                }
            }
        }
        #endregion

        #region ScheduledHouseStatus
        /// <summary>
        /// Shared reader behind the public GetScheduledHouseStatus overloads: runs the given SQL,
        /// which must return scheduledtriggerid as a Guid and housestatusid as an int, and maps
        /// each row to a HouseStatusTriggeredActionBO. A null or empty command returns an empty
        /// list without touching the database, and after a failure that ExceptionManager lets pass
        /// the list holds the rows read so far.
        /// </summary>
        private List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus(string command)
        {
            List<HouseStatusTriggeredActionBO> scheduledHouseStatus = new List<HouseStatusTriggeredActionBO>();


            if (!string.IsNullOrEmpty(command))
            {
                lock (this)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        try
                        {
                            using (SqlCeDataReader drSqlCe = cmd.ExecuteReader())
                            {
                                while (drSqlCe.Read())
                                {
                                    HouseStatusTriggeredActionBO newScheduledHouseStatus = new HouseStatusTriggeredActionBO((Guid)drSqlCe["scheduledtriggerid"],
                                            (int)drSqlCe["housestatusid"]);
                                    scheduledHouseStatus.Add(newScheduledHouseStatus);
                                }
                            }
                        }
                        catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "GetScheduledHouseStatus " + command); }
                    }
                }
            }
            return scheduledHouseStatus;
        }

        /// <summary>
        /// Returns every trigger-to-house-status link in the table, or an empty list when there are
        /// none.
        /// </summary>
        public List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus()
        {
            string command =
                    "SELECT " +
                    "housestatusid, " +
                    "scheduledtriggerid " +
                    "FROM housestatusrscheduledtrigger";

            return GetScheduledHouseStatus(command);
        }

        public List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus(int houseStatus)
        {
            if (houseStatus < 0 && houseStatus > 7) 
            {
                throw new DALExceptionInvalidParameter("GetScheduledHouseStatus ID invalid " + houseStatus);
            }
            // The house status is written into the SQL text itself, so 2 gives WHERE housestatusid
            // = 2; the result lists every trigger linked to that status and may be empty.
            string command =
               string.Format(
                    "SELECT " +
                    "housestatusid, " +
                    "scheduledtriggerid " +
                    "FROM housestatusrscheduledtrigger " +
                    "WHERE housestatusid = {0}", houseStatus);

            return GetScheduledHouseStatus(command);
        }

        /// <summary>
        /// Finds the link for one trigger; Guid.Empty throws DALExceptionInvalidParameter before
        /// any query runs.
        /// </summary>
        public HouseStatusTriggeredActionBO GetScheduledHouseStatus(Guid triggerId)
        {
            if (triggerId == Guid.Empty)
            {
                throw new DALExceptionInvalidParameter("GetScheduledHouseStatus triggerId invalid " + triggerId);
            }
            // The Guid is formatted in its default hyphenated form and placed inside single
            // quotes, so it is compared as a string literal.
            string command =
              string.Format(
                    "SELECT " +
                    "housestatusid, " +
                    "scheduledtriggerid " +
                    "FROM housestatusrscheduledtrigger " +
                    "WHERE scheduledtriggerid = '{0}'", triggerId);

            // FirstOrDefault gives null when no row matches and the first row read when several
            // match.
            return GetScheduledHouseStatus(command).FirstOrDefault();
        }

        /// <summary>
        /// Deletes the link between one trigger and one house status and returns the number of rows
        /// deleted. An empty Guid or a negative status skips the query and returns 0.
        /// </summary>
        public int RemoveScheduledHouseStatus(Guid triggerId, int houseStatus)
        {
            int res = 0;
            if (triggerId != Guid.Empty && houseStatus > -1)
            {
                string command = 
                    "DELETE FROM housestatusrscheduledtrigger " +
                    "WHERE (scheduledtriggerid = @triggerid) AND (housestatusid = @housestatusid)";

                lock (this)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        cmd.Parameters.Add(new SqlCeParameter("@triggerid", System.Data.SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlCeParameter("@housestatusid", System.Data.SqlDbType.Int));
                        
                        cmd.Prepare();

                        cmd.Parameters["@triggerid"].Value = triggerId;
                        cmd.Parameters["@housestatusid"].Value = houseStatus;

                        foreach (SqlCeParameter p in cmd.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }
                        try
                        {
                            res = cmd.ExecuteNonQuery();

                            // The Remove event is raised whenever the delete runs without
                            // throwing, including when res is 0 because no such link existed; it
                            // carries a new business object built from the arguments.
                            if (this.OnScheduledHouseStatusChanged != null)
                            {
                                this.OnScheduledHouseStatusChanged(ChangeActionEvent.Remove, new HouseStatusTriggeredActionBO(triggerId, houseStatus));
                            }
                        }
                        catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "RemoveScheduledHouseStatus " + command); }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Inserts a link between a trigger and a house status and returns a new business object
        /// for it. The method returns null when houseStatus is negative, which skips the query, or
        /// when the insert does not report exactly one affected row.
        /// </summary>
        public HouseStatusTriggeredActionBO AddScheduledHouseStatus(Guid triggerId, int houseStatus)
        {
            HouseStatusTriggeredActionBO scheduledHouseStatus = null;
            if (houseStatus > -1)
            {
                string command =
                    "INSERT INTO housestatusrscheduledtrigger " +
                    "( scheduledtriggerid, housestatusid) " +
                    "VALUES ( @scheduledtriggerid, @housestatusid )";
                lock (this)
                {
                    int res = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        cmd.Parameters.Add(new SqlCeParameter("@scheduledtriggerid", System.Data.SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlCeParameter("@housestatusid", System.Data.SqlDbType.Int));
                        
                        cmd.Prepare();
                        cmd.Parameters["@scheduledtriggerid"].Value = triggerId;
                        cmd.Parameters["@housestatusid"].Value = houseStatus;

                        foreach (SqlCeParameter p in cmd.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }

                        try
                        {
                            res = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "AddScheduledAction " + command); }
                    }
                    // For any count other than 1, @@ERROR is queried on the same connection while
                    // the lock is still held and logged at Info level; the method then returns
                    // null and raises no event.
                    if (res != 1)
                    {
                        command = "SELECT @@ERROR";
                        using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            try
                            {
                                string errorResult = cmd.ExecuteScalar().ToString();
                                if (logger.IsInfoEnabled)
                                {
                                    logger.Info(errorResult);
                                }
                            }
                            catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "ADDException " + command); }
                        }
                    }
                    else
                    {
                        // Only a single inserted row produces the result object and the Add event,
                        // and the event is raised while the lock is still held.
                        scheduledHouseStatus = new HouseStatusTriggeredActionBO(triggerId, houseStatus);
                        if (this.OnScheduledHouseStatusChanged != null)
                        {
                            this.OnScheduledHouseStatusChanged(ChangeActionEvent.Add, scheduledHouseStatus);
                        }
                    }

                }
            }
            return scheduledHouseStatus;
        }

        /// <summary>
        /// Subscriber list for ScheduledHouseStatusChanged, which AddScheduledHouseStatus and
        /// RemoveScheduledHouseStatus raise; it is null while nobody is subscribed.
        /// </summary>
        private DataSourceChangedEventHandler<HouseStatusTriggeredActionBO> OnScheduledHouseStatusChanged; // left managed as we transssmit events wether we are handling the same BO or notS

        /// <summary>
        /// Attach to this eventhanlder to receive notifications when data is changed.
        /// IMPLEMENTATION OF THIS EVENT MUST BE THREADSAFE 
        /// </summary>
        public event DataSourceChangedEventHandler<HouseStatusTriggeredActionBO> ScheduledHouseStatusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnScheduledHouseStatusChanged = (DataSourceChangedEventHandler<HouseStatusTriggeredActionBO>)Delegate.Combine(OnScheduledHouseStatusChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnScheduledHouseStatusChanged = (DataSourceChangedEventHandler<HouseStatusTriggeredActionBO>)Delegate.Remove(OnScheduledHouseStatusChanged, value);
            }
        }
        #endregion

        #endregion
    }

}
