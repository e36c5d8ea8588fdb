/*
 * Restores the tariff-change blob and size of existing subscription rows. Each exported Data
 * element is parsed into an ObjectToImport, and one UPDATE command is reused to write, per object,
 * the bytes of the file named by its id under Restore\Subscriptions\ in the data path. Rows are
 * matched by id, and objects without a file are logged and skipped.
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
    internal class SubscriptionsDeserializer : ADeserializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
        private static readonly string RESTOREFOLDER = "Restore\\Subscriptions\\";
        /// <summary>
        /// Only existing rows change; an id with no matching subscription row updates nothing and
        /// raises no error.
        /// </summary>
        private static string UPDATE_REQUEST = @"UPDATE subscription SET tariffchanges=@tariffchanges,
                                                                         size=@size  
                                                                   WHERE subscription.id=@subscriptionid";
        internal SubscriptionsDeserializer()
        {
        }
        #region IDeserializer Members
        public override bool Deserialize(SqlCeConnection conn, XElement content, string dataPath)
        {
            bool bRetVal = false;
            // content must not be null: it is read before the try block, so a null throws to the
            // caller instead of returning false.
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
                            // dataPath must end with a separator, as the path is built by
                            // concatenating it with the folder and the id.
                            if (File.Exists(dataPath + RESTOREFOLDER + objectToImport.Id))
                            {
                                byte[] tariff = null;
                                using (Stream stream = File.Open(dataPath + RESTOREFOLDER + objectToImport.Id, FileMode.Open))
                                {
                                    tariff = new byte[stream.Length];
                                    stream.Read(tariff, 0, tariff.Length);
                                    // Adding the key throws if the exported element already had a
                                    // tariffchanges child, which ends the whole restore with
                                    // false.
                                    objectToImport.Data.Add("tariffchanges", tariff);
                                }
                                if (tariff != null)
                                {
                                    command.Parameters.Clear();
                                    // Each object needs a "size" entry parsed from its XML;
                                    // without one the indexer throws and the remaining objects are
                                    // not processed.
                                    command.Parameters.AddRange(new SqlCeParameter[] {                                    
                                        new SqlCeParameter("@tariffchanges",objectToImport.Data["tariffchanges"]),
                                        new SqlCeParameter("@size",objectToImport.Data["size"]),
                                        new SqlCeParameter("@subscriptionid",objectToImport.Id)
                                    });

                                    command.ExecuteNonQuery();
                                }
                            }
                            else { logger.Error("SubscriptionsDeserializer Deserialize the file doesn't exist into the restore folder"); }
                        });
                    }
                }
                // True means nothing threw; skipped missing files do not change it.
                bRetVal = true;
            }
            catch (Exception ex) { logger.Error("SubscriptionsDeserializer Deserialize error", ex); }
            // Logged after the try, so the count reports parsed objects even when an update
            // failed.
            if (logger.IsInfoEnabled) { logger.Info(string.Concat("Read Content.xml done found ", objectsToImport.Count, " objects ")); }
            return bRetVal;
        }

        #endregion
    }
}
