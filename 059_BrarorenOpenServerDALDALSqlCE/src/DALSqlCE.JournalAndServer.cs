/*
 * Reads and writes the journal (the MessageItem table) and the server settings table
 * (ExDomusServer) of a SQL Server Compact database. Most calls on the main database share
 * SqlCeConnectionInstance and serialize on lock(this). Journal reads pass a SELECT with a fixed
 * column order to CreateMessageItemBOList, which turns each row into a MessageItemBO. Inserts trim
 * the table once it reaches 500 rows. The settings methods can also target another database file:
 * they rewrite the data source in m_ConnectionString and open a separate connection for that file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    #region DALSqlCE

    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive,
        IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier,
        IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction,
        IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region Local

        #region CreateMessageItemBOList

        /// <summary>
        /// Runs a SELECT and builds one MessageItemBO per row by column position, so every caller's
        /// SELECT must list ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID,
        /// TextID, TextValue, AlertState in that order. The lock serializes this use of the shared
        /// connection with the other members that lock on this. Failures go to ExceptionManager
        /// with the command text; whatever rows were read before the failure stay in the list that
        /// is returned.
        /// </summary>
        private List<MessageItemBO> CreateMessageItemBOList(String command, params SqlCeParameter[] sqlParameters)
        {
            // Only the command is checked; a null parameter array is allowed and simply adds
            // nothing to the command.
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateMessageItemBOList command null");
            }
            List<MessageItemBO> logsList = new List<MessageItemBO>();
            lock (this)
            {
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                    try
                    {
                        if (sqlParameters != null)
                        {
                            sqlCeCommand.Parameters.AddRange(sqlParameters);
                            foreach (SqlCeParameter sqlCeParameter in sqlCeCommand.Parameters)
                            {
                                // ADO.NET sends SQL NULL only for DBNull.Value, not for a C# null,
                                // so null values are swapped before the command runs.
                                if (sqlCeParameter.Value == null)
                                {
                                    sqlCeParameter.Value = DBNull.Value;
                                }
                            }
                        }
                        using (SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader())
                        {
                            while (sqlCeDataReader.Read())
                            {
                                // The integer columns are cast straight to their enums, so a
                                // stored number with no matching member still becomes an enum
                                // value. A database NULL in any of these columns makes the typed
                                // getter throw, and the exception lands in the catch below.
                                logsList.Add(new MessageItemBO(sqlCeDataReader.GetInt32(0),
                                    sqlCeDataReader.GetDateTime(1), (JournalItemType)sqlCeDataReader.GetInt32(2),
                                    sqlCeDataReader.GetString(3), (JournalCategory)sqlCeDataReader.GetInt32(4),
                                    (Severity)sqlCeDataReader.GetInt32(5), sqlCeDataReader.GetString(6),
                                    (JournalTypeID)sqlCeDataReader.GetInt32(7), sqlCeDataReader.GetString(8),
                                    (AlertState)sqlCeDataReader.GetInt32(9)));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "CreateMessageItemBOList " + command);
                    }
            }
            return logsList;
        }

        #endregion CreateMessageItemBOList

        #endregion Local

        #region IDALJournal implementation

        #region RemoveJournalItems

        /// <summary>
        /// Deletes the journal rows whose ID is in the list, building the filter through
        /// NonQueryRequestWithListFilter. A null or empty list is rejected before any SQL runs.
        /// </summary>
        public void RemoveJournalItems(List<int> journalItems)
        {
            if(journalItems == null || journalItems.Count <= 0)
            {
                throw new DALExceptionInvalidParameter("RemoveJournalItems journalItems Invalid");
            }
            try
            {
                // The column name "ID" and SqlDbType.Int tell the helper how to compare the listed
                // values. A negative row count is treated as a failed request.
                int res = NonQueryRequestWithListFilter("DELETE FROM MessageItem", "ID", SqlDbType.Int, journalItems);
                if(res < 0)
                {
                    throw new DALExceptionRequestFailed("RemoveJournalItems Failed");
                }
            }
            catch(Exception ex)
            {
                logger.Error("RemoveJournalItems failed", ex);
                // A bare throw rethrows the same exception with its stack trace, so the caller
                // still sees the failure after it has been logged.
                throw;
            }
        }
        /// <summary>
        /// IDs below 1 are rejected before the database is touched. The other removers below take
        /// any value and run their DELETE as given.
        /// </summary>
        public void RemoveJournalItem(Int32 logsID)
        {
            if (logsID < 1)
            {
                throw new DALExceptionInvalidParameter("RemoveMessageItem logsID Invalid");
            }
            const string command = "DELETE FROM MessageItem WHERE ID = @ID";
            NonQueryRequestWithLock(command,
                new SqlCeParameter("@ID", SqlDbType.Int) {Value = logsID});
        }
        /// <summary>
        /// The enum goes into an Int parameter, so it is compared with the integer stored in
        /// MessageTypeID. The Severity and category removers below work the same way.
        /// </summary>
        public void RemoveJournalItems(JournalItemType type)
        {
            const string command = "DELETE FROM MessageItem WHERE MessageTypeID = @ID";
            NonQueryRequestWithLock(command,
                new SqlCeParameter("@ID", SqlDbType.Int) {Value = type});
        }
        public void RemoveJournalItems(Severity severity)
        {
            const string command = "DELETE FROM MessageItem WHERE Severity = @ID";
            NonQueryRequestWithLock(command,
                new SqlCeParameter("@ID", SqlDbType.Int) { Value = severity });
        }
        public void RemoveJournalItemsByCategory(JournalCategory category)
        {
            const string command = "DELETE FROM MessageItem WHERE Category = @category";
            NonQueryRequestWithLock(command,
                new SqlCeParameter("@category", SqlDbType.Int) { Value = category });
        }
        /// <summary>
        /// A null source becomes a parameter with a null Value; this method does not convert it to
        /// DBNull.
        /// </summary>
        public void RemoveJournalItemsBySource(string source)
        {
            const string command = "DELETE FROM MessageItem WHERE SourceID = @source";
            NonQueryRequestWithLock(command,
                new SqlCeParameter("@source", SqlDbType.NVarChar) { Value = source });
        }

        #endregion RemoveJournalItems

        #region AddJournalItem

        /// <summary>
        /// Inserts the whole batch and then trims the journal, all under one lock, so the row count
        /// used for trimming includes every insert from this call. A null list is ignored without
        /// error.
        /// </summary>
        public void AddJournalItem(List<MessageItemBO> messages)
        {
            if (messages != null)
            {
                lock(this)
                {
                    // Each message is inserted with its own statement. A row count other than 1 is
                    // only logged and does not stop the remaining inserts.
                    messages.ForEach(
                        delegate(MessageItemBO message)
                        {
                            const string command = "INSERT INTO MessageItem (Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState) VALUES (@Date, @MessageTypeID, @SourceID, @Category, @Severity, @CameraArchiveID, @TextID, @TextValue, @AlertState)";
                            Int32 res = NonQueryRequest(command,
                                new SqlCeParameter("@Date", SqlDbType.DateTime) { Value = message.MessageDate },
                                new SqlCeParameter("@MessageTypeID", SqlDbType.Int) { Value = message.MessageType },
                                new SqlCeParameter("@SourceID", SqlDbType.NVarChar) { Value = message.MessageSource },
                                new SqlCeParameter("@Category", SqlDbType.Int) { Value = message.MessageCategory },
                                new SqlCeParameter("@Severity", SqlDbType.Int) { Value = message.MessageSeverity },
                                new SqlCeParameter("@CameraArchiveID", SqlDbType.NVarChar) { Value = message.MesageInfoCameraArchiveID},
                                new SqlCeParameter("@TextID", SqlDbType.Int) { Value = message.MessageInfoTextID},
                                new SqlCeParameter("@TextValue", SqlDbType.NVarChar) { Value = message.MessageInfoTextValue},
                                new SqlCeParameter("@AlertState", SqlDbType.Int) { Value = message.MessageAlertState});
                            if (res != 1)
                            {
                                logger.Error("AddJournalItem failed");
                            }
                        });
                    // Trimming runs once per call after all inserts, not once per message. For
                    // example, 499 rows plus 3 new messages gives 502, which is at least 500, so
                    // 100 rows are deleted and 402 remain.
                    const string queryCommand = @"SELECT COUNT(*) FROM MessageItem"; 
                    //gets count in the journal
                    int currentCount = GetSingleValue<Int32>(queryCommand, 0);
                    //the count is on the max limit
                    if(currentCount >= 500)
                    {
                        // The subquery picks the 100 rows with the earliest Date, so the oldest
                        // entries go first. At most 100 rows are removed per call, so a batch that
                        // pushes the table well past 500 leaves it above the limit until later
                        // calls trim it further.
                        const string deleteCommand = @"DELETE FROM MessageItem WHERE id IN
                              (SELECT TOP (100) id
                               FROM MessageItem
                               ORDER BY Date)";
                        NonQueryRequest(deleteCommand); 
                        //deletes 100 first events
                    }
                }
            }
           
        }


        #endregion AddJournalItem

        /// <summary>
        /// Returns the newest entries first (Date DESC), while GetJournalItems() returns the oldest
        /// first. A count below 1 is rejected.
        /// </summary>
        public List<MessageItemBO> GetLastJournalItems(int count)
        {
            if(count < 1)
            {
                throw new DALExceptionInvalidParameter("GetLastLogs Invalid parameters");
            }
            // count is an int, so only a number is spliced into the SQL. For count = 3 the query
            // starts "SELECT TOP (3) ID, Date, ...".
            string command = "SELECT TOP (" + count + ") ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem ORDER BY Date DESC";
            return CreateMessageItemBOList(command);
        }

        #region ClearJournalItems
		
        /// <summary>
        /// Empties the journal. A negative row count from the helper is reported as a failed
        /// request, while 0 rows on an empty table counts as success.
        /// </summary>
        public void ClearJournalItems()
        {
            const string command = "DELETE FROM MessageItem";
            Int32 deletedRows = NonQueryRequestWithLock(command);
            if (deletedRows < 0)
            {
                throw new DALExceptionRequestFailed("ClearMessageItem Failed");
            }
        }
        #endregion ClearJournalItems
		
		#region GetJournalItems
		
        /// <summary>
        /// Returns every journal row in ascending Date order, using the column order that
        /// CreateMessageItemBOList expects.
        /// </summary>
        public List<MessageItemBO> GetJournalItems()
        {
            const string command = "SELECT ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem ORDER BY Date";
            return CreateMessageItemBOList(command);
        }
        
        #endregion GetJournalItems

        /// <summary>
        /// The comparison is strict: rows dated exactly at date are kept. Together with
        /// GetJournalItems(DateTime), which uses &gt;, a row stamped exactly at that moment is
        /// neither deleted nor returned.
        /// </summary>
        public void RemoveJournalItems(DateTime date)
        {
            const string command = "DELETE FROM MessageItem WHERE [Date] < @Date";
            NonQueryRequestWithLock(command,
                new SqlCeParameter("@Date", SqlDbType.DateTime) { Value = date });
        }
        #region GetMessageItems

        /// <summary>
        /// Returns rows strictly newer than date, oldest first. [Date] is bracketed in the column
        /// list and in the WHERE clause.
        /// </summary>
        public List<MessageItemBO> GetJournalItems(DateTime date)
        {
            const string command = "SELECT ID, [Date], MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem WHERE [Date] > @Date ORDER BY Date";
            return CreateMessageItemBOList(command, new SqlCeParameter("@Date", SqlDbType.DateTime) { Value = date });
        }
        
        /// <summary>
        /// The filtered getters below have no ORDER BY, so their rows come back in whatever order
        /// the engine returns them.
        /// </summary>
        public List<MessageItemBO> GetJournalItems(JournalItemType type)
        {
            const string command =
                "SELECT ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem WHERE MessageTypeID = @MessageTypeID";
            return CreateMessageItemBOList(command,
                new SqlCeParameter("@MessageTypeID", SqlDbType.Int) {Value = type});
        }

        /// <summary>
        /// Returns a list rather than a single item; the list is empty when no row has this ID.
        /// </summary>
        public List<MessageItemBO> GetJournalItems(Int32 ID)
        {
            const string command =
                "SELECT ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem WHERE ID = @ID";
            return CreateMessageItemBOList(command, new SqlCeParameter("@ID", SqlDbType.Int) {Value = ID});
        }
        
        public List<MessageItemBO> GetJournalItemsByCategory(JournalCategory category)
        {
            const string command =
                "SELECT ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem WHERE Category = @Category";
            return CreateMessageItemBOList(command,
                new SqlCeParameter("@Category", SqlDbType.Int) { Value = category });
        }
        public List<MessageItemBO> GetJournalItems(Severity severity)
        {
            const string command =
                "SELECT ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem WHERE Severity = @Severity";
            return CreateMessageItemBOList(command,
                new SqlCeParameter("@Severity", SqlDbType.Int) { Value = severity });
        }
        /// <summary>
        /// Passing null as source gives a null parameter, which CreateMessageItemBOList sends as
        /// DBNull.Value. The comparison "SourceID = NULL" matches no rows, so the list is empty.
        /// </summary>
        public List<MessageItemBO> GetJournalItemsBySource(string source)
        {
            const string command =
                "SELECT ID, Date, MessageTypeID, SourceID, Category, Severity, CameraArchiveID, TextID, TextValue, AlertState FROM MessageItem WHERE SourceID = @SourceID";
            return CreateMessageItemBOList(command,
                new SqlCeParameter("@SourceID", SqlDbType.NVarChar) { Value = source });
        }
        #endregion GetMessageItems
        #region Alert
        /// <summary>
        /// Sets AlertState to Acknowledged on the rows whose IDs come from the given messages. Only
        /// MessageID is read from each item.
        /// </summary>
        public void AcknowledgeAlerts(List<MessageItemBO> alerts)
        {
            if(alerts == null 
                || alerts.Count ==0)
            {
                throw new DALExceptionInvalidParameter("NO alerts to acknowledged - bad request");
            }
            var idList = new List<int>(alerts.Count);
            for (var i = 0; i < alerts.Count; i++)
            {
                idList.Add(alerts[i].MessageID);
            }
           
            // The extra @AlertState parameter supplies the SET value, and the ID list becomes the
            // row filter on column "id".
            var res = NonQueryRequestWithListFilter("UPDATE MessageItem SET AlertState = @AlertState", "id", SqlDbType.Int, idList,
                new SqlCeParameter("@AlertState", SqlDbType.Int) { Value = AlertState.Acknowledged });
            // The updated-row count must equal the number of alerts passed in, so every alert has
            // to match exactly one stored row. Otherwise the method throws even though some rows
            // may already have been updated.
            if (res != alerts.Count)
            {
                throw new DALExceptionRequestFailed("Acknowledge alert failed");
            }
        }
        #endregion Alert
        #endregion IDALJournal implementation

        #region IDATA implementation

        /// <summary>
        /// With no file name, reads from the shared connection under the lock. With a file name,
        /// reads the same column from that database file over a separate connection.
        /// </summary>
        public DateTime GetLastModificationDate(string databaseFileName)
        {
            const string command = "SELECT lastmodification FROM exdomusserver";
            // ExecuteScalar returns null when the table has no rows, and the unboxing cast to
            // DateTime then throws. That exception goes to ExceptionManager like any other error.
            if(String.IsNullOrEmpty(databaseFileName))
            {
                try
                {
                    lock (this)
                    {
                        using (SqlCeCommand oSqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            object lastModifObject = oSqlCeCommand.ExecuteScalar();
                            // A NULL lastmodification is not cast; execution falls through to the
                            // DateTime.MinValue return at the end of the method.
                            if (lastModifObject != DBNull.Value)
                            {
                                return (DateTime) lastModifObject;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ExceptionManager(e, "DALSqlCE.GetLastModificationDate - Unable to get last configuration modification date in current database.");
                }
            }
            else
            {
                // The file name is put through StringValidation before it is placed inside the
                // connection string.
                databaseFileName = StringValidation(databaseFileName);
                // Swaps only a quoted data source, case-insensitively, keeping the rest of
                // m_ConnectionString. For example, "Data Source='main.sdf';..." becomes "Data
                // source='other.sdf';...". If no quoted data source is present, the string is left
                // unchanged.
                string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'", "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
                using (SqlCeConnection oSqlCeConnection = new SqlCeConnection(connectionString))
                {
                    try
                    {
                        oSqlCeConnection.Open();
                        using (SqlCeCommand oSqlCeCommand = new SqlCeCommand(command, oSqlCeConnection))
                        {
                            object lastModifObject = oSqlCeCommand.ExecuteScalar();
                            if (lastModifObject != DBNull.Value)
                            {
                                return (DateTime)lastModifObject;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "DALSqlCE.GetLastModificationDate - Unable to get last configuration modification date in database " + databaseFileName + ".");
                    }
                    finally
                    {
                        // The separate connection is closed in finally whether the read succeeded,
                        // returned early or failed. The using block then disposes it.
                        if (oSqlCeConnection.State != ConnectionState.Closed)
                        {
                            oSqlCeConnection.Close();
                        }
                    }
                }
            }
			// Reached when the column is NULL or when ExceptionManager returns instead of
			// throwing, so callers receive DateTime.MinValue as "no date".
			return DateTime.MinValue;
        }
		
        #region GetDatabaseVersion

        /// <summary>
        /// Parses the stored version text with System.Version. "2.1" parses, but a one-part value
        /// such as "2" throws, as does a NULL or missing row. Each of these failures is logged at
        /// debug level and returns null.
        /// </summary>
        private Version GetDatabaseVersion()
        {
            using (var command = new SqlCeCommand("SELECT DatabaseVersion FROM ExDomusServer", SqlCeConnectionInstance))
            {
                try
                {
                    var vers = command.ExecuteScalar().ToString();
                    return new Version(vers);
                }
                catch (Exception ex)
                {
                    if(logger.IsDebugEnabled)
                    logger.Debug("Get database version",ex);
                    return null;
                }
            } 
        }
        #endregion GetDatabaseVersion
        #region GetDatabaseComment
        /// <summary>
        /// Writes archivecomment either to the main database or, when a file name is given, to that
        /// file over a temporary connection opened before the try.
        /// </summary>
        public void SetDatabaseComment(string comment, string databaseFileName)
        {
            const string command = "UPDATE exdomusserver SET archivecomment = @archivecomment";
            var connection = SqlCeConnectionInstance;
            bool needClosingConnection = false;
            // needClosingConnection marks the temporary connection, so the shared
            // SqlCeConnectionInstance is never closed here.
            if(!string.IsNullOrEmpty(databaseFileName))
            {
                databaseFileName = StringValidation(databaseFileName);
                string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'",
                    "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
                connection = new SqlCeConnection(connectionString);
                connection.Open();
                needClosingConnection = true;
            }
            try
            {
                using (var oSqlCeCommand = new SqlCeCommand(command, connection))
                {
                    lock (this)
                    {
                        // The UPDATE has no WHERE clause, so every row in exdomusserver gets the
                        // comment. The table is treated as holding a single settings row.
                        oSqlCeCommand.Parameters.Add("@archivecomment", SqlDbType.NVarChar);
                        oSqlCeCommand.Prepare();
                        // A null comment is stored as DBNull.Value. The conditional's branches
                        // have no common type, so the compiler types the expression as object.
                        oSqlCeCommand.Parameters["@archivecomment"].Value = (comment == null) ? DBNull.Value : comment;
                        oSqlCeCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionManager(e, "DALSqlCE.SetDatabaseComment - Unable to set comment for database.");
            }
            // Runs after the try/catch, so the temporary connection is closed after the catch as
            // well. The shared connection is left open.
            if (needClosingConnection && connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Get the comment of the saved database
        /// </summary>
        public string GetDatabaseComment(string databaseFileName)
        {
            // Stays null when the row holds NULL, because as String yields null for DBNull. It
            // also stays null when the table is empty or when ExceptionManager returns after a
            // failure.
            string comment = null;
            const string command = "SELECT archivecomment FROM exdomusserver";
            var connection = SqlCeConnectionInstance;
            bool needClosingConnection = false;
            // The file-name path mirrors SetDatabaseComment: validate the name, rewrite the data
            // source and open a temporary connection that is closed after the query.
            if(!string.IsNullOrEmpty(databaseFileName))
            {
                databaseFileName = StringValidation(databaseFileName);
                string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'", 
                    "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
                connection = new SqlCeConnection(connectionString);
                connection.Open();
                needClosingConnection = true;
            }
            
            try
            {
                using (var oSqlCeCommand = new SqlCeCommand(command, connection))
                {
                    lock (this)
                    {
                        comment = oSqlCeCommand.ExecuteScalar() as String;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionManager(e, "DALSqlCE.GetDatabaseComment - Unable to get comment in this database.");
            }
            if (needClosingConnection && connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }

            return comment;
        }

        #endregion GetDatabaseComment
        #endregion IDATA implementation

        #region IDALServer implementation
        #region GetExDServer
        /// <summary>
        /// Builds a ServerBOV4 from the first row of ExDomusServer, taking the product key and host
        /// name from Platform rather than from the database. Returns null when the table is empty
        /// or when the read fails and ExceptionManager returns.
        /// </summary>
        public ServerBOV4 GetExDServer()
        {
            ServerBOV4 exDServer = null;
            // Columns are read by name below, so their order in this SELECT does not matter. Each
            // name must still exist in the table.
            const string command = "SELECT LastStartTime, JournalSize, LogSize, CameraArchiveSize, MaxDeviceNumber, MaxCameraNumber, MaxSequenceNumber, MaxLocationNumber, HouseStatusID, Longitude, Latitude, CityName, ClientPassword, ClientRestricted, ClientSettingsRestricted, DatabaseVersion, automaticpublication, remoteaccess, currencysymbol, maxmeasure, securityglobalcode, GasCoefficient  FROM ExDomusServer";
            lock (this)
            {
                using (SqlCeCommand ceCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                    try
                    {
                        using (SqlCeDataReader sqlCeDataReader = ceCommand.ExecuteReader())
                        {
                            // Only one row is read; any further rows are ignored.
                            if (sqlCeDataReader.Read())
                            {
                                // The direct casts require non-NULL values of exactly these types,
                                // and a NULL makes them throw. Only currencysymbol, maxmeasure and
                                // securityglobalcode go through GetColumnValue with the fallbacks
                                // String.Empty, 0 and String.Empty.
                                exDServer = new ServerBOV4(
                                            Platform.WindowsProductKey,
                                            Platform.HostName,
                                            (DateTime)sqlCeDataReader["LastStartTime"], 
                                            (int)sqlCeDataReader["JournalSize"], 
                                            (int)sqlCeDataReader["LogSize"],
                                            (int)sqlCeDataReader["CameraArchiveSize"],
                                            (int)sqlCeDataReader["MaxDeviceNumber"],
                                            (int)sqlCeDataReader["MaxCameraNumber"], 
                                            (int)sqlCeDataReader["MaxSequenceNumber"],
                                            (int)sqlCeDataReader["MaxLocationNumber"], 
                                            (int)sqlCeDataReader["HouseStatusID"], 
                                            (double)sqlCeDataReader["Longitude"], 
                                            (double)sqlCeDataReader["Latitude"], 
                                            (string)sqlCeDataReader["CityName"], 
                                            (string)sqlCeDataReader["ClientPassword"],
                                            (bool)sqlCeDataReader["ClientRestricted"],
                                            (bool)sqlCeDataReader["ClientSettingsRestricted"], 
                                            (string)sqlCeDataReader["DatabaseVersion"],
                                            (bool)sqlCeDataReader["automaticpublication"],
                                            (bool)sqlCeDataReader["remoteaccess"],
                                            GetColumnValue<string>(sqlCeDataReader, "currencysymbol", String.Empty),
                                            GetColumnValue<int>(sqlCeDataReader, "maxmeasure", 0),
                                            GetColumnValue<string>(sqlCeDataReader, "securityglobalcode", String.Empty),
                                            (double)sqlCeDataReader["GasCoefficient"]
                                            );
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "GetExDServer " + command);
                    }
            }
            return exDServer;
        }

        #endregion GetExDServer

        #region SetExDServer
        /// <summary>
        /// Updates the settings row and then raises OnServerChanged with the new values. The
        /// statement has no WHERE clause and must change exactly one row, so the table is expected
        /// to hold a single row.
        /// </summary>
        public void SetExDServer(String name, double longitude, double latitude, string cityName, bool isPublicationAutomatic, bool isRemoteAccessActivated, string currencySymbol, string securityGlobalCode, double gasCoefficient)
        {
            // name must be non-null, the coordinates must not be NaN, and securityGlobalCode must
            // be non-null and at most 6 characters. For example, "1234567" is rejected. cityName
            // and currencySymbol are not checked.
            if(name == null || Double.IsNaN(longitude) || Double.IsNaN(latitude) || securityGlobalCode == null || securityGlobalCode.Length > 6)
            {
                throw new DALExceptionInvalidParameter("SetExDServer Invalid parameters");
            }
            const string command = "UPDATE ExDomusServer SET Name = @Name, Longitude = @Longitude, Latitude = @Latitude, CityName = @CityName, automaticpublication = @automaticpublication, remoteaccess = @remoteaccess, currencysymbol = @currencysymbol, securityglobalcode = @securityglobalcode, gasCoefficient = @gasCoefficient";
            // The booleans are sent to the Bit columns as 1 or 0.
            Int32 result = NonQueryRequestWithLock(command, 
                                    new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = name }, 
                                    new SqlCeParameter("@Longitude", SqlDbType.Float) { Value = longitude }, 
                                    new SqlCeParameter("@Latitude", SqlDbType.Float) { Value = latitude },
                                    new SqlCeParameter("@CityName", SqlDbType.NVarChar) { Value = cityName },
                                    new SqlCeParameter("@automaticpublication", SqlDbType.Bit) { Value = isPublicationAutomatic ? 1 :0},
                                    new SqlCeParameter("@remoteaccess", SqlDbType.Bit) { Value = isRemoteAccessActivated ? 1 : 0 },
                                    new SqlCeParameter("@currencysymbol", SqlDbType.NVarChar) { Value = currencySymbol},
                                    new SqlCeParameter("@securityglobalcode", SqlDbType.NVarChar) { Value = securityGlobalCode },
                                    new SqlCeParameter("@gasCoefficient", SqlDbType.Float) { Value = gasCoefficient });
            // Zero rows (an empty table) or more than one row both count as failure. The event is
            // then not raised.
            if (result != 1)
            {
                throw new DALExceptionRequestFailed("SetExDServer error res != 1");
            }
            // Checks the event for subscribers before invoking it; with none, the update still
            // stands and nothing is raised.
            if(OnServerChanged != null)
            {
                // The event object carries only the values just written plus DateTime.Now. Every
                // other number is 0, every other string empty and every other flag false. The
                // second argument, which GetExDServer fills with Platform.HostName, here receives
                // the new name.
                OnServerChanged.Invoke(ChangeActionEvent.Update, new ServerBOV4(
                    Platform.WindowsProductKey,
                    name,
                    DateTime.Now,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    longitude,
                    latitude,
                    cityName,
                    String.Empty,
                    false,
                    false,
                    String.Empty,
                    false,
                    false,
                    currencySymbol,
                    0,
                    securityGlobalCode,
                    gasCoefficient));
            }
        }
        #endregion SetExDServer
        #endregion IDALServer implementation
    }

    #endregion DALSqlCE
}
