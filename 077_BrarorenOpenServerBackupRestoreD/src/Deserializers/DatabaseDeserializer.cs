/*
 * Rebuilds a SQL Server Compact database file from three XML elements and hands back an open
 * connection to it. Deserialize deletes any file at the DataSource path, creates an empty one and
 * runs the creation script's Request statements through CreateDatabase. PopulateDataBase then
 * loads the data element into a DataSet shaped by the schema element, and UpdateData copies it
 * table by table through FillDatabase. The creation script element is shared by two steps:
 * CreateDatabase strips its INSERT INTO requests, and UpdateData later takes its table order from
 * the requests that remain. When either step reports false, the connection is closed and null is
 * returned.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
#endregion

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    /// <summary>
    /// Class used to deserialize the database scripts
    /// </summary>
    internal class DatabaseDeserializer
    {
        #region Private static variables
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.BackupRestore");
        #endregion

        #region Internal constructor
        /// <summary>
        /// Default internal constructor
        /// </summary>
        internal DatabaseDeserializer()
        {
        }
        #endregion

        #region Internal function
        /// <summary>
        /// This function is used to generate the database from the xml files
        /// </summary>
        /// <param name="creationScript"></param>
        /// <param name="databaseScript"></param>
        /// <param name="databaseSchemaScript"></param>
        /// <param name="databaseParameters"></param>
        /// <returns></returns>
        internal SqlCeConnection Deserialize(XElement creationScript, XElement databaseScript, XElement databaseSchemaScript, Dictionary<String, String> databaseParameters)
        {
            SqlCeConnection result = null;
            if (logger.IsInfoEnabled)
            {
                logger.Info("DatabaseDeserializer Deserialize");
            }
            // Returns an open connection that the caller owns and must close. The result is null
            // when an argument or a required parameter is missing or a step reports failure.
            // Exceptions from file creation, opening or CreateDatabase are not caught here and
            // reach the caller.
            if (creationScript != null && databaseScript != null && databaseSchemaScript != null && databaseParameters != null)
            {
                // We need to create the database before to use it
                if (databaseParameters.ContainsKey("DataSource") && databaseParameters.ContainsKey("Password"))
                {
                    // The same string is used both to create the file and to open it, so the two
                    // always refer to the same file and password.
                    string connectionString = string.Format("Data Source='{0}'; Password='{1}'; Temp file directory = '{2}'; Max buffer size = {3}", databaseParameters["DataSource"], databaseParameters["Password"], Path.GetTempPath(), 2048);
                    // We check if the file exist
                    if (CreateSdfFile(databaseParameters, connectionString))
                    {
                        // The creation is ok now we can work with it
                        result = new SqlCeConnection(connectionString);
                        // Kept open so that CreateDatabase and PopulateDataBase both run against
                        // this one connection.
                        result.Open();
                        // Create the different data tables
                        if (CreateDatabase(result, creationScript))
                        {
                            // Now we can fill the database
                            if (!PopulateDataBase(result, creationScript, databaseScript, databaseSchemaScript))
                            {
                                // Closed and disposed before the reference is dropped, so no open
                                // connection is left behind when null is returned.
                                result.Close();
                                result.Dispose();
                                result = null;
                                logger.Error("Deserialize the population of data tables failed");
                            }
                        }
                        else
                        {
                            result.Close();
                            result.Dispose();
                            result = null;
                            logger.Error("Deserialize the creation of data tables failed");
                        }
                    }
                    else
                    {
                        logger.Error("Deserialize creation of the sdf file failed");
                    }
                }
                else
                {
                    logger.Error("CreateSdfFile some parameters are missing");
                }
            }
            else if (creationScript == null)
            {
                logger.Error("creation script is null");
            }
            else if (databaseScript == null)
            {
                logger.Error("database script is null");
            }
            else if (databaseSchemaScript == null)
            {
                logger.Error("database schema script is null");
            }
            else if (databaseParameters == null)
            {
                logger.Error("database parameters is null");
            }
            return result;
        }

        /// <summary>
        /// This function is used to create the database structure from the xml structure
        /// </summary>
        /// <param name="databaseConnection"></param>
        /// <param name="creationScript"></param>
        /// <returns></returns>
        internal bool CreateDatabase(SqlCeConnection databaseConnection, XElement creationScript)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("DatabaseDeserializer CreateDatabase");
            }
            bool result = false;
            if (databaseConnection != null && creationScript != null)
            {
                result = true;
                // The INSERT INTO requests are removed from the caller's element itself, not from
                // a copy. They are therefore neither run here nor seen by UpdateData, which reads
                // the same element later. The test is a case-sensitive substring match on the
                // text, and the element match uses the local name, so a namespace on Request does
                // not matter.
                IEnumerable<XElement> instMessageItem = creationScript.Descendants().Where(elmt => elmt.Name.LocalName == "Request" && elmt.Value.Contains("INSERT INTO"));
                if (instMessageItem != null)
                {
                    instMessageItem.ToList().ForEach(elmt => elmt.Remove());
                }
                // The remaining requests run in document order, one command each, and empty ones
                // are skipped. Nothing here catches a failing statement, so it throws out of this
                // method and the later requests are not run.
                List<String> requests = creationScript.Descendants().Where(elmt => elmt.Name.LocalName == "Request").Select(elmt => elmt.Value).ToList();
                if (requests != null)
                {
                    requests.ForEach(request =>
                    {
                        if (!string.IsNullOrEmpty(request))
                        {
                            using (SqlCeCommand cmd = new SqlCeCommand(request, databaseConnection))
                            {
                                if (logger.IsInfoEnabled)
                                {
                                    logger.Info(request);
                                }
                                cmd.ExecuteNonQuery();
                            }
                        }
                    });
                    result = true;
                }
            }
            else if (databaseConnection == null)
            {
                logger.Error("databaseConnection is null");
            }
            else if (creationScript == null)
            {
                logger.Error("creation script is null");
            }
            return result;
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// This function is used to create a new database file
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private bool CreateSdfFile(Dictionary<string, string> parameters, string connectionString)
        {
            bool result = false;
            // Any existing file at the DataSource path is deleted, so every restore starts from an
            // empty database file.
            if (File.Exists(parameters["DataSource"]))
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("Remove database.sdf file");
                }
                //We remove the file to create a new file
                File.Delete(parameters["DataSource"]);
            }
            using (SqlCeEngine sqlEngine = new SqlCeEngine(connectionString))
            {
                sqlEngine.CreateDatabase();
            }
            result = true;
            return result;
        }
        /// <summary>
        /// This function is used to populate the sdf file
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="database"></param>
        /// <param name="schema"></param>
        /// <returns></returns>
        private bool PopulateDataBase(SqlCeConnection conn, XElement creationScript, XElement database, XElement schema)
        {
            bool result = false;
            if (logger.IsInfoEnabled)
            {
                logger.Info("DatabaseDeserializer PopulateDataBase");
            }
            try
            {
                //We create a new Dataset with the same schema
                DataSet ds = new DataSet("domovea");
                // Each element is saved to a string and read back through an XmlTextReader,
                // because DataSet reads schemas and data from readers, not from XElement.
                TextWriter schemaWriter = new StringWriter();
                schema.Save(schemaWriter, SaveOptions.None);

                TextReader schemaReader = new StringReader(schemaWriter.ToString());
                XmlReader syncReader = new XmlTextReader(schemaReader);

                TextWriter dbWriter = new StringWriter();
                database.Save(dbWriter, SaveOptions.None);
                TextReader dbReader = new StringReader(dbWriter.ToString());
                XmlReader dataReader = new XmlTextReader(dbReader);

                // The schema is read first, so ReadXml fills tables whose column types and
                // AutoIncrement flags come from it; FillDatabase relies on those flags to find the
                // identity column.
                ds.ReadXmlSchema(syncReader);
                ds.ReadXml(dataReader);

                // Any exception during parsing or filling is logged and reported as false, which
                // makes Deserialize drop the connection.
                result = UpdateData(conn, creationScript, ds);
            }
            catch (Exception ex)
            {
                logger.Error("DatabaseDeserializer PopulateDataBase", ex);
            }
            return result;
        }

        /// <summary>
        /// This function is used to update the data inside the sqlceconnection
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="creationScript"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool UpdateData(SqlCeConnection conn, XElement creationScript, DataSet data)
        {
            if (logger.IsErrorEnabled)
            {
                logger.Info("UpdateData");
            }
            bool result = true;
            // Tables are filled in the order their Request elements appear, using only requests
            // that have a name attribute and an exportable attribute equal to exactly "true". That
            // name serves as both the DataSet table name and the SQL table name. The first failing
            // table stops the loop with false, and with no exportable requests the result is true.
            List<string> exportableRequests = creationScript.Descendants().Where(elemnt => elemnt.Name.LocalName == "Request" && elemnt.Attribute("name") != null && elemnt.Attribute("exportable") != null && elemnt.Attribute("exportable").Value == "true").Select(elemnt => elemnt.Attribute("name").Value).ToList();
            for (int i = 0; i < exportableRequests.Count;i++ )
            {
                if (!FillDatabase(conn, data, exportableRequests[i]))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies one DataSet table into the SQL table of the same name, keeping the identity
        /// values. A missing or empty table counts as success with nothing written.
        /// </summary>
        private bool FillDatabase(SqlCeConnection conn,DataSet data, string tableName)
        {
            if (logger.IsErrorEnabled)
            {
                logger.Info("Fill data for " + tableName);
            }
            bool result = false;
            bool identityInsertOn = false;
            try
            {
                if (data.Tables[tableName] != null && data.Tables[tableName].Rows.Count > 0)
                {
                    bool containsIdentity = false;
                    string identityName = string.Empty;
                    // Only the first AutoIncrement column found is treated as the identity column.
                    for (int i = 0; i < data.Tables[tableName].Columns.Count; i++)
                    {
                        if (data.Tables[tableName].Columns[i].AutoIncrement)
                        {
                            containsIdentity = true;
                            identityName = data.Tables[tableName].Columns[i].ColumnName;
                            break;
                        }
                    }
                    using (SqlCeCommand cmd = new SqlCeCommand())
                    {
                        cmd.Connection = conn;
                        if (containsIdentity)
                        {
                            // IDENTITY_INSERT lets the archived identity values be written as
                            // given instead of being generated.
                            cmd.CommandText = "SET IDENTITY_INSERT " + tableName + " ON";
                            cmd.ExecuteNonQuery();
                            identityInsertOn = true;
                        }
                        cmd.CommandText = tableName;
                        // TableDirect opens the table itself as an updatable result set, so rows
                        // are inserted without building INSERT statements.
                        cmd.CommandType = CommandType.TableDirect;
                        SqlCeResultSet ResultSet = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
                        // One record is reused for every row, and each column is set by name from
                        // the DataRow, so every DataSet column name must exist in the SQL table.
                        SqlCeUpdatableRecord rec = ResultSet.CreateRecord();
                        int identityValue = 0;
                        foreach (DataRow row in data.Tables[tableName].Rows)
                        {
                            for (int i = 0; i < row.Table.Columns.Count; i++)
                            {
                                rec[row.Table.Columns[i].ColumnName] = row.ItemArray[i];
                            }
                            ResultSet.Insert(rec);
                            // The cast requires the identity column to hold Int32 values.
                            // identityValue starts at 0 and only grows, so it is never below 0.
                            if(containsIdentity && identityValue < (int)row[identityName])
                            {
                                identityValue = (int) row[identityName];
                            }
                        }
                        ResultSet.Close();
                        if (containsIdentity)
                        {
                            cmd.CommandText = "SET IDENTITY_INSERT " + tableName + " OFF";
                            cmd.CommandType = CommandType.Text;
                            cmd.ExecuteNonQuery();
                            identityInsertOn = false;

                            // The identity restarts just above the highest inserted value.
                            // Example: identity values 4, 9 and 2 give IDENTITY(10,1).
                            cmd.CommandText = "ALTER TABLE " + tableName + " ALTER COLUMN " + identityName + " IDENTITY(" + (identityValue + 1) + ",1)";
                            cmd.CommandType = CommandType.Text;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                result = true;
            }
            catch (Exception e)
            {
                // If the failure happened while IDENTITY_INSERT was on, it is switched back off so
                // the table does not stay in that mode.
                if (identityInsertOn)
                {
                    using (SqlCeCommand offCmd = new SqlCeCommand("SET IDENTITY_INSERT " + tableName + " OFF", conn))
                    {
                        offCmd.ExecuteNonQuery();
                    }
                }
                //This exception is acceptable, because database ids is not equal to webapp ids
                if (tableName.ToLower() == "devicechannel")
                {
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("FillDatabase An error occured when filling " + tableName, e);
                    }
                    result = true;
                }
                else
                {
                    logger.Error("FillDatabase An error occured when filling " + tableName, e);
                }
            }
            return result;
        }
        #endregion
    }
}
