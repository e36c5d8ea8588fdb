/*
 * Exports every CameraArchive row whose snapshot file still exists into an XML Content element of
 * kind CameraArchives. Each kept row becomes a Data node with its id and the snapshot path as
 * location, holding typed children for the URN, date, notification id, snapshot path and size.
 * Returns null when the connection is null.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
    internal class CameraArchiveSerializer : ISerializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
        /// <summary>
        /// Date is bracketed because it is a reserved word in SQL.
        /// </summary>
        private static string GET_CAMERA_ARCHIVE_REQUEST = @"SELECT CameraArchive.ID, 
                                                                      CameraArchive.CameraUrn, 
                                                                      CameraArchive.[Date], 
                                                                      CameraArchive.notificationid,
                                                                      CameraArchive.Snapshot, 
                                                                      CameraArchive.Size
                                                             FROM CameraArchive";
        internal CameraArchiveSerializer()
        {            
        }
        #region ISerializer Members

        public XElement Serialize(SqlCeConnection conn, string dataPath)
        {
            if (logger.IsInfoEnabled) { logger.Info("Serialize camera archives"); }
            XElement retVal = null;
            if (conn != null)
            {
                try
                {
                    // The root is created before querying, so after an exception the elements
                    // added up to that point are still returned.
                    retVal = FolderContentCreator.CreateContent(ArchiveContent.CameraArchives);
                    using (SqlCeCommand command = new SqlCeCommand(GET_CAMERA_ARCHIVE_REQUEST, conn))
                    {
                        using (SqlCeDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                object id = reader["ID"];
                                object cameraUrn = reader["CameraUrn"];
                                object date = reader["Date"];
                                object notificationId = reader["notificationid"];
                                object snapshot = reader["Snapshot"];
                                object size = reader["Size"];
                                // A null snapshot reads as DBNull, whose text is empty, so
                                // File.Exists is false and the row is skipped like one whose file
                                // was deleted.
                                if (File.Exists(snapshot.ToString()))
                                {
                                    // The location attribute records the snapshot file alongside
                                    // the row data.
                                    XElement content = FolderContentCreator.CreateContentNode(id.ToString(), snapshot.ToString());
                                    XElement contentCameraUrn = FolderContentCreator.CreateContentSubNode("CameraUrn", cameraUrn);
                                    XElement contentDate = FolderContentCreator.CreateContentSubNode("Date", date);
                                    // Values are passed as read, so a null notification id becomes
                                    // an empty child of type System.DBNull, which ObjectToImport
                                    // skips on restore.
                                    XElement contentNotificationId = FolderContentCreator.CreateContentSubNode("notificationid", notificationId);
                                    XElement contentSnapshot = FolderContentCreator.CreateContentSubNode("Snapshot", snapshot);
                                    XElement contentSize = FolderContentCreator.CreateContentSubNode("Size", size);
                                    content.Add(contentCameraUrn, contentDate, contentNotificationId, contentSnapshot, contentSize);
                                    retVal.Add(content);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) { logger.Error("Serialize camera archives an error occured", ex); }
            }
            else { logger.Error("Serialize camera archives the connection is null"); }
            if (logger.IsInfoEnabled) { logger.Info("Serialize camera archives ended"); }
            // Null only for a null connection; an empty Content root means no row had an existing
            // snapshot file.
            return retVal;
        }

        #endregion
    }
}
