/*
 * Stores and reads favorites in the SQL CE database: a Favorite row holds an ID and a name, and
 * the DeviceFavorite, CameraFavorite and SequenceFavorite tables link it to device URNs, camera
 * URNs and sequence IDs, which are gathered into each FavoriteBO's FavoriteItems dictionary keyed
 * by ObjectType. Every method here except RemoveFavorites and the SRML routine runs under
 * lock(this) on the shared SqlCeConnectionInstance. CreateFavorite, SetFavorite, DuplicateFavorite
 * and RemoveFavorite raise OnFavoriteChanged when a handler is attached. DuplicateFavorite builds
 * on CreateFavorite, and RemoveFavorite calls ClearFavorite before deleting the row. A separate
 * private routine rewrites stored sequence SRML so its tariff actions carry a subscription
 * identifier.
 */
namespace Braroren.Open.Server.DAL.DALSqlCE {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Text;
    using System.Xml;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using log4net;

    /// <summary>
    /// The Server Data Abstraction Layer SQL CE implementation class.
    /// </summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor {

        /// <summary>
        /// Update the sequences to include the subscription identifiers when not present.
        /// </summary>
        private void UpdateSequenceTariffActionWithSubscriptionId() {
            if (logger.IsInfoEnabled) {
                logger.InfoFormat("UpdateSequenceTariffActionWithSubscriptionId called");
            }
            try {
                // Loads every sequence; each one's SRML text is parsed into its own XmlDocument
                // and written back only if at least one tariff action gained an attribute.
                List<SequenceBO> listSequence = CreateAllSequenceBOList();
                string tariffId;
                TariffBO tariff;
                XmlDocument xdoc;
                XmlAttribute tariffAttr;
                bool hasChanged;
                XmlNodeList xtariffActions;
                foreach (var sequence in listSequence) {
                    // hasChanged is reset for each sequence so that only that sequence's own edits
                    // decide whether it is saved.
                    hasChanged = false;
                    tariff = null;
                    xdoc = new XmlDocument();
                    xdoc.LoadXml(sequence.SRML);
                    // GetElementsByTagName matches at any depth, so tariff actions nested anywhere
                    // in the SRML are visited.
                    xtariffActions = xdoc.GetElementsByTagName(TARIFF_ACTION);

                    foreach (XmlNode xnode in xtariffActions) {
                        tariff = null;
                        // Tariff actions that already carry a subscription id are left untouched,
                        // so running the routine again over the same data adds nothing.
                        if (xnode.Attributes[SUBSCRIPTION_ID] == null) {
                            tariffId = xnode.Attributes[TARIFF_ID].Value;
                            // A tariff id that does not parse is logged and leaves tariffIdInt at
                            // 0, which the check below treats as no tariff, so that action is
                            // skipped without stopping the remaining sequences.
                            int tariffIdInt = 0;
                            try {
                                tariffIdInt = int.Parse(tariffId);
                            } catch (Exception e) {
                                logger.Error("UpdateSequenceTariffActionWithSubscriptionId - Error while parsing tariff id '" + tariffId + "' for sequenceid : " + sequence.ID, e);
                            }
                            if (tariffIdInt != 0) {
                                // Example: TARIFF_ID "12" parses to 12 and GetTariff(12, false) is
                                // queried; if it returns a tariff whose SubscriptionId is 5, the
                                // node gains a SUBSCRIPTION_ID attribute with value "5". A null
                                // tariff leaves the node as it was.
                                tariff = GetTariff(tariffIdInt, false);
                                if (tariff != null) {
                                    // The attribute is created by the node's owning document,
                                    // which is what allows it to be appended to that node.
                                    tariffAttr = xnode.OwnerDocument.CreateAttribute(SUBSCRIPTION_ID);
                                    tariffAttr.Value = tariff.SubscriptionId.ToString();
                                    xnode.Attributes.Append(tariffAttr);
                                    hasChanged = true;
                                }
                            }
                        }
                    }
                    // Only sequences with at least one added attribute are written back, both to
                    // the in-memory SRMLDoc and through SetSequence by ID.
                    if (hasChanged) {
                        sequence.SRMLDoc = xdoc;
                        SetSequence(sequence.ID, xdoc);
                    }
                }
            } catch (Exception e) {
                // Any failure in loading, parsing or saving ends the whole pass: it goes to
                // ExceptionManager and is rethrown wrapped in DALExceptionRequestFailed, and
                // sequences already passed to SetSequence are not rolled back here.
                ExceptionManager(e, "UpdateSequenceTariffActionWithSubscriptionId ");
                throw new DALExceptionRequestFailed("SQLCeDAL UpdateSequenceTariffActionWithSubscriptionId Failed : ", e);
            }
        }

        #region IDALFavorite Members

        /// <summary>
        /// Returns all the favorites.
        /// </summary>
        /// <returns>COmplete list of favs.</returns>
        public List<FavoriteBO> GetAllFavorites() {
            // Favorites are keyed by ID so the camera and sequence rows, which come back with
            // their FavoriteID, can be routed to the right object.
            Dictionary<int, FavoriteBO> listFavorites = new Dictionary<int, FavoriteBO>();
            List<SqlCeParameter> listParams = new List<SqlCeParameter>();
            int nbFavoriteID = 0;
            string favoriteIDSubListOR = string.Empty;

            string requeteSQL = "SELECT ID, Name FROM Favorite";
            // The lock covers the Favorite read and all three item queries, so no other locked
            // call on this instance can interleave between reading the favorites and reading their
            // items.
            lock (this) {
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                listFavorites.Add(reader.GetInt32(0), new FavoriteBO(reader.GetInt32(0), reader.GetString(1), new Dictionary<ObjectType, List<string>>()));
                                // Builds the parameter list for the IN clauses below; with
                                // favorites 1, 4 and 9 the string grows to "(@P0 ,@P1 ,@P2" and
                                // the parameters @P0, @P1 and @P2 hold 1, 4 and 9.
                                favoriteIDSubListOR += (nbFavoriteID > 0 ? " ," : "(") + "@P" + nbFavoriteID;
                                listParams.Add(new SqlCeParameter("@P" + nbFavoriteID, SqlDbType.Int) { Value = reader.GetInt32(0) });
                                nbFavoriteID++;
                            }
                            // The closing parenthesis is added even when no row was read, leaving
                            // just ")", which is why the item queries only run when at least one
                            // favorite was found.
                            favoriteIDSubListOR += ")";
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "GetAllFavorites " + requeteSQL);
                    }
                }

                if (listFavorites.Count > 0) {
                    #region all devices
                    try {
                        // Devices use one prepared command executed once per favorite, with only
                        // the @FavoriteID value changing, instead of an IN list.
                        requeteSQL = "SELECT DeviceUrn FROM DeviceFavorite WHERE FavoriteID=@FavoriteID";
                        using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                            command.Parameters.Add("@FavoriteID", SqlDbType.Int);
                            command.Prepare();
                            foreach (FavoriteBO fav in listFavorites.Values) {
                                command.Parameters["@FavoriteID"].Value = fav.ID;
                                // listItem is the favorite's own dictionary, so adding to it fills
                                // the object already stored in listFavorites.
                                Dictionary<ObjectType, List<string>> listItem = fav.FavoriteItems;
                                using (SqlCeDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        // The Device list is created on the first row and appended
                                        // to afterwards; a favorite with no device rows gets no
                                        // Device key at all, and the camera and sequence blocks
                                        // follow the same rule.
                                        if (listItem.ContainsKey(ObjectType.Device)) {
                                            listItem[ObjectType.Device].Add(reader.GetString(0));
                                        } else {
                                            listItem.Add(ObjectType.Device, new List<string> { reader.GetString(0) });
                                        }
                                    }
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "GetAllFavorites " + requeteSQL);
                    }
                    #endregion all devices

                    #region all cams
                    // Cameras for all favorites come back in a single query; column 1 carries the
                    // FavoriteID used to find the owning object.
                    requeteSQL = "SELECT CameraUrn, FavoriteID FROM CameraFavorite WHERE FavoriteID IN " + favoriteIDSubListOR;
                    using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                        // The same @P parameters built above are attached here, matching the names
                        // written into favoriteIDSubListOR.
                        command.Parameters.AddRange(listParams.ToArray());
                        command.Prepare();
                        try {
                            using (SqlCeDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {
                                    FavoriteBO favBO = null;
                                    // Rows whose FavoriteID is not in the dictionary are ignored.
                                    if (listFavorites.TryGetValue(reader.GetInt32(1), out favBO)) {
                                        if (favBO.FavoriteItems.ContainsKey(ObjectType.Camera)) {
                                            favBO.FavoriteItems[ObjectType.Camera].Add(reader.GetString(0));
                                        } else {
                                            favBO.FavoriteItems.Add(ObjectType.Camera, new List<string> { reader.GetString(0) });
                                        }
                                    }
                                }
                            }
                        } catch (Exception e) {
                            this.ExceptionManager(e, "GetAllFavorites " + requeteSQL);
                        }
                        // Detaches the shared parameter objects from this command so the same
                        // instances can be attached to the sequence command below.
                        command.Parameters.Clear();
                    }

                    #endregion all cams

                    #region all sequences
                    requeteSQL = "SELECT SequenceID, FavoriteID FROM SequenceFavorite WHERE FavoriteID IN " + favoriteIDSubListOR;
                    using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                        command.Parameters.AddRange(listParams.ToArray());
                        command.Prepare();
                        try {
                            using (SqlCeDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {
                                    FavoriteBO favBO = null;
                                    if (listFavorites.TryGetValue(reader.GetInt32(1), out favBO)) {
                                        if (favBO.FavoriteItems.ContainsKey(ObjectType.Sequence)) {
                                            // Sequence IDs are integers in the database but are
                                            // kept as strings to fit FavoriteItems, so 42 becomes
                                            // "42".
                                            favBO.FavoriteItems[ObjectType.Sequence].Add(reader.GetInt32(0).ToString());
                                        } else {
                                            favBO.FavoriteItems.Add(ObjectType.Sequence, new List<string> { reader.GetInt32(0).ToString() });
                                        }
                                    }
                                }
                            }
                        } catch (Exception e) {
                            this.ExceptionManager(e, "GetAllFavorites " + requeteSQL);
                        }
                    }
                    #endregion all sequences
                }
            }
            // The list is built from the dictionary values, so its order follows the dictionary
            // rather than any SQL ordering.
            return new List<FavoriteBO>(listFavorites.Values);
        }

        /// <summary>
        /// Duplications the favorite using its favorite ID and the name to set for the new fav.
        /// </summary>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <param name="name">The name.</param>
        /// <returns>The duplicated fav.</returns>
        public FavoriteBO DuplicateFavorite(int favoriteID, string name) {
            FavoriteBO result = null;
            lock (this) {
                // CreateFavorite validates the name, inserts the new Favorite row and may raise
                // its own Add event; it takes lock(this) again, which works because a Monitor lock
                // is re-entrant for the thread that already holds it.
                result = CreateFavorite(name);
                // For each link table the source rows are first read into the returned object's
                // FavoriteItems, then copied in the database by an INSERT ... SELECT that swaps in
                // the new ID.
                string requeteSQL = "SELECT DeviceUrn FROM DeviceFavorite WHERE FavoriteID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                if (result.FavoriteItems.ContainsKey(ObjectType.Device)) {
                                    result.FavoriteItems[ObjectType.Device].Add(reader.GetString(0));
                                } else {
                                    result.FavoriteItems.Add(ObjectType.Device, new List<string> { reader.GetString(0) });
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "DuplicateFavorite " + requeteSQL);
                    }
                }
                // The copy runs entirely in SQL, so the database rows do not depend on the read
                // above; that read only fills the in-memory result.
                requeteSQL = "INSERT INTO DeviceFavorite (DeviceUrn, FavoriteID) SELECT DeviceUrn, @newFav FROM DeviceFavorite WHERE FavoriteID = @favoriteID";
                this.NonQueryRequest(requeteSQL, new SqlCeParameter("@newFav", SqlDbType.Int) { Value = result.ID }, new SqlCeParameter("@favoriteID", SqlDbType.Int) { Value = favoriteID });

                requeteSQL = "SELECT CameraUrn FROM CameraFavorite WHERE FavoriteID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                if (result.FavoriteItems.ContainsKey(ObjectType.Camera)) {
                                    result.FavoriteItems[ObjectType.Camera].Add(reader.GetString(0));
                                } else {
                                    result.FavoriteItems.Add(ObjectType.Camera, new List<string> { reader.GetString(0) });
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "DuplicateFavorite " + requeteSQL);
                    }
                }
                requeteSQL = "INSERT INTO CameraFavorite (CameraUrn, FavoriteID) SELECT CameraUrn, @newFav FROM CameraFavorite WHERE FavoriteID = @favoriteID";
                this.NonQueryRequest(requeteSQL, new SqlCeParameter("@newFav", SqlDbType.Int) { Value = result.ID }, new SqlCeParameter("@favoriteID", SqlDbType.Int) { Value = favoriteID });

                requeteSQL = "SELECT SequenceID FROM SequenceFavorite WHERE FavoriteID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                if (result.FavoriteItems.ContainsKey(ObjectType.Sequence)) {
                                    result.FavoriteItems[ObjectType.Sequence].Add(reader.GetInt32(0).ToString());
                                } else {
                                    result.FavoriteItems.Add(ObjectType.Sequence, new List<string> { reader.GetInt32(0).ToString() });
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "DuplicateFavorite " + requeteSQL);
                    }
                }
                requeteSQL = "INSERT INTO SequenceFavorite (SequenceID, FavoriteID) SELECT SequenceID, @newFav FROM SequenceFavorite WHERE FavoriteID = @favoriteID";
                this.NonQueryRequest(requeteSQL, new SqlCeParameter("@newFav", SqlDbType.Int) { Value = result.ID }, new SqlCeParameter("@favoriteID", SqlDbType.Int) { Value = favoriteID });
                // After all three tables are copied, the event reports an Update for the source
                // favoriteID with a placeholder name and empty items, not for the new favorite.
                if (OnFavoriteChanged != null) {
                    OnFavoriteChanged(ChangeActionEvent.Update, new FavoriteBO(favoriteID, "favorite", new Dictionary<ObjectType, List<string>>()));
                }
            }

            // The result carries the new ID, the given name and the items read from the source
            // favorite.
            return result;
        }

        /// <summary>
        /// Gets the favorites by ID.
        /// </summary>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <returns>The favorite.</returns>
        public FavoriteBO GetFavoritesByID(int favoriteID) {
            FavoriteBO result = null;
            lock (this) {
                string requeteSQL = "SELECT Name FROM Favorite WHERE ID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        // ExecuteScalar returns null when no row matches, and a null or empty name
                        // is treated as a missing favorite.
                        string result_name = command.ExecuteScalar() as string;
                        if (!string.IsNullOrEmpty(result_name)) {
                            result = new FavoriteBO(favoriteID, result_name, new Dictionary<ObjectType, List<string>>());
                        } else {
                            // Returning here releases the lock and skips the item queries, so
                            // callers get null for an unknown ID.
                            return null;
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "GetFavoritesByID " + requeteSQL);
                    }
                }
                // The three item queries follow the same pattern as the reads in
                // DuplicateFavorite: create the ObjectType list on the first row, then append.
                requeteSQL = "SELECT DeviceUrn FROM DeviceFavorite WHERE FavoriteID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                if (result.FavoriteItems.ContainsKey(ObjectType.Device)) {
                                    result.FavoriteItems[ObjectType.Device].Add(reader.GetString(0));
                                } else {
                                    result.FavoriteItems.Add(ObjectType.Device, new List<string> { reader.GetString(0) });
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "GetFavoritesByID " + requeteSQL);
                    }
                }
                requeteSQL = "SELECT CameraUrn FROM CameraFavorite WHERE FavoriteID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                if (result.FavoriteItems.ContainsKey(ObjectType.Camera)) {
                                    result.FavoriteItems[ObjectType.Camera].Add(reader.GetString(0));
                                } else {
                                    result.FavoriteItems.Add(ObjectType.Camera, new List<string> { reader.GetString(0) });
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "GetFavoritesByID " + requeteSQL);
                    }
                }
                requeteSQL = "SELECT SequenceID FROM SequenceFavorite WHERE FavoriteID = @id";
                using (SqlCeCommand command = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@id"].Value = favoriteID;
                    try {
                        using (SqlCeDataReader reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                if (result.FavoriteItems.ContainsKey(ObjectType.Sequence)) {
                                    result.FavoriteItems[ObjectType.Sequence].Add(reader.GetInt32(0).ToString());
                                } else {
                                    result.FavoriteItems.Add(ObjectType.Sequence, new List<string> { reader.GetInt32(0).ToString() });
                                }
                            }
                        }
                    } catch (Exception e) {
                        this.ExceptionManager(e, "GetFavoritesByID " + requeteSQL);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the favorite returning its ID.
        /// </summary>
        /// <param name="friendlyName">The new fav name.</param>
        /// <returns>The new fav ID.</returns>
        public FavoriteBO CreateFavorite(string friendlyName) {
            // A null name is rejected, and so is one longer than NORMAL_FIELD_SIZE; an empty
            // string passes both checks.
            if (friendlyName == null) {
                throw new DALExceptionInvalidParameter("CreateFavorite friendlyName Invalid parameters");
            }
            if (friendlyName.Length > NORMAL_FIELD_SIZE) {
                throw new DALExceptionTooLongParameter("CreateFavorite friendlyName Too Long parameters");
            }
            FavoriteBO result = null;
            lock (this) {
                // NonQueryRequest returns the affected row count, and anything other than exactly
                // one inserted row is treated as a failure.
                int intRetour = NonQueryRequest("INSERT INTO Favorite (Name) VALUES (@Name)", new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = friendlyName });
                if (intRetour != 1) {
                    throw new DALExceptionRequestFailed("CreateFavorite failed");
                } else {
                    int result_id = 0;
                    // @@IDENTITY gives the last identity value generated on this connection;
                    // reading it right after the insert and inside the same lock keeps another
                    // locked insert on this instance from coming in between.
                    string requeteSQL = "SELECT @@IDENTITY";
                    using (SqlCeCommand command2 = new SqlCeCommand(requeteSQL, SqlCeConnectionInstance)) {
                        try {
                            // If the identity cannot be read or parsed and ExceptionManager
                            // returns, result_id stays 0, the returned object has ID 0 and no Add
                            // event is raised.
                            result_id = int.Parse(command2.ExecuteScalar().ToString());
                        } catch (Exception e) {
                            this.ExceptionManager(e, "CreateFavorite " + requeteSQL);
                        }
                    }
                    // The new favorite starts with an empty item dictionary, which
                    // DuplicateFavorite then fills.
                    result = new FavoriteBO(result_id, friendlyName, new Dictionary<ObjectType, List<string>>());
                    if (result_id > 0 && OnFavoriteChanged != null) {
                        OnFavoriteChanged(ChangeActionEvent.Add, result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the favorite.
        /// </summary>
        /// <param name="favoriteID">The favorite ID.</param>
        /// <param name="friendlyName">The new fav name.</param>
        /// <returns>The favorite.</returns>
        public FavoriteBO SetFavorite(int favoriteID, string friendlyName) {
            // IDs below 1 and null or empty names are rejected; there is no length check on the
            // name here.
            if (favoriteID < 1 || string.IsNullOrEmpty(friendlyName)) {
                throw new DALExceptionInvalidParameter("SetFavorite friendlyName or favoriteID Invalid parameters");
            }
            FavoriteBO retour = null;
            lock (this) {
                int intRetour = NonQueryRequest("UPDATE Favorite SET Name = @Name WHERE ID = @id", new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = friendlyName }, new SqlCeParameter("@id", SqlDbType.Int) { Value = favoriteID });
                // The returned object is built from the arguments rather than read back, so it has
                // empty items and is returned even when no row matched the ID.
                FavoriteBO result = new FavoriteBO(favoriteID, friendlyName, new Dictionary<ObjectType, List<string>>());
                // The Update event is raised only when exactly one row was renamed.
                if (intRetour == 1 && OnFavoriteChanged != null) {
                    OnFavoriteChanged(ChangeActionEvent.Update, result);
                }
                retour = result;
            }
            return retour;
        }

        /// <summary>
        /// Removes the favorite.
        /// </summary>
        /// <param name="id">The favorge ID.</param>
        public void RemoveFavorite(int id) {
            // IDs below 1 are rejected before any database work.
            if (id < 1) {
                throw new DALExceptionInvalidParameter("RemoveFavorite favoriteID Invalid parameters");
            }
            string requeteSQL = "DELETE FROM favorite WHERE id = @id";
            lock (this) {
                // ClearFavorite runs on the ID first, inside the same lock, and the Favorite row
                // is deleted afterwards.
                this.ClearFavorite(id);
                int intRetour = NonQueryRequest(requeteSQL, new SqlCeParameter("@id", SqlDbType.Int) { Value = id });
                // If the delete did not affect exactly one row, DALExceptionRequestFailed is
                // thrown and no Remove event is raised, although ClearFavorite has already run by
                // then.
                if (intRetour != 1) {
                    throw new DALExceptionRequestFailed("RemoveSequence FAILED");
                }
                if (OnFavoriteChanged != null) {
                    // Listeners receive only the ID; the name and the empty items are
                    // placeholders.
                    OnFavoriteChanged(ChangeActionEvent.Remove, new FavoriteBO(id, "Favorite", new Dictionary<ObjectType, List<string>>()));
                }
            }
        }

        /// <summary>
        /// Removes the favorites.
        /// </summary>
        /// <param name="favoritesID">The favorites ID.</param>
        /// <returns>The number of favs removed.</returns>
        public int RemoveFavorites(List<int> favoritesID) {
            // This method takes no lock, and errors reach the caller as a return value of 0 rather
            // than an exception: every exception, including the invalid-parameter one for a null
            // or empty list, is logged and swallowed.
            try {
              if (favoritesID == null || favoritesID.Count <= 0) {
                    throw new DALExceptionInvalidParameter("RemoveFavorites favoritesID Invalid");
              }
              // NonQueryRequestWithListFilter receives the base DELETE, the column name id, its
              // SQL type and the IDs, and its row count is returned as the number removed; no
              // OnFavoriteChanged event is raised on this path.
              return this.NonQueryRequestWithListFilter("DELETE FROM Favorite", "id", SqlDbType.Int, favoritesID);
            } catch (Exception e) {
              logger.Error("RemoveFavorites", e);
              return 0;
            }
        }

        #endregion
    }
}
