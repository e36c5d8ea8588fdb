/*
 * Restores journal entries into the MessageItem table from an archive's Data elements. One insert
 * command is built from the first object and re-run with each object's parameters. The table's
 * identity constraint is removed before the inserts and restored in a finally block, seeded from
 * the highest Id. SetEmptyString makes sure CameraArchiveid, Sourceid and TextValue are present
 * and hold an empty string instead of null or DBNull. It runs on the first object before the
 * command is built and on every object before its parameters are made.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Xml.Linq;
#endregion

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    internal class JournalDeserializer : ADeserializer
    {
        #region Private static variables
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.BackupRestore");

        private static readonly string TABLE_NAME = "MessageItem";
        #endregion
        #region Internal constructor
        internal JournalDeserializer() :base()
        {
        }
        #endregion

        #region Public override
        /// <summary>
        /// Returns true when the arguments are valid and every insert completes, including an
        /// archive with no Data elements. A null argument, an empty dataPath or any logged
        /// exception gives false. dataPath is only checked here, never used.
        /// </summary>
        public override bool Deserialize(SqlCeConnection conn, XElement content, string dataPath)
        {
            bool result = false;
            if (logger.IsInfoEnabled)
            {
                logger.Info("JournalDeserializer Deserialize");
            }
            try
            {
                if (conn != null && content != null && !string.IsNullOrEmpty(dataPath))
                {
                    IEnumerable<XElement> data = content.Descendants("Data");
                    List<ObjectToImport> objectsToImport = new List<ObjectToImport>();
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Read Content.xml");
                    }
                    if (data != null)
                    {
                        foreach (XElement elmt in data)
                        {
                            objectsToImport.Add(new ObjectToImport(elmt));
                        }
                    }
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Read Content.xml done found " + objectsToImport.Count + " objects ");
                    }
                    // Highest Id among the processed objects, read in the finally block. Example:
                    // Ids 10, 4, 12 leave 12, and the seed is set from 12.
                    int maxIndex = 0;
                    if (objectsToImport.Count > 0)
                    {
                        if (logger.IsInfoEnabled)
                        {
                            logger.Info("Remove identity constraint");
                        }
                        //We remove identity constraint
                        RemoveAutoIncrementConstraint(conn, TABLE_NAME);
                        try
                        {
                        // Normalizing the first object before BuildSqlRequest puts the three keys
                        // into the data the command is built from, even when that object lacked
                        // them.
                        SetEmptyString(objectsToImport[0].Data, "CameraArchiveid");
                        SetEmptyString(objectsToImport[0].Data, "Sourceid");
                        SetEmptyString(objectsToImport[0].Data, "TextValue");
                        using (SqlCeCommand importCustom = objectsToImport[0].BuildSqlRequest(conn, TABLE_NAME))
                        {
                            objectsToImport.ForEach(objectToImport =>
                            {
                                if (objectToImport.Id > maxIndex)
                                {
                                    maxIndex = objectToImport.Id;
                                }
                                // Repeated for every object so each parameter set carries the same
                                // three keys as the command, with empty strings in place of null
                                // or DBNull. The first object is handled twice, and the second
                                // pass changes nothing.
                                SetEmptyString(objectToImport.Data, "CameraArchiveid");
                                SetEmptyString(objectToImport.Data, "Sourceid");
                                SetEmptyString(objectToImport.Data, "TextValue");
                                importCustom.Parameters.Clear();
                                importCustom.Parameters.AddRange(objectToImport.GetSqlCeParameters().ToArray());
                                // The affected row count is not checked. A failing insert throws
                                // and ends the loop, the finally block restores the constraint,
                                // and the method returns false.
                                importCustom.ExecuteNonQuery();
                            });
                        }
                        }
                        finally
                        {
                        //We add back the identity constraint and add proper indentity value
                        if (logger.IsInfoEnabled)
                        {
                            logger.Info("Add identity constraint and modify indentity seed " + maxIndex);
                        }
                        // Runs even when an insert throws, so the constraint is restored before
                        // the exception reaches the outer catch.
                        AddAutoIncrementConstraintAndSetSeed(conn, TABLE_NAME, maxIndex);
                        }
                    }
                    result = true;
                }
                else if (conn == null)
                {
                    logger.Error("JournalDeserializer Deserialize conn is null");
                }
                else if (content == null)
                {
                    logger.Error("JournalDeserializer Deserialize content is null");
                }
                else if (string.IsNullOrEmpty(dataPath))
                {
                    logger.Error("JournalDeserializer dataPath is null or empty");
                }
            }
            catch(Exception ex)
            {
                logger.Error("JournalDeserializer Deserialize error",ex);
            }
            return result;
        }
        #endregion

        #region Private function

        /// <summary>
        /// Finds the key with a case-insensitive comparison, so Sourceid also matches SourceId, and
        /// only the first match in enumeration order is handled. Null or DBNull becomes an empty
        /// string, any other value is kept, and a missing key is added with the spelling given.
        /// Example: a dictionary holding TEXTVALUE = null ends with TEXTVALUE = "", while an empty
        /// one gains TextValue = "".
        /// </summary>
        private void SetEmptyString(Dictionary<string, object> properties, string name)
        {
            bool isPresent = false;
            foreach (string key in properties.Keys)
            {
                if (key.ToLower() == name.ToLower())
                {
                    isPresent = true;
                    if (properties[key] == DBNull.Value || properties[key] == null)
                    {
                        properties[key] = string.Empty;
                    }
                    // The loop stops right after the write, so the Keys enumeration does not
                    // continue once the dictionary has changed.
                    break;
                }
            }
            if(!isPresent)
            {
                properties.Add(name, string.Empty);
            }
        }
        #endregion
    }
}
