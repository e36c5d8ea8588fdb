/*
 * Exports every row of the messageitem table as an XML content element for the archive, with no
 * filtering. Each row becomes a node keyed by its id with one sub-node per other selected column,
 * in the order the query lists them. The content element is created before reading, so an error
 * partway returns the nodes already added, while a null connection returns null.
 */
using System;
using System.Data.SqlServerCe;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
	internal class JournalSerializer : ISerializer
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

		/// <summary>
		/// The Date column is bracket-quoted in the SQL, while the reader looks it up by its bare
		/// name Date.
		/// </summary>
		private static String GET_JOURNAL_ITEM_REQUEST =
			@"SELECT messageitem.id, 
                                                                  messageitem.[Date], 
                                                                  messageitem.messagetypeid, 
                                                                  messageitem.sourceid,
                                                                  messageitem.category, 
                                                                  messageitem.severity,
                                                                  messageitem.cameraarchiveid,
                                                                  messageitem.textid,
                                                                  messageitem.textvalue,
                                                                  messageitem.alertstate 
                                                             FROM messageitem";

		internal JournalSerializer()
		{
		}

		public XElement Serialize(SqlCeConnection conn, String dataPath)
		{
			if (logger.IsInfoEnabled) { logger.Info("Serialize Journal"); }

			XElement content = null;
			if (conn != null)
			{
				try
				{
					content = FolderContentCreator.CreateContent(ArchiveContent.Journal);
					using (SqlCeCommand command = new SqlCeCommand(GET_JOURNAL_ITEM_REQUEST, conn))
					using (SqlCeDataReader reader = command.ExecuteReader())
					{
						// A failure on any row ends the loop; the catch below only logs it, and
						// the rows read before it stay in content.
						while (reader.Read())
						{
							Object id = reader["id"];
							Object viewDate = reader["Date"];
							Object messagetypeid = reader["messagetypeid"];
							Object sourceid = reader["sourceid"];
							Object category = reader["category"];
							Object severity = reader["severity"];
							Object cameraarchiveid = reader["cameraarchiveid"];
							Object textid = reader["textid"];
							Object textvalue = reader["textvalue"];
							Object alertstate = reader["alertstate"];

							// Journal nodes pass null as the second argument, where the other
							// serializers pass a file path or the id.
							XElement node2Add = FolderContentCreator.CreateContentNode(id.ToString(), null);
							// Sub-nodes take the raw column values, so DBNull values from empty
							// columns are handed to CreateContentSubNode as they are.
							XElement subNode4Date = FolderContentCreator.CreateContentSubNode("Date", viewDate);
							XElement subNode4Messagetypeid = FolderContentCreator.CreateContentSubNode("messagetypeid", messagetypeid);
							XElement subNode4Sourceid = FolderContentCreator.CreateContentSubNode("sourceid", sourceid);
							XElement subNode4Category = FolderContentCreator.CreateContentSubNode("category", category);
							XElement subNode4Severity = FolderContentCreator.CreateContentSubNode("severity", severity);
							XElement subNode4Cameraarchiveid = FolderContentCreator.CreateContentSubNode("cameraarchiveid", cameraarchiveid);
							XElement subNode4Textid = FolderContentCreator.CreateContentSubNode("textid", textid);
							XElement subNode4Textvalue = FolderContentCreator.CreateContentSubNode("textvalue", textvalue);
							XElement subNode4Alertstate = FolderContentCreator.CreateContentSubNode("alertstate", alertstate);

							// The nine sub-nodes follow query column order, and the id is carried
							// by the node itself rather than by a sub-node.
							node2Add.Add(subNode4Date, subNode4Messagetypeid, subNode4Sourceid, subNode4Category, subNode4Severity,
								subNode4Cameraarchiveid, subNode4Textid, subNode4Textvalue, subNode4Alertstate);
							content.Add(node2Add);
						}
					}
				}
				catch (Exception ex)
				{
					logger.Error("Serialize journal an error occured", ex);
				}

			}
			else
			{
				logger.Error("Serialize journal the connection is null");
			}

			if (logger.IsInfoEnabled) { logger.Info("Serialize journal ended"); }

			return content;
		}
	}
}
