/*
 * Restores the history blob and size of existing tariff rows, implementing IDeserializer directly.
 * Each Data element is parsed into an ObjectToImport, and one UPDATE command is reused to write
 * the bytes of the file named by the object's id under Restore\Tariffs\ in the data path. Objects
 * without a file are logged and skipped.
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
    internal class TariffsDeserializer : IDeserializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
        private static readonly string RESTOREFOLDER = "Restore\\Tariffs\\";
        /// <summary>
        /// Rows are matched by id, so ids with no tariff row change nothing and raise no error.
        /// </summary>
        private static string UPDATE_REQUEST = @"UPDATE tariff SET history=@history,
                                                                   size=@size 
                                                             WHERE tariff.id=@tariffid";
        internal TariffsDeserializer()
        {
        }
        #region IDeserializer Members
        public bool Deserialize(SqlCeConnection conn, XElement content, string dataPath)
        {
            bool bRetVal = false;
            // content must not be null: it is read before the try block, so a null throws to the
            // caller rather than returning false.
            IEnumerable<XElement> datas = content.Descendants("Data");
            List<ObjectToImport> objectsToImport = new List<ObjectToImport>();
            if (logger.IsInfoEnabled) { logger.Info("Read Content.xml"); }
            try
            {
                if (datas != null)
                {
                    foreach (XElement data in datas)
                    {
                        objectsToImport.Add(new ObjectToImport(data));
                    }
                }

                if (objectsToImport.Count > 0)
                {                    
                    using (SqlCeCommand command = new SqlCeCommand(UPDATE_REQUEST, conn))
                    {
                        objectsToImport.ForEach(objectToImport =>
                        {
                            // Concatenation means "D:\\data\\" and id 12 give
                            // "D:\\data\\Restore\\Tariffs\\12"; dataPath needs its trailing
                            // separator.
                            if (File.Exists(dataPath + RESTOREFOLDER + objectToImport.Id))
                            {
                                byte[] tariff = null;
                                using (Stream stream = File.Open(dataPath + RESTOREFOLDER + objectToImport.Id, FileMode.Open))
                                {
                                    tariff = new byte[stream.Length];
                                    stream.Read(tariff, 0, tariff.Length);
                                    // Throws if the exported element already had a history child,
                                    // which ends the restore with false.
                                    objectToImport.Data.Add("history", tariff);
                                }
                                if (tariff != null)
                                {
                                    command.Parameters.Clear();
                                    // A missing "size" entry makes the indexer throw and stops the
                                    // remaining updates.
                                    command.Parameters.AddRange(new SqlCeParameter[] {                                    
                                        new SqlCeParameter("@history",objectToImport.Data["history"]),
                                        new SqlCeParameter("@size",objectToImport.Data["size"]),
                                        new SqlCeParameter("@tariffid",objectToImport.Id)
                                    });

                                    command.ExecuteNonQuery();
                                }
                            }
                            else { logger.Error("TariffsDeserializer Deserialize the file doesn't exist into the restore folder"); }
                        });
                    }
                }
                // True means nothing threw; files that were missing do not make it false.
                bRetVal = true;
            }
            catch (Exception ex) { logger.Error("TariffsDeserializer Deserialize error", ex); }
            // Logged after the try, so the count is the number of parsed objects whether or not
            // all updates ran.
            if (logger.IsInfoEnabled) { logger.Info(string.Concat("Read Content.xml done found ", objectsToImport.Count, " objects ")); }
            return bRetVal;
        }

        #endregion
    }
}
