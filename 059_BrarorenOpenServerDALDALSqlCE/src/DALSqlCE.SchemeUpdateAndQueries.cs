#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using System.Diagnostics.Contracts;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALSqlCE.Resources;
using System.Linq;
using System.Xml.Serialization;
using System.Security.Cryptography;

#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// This class is the access to the SQL CE Database
    /// </summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        /// <summary>
        /// Delay within which a doorphone jump register is silently ignored
        /// </summary>
        private static int DOORPHONEJUMPDELAY = 600 * 1000 * 1000;
        /// <summary>
        /// Delay within which a doorphone jump notification can't be repeated
        /// </summary>
        private static int DOORPHONENOTIFICATIONINTERVAL = 600 * 1000 * 1000;

        /// <summary>
        /// Built from the folder of the executing assembly's first module, ending in a backslash so
        /// the format below appends directly.
        /// </summary>
        private static readonly string CAMERA_PRESETS_ROOT_PATH = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\Data\CameraPresets\";
        /// <summary>
        /// With {0} = 5 and {1} = 2 this gives the root followed by 5\2.jpg.
        /// </summary>
        private static readonly string CAMERA_PRESETS_PATH_FORMAT = CAMERA_PRESETS_ROOT_PATH + @"{0}\{1}.jpg";
        public static int MAXSIZE = 600;
        /// <summary>
        /// Lower bound of the SQL Server datetime type.
        /// </summary>
        private static DateTime MINSQLDATETIME = new DateTime(1753, 1, 1);
        /// <summary>
        /// This is midnight on the last day, so any later time on 31 December 9999 lies above this
        /// bound.
        /// </summary>
        private static DateTime MAXSQLDATETIME = new DateTime(9999, 12, 31);
        /// <summary>
        /// Logger for the system : events and logs information about the program
        /// </summary>
        private static readonly ILog systemLogger = LogManager.GetLogger("SystemInfoLogger");
        /// <summary>
        /// Logger for the server.DAL
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.DAL");

        #region Methods (private)


        #region Methods private

        /// <summary>
        /// This method updates the SQL CE database accordingly to the file DatabaseCreationName 
        /// and DatabaseUpdateName
        /// </summary>
        private void UpdateDataBaseScheme()
        {
            // The same lock guards NonQueryRequestWithLock and GetConstraintName. Because it is
            // re-entrant, the recursive call at the end goes ahead while the lock is held.
            lock (this)
            {
                bool isFirstVersion = false;
                SqlCeTransaction transaction = null;

                if (!File.Exists(DatabaseDirectory + DatabaseCreationName))
                {
                    throw new Exception("Database creation file not exists");
                }

                if (!File.Exists(DatabaseDirectory + DatabaseUpdateName))
                {
                    throw new Exception("Database update file not exists");
                }

                var documentUpdates = new XmlDocument();
                // No external DTDs or entities are fetched while the script files load.
                documentUpdates.XmlResolver = null;
                // A null version is taken to mean a new database, which is built from the creation
                // file first.
                var version = GetDatabaseVersion();
                if (version != null)
                {
                    m_DataBaseCurrentVersion = version;
                    documentUpdates.Load(DatabaseDirectory + DatabaseUpdateName);
                }
                else
                {
                    isFirstVersion = true;
                    m_DataBaseCurrentVersion = new Version("0.0.0.0");
                    documentUpdates.Load(DatabaseDirectory + DatabaseCreationName);
                }

                // DatabaseScripts.xsd must sit in DatabaseDirectory next to the scripts. Paths are
                // joined by plain concatenation, so DatabaseDirectory must end with a separator.
                documentUpdates.Schemas.Add(@"urn:DatabaseScriptsSchema", DatabaseDirectory + @"DatabaseScripts.xsd");
                documentUpdates.Validate(Schemas_ValidationEventHandler);
                // The handler only logs validation errors, so this check is what stops an invalid
                // file.
                if (documentUpdates.SchemaInfo.Validity == System.Xml.Schema.XmlSchemaValidity.Invalid)
                {
                    throw new Exception("SQLCeDAL UpdateDataBaseScheme (Invalid XML schema)");
                }

                try
                {
                    m_DataBaseVersions.Clear();
                    // Each child of the first scripts element must carry an id in Version form,
                    // such as 1.2 or 1.2.0.0. A malformed id throws and is rethrown below.
                    foreach (XmlNode versionNode in documentUpdates.GetElementsByTagName(FILEDATABASESCRIPTSNAME).Item(0).ChildNodes)
                    {
                        var dataBaseVersion = new DataBaseVersion(new Version(versionNode.Attributes.GetNamedItem(@"id").Value), versionNode);
                        m_DataBaseVersions.Add(dataBaseVersion);
                    }

                    // Ascending order applies updates oldest first. m_DataBaseCurrentVersion
                    // advances after each one, so versions at or below the stored one are skipped.
                    m_DataBaseVersions.Sort((version1, version2) => version1.Version.CompareTo(version2.Version));

                    m_DataBaseVersions.ForEach(dataBaseVersion =>
                    {
                        // Only versions whose first child is an Update element and which are newer
                        // than the current version run. The others are only listed.
                        if (dataBaseVersion.Node.FirstChild.Name == @"Update" && dataBaseVersion.Version > m_DataBaseCurrentVersion)
                        {
                            // Each version gets its own transaction, so a failure rolls back only
                            // the version in progress. Versions committed before it stay applied
                            // and stamped.
                            transaction = SqlCeConnectionInstance.BeginTransaction();

                            // Traverse the queries done on this version
                            foreach (XmlNode queryNode in dataBaseVersion.Node.FirstChild.ChildNodes)
                            {
                                // Text, whitespace and comment nodes between queries are skipped.
                                if (queryNode.NodeType == XmlNodeType.Element)
                                {
                                    // The hooks run inside the version's transaction, even for a
                                    // query with empty text. An absent attribute is passed as
                                    // null.
                                    BeforeRequest(queryNode.Attributes.GetNamedItem(@"BeforeRequest"), transaction);
                                    if (!string.IsNullOrEmpty(queryNode.InnerText))
                                    {
                                        using (SqlCeCommand command = new SqlCeCommand(queryNode.InnerText, SqlCeConnectionInstance, transaction))
                                        {
                                            command.ExecuteNonQuery();
                                        }
                                    }
                                    AfterRequest(queryNode.Attributes.GetNamedItem(@"AfterRequest"), transaction);

                                    if (logger.IsInfoEnabled)
                                        logger.Info(queryNode.InnerText);
                                }
                            }

                            // storing the version == dataBaseVersion.Version 
                            string updateDataBaseVersion = "UPDATE ExDomusServer SET DatabaseVersion = @newVersion";
                            // The version stamp is written in the same transaction as that
                            // version's scripts, so both commit or roll back together.
                            using (SqlCeCommand command = new SqlCeCommand(updateDataBaseVersion, SqlCeConnectionInstance, transaction))
                            {
                                command.Parameters.Add(@"@newVersion", SqlDbType.NVarChar);
                                // The parameter is declared and the command prepared before the
                                // value is set.
                                command.Prepare();
                                command.Parameters[@"@newVersion"].Value = dataBaseVersion.Version.ToString();
                                command.ExecuteNonQuery();
                            }

                            // Later versions in this pass compare against this value.
                            m_DataBaseCurrentVersion = dataBaseVersion.Version;

                            if (logger.IsInfoEnabled)
                                logger.Info(@"New database version:" + dataBaseVersion.Version);

                            transaction.Commit();
                        }
                    });

                    // The lowest version is kept as m_DataBaseFirstVersion and removed from the
                    // list. After a first-time creation, the second pass overwrites both with
                    // values from the update file.
                    if (m_DataBaseVersions.Count > 0)
                    {
                        m_DataBaseFirstVersion = m_DataBaseVersions[0].Version;
                        m_DataBaseVersions.RemoveAt(0);
                    }
                }
                catch (Exception ex)
                {
                    // Only the failing version's transaction is still open; earlier ones are
                    // already committed.
                    if (transaction != null)
                        transaction.Rollback();
                    throw new Exception(ex.Message, ex.InnerException);
                }

                // The second pass reloads the version and takes the update branch only if
                // GetDatabaseVersion now returns a value. The creation script must leave a
                // readable DatabaseVersion, or this call repeats the creation pass.
                if (isFirstVersion)
                    UpdateDataBaseScheme();
            }

        }

        /// <summary>
        /// event launch if a problem is reached during the parsing of the xml update file
        /// </summary>
        /// <param name="sender">object source</param>
        /// <param name="e">information about the problem</param> 
        private void Schemas_ValidationEventHandler(Object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            if (e.Severity == System.Xml.Schema.XmlSeverityType.Warning)
            {
                if (logger.IsWarnEnabled)
                    logger.Warn(@"SQLCeDAL UpdateDataBaseScheme (Invalid XML schema) " + e.Message);
            }
            else if (e.Severity == System.Xml.Schema.XmlSeverityType.Error)
            {
                logger.Error(@"SQLCeDAL UpdateDataBaseScheme (Invalid XML schema) " + e.Message);
            }
        }

        /// <summary>
        /// This method initializes some limit values like the maximum camera archive size
        /// or the maximum elements in the table journal.
        /// They are all contained in the ExDomusServer table.
        /// </summary>
        private void InitializeLimitValues()
        {
            string command = "SELECT CameraArchiveSize FROM ExDomusServer";


            // 1024*1024*10 = 10,485,760. It is used when the table has no row or the column is
            // NULL.
            m_MaxCameraArchiveSize = GetSingleValue<int>(command, 1024*1024*10);
        }

        /// <summary>
        /// Create the command to be execute on database, this commande content a cluse IN with a list of id,
        /// insert the necessary parameter for each ID
        /// </summary>
        /// <param name="command">SQL command containing the Where clause</param>
        /// <param name="idField">Name of the id</param>
        /// <param name="sqlType">SQLType of the List</param>
        /// <param name="idList">the list of value of id to insert in command</param>
        /// <param name="parameters">other parameters</param>
        /// <returns>int = the count of row affected<0 if fail</returns>
        private int NonQueryRequestWithListFilter(string command, string idField, SqlDbType sqlType, List<Guid> idList, params SqlCeParameter[] parameters)
        {
            // An empty list is passed on and, as in the other overloads, runs the command
            // unfiltered.
            List<string> stringList = new List<string>(idList.Count);
            for (int index = 0; index < idList.Count; index++)
            {
                stringList.Add(idList[index].ToString());
            }

            return NonQueryRequestWithListFilter(command, idField, sqlType, stringList, parameters);
        }

        /// <summary>
        /// Create the command to be execute on database, this commande content a cluse IN with a list of id,
        /// insert the necessary parameter for each ID
        /// </summary>
        /// <param name="command">SQL command containing the Where clause</param>
        /// <param name="idField">Name of the id</param>
        /// <param name="sqlType">SQLType of the List</param>
        /// <param name="idList">the list of value of id to insert in command</param>
        /// <param name="parameters">other parameters</param>
        /// <returns>int = the count of row affected<0 if fail</returns>
        private int NonQueryRequestWithListFilter(string command, string idField, SqlDbType sqlType, List<Int32> idList, params SqlCeParameter[] parameters)
        {
            if (idList != null && idList.Count > 0)
            {
                List<string> stringList = new List<string>(idList.Count);
                for (int index = 0; index < idList.Count; index++)
                {
                    stringList.Add(idList[index].ToString());
                }

                return NonQueryRequestWithListFilter(command, idField, sqlType, stringList, parameters);
            }
            else
            {
                // With no ids the command runs without any WHERE clause, so it touches every row
                // the command covers, and the extra parameters are not passed.
                return NonQueryRequest(command, null);
            }

        }

        /// <summary>
        /// Create the command to be execute on database, this commande content a cluse IN with a list of id,
        /// insert the necessary parameter for each ID
        /// </summary>
        /// <param name="command">SQL command containing the Where clause</param>
        /// <param name="idField">Name of the id</param>
        /// <param name="sqlType">SQLType of the List</param>
        /// <param name="idList">the list of value of id to insert in command</param>
        /// <param name="parameters">other parameters</param>
        /// <returns>int = the count of row affected<0 if fail</returns>
        private int NonQueryRequestWithListFilter(string cmd, string idField, SqlDbType sqlType, List<String> idList, params SqlCeParameter[] parameters)
        {
            // Returns 0 without running anything when cmd or idField is empty.
            if (String.IsNullOrEmpty(cmd) || String.IsNullOrEmpty(idField))
            {
                logger.Error("NonQueryRequestWithListFilter<string>: " + cmd + " || " + (idList == null ? "null" : idList.Count.ToString()));
                return 0;
            }

            if (idList == null || idList.Count == 0)
            {
                // As in the Int32 overload, a null or empty list runs cmd unfiltered over every
                // row, without the extra parameters.
                return NonQueryRequest(cmd, null);
            }
            else
            {

                // Count of record affected by statement
                int totalCount = 0;

                // number of operations contents in the Request
                int count = 20;

                // index for the idList
                int startList = 0;

                // number of elements in idList for the current command
                int currentSize = idList.Count > count ? count : idList.Count;

                String[] subList = new String[currentSize];

                // initialize string builder for utimate request
                StringBuilder requestSubList = null;

                // indexes
                int j;

                // parameters for query
                SqlCeParameter[] requestSubListParams;


                // do Query by groups of 20 requests
                if (currentSize == count)
                {

                    // cmd must not already hold a WHERE clause, and idField goes into the SQL text
                    // unchanged.
                    requestSubList = new StringBuilder(cmd + " WHERE " + idField + " IN (");

                    // Id parameters take positions 0 to currentSize-1 and the extra parameters
                    // follow. The loop below sets values by position, so this order must hold, and
                    // extra parameter names must not be @P0 to @P19.
                    requestSubListParams = new SqlCeParameter[currentSize + parameters.Length];

                    for (j = 0; j < currentSize; j++)
                    {
                        requestSubList.Append(@"@P" + j);
                        // Placeholder value so the command can be prepared; each batch overwrites
                        // it.
                        requestSubListParams.SetValue(new SqlCeParameter(@"@P" + j, sqlType) { Value = 0 }, j);
                        if (j + 1 < currentSize)
                        {
                            requestSubList.Append(@",");
                        }
                    }
                    requestSubList.Append(@")");
                    parameters.CopyTo(requestSubListParams, j);
                    lock (this)
                    using (SqlCeCommand sqlCeCommand = new SqlCeCommand(requestSubList.ToString(), SqlCeConnectionInstance))
                    {
                        try
                        {
                            sqlCeCommand.Parameters.AddRange(requestSubListParams);
                            sqlCeCommand.Prepare();

                            // Full batches of 20 reuse one prepared command and change only the
                            // parameter values. With 47 ids this runs ids 0-19 and 20-39 here and
                            // leaves 7 for the last piece. With 40 ids, currentSize ends at 0 and
                            // no last piece runs.
                            while (currentSize == count)
                            {
                                // subList was sized for the first batch, so it also holds every
                                // later, smaller batch.
                                idList.CopyTo(startList, subList, 0, currentSize);
                                for (int i = 0; i < currentSize; i++)
                                {
                                    // Null ids are sent as SQL NULL, which an IN list never
                                    // matches.
                                    sqlCeCommand.Parameters[i].Value = subList[i] == null ? DBNull.Value : subList[i];
                                }

                                totalCount += sqlCeCommand.ExecuteNonQuery();

                                startList += currentSize;
                                currentSize = idList.Count - startList > count ? count : idList.Count - startList;

                            }
                        }
                        catch (Exception exception)
                        {
                            // ExceptionManager always throws, so a failing batch stops the rest.
                            // Batches already executed are not undone, because these commands run
                            // without a transaction.
                            ExceptionManager(exception, @"NonQueryRequest " + requestSubList);
                        }
                    }
                }

                // Let's do the last piece of the request
                if (currentSize > 0)
                {

                    idList.CopyTo(startList, subList, 0, currentSize);

                    // Request subList

                    j = 0;
                    requestSubList = new StringBuilder(cmd + @" WHERE " + idField + " IN (");
                    requestSubListParams = new SqlCeParameter[currentSize + parameters.Length];

                    for (j = 0; j < currentSize; j++)
                    {
                        requestSubList.Append(@"@P" + j);
                        // NonQueryRequest turns null values here into DBNull.
                        requestSubListParams.SetValue(new SqlCeParameter(@"@P" + j, sqlType) { Value = subList[j] }, j);
                        if (j + 1 < currentSize)
                        {
                            requestSubList.Append(@",");
                        }
                    }
                    requestSubList.Append(@")");
                    parameters.CopyTo(requestSubListParams, j);

                    totalCount += NonQueryRequest(requestSubList.ToString(), requestSubListParams);

                }

                return totalCount;
            }
        }

        /// <summary>
        /// This method sends a request which doesn't return a database (Insert, Update, Delete to the sql server)
        /// </summary>
        /// <param name="command">SQL command to execute</param>
        /// <param name="sqlParameters">SQL parameters</param>
        /// <returns>int = the count of row affected<0 if fail</returns>
        private int NonQueryRequestWithLock(string command, params SqlCeParameter[] sqlParameters)
        {
            // An empty command is rejected before the lock is taken.
            if (String.IsNullOrEmpty(command))
            {
                throw new DALExceptionInvalidParameter(@"NonQueryRequest invalid command");
            }

            int recordCount;
            // verrou pour une requête à la fois
            lock (this)
            {

                recordCount = NonQueryRequest(command, sqlParameters);
            }
            return recordCount;
        }

        /// <summary>
        /// This method sends a request which doesn't return a database (Insert, Update, Delete to the sql server)
        /// </summary>
        /// <param name="command">SQL command to execute</param>
        /// <param name="sqlParameters">SQL parameters</param>
        /// <returns>int = the count of row affected<0 if fail</returns>
        private int NonQueryRequest(string command, params SqlCeParameter[] sqlParameters)
        {
            if (String.IsNullOrEmpty(command))
            {
                throw new DALExceptionInvalidParameter(@"NonQueryRequest invalid command");
            }

            int recordCount = 0;
            lock (this)
            using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
            {
                try
                {
                    // A call such as NonQueryRequest(cmd, null) passes a null array, not an array
                    // holding null.
                    if (sqlParameters != null)
                    {
                        sqlCommand.Parameters.AddRange(sqlParameters);
                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            // ADO.NET treats a parameter whose Value is null as not supplied,
                            // while DBNull sends SQL NULL. The caller's parameter objects are
                            // changed in place.
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                    }

                    recordCount = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    ExceptionManager(ex, @"NonQueryRequest " + command);
                }
            }
            // A failure never reaches this return, since ExceptionManager always throws.
            return recordCount;
        }


        /// <summary>
        /// This method allow to send a ExecuteScalar request 
        /// </summary>
        /// <param name="command">SQL command to execute</param>
        /// <param name="defaultValue">the value returned it the request return a null or an Empty string</param>
        /// <param name="sqlParameters">SQL parameters</param>
        /// <typeparam name="T">the type of the return value for the request</typeparam>
        /// <returns>the value returned it the request return a null or an Empty string </returns>
        private T GetSingleValue<T>(string command, T defaultValue, params SqlCeParameter[] sqlParameters)
        {
            if (String.IsNullOrEmpty(command))
            {
                throw new DALExceptionInvalidParameter(@"NonQueryRequest invalid command");
            }
            lock (this)
            using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
            {
                try
                {
                    if (sqlParameters != null)
                    {
                        sqlCommand.Parameters.AddRange(sqlParameters);
                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                    }
                    object result = sqlCommand.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        // This is an unboxing cast, so the stored type must match T exactly. An
                        // Int64 read as int throws InvalidCastException, which ExceptionManager
                        // turns into a DALException.
                        return (T)result;

                    }

                }
                catch (Exception ex)
                {
                    ExceptionManager(ex, @"SelectSingleValue " + command);
                }
            }


            // Also returned when the query yields no row or NULL.
            return defaultValue;
        }

        /// <summary>
        /// This method returns the last inserted ID in the data base
        /// </summary>
        /// <returns>the new ID</returns>
        private int GetInsertedId()
        {
            // @@IDENTITY is the last identity generated on this connection, so call this right
            // after the insert and before any other insert on it. The value arrives as decimal. 0
            // is returned when none exists, and a value above int.MaxValue makes int.Parse throw
            // OverflowException.
            return int.Parse(GetSingleValue<decimal>(@"SELECT @@IDENTITY", new decimal(0)).ToString());
        }

        /// <summary>
        /// This method calls reader.GetOrdinal(columnName), checks the result for DBNull
        /// and returns a default value
        /// </summary>
        /// <typeparam name="T">Type of the value to get</typeparam>
        /// <param name="rs">the reader</param>
        /// <param name="columnName">the column where to get the value</param>
        /// <param name="defaultValue">default value to return</param>
        /// <returns>the T type value or the defaultValue if the result is DBNull</returns>
        private T GetColumnValue<T>(SqlCeDataReader rs, string columnName, T defaultValue = default(T))
        {
            if (rs == null || string.IsNullOrEmpty(columnName))
            {
                throw new DALExceptionInvalidParameter(string.Format(@"GetColumnValue error, parameters : rs='{0}', columnName='{1}', defaultValue='{2}'", rs, columnName, defaultValue));
            }
            int idx = rs.GetOrdinal(columnName);


            // The column is read by name again after the ordinal lookup. The cast unboxes, so the
            // column type must match T exactly.
            return rs.IsDBNull(idx) ? defaultValue : (T)rs[columnName];
        }

        /// <summary>
        /// Same as GetColumnValue with default(T) as the value of a DBNull column.
        /// </summary>
        private T GetColumnValue<T>(SqlCeDataReader rs, string columnName)
        {
            return GetColumnValue<T>(rs, columnName, default(T));
        }


        /// <summary>
        /// Manage different exception and launch log and adapted exception
        /// </summary>
        /// <param name="ex">SQL exception return by the function</param>
        private void ExceptionManager(Exception ex, string message)
        {
            logger.Error(message, ex);
            // Every path throws. The listed native codes map to specific exceptions, other SQL CE
            // errors to DALExceptionRequestFailed, and anything else, such as a failed cast, to
            // DALException.
            if (ex is SqlCeException)
            {
                var sqlEx = (SqlCeException)ex;
                switch (sqlEx.NativeError)
                {
                    case 25016: // error duplicate value
                        throw new DALExceptionDuplicateValue(message, ex);
                    case 25046: // The specified table cannot be altered.
                    case 25009: // error access unauthorized (not enough right or bad usename/password)
                    case 25010: // error access unauthorized (not enough right or bad usename/password)
                        throw new DALExceptionAccess(message, ex);
                    case 25920: // string too long for column
                        throw new DALExceptionTooLongParameter(message, ex);
                    default:
                        throw new DALExceptionRequestFailed(message, ex);
                }
            }
            else
            {
                throw new DALException(message, ex);
            }
        }

        /// <summary>
        /// this method validate a string and stawp character problematic for the sql
        /// </summary>
        /// <param name="stringToValidate">string to validate</param>
        /// <returns>validated string</returns>
        private string StringValidation(string stringToValidate)
        {
            if (stringToValidate == null)
            {
                return string.Empty;
            }
            // Doubles single quotes for use inside a literal, so it's becomes it''s. Null becomes
            // an empty string, so NULL can't be expressed this way.
            return stringToValidate.Replace(@"'", @"''");
        }

        /// <summary>
        /// This method returns the constraint name
        /// </summary>
        /// <param name="table">table name</param>
        /// <param name="column">column name</param>
        /// <returns>the constraint name</returns>
        private string GetConstraintName(string table, string column, SqlCeTransaction transaction)
        {

            string constraintName = string.Empty;
            if (logger.IsInfoEnabled)
                logger.InfoFormat(@"GetConstraintName called");
            if (!String.IsNullOrEmpty(table) && !String.IsNullOrEmpty(column))
            {
                string request = @"SELECT index_name FROM INFORMATION_SCHEMA.INDEXES WHERE (table_name = @table) AND (column_name = @column)";
                // Monitor locks are re-entrant, so a thread already inside another lock(this)
                // section can call this without deadlock.
                lock (this)
                {
                    // Running in the caller's transaction lets this query see schema changes that
                    // transaction has not yet committed.
                    using (SqlCeCommand selectConstraint = new SqlCeCommand(request, SqlCeConnectionInstance, transaction))
                    {
                        try
                        {
                            selectConstraint.Parameters.Add(new SqlCeParameter(@"@table", SqlDbType.NVarChar) { Value = table });
                            selectConstraint.Parameters.Add(new SqlCeParameter(@"@column", SqlDbType.NVarChar) { Value = column });
                            using (SqlCeDataReader sqlDatareader = selectConstraint.ExecuteReader())
                            {
                                // If several indexes cover the column, the last row read wins. The
                                // result is empty when nothing matches and null when index_name is
                                // NULL.
                                while (sqlDatareader.Read())
                                {
                                    constraintName = GetColumnValue(sqlDatareader, @"index_name", (string)null);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionManager(ex, @"GetConstraintName " + request);
                        }
                    }
                }
            }
            return constraintName;
        }


        #endregion

        #endregion

    }
}
