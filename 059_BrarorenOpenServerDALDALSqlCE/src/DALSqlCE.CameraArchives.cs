/*
 * Stores and queries camera archive records in a SQL Server Compact database, and exposes change
 * events for cameras, presets and archives. Each record holds a snapshot file path, a capture
 * date, a size and an optional notification id for one camera. Each database access runs inside
 * lock(this) on the shared SqlCeConnectionInstance, and exceptions caught in the query methods go
 * to ExceptionManager with the method name and SQL text. AddCameraArchive inserts a row, reads
 * back its identity and raises the Add event. It then removes the oldest archives through
 * RemoveCameraArchive until their summed size fits MaxCameraArchiveSize. RemoveCameraArchive
 * deletes snapshot files before rows and raises one Remove event per archive it read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data.SqlServerCe;

using System.IO;
using System.Globalization;
using System.Resources;

using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using System.Data.Common;


namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL,
        IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal,
        IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy,
        IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal,
        IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation,
        IDALCRUDAccessor
    {
        // I : Event handler
        #region Event handler
        public event DataSourceChangedEventHandler<CameraBO> CameraChanged
        {
            add
            {
                // Handlers are kept in the private backing field OnCameraChanged, which other
                // members invoke; Delegate.Combine appends the handler to the invocation list, and
                // a null field simply becomes the new handler.
                OnCameraChanged = (DataSourceChangedEventHandler<CameraBO>)Delegate.Combine(OnCameraChanged, value);
            }
            remove
            {
                // Delegate.Remove drops the last matching occurrence of the handler and leaves the
                // field unchanged if it is not subscribed; removing the only handler sets the
                // field back to null.
                OnCameraChanged = (DataSourceChangedEventHandler<CameraBO>)Delegate.Remove(OnCameraChanged, value);
            }
        }

        public event DataSourceChangedEventHandler<CameraPresetBO> CameraPresetChanged
        {
            add
            {
                // Same explicit pattern as CameraChanged, backed by OnCameraPresetChanged.
                OnCameraPresetChanged = (DataSourceChangedEventHandler<CameraPresetBO>)Delegate.Combine(OnCameraPresetChanged, value);
            }
            remove
            {
                OnCameraPresetChanged = (DataSourceChangedEventHandler<CameraPresetBO>)Delegate.Remove(OnCameraPresetChanged, value);
            }
        }

        public event DataSourceChangedEventHandler<CameraArchiveBOV4> CameraArchiveChanged
        {
            add
            {
                // Backed by OnCameraArchiveChanged, which AddCameraArchive and RemoveCameraArchive
                // invoke with Add and Remove actions.
                OnCameraArchiveChanged = (DataSourceChangedEventHandler<CameraArchiveBOV4>)Delegate.Combine(OnCameraArchiveChanged, value);
            }
            remove
            {
                OnCameraArchiveChanged = (DataSourceChangedEventHandler<CameraArchiveBOV4>)Delegate.Remove(OnCameraArchiveChanged, value);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Maximum Size of CameraArchives (bytes)
        /// </summary>
        public int MaxCameraArchiveSize
        {
            get
            {
                // Returns the cached field; the getter does not reread the database.
                return m_MaxCameraArchiveSize;
            }
            set
            {
                // The UPDATE has no WHERE clause, so it writes the column in every ExDomusServer
                // row. The database is written first, so if NonQueryRequest throws, the cached
                // field keeps its old value. A value of zero or less makes AddCameraArchive store
                // nothing.
                NonQueryRequest("UPDATE ExDomusServer SET CameraArchiveSize=@CameraArchiveSize", new SqlCeParameter("@CameraArchiveSize", SqlDbType.Int) { Value = value });
                m_MaxCameraArchiveSize = value;
            }
        }
        /// <summary>
        /// Returns all CameraArchives
        /// </summary>
        /// <returns>List of CameraArchives or empty list</returns>       
        public List<CameraArchiveBOV4> GetCameraArchives()
        {
            List<CameraArchiveBOV4> _cameraArchiveList = new List<CameraArchiveBOV4>();
            // Column ordinals are 0 ID, 1 CameraUrn, 2 Date, 3 Name, 4 notificationid, 5 size, 6
            // snapshot. The INNER JOIN leaves out archives whose CameraUrn matches no Camera row.
            const string _strSQLQuery = @"SELECT CameraArchive.ID, CameraArchive.CameraUrn, CameraArchive.[Date], Camera.Name, CameraArchive.notificationid, CameraArchive.size, CameraArchive.snapshot " +
                                         "FROM CameraArchive INNER JOIN Camera ON Camera.Urn = CameraArchive.CameraUrn";
            // lock(this) serializes this query with every other member here that uses the same
            // shared connection.
            lock (this)
            {
                Guid _Id;
                using (var _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader _reader = _cmd.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                // notificationid is read by column name, with Guid.Empty as the
                                // fallback value handed to GetColumnValue.
                                _Id = this.GetColumnValue<Guid>(_reader, "notificationid", Guid.Empty);
                                // The constructor takes snapshot (ordinal 6) before the
                                // notification id and size (ordinal 5) last. A NULL in any column
                                // read with GetString, GetInt32 or GetDateTime throws, ending the
                                // loop, and the exception goes to the catch block.
                                _cameraArchiveList.Add(new CameraArchiveBOV4(_reader.GetInt32(0), _reader.GetString(1), _reader.GetDateTime(2), _reader.GetString(3), _reader.GetString(6), _Id, _reader.GetInt32(5)));
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        // The list is built up row by row, so any rows added before the exception
                        // are still in it when the method returns.
                        ExceptionManager(_e, "GetCameraArchives " + _strSQLQuery);
                    }
                }
            }
            return _cameraArchiveList;
        }
        /// <summary>
        /// Returns all CameraArchives after a date
        /// </summary>
        /// <returns>List of CameraArchives or empty list</returns>       
        public List<CameraArchiveBOV4> GetCameraArchives(DateTime date)
        {
            List<CameraArchiveBOV4> _cameraArchiveList = new List<CameraArchiveBOV4>();
            // The comparison is strict: an archive dated exactly at the given date is excluded.
            const string _strSQLQuery = @"SELECT CameraArchive.ID, CameraArchive.CameraUrn, CameraArchive.[Date], Camera.Name, CameraArchive.notificationid, CameraArchive.size, CameraArchive.snapshot " +
                                         "FROM CameraArchive INNER JOIN Camera ON Camera.Urn = CameraArchive.CameraUrn WHERE CameraArchive.[Date] > @Date";
            lock (this)
            {
                using (var _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    // The parameter is declared and the command prepared before the value is
                    // assigned; the same order is used in the other parameterized readers.
                    _cmd.Parameters.Add("@Date", SqlDbType.DateTime);
                    _cmd.Prepare();
                    _cmd.Parameters["@Date"].Value = date;
                    try
                    {
                        Guid _Id;
                        using (SqlCeDataReader _reader = _cmd.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                _Id = this.GetColumnValue<Guid>(_reader, "notificationid", Guid.Empty);
                                _cameraArchiveList.Add(new CameraArchiveBOV4(_reader.GetInt32(0), _reader.GetString(1), _reader.GetDateTime(2), _reader.GetString(3), _reader.GetString(6), _Id, _reader.GetInt32(5)));
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "GetCameraArchives " + _strSQLQuery);
                    }
                }
            }
            return _cameraArchiveList;
        }
        /// <summary>
        /// Returns CameraArchives by CameraUrn
        /// </summary>
        /// <param name="cameraUrn">Camera's Urn</param>
        /// <returns>List of CameraArchives or empty list</returns>
        public List<CameraArchiveBOV4> GetCameraArchivesByCameraUrn(string cameraUrn)
        {
            // Null or empty input throws before the lock is taken or any query runs.
            if (String.IsNullOrEmpty(cameraUrn))
                throw new DALExceptionInvalidParameter("GetCameraArchivesByCameraUrn cameraUrn Invalid");
            List<CameraArchiveBOV4> _cameraArchiveList = new List<CameraArchiveBOV4>();
            // Filtering on Camera.Urn is equivalent to filtering on CameraArchive.CameraUrn
            // because of the join condition.
            const string _strSQLQuery = @"SELECT CameraArchive.ID, CameraArchive.CameraUrn, CameraArchive.[Date], Camera.Name, CameraArchive.notificationid, CameraArchive.size, CameraArchive.snapshot " +
                                         "FROM CameraArchive INNER JOIN Camera ON Camera.Urn = CameraArchive.CameraUrn WHERE Camera.Urn = @urn";
            lock (this)
            {
                using (var _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    _cmd.Parameters.Add("@urn", SqlDbType.NVarChar);
                    _cmd.Prepare();
                    _cmd.Parameters["@urn"].Value = cameraUrn;
                    try
                    {
                        Guid _Id;
                        using (SqlCeDataReader _reader = _cmd.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                _Id = this.GetColumnValue<Guid>(_reader, "notificationid", Guid.Empty);
                                _cameraArchiveList.Add(new CameraArchiveBOV4(_reader.GetInt32(0), _reader.GetString(1), _reader.GetDateTime(2), _reader.GetString(3), _reader.GetString(6), _Id, _reader.GetInt32(5)));
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "GetCameraArchivesByCameraUrn " + _strSQLQuery);
                    }
                }
            }
            return _cameraArchiveList;
        }
        /// <summary>
        /// Returns CameraArchives by camera's name
        /// </summary>
        /// <param name="cameraName">Camera's name</param>
        /// <returns>List of CameraArchive or empty list</returns>
        public List<CameraArchiveBOV4> GetCameraArchivesByName(string cameraName)
        {
            if (String.IsNullOrEmpty(cameraName))
                throw new DALExceptionInvalidParameter("GetCameraArchivesByName Invalid name");
            List<CameraArchiveBOV4> _cameraArchiveList = new List<CameraArchiveBOV4>();
            // Matching is on Camera.Name, so if several cameras share a name, archives from all of
            // them are returned.
            const string _strSQLQuery = @"SELECT CameraArchive.ID, CameraArchive.CameraUrn, CameraArchive.[Date], Camera.Name, CameraArchive.notificationid, CameraArchive.size, CameraArchive.snapshot " +
                                         " FROM Camera INNER JOIN CameraArchive ON Camera.Urn = CameraArchive.CameraUrn WHERE Camera.Name = @cameraName";
            lock (this)
            {
                using (var _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    _cmd.Parameters.Add("@cameraName", SqlDbType.NVarChar);
                    _cmd.Prepare();
                    _cmd.Parameters["@cameraName"].Value = cameraName;
                    try
                    {
                        Guid _Id;
                        using (SqlCeDataReader _reader = _cmd.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                _Id = this.GetColumnValue<Guid>(_reader, "notificationid", Guid.Empty);
                                _cameraArchiveList.Add(new CameraArchiveBOV4(_reader.GetInt32(0), _reader.GetString(1), _reader.GetDateTime(2), _reader.GetString(3), _reader.GetString(6), _Id, _reader.GetInt32(5)));
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "GetCameraArchivesByName " + _strSQLQuery);
                    }
                }
            }
            return _cameraArchiveList;
        }
        /// <summary>
        /// Returns list of last camera archives  
        /// </summary>
        /// <param name="count">number of requested CameraArchives</param>
        /// <returns>List of CameraArchive or empty list</returns>
        public List<CameraArchiveBOV4> GetLastCameraArchives(int count)
        {
            // Only zero is rejected; any other int is concatenated directly into the TOP clause.
            if (count == 0)
                throw new DALExceptionInvalidParameter("GetLastCameraArchives Invalid count request");
            List<CameraArchiveBOV4> cameraArchiveList = new List<CameraArchiveBOV4>();
            // Example: count 5 builds "SELECT TOP (5) ..." and, with ORDER BY [Date] DESC, returns
            // the five newest archives, newest first.
            string strSQLQuery = "SELECT TOP (" + count + @") CameraArchive.ID, CameraArchive.CameraUrn, CameraArchive.[Date], Camera.Name, CameraArchive.notificationid, CameraArchive.size, CameraArchive.snapshot " +
                                  "FROM Camera INNER JOIN CameraArchive ON Camera.Urn = CameraArchive.CameraUrn ORDER BY [Date] DESC";
            lock (this)
            {
                Guid _Id;
                using (var _cmd = new SqlCeCommand(strSQLQuery, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader _reader = _cmd.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                _Id = this.GetColumnValue<Guid>(_reader, "notificationid", Guid.Empty);
                                cameraArchiveList.Add(new CameraArchiveBOV4(_reader.GetInt32(0), _reader.GetString(1), _reader.GetDateTime(2), _reader.GetString(3), _reader.GetString(6), _Id, _reader.GetInt32(5)));
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "GetCameraArchives " + strSQLQuery);
                    }
                }
            }
            return cameraArchiveList;
        }
        /// <summary>
        /// Returns a CameraArchive image
        /// </summary>
        /// <param name="cameraArchiveID">CameraArchive ID</param>
        /// <returns>string : image path</returns>
        public string GetCameraImage(int cameraArchiveID)
        {
            // Identity values start above zero, so IDs below 1 are rejected before querying.
            if (cameraArchiveID < 1)
                throw new DALExceptionInvalidParameter("GetCameraImage cameraArchiveID Invalid");
            const string _strSQLQuery = @"SELECT SnapShot FROM CameraArchive WHERE ID = @ID";
            string _snapShot = default(string);
            lock (this)
            {
                using (var _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    _cmd.Parameters.Add("@ID", SqlDbType.Int);
                    _cmd.Prepare();
                    _cmd.Parameters["@ID"].Value = cameraArchiveID;
                    try
                    {
                        // ExecuteScalar returns null when no row matches, and the as-cast yields
                        // null for DBNull too, so the result is null when the ID is unknown or its
                        // snapshot is NULL.
                        _snapShot = _cmd.ExecuteScalar() as string;
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "GetCameraImage " + _strSQLQuery);
                    }
                }
            }
            return _snapShot;
        }
        /// <summary>
        /// Returns the cumulated size of all CameraArchives
        /// </summary>
        /// <returns>the cumulated size of all CameraArchives</returns>
        public int GetCamerasArchivesSize()
        {
            // Unlike GetCameraArchives, this sums every row, including archives whose camera no
            // longer exists. SQL SUM over an empty table yields NULL; 0 is passed to
            // GetSingleValue as the default.
            return this.GetSingleValue<int>("SELECT SUM(size) FROM cameraarchive", 0);
        }
        /// <summary>
        /// Add an CameraArchive in Database with given values
        /// </summary>
        /// <param name="cameraName">Camera's name</param>
        /// <param name="cameraUrn">Camera's Urn</param>
        /// <param name="date">CameraArchive's creation date</param>
        /// <param name="imagePath">Camera image file path</param>
        /// <param name="size">image file size</param>
        /// <param name="notificationId">Notification's id</param>
        /// <returns>CameraArchive</returns>
        public CameraArchiveBOV4 AddCameraArchive(string cameraName, string cameraUrn, DateTime date, string imagePath, int size, Guid notificationId)
        {
            // cameraName and notificationId are not checked; cameraName is only copied into the
            // returned object and is not stored in the row.
            if (String.IsNullOrEmpty(cameraUrn) || String.IsNullOrEmpty(imagePath))
                throw new DALExceptionInvalidParameter("AddCameraArchive Invalid parameter");
            // Stays null when archiving is disabled, so callers receive null and no event is
            // raised.
            CameraArchiveBOV4 cameraArchive = default(CameraArchiveBOV4);
            lock (this)
            {
                // A maximum of zero or less turns storage off entirely: no insert, no trimming.
                if (m_MaxCameraArchiveSize > 0)
                {
                    const string _SQLQuery =
                        @"INSERT INTO cameraarchive (cameraurn, snapshot, date, size, notificationid) VALUES (@cameraurn, @snapshot, @date, @size, @notificationid)";
                    NonQueryRequest(_SQLQuery,
                        new SqlCeParameter("@cameraurn", SqlDbType.NVarChar) { Value = cameraUrn },
                        new SqlCeParameter("@snapshot", SqlDbType.NVarChar) { Value = imagePath },
                        new SqlCeParameter("@date", SqlDbType.DateTime) { Value = date },
                        new SqlCeParameter("@size", SqlDbType.Int) { Value = size },
                        new SqlCeParameter("@notificationid", SqlDbType.UniqueIdentifier) { Value = notificationId }
                        );

                    // @@IDENTITY returns the last identity value generated on this connection, so
                    // it must run right after the insert on the same connection; holding the lock
                    // keeps another insert from slipping in between.
                    const string _strSQLQuery = @"SELECT @@IDENTITY";
                    using (var _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                    {
                        int _id = 0;
                        try
                        {
                            // If the scalar cannot be read or parsed, _id stays 0.
                            _id = int.Parse(_cmd.ExecuteScalar().ToString());
                        }
                        catch (Exception _e)
                        {
                            ExceptionManager(_e, "AddCameraArchive " + _strSQLQuery);
                        }
                        cameraArchive = new CameraArchiveBOV4(_id, cameraUrn, date, cameraName, imagePath, notificationId, size);
                        // The object is returned even with id 0, but the Add event is raised only
                        // for a real identity.
                        if (_id != 0 && OnCameraArchiveChanged != null)
                            OnCameraArchiveChanged(ChangeActionEvent.Add, cameraArchive);
                    }

                    // Trimming works on the joined list, so archives without a matching Camera row
                    // neither count toward the total nor get removed here.
                    List<CameraArchiveBOV4> _list = GetCameraArchives();
                    int _size = _list.Sum(archive => archive.Size);
                    // Worked example: maximum 100, archives oldest first of sizes 30, 40 and 50
                    // give 120, so _over is 20. The first archive (30) is marked, _over becomes
                    // -10 and the loop stops, leaving 90 bytes.
                    int _over = _size - m_MaxCameraArchiveSize;
                    var _toRemoveIds = new List<int>();
                    if (_over > 0)
                    {
                        // Oldest first by Date. Because the date is supplied by the caller, the
                        // archive just inserted can itself be removed if it carries the oldest
                        // date.
                        foreach (var _item in _list.OrderBy(item => item.Date))
                        {
                            // The check comes before marking, so removal stops as soon as the
                            // excess is covered.
                            if (_over <= 0) break;
                            _toRemoveIds.Add(_item.ID);
                            _over -= _item.Size;
                        }
                        // RemoveCameraArchive throws on an empty list, so it is only called when
                        // at least one archive is marked.
                        if (_toRemoveIds.Count > 0)
                            RemoveCameraArchive(_toRemoveIds);
                    }
                }
            }
            return cameraArchive;
        }
        /// <summary>
        /// Deletes CameraArchives in Database with a list of ID
        /// </summary>
        /// <param name="cameraArchiveID">List of CameraArchive's IDs</param>
        public void RemoveCameraArchive(List<int> cameraArchiveID)
        {
            // A null or empty list throws before the lock is taken.
            if (cameraArchiveID == null || cameraArchiveID.Count < 1)
                throw new DALExceptionInvalidParameter("RemoveCameraArchive cameraArchiveID Invalid");
            // Invariant culture keeps each number in plain digits; for example [3, 7] becomes
            // "3,7" and the query ends with "IN(3,7)".
            string _ids = string.Join(",", cameraArchiveID.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
            string _query = "SELECT id, SnapShot, Size, Date, CameraUrn, notificationid FROM CameraArchive WHERE id IN(" + _ids + ")";
            var _archivesToBeRemoved = new List<CameraArchiveBOV4>();
            lock (this)
            {
                using (var _cmd = new SqlCeCommand(_query, SqlCeConnectionInstance))
                {
                    try
                    {
                        Guid notificationId;
                        string _snapShot;
                        using (SqlCeDataReader _reader = _cmd.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                // Each row is turned into an archive object for the Remove event;
                                // CameraUrn fills both the urn and name arguments, since this
                                // query reads no camera name.
                                notificationId = this.GetColumnValue<Guid>(_reader, "notificationid", Guid.Empty);
                                _snapShot = (string)_reader["SnapShot"];
                                _archivesToBeRemoved.Add(new CameraArchiveBOV4((int)_reader["id"], (string)_reader["CameraUrn"], (DateTime)_reader["Date"], (string)_reader["CameraUrn"], _snapShot, notificationId, (int)_reader["Size"]));
                                // Files are deleted while the reader is still open; a missing file
                                // is skipped.
                                if (File.Exists(_snapShot))
                                    File.Delete(_snapShot);
                            }
                        }
                    }
                    catch
                    {
                        // The exception itself is discarded and only the message is logged. Rows
                        // after the failing one are not read, so no Remove event is raised for
                        // them.
                        logger.Error("RemoveCameraArchive error deleting camera archives files");
                    }
                }
                // Runs outside the try block and after the reader is closed, so the rows for every
                // requested id are deleted even if reading or file deletion failed.
                NonQueryRequestWithListFilter("DELETE FROM CameraArchive", "id", SqlDbType.Int, cameraArchiveID);
                // Events are raised only for archives that were read. IDs not present in the table
                // produce no event.
                if (OnCameraArchiveChanged != null)
                    _archivesToBeRemoved.ForEach(archive => OnCameraArchiveChanged(ChangeActionEvent.Remove, archive));
            }
        }
        /// <summary>
        /// Clears CameraPresets table in Database
        /// </summary>
        private bool ClearCameraPresets()
        {
            bool _result = false;
            const string _strSQLQuery = "DELETE FROM camerapreset";
            lock (this)
            {
                // Stays 0 if ExecuteNonQuery throws and ExceptionManager returns, so the negative
                // check below does not fire in that case.
                int _rowsAffected = 0;
                using (SqlCeCommand _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    try
                    {
                        _rowsAffected = _cmd.ExecuteNonQuery();
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "ClearCameraPresets " + _strSQLQuery);
                    }
                }
                // A DELETE reports the number of rows removed, so an empty table gives 0 and still
                // counts as success.
                if (_rowsAffected < 0)
                    throw new DALExceptionRequestFailed("ClearCameraPresets Failed");
                _result = true;
            }
            return _result;
        }
        /// <summary>
        /// Clears CameraArchives table in Database
        /// </summary>
        public bool ClearCameraArchives()
        {
            const string _strSQLQuery = "DELETE FROM cameraarchive";
            bool _result = false;
            lock (this)
            {
                int _rowsAffected = 0;
                using (SqlCeCommand _cmd = new SqlCeCommand(_strSQLQuery, SqlCeConnectionInstance))
                {
                    try
                    {
                        _rowsAffected = _cmd.ExecuteNonQuery();
                        // Raised inside the try, so only after the DELETE succeeds; an exception
                        // from a handler is also passed to ExceptionManager. Snapshot files are
                        // not touched here; ClearCameraArchivesFolder removes them separately.
                        if (OnAllCameraArchiveCleared != null)
                            OnAllCameraArchiveCleared();
                    }
                    catch (Exception _e)
                    {
                        ExceptionManager(_e, "ClearCameraArchives " + _strSQLQuery);
                    }
                }
                // Same rule as ClearCameraPresets: only a negative count throws, and an empty
                // table still returns true.
                if (_rowsAffected < 0)
                    throw new DALExceptionRequestFailed("ClearCameraArchives Failed");
                _result = true;
            }
            return _result;
        }
        /// <summary>
        /// Delete all archives files
        /// </summary>
        public void ClearCameraArchivesFolder()
        {
            try
            {
                // Recursive delete of the whole folder under the database root. It neither takes
                // the lock nor touches the table, so call ClearCameraArchives as well, or rows
                // will keep paths to files that no longer exist.
                if (Directory.Exists(m_DatabaseRootDirectory + @"\Data\CameraArchives"))
                    Directory.Delete(m_DatabaseRootDirectory + @"\Data\CameraArchives", true);
            }
            catch (Exception _ex)
            {
                // Errors are logged and not rethrown, so callers cannot tell whether the folder
                // was removed.
                logger.Error("SQLCeDAL CleaCameraArchivesFolder failed", _ex);
            }
        }
        #endregion
    }
}
