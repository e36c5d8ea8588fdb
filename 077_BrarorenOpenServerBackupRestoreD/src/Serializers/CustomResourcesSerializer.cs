/*
 * Exports the rows of the resources table as an XML content element for the archive, keeping only
 * rows whose file exists on disk. Each row's type picks a backgrounds or icons folder under the
 * given root path, and the row's name is appended to form the file path. Each matching row becomes
 * a node keyed by its id that carries the file path, with one sub-node per remaining column.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
	internal class CustomResourcesSerializer : ISerializer
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

		/// <summary>
		/// Reads every resource row with no SQL filter; the rows are narrowed later by the
		/// file-existence check.
		/// </summary>
		private static String GET_CUSTOM_RESOURCES_REQUEST =
			@"SELECT resources.id, 
                                                                      resources.type, 
                                                                      resources.hash, 
                                                                      resources.guid,
                                                                      resources.name,
                                                                      resources.compressed,
                                                                      resources.friendlyname
                                                             FROM resources";

		/// <summary>
		/// Relative folders appended to the caller's root path; they end in a backslash so the
		/// resource name can be concatenated straight after.
		/// </summary>
		private static String BACKGROUND_PATH = @"Resources\Backgrounds\";
		private static String ICON_PATH = @"Resources\Icons\";

		internal CustomResourcesSerializer()
		{
		}

		public XElement Serialize(SqlCeConnection conn, String path)
		{
			if (logger.IsInfoEnabled) { logger.Info("Serialize custom resources"); }

			// Stays null when the connection is null; if an exception occurs after CreateContent,
			// the nodes added before it are still returned.
			XElement content = null;
			if (conn != null)
			{
				try
				{
					content = FolderContentCreator.CreateContent(ArchiveContent.Resources);
					using (SqlCeCommand command = new SqlCeCommand(GET_CUSTOM_RESOURCES_REQUEST, conn))
					using (SqlCeDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							Object id = reader["id"];
							Object type = reader["type"];
							Object hash = reader["hash"];
							Object guid = reader["guid"];
							Object name = reader["name"];
							Object compressed = reader["compressed"];
							Object friendlyname = reader["friendlyname"];

							// Type 0 selects the backgrounds folder and any other value the icons
							// folder; the root is concatenated as is, so for root C:\Data\ and
							// name a.png with type 0 the file checked is
							// C:\Data\Resources\Backgrounds\a.png.
							String CurrentPath = path;
							if ((int)type == 0)
							{
								CurrentPath = CurrentPath + BACKGROUND_PATH + name;
							}
							else
							{
								CurrentPath = CurrentPath + ICON_PATH + name;
							}
							
							// Rows whose file is missing are dropped without logging, so only
							// resources whose file exists at this moment are listed.
							if (File.Exists(CurrentPath))
							{
								XElement node2Add = FolderContentCreator.CreateContentNode(id.ToString(), CurrentPath);
								XElement subNode4Type = FolderContentCreator.CreateContentSubNode("type", type);
								XElement subNode4Hash = FolderContentCreator.CreateContentSubNode("hash", hash);
								XElement subNode4Guid = FolderContentCreator.CreateContentSubNode("guid", guid);
								XElement subNode4Name = FolderContentCreator.CreateContentSubNode("name", name);
								XElement subNode4Compressed = FolderContentCreator.CreateContentSubNode("compressed", compressed);
								XElement subNode4Friendlyname = FolderContentCreator.CreateContentSubNode("friendlyname", friendlyname);

								node2Add.Add(subNode4Type, subNode4Hash, subNode4Guid, subNode4Name, subNode4Compressed, subNode4Friendlyname);
								content.Add(node2Add);
							}
						}
					}
				}
				catch (Exception ex)
				{
					logger.Error("Serialize custom resources an error occured", ex);
				}

			}
			else
			{
				logger.Error("Serialize custom resources the connection is null");
			}

			if (logger.IsInfoEnabled) { logger.Info("Serialize custom resources ended"); }

			return content;
		}
	}
}
