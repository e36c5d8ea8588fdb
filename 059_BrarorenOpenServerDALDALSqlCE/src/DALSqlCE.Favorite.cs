/*
 * Manages which devices, cameras and camera sequences belong to a favorite, in a SQL Server
 * Compact database. Each link table (DeviceFavorite, CameraFavorite, SequenceFavorite) pairs an
 * item identifier with a favorite ID. Single-item methods add or remove one link. Batch methods
 * split a type-keyed dictionary into three lists and handle each table in turn, and ClearFavorite
 * empties all three tables for one favorite. Every public operation checks its arguments first,
 * then does its database work and raises its events inside lock(this), the same lock the
 * FavoriteChanged accessors take. After a change, subscribers get FavoriteChanged and, when a
 * profile owns the favorite, ProfileChanged; database errors go to ExceptionManager, and
 * unexpected row counts raise DALExceptionRequestFailed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : Braroren.Open.Server.DAL.DALInterfaces.IDAL
    {
        /// <summary>
        /// Adds and removes handlers on the OnFavoriteChanged delegate while holding the instance
        /// lock, so subscription changes cannot interleave with the locked data methods that read
        /// and invoke that delegate.
        /// </summary>
        public event Braroren.Open.Server.DAL.DALInterfaces.DataSourceChangedEventHandler<Common.BusinessLayer.BusinessObjects.FavoriteBO> FavoriteChanged
        {
            add
            {
                // The favorite methods hold this same lock for their whole run, so a handler added
                // here takes effect only between operations, never halfway through one.
                lock (this)
                {
                    this.OnFavoriteChanged += value;
                }
            }
            remove
            {
                // Removal takes the same lock, so a handler removed while an operation is running
                // can still be called by that operation.
                lock (this)
                {
                    this.OnFavoriteChanged -= value;
                }
            }
        }
      

    #region IDALFavorite
        /// <summary>
        /// Links one item to a favorite. For ObjectType.Device the identifier is looked up first in
        /// the Camera table and then in the Device table, so one "device" call writes to
        /// CameraFavorite or DeviceFavorite depending on where the URN is found. For
        /// ObjectType.Sequence the identifier goes straight into SequenceFavorite. After a one-row
        /// insert it raises FavoriteChanged and, if a profile owns the favorite, ProfileChanged.
        /// </summary>
        public void AddToFavorite(int favoriteID, string itemID, Common.Enumerations.ObjectType itemType)
        {

            // Favorite IDs start at 1, so 0 or a negative value is rejected, along with a null or
            // empty item identifier, before any lock or database call.
            if (favoriteID < 1 || string.IsNullOrEmpty(itemID))
                throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter("AddToFavorite favoriteID or itemID Invalid parameters");
            // Holds the rows affected by the final INSERT. It stays 0 if the insert throws and the
            // handler returns, and the exactly-one-row check below then fails.
            int result = 0;
            string command = string.Empty;


            // The existence checks, the insert and the notifications all run under one lock, so no
            // other method of this instance can change favorites between the lookup and the
            // insert.
            lock (this)
            {
                //When it's a device add the device or the camera into Favorite table regarding its kind
                switch (itemType)
                {
                    case Common.Enumerations.ObjectType.Device:
                        //Verify if the URN is a camera
                        int cameraNumber = 0;
                        // First probe: a non-zero count means the URN belongs to a camera.
                        // Example: itemID "cam-1" present once in Camera gives 1, so the
                        // CameraFavorite insert is chosen and the Device table is never queried.
                        command = "SELECT COUNT(*) FROM Camera WHERE Urn=@urn";
                        using (SqlCeCommand requestCamera = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            requestCamera.Parameters.Add("@urn", SqlDbType.NVarChar);
                            // The parameter is declared with its type and the command is prepared
                            // before the value is assigned; the value is bound when the command
                            // executes.
                            requestCamera.Prepare();
                            // itemID has already been checked for null or empty, so the DBNull
                            // fallback is not reached here.
                            requestCamera.Parameters["@urn"].Value = itemID ?? System.DBNull.Value as Object;
                            try
                            {
                                // COUNT(*) comes back as an int, which the cast relies on. If the
                                // query throws and ExceptionManager returns, cameraNumber stays 0
                                // and the Device table is tried next.
                                cameraNumber = (int)requestCamera.ExecuteScalar();

                            }
                            catch (Exception ex)
                            {

                                ExceptionManager(ex, "AddToFavorite " + command);

                            }
                        }

                        // No camera matched, so the Device table is checked next, reusing
                        // cameraNumber to hold the device count.
                        if (cameraNumber == 0)
                        {

                            //Verify if the URN is a device and return if not
                            command = "SELECT COUNT(*) FROM Device WHERE Urn=@urn";
                            using (SqlCeCommand request = new SqlCeCommand(command, SqlCeConnectionInstance))
                            {
                                request.Parameters.Add("@urn", SqlDbType.NVarChar);
                                request.Prepare();
                                request.Parameters["@urn"].Value = itemID ?? System.DBNull.Value as Object;
                                try
                                {
                                    cameraNumber = (int)request.ExecuteScalar();

                                }
                                catch (Exception ex)
                                {

                                    ExceptionManager(ex, "AddToFavorite " + command);

                                }
                            }
                            // The URN is neither a camera nor a device, so the method returns
                            // without inserting, without throwing and without raising any event.
                            if (cameraNumber == 0)
                                return;

                            // Both INSERT statements use the parameter names @itemID and
                            // @favoriteID, so the single parameter setup below serves whichever
                            // table was chosen.
                            command = @"INSERT INTO DeviceFavorite (DeviceUrn, FavoriteID) VALUES (@itemID, @favoriteID)";
                        }
                        else
                            command = @"INSERT INTO CameraFavorite (CameraUrn, FavoriteID) VALUES (@itemID, @favoriteID)";
                        break;
                    // Sequence identifiers are not checked against any table first; whether the
                    // insert succeeds is left to the database.
                    case Common.Enumerations.ObjectType.Sequence:
                        command = @"INSERT INTO SequenceFavorite (SequenceID, FavoriteID) VALUES (@itemID, @favoriteID)";
                        break;

                }


                // Runs the insert chosen above, binding the same two parameters for every table.
                using (var request = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    // @itemID is NVarChar for all three tables, so sequence identifiers are sent
                    // as text as well.
                    request.Parameters.Add("@itemID", SqlDbType.NVarChar);
                    request.Parameters.Add("@favoriteID", SqlDbType.Int);
                    request.Prepare();
                    request.Parameters["@itemID"].Value = itemID ?? System.DBNull.Value as Object;
                    request.Parameters["@favoriteID"].Value = favoriteID;
                    try
                    {
                        // Only InvalidOperationException and SqlCeException are passed to
                        // ExceptionManager here; other exception types propagate out of the method
                        // and release the lock.
                        result = request.ExecuteNonQuery();
                    }
                    catch (InvalidOperationException ioe)
                    {
                        ExceptionManager(ioe, "SQLCeDAL AddToFavorite error");
                    } catch (SqlCeException sce)
                    {
                        ExceptionManager(sce, "SQLCeDAL AddToFavorite error");
                    }
                    // Exactly one row must be inserted. If an exception was handled above, result
                    // is still 0 and this throws DALExceptionRequestFailed, so no events are
                    // raised for a failed insert.
                    if (result != 1)
                        throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("AddToFavorite failed");
                }

                // The notification carries the favorite ID with the fixed name "favorite" and an
                // empty item map, so the business object does not describe the favorite's new
                // contents.
                if (this.OnFavoriteChanged != null)
                    this.OnFavoriteChanged(Common.Enumerations.ChangeActionEvent.Update, 
                        new Common.BusinessLayer.BusinessObjects.FavoriteBO(favoriteID, "favorite", new Dictionary<Common.Enumerations.ObjectType, List<string>>()));

                // retrieve the corresponding profile ID of the favorite
                int profileID = this.GetProfileIDFromFavoriteID(favoriteID);
                // A profile ID of 0 means no profile row references this favorite, or the lookup
                // failed; either way ProfileChanged is skipped. Here the lookup runs even when
                // nobody subscribes to ProfileChanged.
                if (this.OnProfileChanged != null && profileID > 0)
                    this.OnProfileChanged(Common.Enumerations.ChangeActionEvent.Update,
                        new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profileID));
            }
        }

        /// <summary>
        /// Counterpart of AddToFavorite. It resolves a device-typed URN to CameraFavorite or
        /// DeviceFavorite the same way, deletes the single matching link, and raises the same
        /// Update notifications.
        /// </summary>
        public void RemoveFromFavorite(int favoriteID, string itemID, Common.Enumerations.ObjectType itemType)
        {

            // Rejects favorite IDs below 1 and null or empty identifiers before taking the lock.
            if (favoriteID < 1 || string.IsNullOrEmpty(itemID))
                throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter("AddToFavorite favoriteID or itemID Invalid parameters");
            int result = 0;
            string command = string.Empty;


            lock (this)
            {
                //Delete from device or camera in Favorite table regarding its kind
                switch (itemType)
                {
                    case Common.Enumerations.ObjectType.Device:
                        //Verify if the URN is a camera
                        int cameraNumber = 0;
                        // Camera lookup first, as in AddToFavorite; a match selects
                        // CameraFavorite.
                        command = "SELECT COUNT(*) FROM Camera WHERE Urn=@urn";
                        using (SqlCeCommand requestCamera = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            requestCamera.Parameters.Add("@urn", SqlDbType.NVarChar);
                            requestCamera.Prepare();
                            requestCamera.Parameters["@urn"].Value = itemID ?? System.DBNull.Value as Object;
                            try
                            {
                                cameraNumber = (int)requestCamera.ExecuteScalar();

                            }
                            catch (Exception ex)
                            {

                                ExceptionManager(ex, "RemoveFromFavorite " + command);

                            }
                        }
                        if (cameraNumber == 0)
                        {
                            //Verify if the URN is a device and return if not
                            command = "SELECT COUNT(*) FROM Device WHERE Urn=@urn";
                            using (SqlCeCommand request = new SqlCeCommand(command, SqlCeConnectionInstance))
                            {
                                request.Parameters.Add("@urn", SqlDbType.NVarChar);
                                request.Prepare();
                              
                                request.Parameters["@urn"].Value = itemID ?? System.DBNull.Value as Object;
                                try
                                {
                                    cameraNumber = (int)request.ExecuteScalar();

                                }
                                catch (Exception ex)
                                {

                                    ExceptionManager(ex, "RemoveFromFavorite " + command);

                                }
                            }
                            // An unknown URN ends the call silently, with no delete and no events.
                            if (cameraNumber == 0)
                                return;

                            // Both conditions are needed so that only the link between this item
                            // and this favorite is removed; the same item stays in any other
                            // favorite.
                            command = @"DELETE FROM DeviceFavorite WHERE DeviceUrn=@itemID AND FavoriteID=@favoriteID";
                        }
                        else
                            command = @"DELETE FROM CameraFavorite WHERE CameraUrn=@itemID AND FavoriteID=@favoriteID";
                        break;
                    case Common.Enumerations.ObjectType.Sequence:
                        command = @"DELETE FROM SequenceFavorite WHERE SequenceID=@itemID AND FavoriteID=@favoriteID";
                        break;

                }

                // The delete binds @itemID and @favoriteID the same way as the insert in
                // AddToFavorite.
                using (var request = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
               
                    request.Parameters.Add("@itemID", SqlDbType.NVarChar);
                    request.Parameters.Add("@favoriteID", SqlDbType.Int);
                    request.Prepare();
                    request.Parameters["@itemID"].Value = itemID ?? System.DBNull.Value as Object;
                    request.Parameters["@favoriteID"].Value = favoriteID;
                    try
                    {
                        // Every exception type raised here goes to ExceptionManager, unlike the
                        // insert in AddToFavorite, which catches only two types.
                        result = request.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {

                        ExceptionManager(ex, "RemoveFromFavorite " + command);

                    }
                     
                    // Exactly one row must be removed, so deleting a link that does not exist (0
                    // rows) throws DALExceptionRequestFailed and raises no events.
                    if (result != 1 )
                        throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("CreateFavorite failed");
                }

                if (this.OnFavoriteChanged != null)
                    this.OnFavoriteChanged(Common.Enumerations.ChangeActionEvent.Update,
                        new Common.BusinessLayer.BusinessObjects.FavoriteBO(favoriteID, "favorite", new Dictionary<Common.Enumerations.ObjectType, List<string>>()));

                // retrieve the corresponding profile ID of the favorite
                int profileID = this.GetProfileIDFromFavoriteID(favoriteID);
                if (this.OnProfileChanged != null && profileID > 0)
                    this.OnProfileChanged(Common.Enumerations.ChangeActionEvent.Update,
                                        new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profileID));
            }
        }

        /// <summary>
        /// Returns the ID of the first profile row whose FavoriteID matches, or 0 when no row
        /// matches or the query fails. It is called from inside the other methods' lock(this);
        /// Monitor locks are re-entrant, so taking the same lock again on the same thread does not
        /// block.
        /// </summary>
        private int GetProfileIDFromFavoriteID(int favoriteID)
        {
            int id = 0; 

            string command = @"SELECT ID
                                    FROM profile
                                    WHERE FavoriteID = @Cond";
            SqlCeCommand request = null;
            lock (this)
            {
                try
                {
                    request = new SqlCeCommand(command, SqlCeConnectionInstance);
                    request.Parameters.Add("@Cond", SqlDbType.Int);
                    request.Prepare();
                    request.Parameters["@Cond"].Value = favoriteID;
                    // The reader's first row, if there is one, supplies the ID; a failure in
                    // ExecuteReader lands in the catch below.
                    SqlCeDataReader readerProfile = request.ExecuteReader();

                    // Only the first row is read; if several profiles share this favorite, the
                    // rest are ignored.
                    if (readerProfile.Read())
                        id = (int)readerProfile["ID"];
                }
                catch (Exception ex)
                {

                    ExceptionManager(ex, "GetProfileIDFromFavoriteID " + command);
                    // After ExceptionManager returns, the default 0 is returned, which the callers
                    // treat as "no profile".
                    return id;

                }
            }
            return id;
        }

        /// <summary>
        /// Removes every item link of one favorite from all three tables, then raises
        /// FavoriteChanged with ChangeActionEvent.Remove and a null business object. It neither
        /// looks up nor notifies the owning profile.
        /// </summary>
        public void ClearFavorite(int favoriteID)
        {
            // Only the ID's range is checked; the favorite's existence is not verified.
            if (favoriteID < 1)
                throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter("AddToFavorite favoriteID or itemID Invalid parameters");
        

            // The three deletes run under the instance lock, so no other method of this instance
            // can add links between them.
            lock (this)
            {

                
                // The row counts from NonQueryRequest are not examined, so clearing a favorite
                // that has no links in some or all tables is not an error.
                this.NonQueryRequest(@"DELETE FROM DeviceFavorite WHERE FavoriteID = @favoriteID",
                                new SqlCeParameter[] { new SqlCeParameter("@favoriteID", SqlDbType.Int) { Value = favoriteID } });
                this.NonQueryRequest(@"DELETE FROM CameraFavorite WHERE FavoriteID = @favoriteID",
                    new SqlCeParameter[] { new SqlCeParameter("@favoriteID", SqlDbType.Int) { Value = favoriteID } });
                this.NonQueryRequest(@"DELETE FROM SequenceFavorite WHERE FavoriteID = @favoriteID",
                    new SqlCeParameter[] { new SqlCeParameter("@favoriteID", SqlDbType.Int) { Value = favoriteID } });


                // Handlers receive null here, so the argument does not tell them which favorite
                // was cleared.
                if (this.OnFavoriteChanged != null)
                    this.OnFavoriteChanged(Common.Enumerations.ChangeActionEvent.Remove, null);

            }

        }


        /// <summary>
        /// Adds many item links in one call. Items are grouped by type into device, camera and
        /// sequence lists, and each non-empty list is written to its own link table. Fewer than 20
        /// items go through one parameterized INSERT ... SELECT ... UNION ALL statement whose row
        /// count is checked; 20 or more go through an updatable result set with one Insert per
        /// item. Tables are written in device, camera, sequence order, and the notifications follow
        /// the last one.
        /// </summary>
        public void AddItemsToFavorite(int favoriteID, Dictionary<Common.Enumerations.ObjectType, List<string>> items)
        {

            // An empty dictionary is rejected, but a dictionary whose lists are all empty passes
            // and leads only to the notifications.
            if (favoriteID < 1 || items == null || items.Count < 1)
                throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter("AddItemsToFavorite : favoriteID or items Invalid parameters");
            int result = 0;
            string command = string.Empty;

           
            lock (this)
            {
                Action<string> addItem = null;
                Action<string> addCameraItem = null;
                Action<string> addSequenceItem = null;

                #region Store the URNs in lists according to their types
                // The lists default to empty, so a type missing from the dictionary simply skips
                // its table below.
                List<string> deviceURNs = new List<string>();
                List<string> cameraURNs = new List<string>();
                List<string> sequenceURNs = new List<string>();

                // Each key's list is copied, so later changes to the caller's lists do not affect
                // this call; keys other than Device, Sequence and Camera are ignored.
                foreach (Common.Enumerations.ObjectType type in items.Keys)
                {
                    switch (type)
                    {
                        case Common.Enumerations.ObjectType.Device:
                            deviceURNs = new List<string>(items[type]);                        
                            break;
                        case Common.Enumerations.ObjectType.Sequence:
                            sequenceURNs = new List<string>(items[type]);
                            break;
                        case Common.Enumerations.ObjectType.Camera:
                            cameraURNs = new List<string>(items[type]);                        
                            break;
                    }
                }
                #endregion


                // If at least one element is in the list we request the database

                #region devices insertion
                if (deviceURNs.Count > 0)
                {
                    SqlCeCommand nqrequest;
                    int paramCount =0;
                    // Below 20 items the whole list goes in with one statement. Example with URNs
                    // "a" and "b": command becomes INSERT INTO DeviceFavorite (DeviceUrn,
                    // FavoriteID) SELECT @param0, @param1 UNION ALL SELECT @param2, @param3, with
                    // param0="a", param1=favoriteID, param2="b", param3=favoriteID.
                    if (deviceURNs.Count < 20)
                    {
                        command = @"INSERT INTO DeviceFavorite (DeviceUrn, FavoriteID)";
                        // Each URN needs two parameters, one for the URN and one for the favorite
                        // ID, so the array is exactly twice the list length and i ends at its
                        // length.
                        SqlCeParameter[] requestParams = new SqlCeParameter[deviceURNs.Count * 2];
                        int i = 0;

                        deviceURNs.ForEach(addItem = item =>
                        {
                            // The first item opens with SELECT and every later item adds UNION ALL
                            // SELECT. paramCount grows by 2 each time, so parameter names never
                            // repeat.
                            command += (paramCount == 0 ? " SELECT " : " UNION ALL SELECT ") + "@param" + paramCount + ", @param" + (paramCount + 1);
                            requestParams[i++] = new SqlCeParameter((@"param" + paramCount.ToString()), DbType.String) { Value = item ?? System.DBNull.Value as Object };
                            requestParams[i++] = new SqlCeParameter((@"param" + (paramCount+1).ToString()), DbType.Int32) { Value = favoriteID };
                            paramCount = paramCount + 2;

                        });
                        try
                        {
                            result = NonQueryRequest(command, requestParams);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            ExceptionManager(ioe, "SQLCeDAL AddItemsToFavorite devices error");
                        } catch (SqlCeException sce) {
                            ExceptionManager(sce, "SQLCeDAL AddItemsToFavorite devices error");
                        }
                        // One row per URN must be inserted. A shortfall, or a handled exception
                        // that leaves result at 0, throws DALExceptionRequestFailed, which skips
                        // the camera and sequence tables and all notifications.
                        if (result != deviceURNs.Count)
                            throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("AddItemsToFavorite devices failed");
                    }
                    else
                    {
                        // With 20 or more items, rows are inserted through an updatable,
                        // scrollable result set over the table, one Insert call per URN, instead
                        // of through a single statement.
                        command = @"SELECT * FROM DeviceFavorite";
                        using (nqrequest = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            try
                            {
                                using (var results = nqrequest.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                                {
                                    // One record is created and reused; its values are overwritten
                                    // before each Insert call.
                                    var rec = results.CreateRecord();
                                    rec.SetInt32(1, favoriteID);
                                    deviceURNs.ForEach(addItem = urn =>
                                    {
                                        rec.SetInt32(0, favoriteID);
                                        rec.SetString(1, urn);
                                        results.Insert(rec);
                                    });
                                }
                            }
                            catch (Exception ex)
                            {
                                // This path has no row-count check. Any exception during the
                                // result-set inserts goes to ExceptionManager, and rows inserted
                                // before the failure are not removed by this code.
                                ExceptionManager(ex, "SQLCeDAL AddItemsToFavorite error");
                            }

                        }
                    }
                }
                #endregion
                #region camera insertion
                // Cameras take the same two paths as devices, writing to CameraFavorite with
                // CameraUrn as the item column.
                if (cameraURNs.Count > 0)
                {
                    int paramCount =0;
                    SqlCeCommand nqrequest;

                    if (cameraURNs.Count < 20)
                    {
                        command = @"INSERT INTO CameraFavorite (CameraUrn, FavoriteID)";
                        SqlCeParameter[] requestParams = new SqlCeParameter[cameraURNs.Count * 2];
                        int i = 0;

                        cameraURNs.ForEach(addCameraItem = item =>
                        {
                            command += (paramCount == 0 ? " SELECT " : " UNION ALL SELECT ") + "@param" + paramCount + ", @param" + (paramCount + 1);
                            requestParams[i++] = new SqlCeParameter(@"param" + paramCount.ToString(), DbType.String) { Value = item ?? System.DBNull.Value as Object };
                            requestParams[i++] = new SqlCeParameter((@"param" + (paramCount+1).ToString()), DbType.Int32) { Value = favoriteID };
                            paramCount = paramCount + 2;
                        });
                        try
                        {
                            result = NonQueryRequest(command, requestParams);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            ExceptionManager(ioe, "SQLCeDAL AddItemsToFavorite cameras error");
                        } catch (SqlCeException sce)
                        {
                            ExceptionManager(sce, "SQLCeDAL AddItemsToFavorite cameras error");
                        }
                        // Compared with the camera count; when this block's NonQueryRequest
                        // succeeds, it has overwritten result.
                        if (result != cameraURNs.Count)
                            throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("AddItemsToFavorite cameras failed");
                    }
                    else
                    {
                        command = @"SELECT * FROM CameraFavorite";
                        using (nqrequest = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            try
                            {
                                using (var results = nqrequest.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                                {
                                    var rec = results.CreateRecord();
                                    rec.SetInt32(1, favoriteID);
                                    cameraURNs.ForEach(addCameraItem = urn =>
                                    {
                                        rec.SetInt32(0, favoriteID);
                                        rec.SetString(1, urn);
                                        results.Insert(rec);
                                    });
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionManager(ex, "SQLCeDAL AddItemsToFavorite error");
                            }

                        }
                    }
                }
                #endregion
                #region sequence insertion
                // Sequence identifiers take the same two paths into SequenceFavorite and are bound
                // as strings, like the URNs.
                if (sequenceURNs.Count > 0)
                {
                    int paramCount =0;
                    SqlCeCommand nqrequest;

                    if (sequenceURNs.Count < 20)
                    {
                        command = @"INSERT INTO SequenceFavorite (SequenceID, FavoriteID)";
                        SqlCeParameter[] requestParams = new SqlCeParameter[sequenceURNs.Count * 2];
                        int i = 0;

                        sequenceURNs.ForEach(addSequenceItem = item =>
                        {
                            command += (paramCount == 0 ? " SELECT " : " UNION ALL SELECT ") + "@param" + paramCount + ", @param" + (paramCount + 1);
                            requestParams[i++] = new SqlCeParameter(@"param" + paramCount.ToString(), DbType.String) { Value = item ?? System.DBNull.Value as Object };
                            requestParams[i++] = new SqlCeParameter(@"param" + (paramCount+1).ToString(), DbType.Int32) { Value = favoriteID };
                            paramCount = paramCount + 2;
                        });
                        try
                        {
                            result = NonQueryRequest(command, requestParams);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            ExceptionManager(ioe, "SQLCeDAL AddItemsToFavorite sequences error");
                        } catch (SqlCeException sce)
                        {
                            ExceptionManager(sce, "SQLCeDAL AddItemsToFavorite sequences error");
                        }
                        // A sequence count mismatch throws after the device and camera inserts
                        // have already run.
                        if (result != sequenceURNs.Count)
                            throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("AddItemsToFavorite sequences failed");
                    }
                    else
                    {
                        command = @"SELECT * FROM SequenceFavorite";
                        using (nqrequest = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            try
                            {
                                using (var results = nqrequest.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                                {
                                    var rec = results.CreateRecord();
                                    rec.SetInt32(1, favoriteID);
                                    sequenceURNs.ForEach(addSequenceItem = urn =>
                                    {
                                        rec.SetInt32(0, favoriteID);
                                        rec.SetString(1, urn);
                                        results.Insert(rec);
                                    });
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionManager(ex, "SQLCeDAL AddItemsToFavorite error");
                            }

                        }
                    }
                }
                #endregion

                // Notifications are raised once, after all three tables are written, with the same
                // FavoriteBO shape as the single-item methods.
                if (this.OnFavoriteChanged != null)
                    this.OnFavoriteChanged(
                        Common.Enumerations.ChangeActionEvent.Update,
                        new Common.BusinessLayer.BusinessObjects.FavoriteBO(favoriteID, "favorite", new Dictionary<Common.Enumerations.ObjectType, List<string>>()));
                // Here the profile lookup runs only when someone subscribes to ProfileChanged, so
                // no query is made otherwise.
                if (this.OnProfileChanged != null)
                {
                    int profileID = this.GetProfileIDFromFavoriteID(favoriteID);
                    if (profileID > 0)
                        this.OnProfileChanged(
                            Common.Enumerations.ChangeActionEvent.Update,
                            new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profileID));
                }
              

            }
        }

        /// <summary>
        /// Removes many item links in one call, grouping items by type as AddItemsToFavorite does
        /// and deleting from each link table through NonQueryRequestWithListFilter. Each table's
        /// deleted-row count must equal the number of identifiers given for that type. Tables are
        /// processed in device, camera, sequence order, so a mismatch in a later table throws after
        /// the earlier deletions have already run.
        /// </summary>
        public void RemoveItemsFromFavorite(int favoriteID, Dictionary<Common.Enumerations.ObjectType, List<string>> items)
        {

            // Same argument rules as AddItemsToFavorite: a favorite ID of at least 1 and a
            // non-empty dictionary.
            if (favoriteID < 1 || items == null || items.Count < 1)
                throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter("RemoveItemsFromFavorite : favoriteID or items Invalid parameters");
            int result = 0;

            
            lock (this)
            {
                
                #region Store the URNs in lists according to their types
                // The lists default to empty, so a type missing from the dictionary skips its
                // delete.
                List<string> deviceURNs = new List<string>();
                List<string> cameraURNs = new List<string>();
                List<string> sequenceURNs = new List<string>();

                foreach (Common.Enumerations.ObjectType type in items.Keys)
                {
                    switch (type)
                    {
                        case Common.Enumerations.ObjectType.Device:
                            deviceURNs = new List<string>(items[type]);                        
                            break;
                        case Common.Enumerations.ObjectType.Sequence:
                            sequenceURNs = new List<string>(items[type]);
                            break;
                        case Common.Enumerations.ObjectType.Camera:
                            cameraURNs = new List<string>(items[type]);                        
                            break;
                    }
                }
                #endregion

                // If at least one element is in the list we request the database
                #region devices deletion

                if (deviceURNs.Count > 0)
                {
                    try { 
                        // The filter prefix is built by concatenating the favorite ID; for
                        // example, favoriteID 5 gives "FavoriteID=5 AND DeviceUrn". The device
                        // URNs are passed as NVarChar values for NonQueryRequestWithListFilter to
                        // match against that column.
                        result = NonQueryRequestWithListFilter(@"DELETE FROM DeviceFavorite", @"FavoriteID=" + favoriteID + " AND DeviceUrn", System.Data.SqlDbType.NVarChar, deviceURNs);
                    }
                    catch (InvalidOperationException ioe)
                    {
                        ExceptionManager(ioe, "SQLCeDAL RemoveItemsFromFavorite devices error");
                    } catch (SqlCeException sce) {
                        ExceptionManager(sce, "SQLCeDAL RemoveItemsFromFavorite devices error");
                    }
                    // Every listed URN must have been removed. An identifier not linked to this
                    // favorite lowers the count and throws, which skips the later tables and the
                    // notifications.
                    if (result != deviceURNs.Count)
                        throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("RemoveItemsFromFavorite devices failed");
                }
                #endregion
                #region cameras deletion
                if (cameraURNs.Count > 0)
                {
                    try { 
                        // Same pattern as for devices, filtering on the CameraUrn column.
                        result = NonQueryRequestWithListFilter(@"DELETE FROM CameraFavorite",@"FavoriteID=" + favoriteID + " AND CameraUrn" , System.Data.SqlDbType.NVarChar, cameraURNs);
                    }
                    catch (InvalidOperationException ioe)
                    {
                        ExceptionManager(ioe, "SQLCeDAL RemoveItemsFromFavorite cameras error");
                    } catch (SqlCeException sce)
                    {
                        ExceptionManager(sce, "SQLCeDAL RemoveItemsFromFavorite cameras error");
                    }
                    if (result != cameraURNs.Count)
                        throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("RemoveItemsFromFavorite cameras failed");

                }
                #endregion
                #region sequences deletion

                if (sequenceURNs.Count > 0)
                {
                    try { 
                        // Sequence identifiers are matched as NVarChar, like the URNs.
                        result = NonQueryRequestWithListFilter(@"DELETE FROM SequenceFavorite",@"FavoriteID=" + favoriteID + " AND SequenceID" , System.Data.SqlDbType.NVarChar, sequenceURNs);
                    } catch (InvalidOperationException ioe)
                    {
                        ExceptionManager(ioe, "SQLCeDAL RemoveItemsFromFavorite sequences error");
                    } catch (SqlCeException sce)
                    {
                        ExceptionManager(sce, "SQLCeDAL RemoveItemsFromFavorite sequences error");
                    }
                    // A mismatch here throws after the device and camera deletions have already
                    // run.
                    if (result != sequenceURNs.Count)
                        throw new Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed("RemoveItemsFromFavorite sequences failed");

                }
                #endregion

                // As in AddItemsToFavorite, one Update notification follows all the deletions, and
                // the profile lookup runs only when ProfileChanged has subscribers.
                if (this.OnFavoriteChanged != null)
                    this.OnFavoriteChanged(
                        Common.Enumerations.ChangeActionEvent.Update, 
                        new Common.BusinessLayer.BusinessObjects.FavoriteBO(favoriteID, "favorite", new Dictionary<Common.Enumerations.ObjectType, List<string>>()));
                if (this.OnProfileChanged != null)
                {
                    int profileID = this.GetProfileIDFromFavoriteID(favoriteID);
                    if (profileID > 0)
                        this.OnProfileChanged(
                            Common.Enumerations.ChangeActionEvent.Update, 
                            new Common.BusinessLayer.BusinessObjects.ProfileBOV9(profileID));
                }
              

            }


        }


    }


    #endregion
}
