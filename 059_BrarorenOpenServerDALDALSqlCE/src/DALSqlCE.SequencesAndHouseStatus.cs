/*
 * Stores and changes sequences and the house status in a SQL Server Compact database. Sequences
 * are rows of the Sequence table, holding SRML and SEML text, visibility, mode, publication scope
 * and group links. The house status is kept in ExDomusServer, and per-status sequence rules are
 * kept in sequencerhousestatus. Each method builds a parameterized command on the shared
 * SqlCeConnectionInstance, mostly inside lock(this), and passes caught execution errors to
 * ExceptionManager together with the command text. After a write succeeds, the code raises
 * OnSequenceChanged, SequenceModeChange, OnHouseStatusChanged or OnHouseStatusSequenceChanged so
 * that listeners see the change.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data.SqlServerCe;
using System.Data;
using System.Runtime.CompilerServices;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.DAL.DALExceptions;

#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Data Access Layer class, implements Interface IDAL
    /// Database engine : Microsoft SQL Server Compact
    /// </summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive,
                                           IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion,
                                           IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension,
                                           IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder,
                                           IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor

    {

        #region Interface IDALSequence

        public SequenceBO AddSequence(string name, string icon, string description, bool visible, bool enable, string srml, string seml, List<int> listGroupID, SequenceMode sequenceMode, int publicationScope)
        {
            // All five string arguments must be non-null. The booleans, the mode and
            // publicationScope get no range checks here.
            if (name == null||icon==null||description==null||srml==null||seml==null)
                throw new DALExceptionInvalidParameter("AddSequence Invalid parameters");

            string SQLCommand = "INSERT INTO Sequence " +
                                "(Name, Icon, Description, Visible, Enable, SRML, SEML, SequenceMode, publicationscope) " +
                                "VALUES (@name,@icon,@description,@visible,@enable,@srml,@seml,@sequencemode,@publicationscope)";

            SequenceBO result = null;

            lock (this)
            {
                int nbRow = 0;

                // The command runs on the shared connection while the instance lock is held, so no
                // other locked method can use the connection between this insert and the identity
                // read below.
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand,this.SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@icon", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@description",SqlDbType.NVarChar);
                    cmd.Parameters.Add("@visible", SqlDbType.Bit);
                    cmd.Parameters.Add("@enable", SqlDbType.Bit);
                    cmd.Parameters.Add("@srml", SqlDbType.NText);
                    cmd.Parameters.Add("@seml", SqlDbType.NText);
                    cmd.Parameters.Add("@sequencemode", SqlDbType.Int);
                    cmd.Parameters.Add("@publicationscope", SqlDbType.Int);
                    // Prepare is called once every parameter has been declared with its type and
                    // before any value is assigned. The same order is used in each hand-built
                    // command in this class.
                    cmd.Prepare();
                    cmd.Parameters["@name"].Value = name;
                    cmd.Parameters["@icon"].Value = icon;
                    cmd.Parameters["@description"].Value = description;
                    cmd.Parameters["@visible"].Value = visible;
                    cmd.Parameters["@enable"].Value = enable;
                    cmd.Parameters["@srml"].Value = srml;
                    cmd.Parameters["@seml"].Value = seml;
                    cmd.Parameters["@sequencemode"].Value = sequenceMode;
                    cmd.Parameters["@publicationscope"].Value = publicationScope;
                    try
                    {
                      // If ExceptionManager returns instead of throwing, nbRow stays 0, the block
                      // below is skipped and the method returns null.
                      nbRow= cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "AddSequence " + SQLCommand);
                    }
                } 

               // The id is read back and the business object is built only when exactly one row
               // was inserted. Any other count leaves result null.
               if (nbRow == 1)
                {
                    // get the new sequence ID and create return BO
                    SQLCommand = "SELECT @@IDENTITY";
                    int sequenceID = 0;

                    using(SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                    {
                        try
                        {
                            // The scalar is turned into text and then parsed, so any numeric type
                            // whose text form is an integer works. For example, an identity of 42
                            // becomes "42" and then 42.
                            sequenceID = int.Parse(cmd.ExecuteScalar().ToString());
                        }
                        catch (Exception e)
                        {
                            ExceptionManager(e, "AddSequence " + SQLCommand);
                        }
                    }
                    
                    // The new object is built from the caller's arguments plus the fresh id. Note
                    // that the constructor takes publicationScope before sequenceMode.
                    result=new SequenceBO(sequenceID,name,icon,description,visible,enable,srml,seml,listGroupID,publicationScope,sequenceMode);
                    // The Add event is raised before SetSequenceGroupOrder runs, so listeners get
                    // the new sequence before its group order rows are written.
                    if (OnSequenceChanged != null)
                        OnSequenceChanged(ChangeActionEvent.Add, result);

                    SetSequenceGroupOrder(sequenceID, listGroupID);
                }
            }
            return result;
        }

        public void RemoveSequence(int sequenceID)
        {
            // Ids below 1 are rejected before any row is touched.
            if (sequenceID < 1)
                throw new DALExceptionInvalidParameter("RemoveSequence sequenceID Invalid");

            lock (this)
            {
                // Rows that point at the sequence in the scheduled-trigger, cyclic-trigger and
                // house-status tables are deleted first, and only then is the Sequence row
                // deleted. Deleting zero rows from these tables is accepted.
                NonQueryRequest("DELETE FROM sequencerscheduledtrigger WHERE sequenceid=@sequenceid", new SqlCeParameter("@sequenceid", SqlDbType.Int) { Value = sequenceID }
                                                                                                    );
                NonQueryRequest("DELETE FROM sequencercyclictrigger WHERE sequenceid=@sequenceid", new SqlCeParameter("@sequenceid", SqlDbType.Int) { Value = sequenceID }
                                                                                                  );
                NonQueryRequest("DELETE FROM sequencerhousestatus WHERE sequenceid=@sequenceid", new SqlCeParameter("@sequenceid", SqlDbType.Int) { Value = sequenceID }
                                                                                                );
                // The sequence is read before its row is deleted so that the Remove event can
                // still carry its stored data.
                var seq=GetSequenceByID(sequenceID);
                var res = NonQueryRequest("DELETE FROM Sequence WHERE ID = @id", new SqlCeParameter("@id", SqlDbType.Int) { Value = sequenceID });
                // If the Sequence delete does not hit exactly one row, the method throws, and both
                // the event and CleanSequenceTriggers are skipped.
                if (res != 1)
                    throw new DALExceptionRequestFailed("RemoveSequence FAILED");

                if (OnSequenceChanged != null)
                    OnSequenceChanged(ChangeActionEvent.Remove, seq);
            
            }
            
            // CleanSequenceTriggers runs after the lock is released, and only after a successful
            // delete.
            CleanSequenceTriggers();
        }

        /// <remarks>
        /// La notification d'evenement sequenceChanged est déclenchée même si l'opération ne supprime pas les séquences
        /// </remarks>
        public int RemoveSequences(List<int> sequencesID)
        {
            int res = 0;

            // The whole body sits in this try, so any failure, even the invalid-parameter throw
            // just below, is logged and turned into a return value of 0 instead of an exception.
            try
            {
                if (sequencesID == null || sequencesID.Count <= 0)
                    throw new DALExceptionInvalidParameter("RemoveSequences sequencesID Invalid");

                // Each call passes a base DELETE, the column to filter on, its type and the id
                // list. The child tables are emptied before the Sequence rows, in the same order
                // that RemoveSequence uses.
                NonQueryRequestWithListFilter("DELETE FROM sequencerscheduledtrigger",
                                                        "sequenceid",
                                                        SqlDbType.Int,
                                                        sequencesID);
                NonQueryRequestWithListFilter("DELETE FROM sequencercyclictrigger",
                                                        "sequenceid",
                                                        SqlDbType.Int,
                                                        sequencesID);
                NonQueryRequestWithListFilter("DELETE FROM sequencerhousestatus",
                                                        "sequenceid",
                                                        SqlDbType.Int,
                                                        sequencesID);
                // The returned count comes only from the Sequence delete. The child-table counts
                // are ignored.
                res = NonQueryRequestWithListFilter("DELETE FROM Sequence",
                                                        "id",
                                                        SqlDbType.Int,
                                                        sequencesID
                                                );
                // CleanSequenceTriggers runs before any event is raised, whether or not any
                // Sequence row was deleted.
                CleanSequenceTriggers();
                // When at least one row went away, a Remove event is raised for every id in the
                // list. With ids [3, 7] where only 3 existed, res is 1 and two events fire. Each
                // payload is built from the id alone, with null name, icon, description, SRML,
                // SEML and groups.
                if (res > 0)
                    sequencesID.ForEach((int sequenceID) => { SequenceBO seq = new SequenceBO(sequenceID, null, null, null, true, true, null, null,null, 0,SequenceMode.Auto); if (OnSequenceChanged != null) OnSequenceChanged(ChangeActionEvent.Remove, seq); });
            }
            catch(Exception ex)
            {
                logger.Error("RemoveSequences", ex);
                res = 0;
            }

            return res;
        }


        public void SetSequence(int id, XmlDocument srml)
        {
            if (srml == null)
                throw new DALExceptionInvalidParameter("SetSequence sequence NULL");
            // Only the SRML column is rewritten, using the document's OuterXml. The id is not
            // range-checked here.
            int res = this.NonQueryRequestWithLock("UPDATE Sequence SET SRML = @SRML WHERE ID = @ID",
                                                                            new SqlCeParameter("@SRML", SqlDbType.NText) { Value = srml.OuterXml },
                                                                            new SqlCeParameter("@ID", SqlDbType.Int) { Value = id }
                                                                            );

            // The event fires only when exactly one row was updated. The sequence is read again so
            // that listeners receive the full stored row. An unknown id updates nothing and raises
            // no error.
            if (res == 1 && OnSequenceChanged != null)
            {
                var sequence = GetSequenceByID(id);
                OnSequenceChanged(ChangeActionEvent.Update, sequence);
            }
        }


        public void SetSequence(SequenceBO sequence)
        {
            if (sequence == null)
                throw new DALExceptionInvalidParameter("SetSequence sequence NULL");

            // Enable and SequenceMode are not written by this statement. The mode is changed
            // through SetSequenceMode.
            string SQLCommand = "UPDATE Sequence SET Name = @name, Icon = @icon, " +
                                "Description = @description, Visible = @visible, " +
                                "SRML = @srml, SEML = @seml, publicationscope = @publicationscope " +
                                "WHERE (ID = @sequenceid)";

            int res = 0;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@icon", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@description", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@visible", SqlDbType.Bit);
                    cmd.Parameters.Add("@srml", SqlDbType.NText);
                    cmd.Parameters.Add("@seml", SqlDbType.NText);
                    cmd.Parameters.Add("@publicationscope", SqlDbType.Int);
                    cmd.Parameters.Add("@sequenceid", SqlDbType.Int);
                    cmd.Prepare();
                    cmd.Parameters["@name"].Value = sequence.Name;
                    cmd.Parameters["@icon"].Value = sequence.Icon;
                    cmd.Parameters["@description"].Value = sequence.Description;
                    cmd.Parameters["@visible"].Value = sequence.Visible;
                    cmd.Parameters["@srml"].Value = sequence.SRML;
                    cmd.Parameters["@seml"].Value = sequence.SEML;
                    cmd.Parameters["@publicationscope"].Value = sequence.PublicationScope;
                    cmd.Parameters["@sequenceid"].Value = sequence.ID;
                    // Null property values are swapped for DBNull.Value, because ADO.NET treats a
                    // parameter whose Value is null as not supplied rather than as SQL NULL.
                    foreach (SqlCeParameter p in cmd.Parameters)
                        if (p.Value == null)
                            p.Value = DBNull.Value;
                    try
                    {
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "SetSequence " + SQLCommand);
                    }
                }


                // An update of zero rows, for example from an unknown sequence.ID, is logged and
                // then thrown as a request failure.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetSequence error res<1, Command : " + SQLCommand);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetSequence Failed Command : " + SQLCommand);
                }
            }
            // The group links are rewritten after the lock is released, and only after a
            // single-row update. This overload raises no OnSequenceChanged event.
            if (res == 1)
                SetSequenceGroup(sequence.ID, sequence.ListParentID);
        }


        public void SetSequenceMode(int sequenceId, SequenceMode sequenceMode)
        {
            // Negative ids are rejected. Zero passes the check.
            if (sequenceId < 0)
                throw new DALExceptionInvalidParameter("SetSequenceMode sequenceId inferior to zero");
            string SQLCommand = "UPDATE Sequence SET SequenceMode = @sequencemode WHERE (ID = @sequenceid)";

            int res = 0;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {
                    
                    cmd.Parameters.Add("@sequencemode", SqlDbType.Int);
                    cmd.Parameters.Add("@sequenceid", SqlDbType.Int);
                    cmd.Prepare();
                    cmd.Parameters["@sequencemode"].Value = sequenceMode;
                    cmd.Parameters["@sequenceid"].Value = sequenceId;

                    foreach (SqlCeParameter p in cmd.Parameters)
                        if (p.Value == null)
                            p.Value = DBNull.Value;

                    try
                    {
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "SetSequenceMode " + SQLCommand);
                    }
                }


                // SequenceModeChange is raised inside the lock when a row was updated. When no row
                // matched, the case is only logged at Info level, with no exception.
                if (res > 0)
                {
                    if (SequenceModeChange != null)
                        SequenceModeChange(sequenceId,sequenceMode);
                }
                else
                {
                    if (logger.IsInfoEnabled)
                        logger.Info("SQLCeDAL SetSequenceMode error res<1, Command : " + SQLCommand);
                }
            }
        }

        /// <summary>
        /// Subscribers are kept in OnSequenceChanged. Synchronized accessors lock on the instance,
        /// which is the same monitor that the lock(this) blocks use, so adding or removing a
        /// handler cannot overlap a locked raise.
        /// </summary>
        public event DataSourceChangedEventHandler<SequenceBO> SequenceChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnSequenceChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnSequenceChanged -= value;
            }
        }

        #endregion

        #region Interface IDALHouseStatus

        public HouseStatusBO GetCurrentHouseStatus()
        {
            HouseStatusBO result = null;

            // There is no WHERE clause, so ExecuteScalar returns the first column of the first row
            // of ExDomusServer.
            string SQLCommand = "SELECT HouseStatusID FROM ExDomusServer";

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        // The boxed value is unboxed directly as HouseStatusState, so the column
                        // must hold the enum's underlying type. An empty table yields null, the
                        // cast fails, and the failure goes to ExceptionManager with result left
                        // null.
                        result = new HouseStatusBO((HouseStatusState)cmd.ExecuteScalar());
                    }
                    catch (Exception e)
                    {
                          ExceptionManager(e, "GetCurrentHouseStatus " + SQLCommand);
                    }
                }
            }

            return result;
        }


        public void SetCurrentHouseStatus(int houseStatusID)
        {
            // Negative ids are rejected. Ids above the enum's defined values are not checked here.
            if(houseStatusID<0)
                throw new DALExceptionInvalidParameter("SetCurrentHouseStatus name null");

            // The current status is read first, so that a request for the value already stored can
            // return early and the update can be conditioned on the old value.
            var currentHouseStatusBO = GetCurrentHouseStatus();

            // Asking for the stored value does nothing, and no event is raised.
            if ((int)currentHouseStatusBO.HouseStatus == houseStatusID)
                return;

            // Matching on the old value makes the update conditional. If the status was read as 2
            // and a request for 5 arrives, but another writer set it to 3 in between, zero rows
            // match and the method throws. The read and the update are not inside one lock.
            string SQLCommand = "UPDATE ExDomusServer " +
                                "SET HouseStatusID = @NewHouseStatusID " +
                                "WHERE HouseStatusID = @OldHouseStatusID";

            int result = this.NonQueryRequestWithLock(SQLCommand,
                                                            new SqlCeParameter("@NewHouseStatusID", SqlDbType.Int) { Value = houseStatusID },
                                                            new SqlCeParameter("@OldHouseStatusID", SqlDbType.Int) { Value = currentHouseStatusBO.HouseStatus }
                                                            );

            if (result != 1)
                throw new DALExceptionRequestFailed("SetCurrentHouseStatus error : res < 1");

            // The object returned by the earlier read is updated in place and then sent as the
            // event payload.
            currentHouseStatusBO.HouseStatus = (HouseStatusState)houseStatusID;

            if (OnHouseStatusChanged != null)
                OnHouseStatusChanged(ChangeActionEvent.Update, currentHouseStatusBO);

        }


        public List<HouseStatusSequenceBO> GetHouseStatusSequences()
        {
            string SQLCommand = "SELECT sequenceid, housestatusid, start, stop, allowed FROM sequencerhousestatus";

            List<HouseStatusSequenceBO> result = new List<HouseStatusSequenceBO>();
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        // Each column is cast directly, so a NULL in any column makes the cast
                        // fail into ExceptionManager. If that returns, the rows read so far stay
                        // in the list.
                        using(SqlCeDataReader reader = cmd.ExecuteReader())
                          while (reader.Read())
                        {
                            int sequenceID = (int)reader["sequenceid"];
                            int houseStatusID = (int)reader["housestatusid"];
                            int start = (int)reader["start"];
                            int stop = (int)reader["stop"];
                            bool allowed = (bool)reader["allowed"];

                            // The constructor takes the house status id first, although the SELECT
                            // lists sequenceid first.
                            result.Add(new HouseStatusSequenceBO(houseStatusID, sequenceID, start, stop, allowed));
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "GetHouseStatusSequences " + SQLCommand);
                    }
                }
            }
            return result;
        }

        public List<HouseStatusSequenceBO> GetHouseStatusSequencesByID(int houseStatusID)
        {
            List<HouseStatusSequenceBO> result = new List<HouseStatusSequenceBO>();
            // The check runs after the empty list is created, so a negative id throws rather than
            // returning that list.
            if(houseStatusID<0)
                throw new DALExceptionInvalidParameter("GetHouseStatusSequencesByID houseStatusID");

            string SQLCommand = "SELECT sequenceid, housestatusid, start, stop, allowed FROM sequencerhousestatus WHERE HouseStatusID = @housestatusid";

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {

                    cmd.Parameters.Add("@housestatusid", SqlDbType.Int);
                    cmd.Prepare();
                    cmd.Parameters["@housestatusid"].Value = houseStatusID;
                    
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                            while (reader.Read())
                            {
                                int sequenceID = (int)reader["sequenceid"];
                                // The parameter is reassigned from each row. The value stays the
                                // same because the WHERE clause already filters on it.
                                houseStatusID = (int)reader["housestatusid"];
                                int start = (int)reader["start"];
                                int stop = (int)reader["stop"];
                                bool allowed = (bool)reader["allowed"];

                                result.Add(new HouseStatusSequenceBO(houseStatusID, sequenceID, start, stop, allowed));
                            }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "GetHouseStatusSequencesByID " + SQLCommand);
                    }
                }
            }
            return result;
        }

        public void AddHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed)
        {
            // The check throws only when houseStatusID is negative and sequenceID is below 1 at
            // the same time, so either one alone passes. start and stop get no range or order
            // check.
            if (houseStatusID < 0 && sequenceID < 1)
                throw new DALExceptionInvalidParameter("AddHouseStatusSequence houseStatusID houseStatusID");

            string SQLCommand = " INSERT INTO sequencerhousestatus " +
                                "(housestatusid, sequenceid, start, stop, allowed) " +
                                "VALUES (@housestatusid, @sequenceid, @start, @stop, @allowed)";

            int result = 0;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {
                    
                    cmd.Parameters.Add("@housestatusid", SqlDbType.Int);
                    cmd.Parameters.Add("@sequenceid", SqlDbType.Int);
                    cmd.Parameters.Add("@start", SqlDbType.Int);
                    cmd.Parameters.Add("@stop", SqlDbType.Int);
                    cmd.Parameters.Add("@allowed", SqlDbType.Bit);
                    cmd.Prepare();
                    cmd.Parameters["@housestatusid"].Value = houseStatusID;
                    cmd.Parameters["@sequenceid"].Value = sequenceID;
                    cmd.Parameters["@start"].Value = start;
                    cmd.Parameters["@stop"].Value = stop;
                    cmd.Parameters["@allowed"].Value = allowed;
                    try
                    {
                        result = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "AddHouseStatusSequence " + SQLCommand);
                    }
                }


                // An insert that affected no row is logged and thrown. The event below is then
                // skipped.
                if (result < 1)
                {
                    logger.Error("SQLCeDAL AddHouseStatusSequence error res<1, Command : " + SQLCommand);
                    throw new DALExceptionRequestFailed("SQLCeDAL AddHouseStatusSequence Failed Command : " + SQLCommand);
                }

                // The event carries the exact values just inserted and is raised while the lock is
                // still held.
                if (OnHouseStatusSequenceChanged != null)
                    OnHouseStatusSequenceChanged(ChangeActionEvent.Add, houseStatusID, sequenceID, start, stop, allowed);

            }
        }

        public void RemoveHouseStatusSequence(int houseStatusID, int sequenceID)
        {
            // This is the same combined check as in AddHouseStatusSequence, so either id alone may
            // be out of range.
            if (houseStatusID < 0 && sequenceID < 1)
                throw new DALExceptionInvalidParameter("RemoveHouseStatusSequence houseStatusID houseStatusID");

            string SQLCommand = "DELETE FROM sequencerhousestatus WHERE housestatusid = @housestatusid AND sequenceid = @sequenceid";

            int result = 0;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {
                    
                    cmd.Parameters.Add("@housestatusid", SqlDbType.Int);
                    cmd.Parameters.Add("@sequenceid", SqlDbType.Int);
                    cmd.Prepare();
                    cmd.Parameters["@housestatusid"].Value = houseStatusID;
                    cmd.Parameters["@sequenceid"].Value = sequenceID;
                    try
                    {
                        result = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "RemoveHouseStatusSequence " + SQLCommand);
                    }
                }


                // If no row matches the status and sequence pair, the method throws and no event
                // is raised.
                if (result < 1)
                {
                    logger.Error("SQLCeDAL RemoveHouseStatusSequence error res<1, Command : " + SQLCommand);
                    throw new DALExceptionRequestFailed("SQLCeDAL RemoveHouseStatusSequence Failed Command : " + SQLCommand);
                }
                if (OnHouseStatusSequenceChanged != null)
                {
                    // The deleted row's start, stop and allowed values are never read, so the
                    // event carries 0, 0 and true for them.
                    OnHouseStatusSequenceChanged(ChangeActionEvent.Remove, houseStatusID, sequenceID,0,0,true);
                }
            }
        }


        public void RemoveAllHouseStatusSequences(int houseStatusID)
        {
            // Negative status ids are rejected. A status with no rules is not an error.
            if (houseStatusID < 0)
                throw new DALExceptionInvalidParameter("RemoveAllHouseStatusSequences houseStatusID houseStatusID");

            string SQLCommand = "DELETE FROM sequencerhousestatus WHERE housestatusid = @housestatusid";

            int result = 0;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(SQLCommand, this.SqlCeConnectionInstance))
                {

                    cmd.Parameters.Add("@housestatusid", SqlDbType.Int);

                    cmd.Prepare();
                    cmd.Parameters["@housestatusid"].Value = houseStatusID;
                    try
                    {
                        result = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "RemoveHouseStatusSequence " + SQLCommand);
                    }
                }

                // A single event covers all the deleted rows; for example, three rows deleted give
                // one event. It passes -1 as the sequence id because no single sequence is named.
                // When nothing was deleted, no event fires and nothing is thrown.
                if (result > 0 && OnHouseStatusSequenceChanged !=null)
                      OnHouseStatusSequenceChanged(ChangeActionEvent.Remove,houseStatusID ,-1,0,0,true);
                    
            }
        }

        #endregion IDALHouseStatus
    }
}
