/*
 * Restores measure-history rows from an exported Content XML. Each Data element becomes an
 * ObjectToImport, and one INSERT command built from the first object's keys is reused for every
 * object, with the binary history column read from a per-id file under the data path. The table's
 * identity constraint is removed before the inserts and re-added in a finally block, seeded with
 * the highest id reached. Missing files are logged and skipped without failing the restore, while
 * null arguments or any exception make Deserialize return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using log4net;
using System.Data.SqlServerCe;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    internal class MeasuresDeserializer : ADeserializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
        private static readonly string TABLE_NAME = "measurehistory";
        private static readonly string RESTOREFOLDER = "Restore\\Measures\\";
        internal MeasuresDeserializer()
        {
        }
        #region IDeserializer Members
        public override bool Deserialize(SqlCeConnection conn, XElement content, string dataPath)
        {
            bool bRetVal = false;
            if (logger.IsInfoEnabled) { logger.Info("MeasuresDeserializer Deserialize"); }
            try
            {
                // All three arguments must be usable; otherwise the else branch logs only the
                // first missing one and the method returns false.
                if ((conn != null) && (content != null) && (string.IsNullOrEmpty(dataPath) == false))
                {
                    IEnumerable<XElement> datas = content.Descendants("Data");
                    List<ObjectToImport> objectsToImport = new List<ObjectToImport>();
                    if (logger.IsInfoEnabled) { logger.Info("Read Content.xml"); }
                    if (datas != null)
                    {
                        foreach (XElement data in datas)
                        {
                            objectsToImport.Add(new ObjectToImport(data));
                        }
                    }
                    if (logger.IsInfoEnabled) { logger.Info(string.Concat("Read Content.xml done found ", objectsToImport.Count, " objects ")); }
                    int maxIndex = 0;
                    int nb = 0;
                    // With no Data elements the table is left untouched and the method still
                    // returns true.
                    if (objectsToImport.Count > 0)
                    {
                        if (logger.IsInfoEnabled) { logger.Info("Remove identity constraint"); }
                        RemoveAutoIncrementConstraint(conn, TABLE_NAME);
                        try
                        {
                        // The null history entry makes BuildSqlRequest include the [history]
                        // column and @history parameter, which each row's file content fills
                        // later. Every object must carry the same keys as the first, because the
                        // command text is fixed here while the parameters come from each object's
                        // own keys.
                        objectsToImport[0].Data.Add("history", null); // ignore history for the first request
                        using (SqlCeCommand command = objectsToImport[0].BuildSqlRequest(conn, TABLE_NAME))
                        {
                            // remove the history placeholder from the data record
                            objectsToImport[0].Data.Remove("history");
                            // The placeholder has to be gone before this loop, otherwise adding
                            // the real history for the first object would throw because the key
                            // already exists.
                            objectsToImport.ForEach(objectToImport =>
                            {
                                // maxIndex tracks the highest id reached so far, e.g. ids 3, 7, 5
                                // give 7; if an insert throws, only ids reached before the failure
                                // count toward the seed.
                                if (objectToImport.Id > maxIndex) { maxIndex = objectToImport.Id; }
                                if (logger.IsInfoEnabled){
                                    // nb only counts while info logging is enabled, so it serves
                                    // the log message alone.
                                    nb++;
                                    logger.Info(string.Concat("Add mesure id = ", objectToImport.Id, " nb = ", nb));
                                }
                                // The path is plain concatenation, so dataPath must end with a
                                // separator: "D:\\data\\" and id 42 give
                                // "D:\\data\\Restore\\Measures\\42".
                                if (File.Exists(dataPath + RESTOREFOLDER + objectToImport.Id))
                                {
                                    byte[] image = null;
                                    using (Stream stream = File.Open(dataPath + RESTOREFOLDER + objectToImport.Id, FileMode.Open))
                                    {
                                        image = new byte[stream.Length];
                                        stream.Read(image, 0, image.Length);
                                        objectToImport.Data.Add("history", image);
                                    }
                                    if (image != null)
                                    {                                        
                                        // Clearing first lets the one command carry only this
                                        // object's values on each execution.
                                        command.Parameters.Clear();
                                        command.Parameters.AddRange(objectToImport.GetSqlCeParameters().ToArray());
                                        command.ExecuteNonQuery();
                                    }
                                }
                                else { logger.Error("MeasuresDeserializer Deserialize the file doesn't exist into the restore folder"); }
                            });
                        }
                        }
                        finally
                        {
                        if (logger.IsInfoEnabled) { logger.Info(string.Concat("Add identity constraint and modify indentity seed ", maxIndex)); }
                        // Running in finally re-adds the identity constraint even when an insert
                        // fails; the exception then still reaches the outer catch.
                        AddAutoIncrementConstraintAndSetSeed(conn, TABLE_NAME, maxIndex);
                        }
                    }
                    bRetVal = true;
                }
                else
                {
                    if (conn == null) { logger.Error("MeasuresDeserializer Deserialize conn is null"); }
                    else if (content == null) { logger.Error("MeasuresDeserializer Deserialize content is null"); }
                    else if (string.IsNullOrEmpty(dataPath)) { logger.Error("MeasuresDeserializer dataPath is null or empty"); }
                }
            }
            catch (Exception ex) { logger.Error("MeasuresDeserializer Deserialize error", ex); }
            // True means the inputs were valid and nothing threw, not that every row was inserted,
            // since rows without a file are only logged.
            return bRetVal;
        }
        #endregion
    }
}
