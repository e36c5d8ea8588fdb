/*
 * Exports the measurehistory rows whose size is a positive number as an XML content element for
 * the archive. Each kept row becomes a node whose two arguments are both the id, with month,
 * device property id and size as sub-nodes. A null connection leaves the result null, and an error
 * while reading leaves it partly filled.
 */
using System;
using System.Data.SqlServerCe;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
	internal class MeasuresSerializer : ISerializer
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
		private static String GET_MEASURES_REQUEST =
			@"SELECT measurehistory.id, 
                                                              measurehistory.month, 
                                                              measurehistory.devicepropertyid,
                                                              measurehistory.size 
                                                       FROM measurehistory";

		internal MeasuresSerializer()
		{
		}

		public XElement Serialize(SqlCeConnection conn, String dataPath)
		{
			if (logger.IsInfoEnabled) { logger.Info("Serialize measures"); }

			// Null is returned only when the connection is null or CreateContent itself fails;
			// otherwise an empty element means no row had a positive size.
			XElement content = null;
			if (conn != null)
			{
				try
				{
					content = FolderContentCreator.CreateContent(ArchiveContent.Measures);
					using (SqlCeCommand command = new SqlCeCommand(GET_MEASURES_REQUEST, conn))
					using (SqlCeDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							Object id = reader["id"];
							Object month = reader["month"];
							Object devicepropertyid = reader["devicepropertyid"];
							Object size = reader["size"];

							// Rows whose size is null are skipped, like those whose size is zero
							// or negative.
							if (!(size is DBNull) && (int)size > 0)
							{
								// For example a row with id 7 and size 120 gives a node built from
								// "7" and "7" with sub-nodes month, devicepropertyid and size 120;
								// a row with size 0 gives nothing.
								XElement node2Add = FolderContentCreator.CreateContentNode(id.ToString(), id.ToString());
								XElement subNode4Month = FolderContentCreator.CreateContentSubNode("month", month);
								XElement subNode4Devicepropertyid = FolderContentCreator.CreateContentSubNode("devicepropertyid", devicepropertyid);
								XElement subNode4Size = FolderContentCreator.CreateContentSubNode("size", size);

								node2Add.Add(subNode4Month, subNode4Devicepropertyid, subNode4Size);
								content.Add(node2Add);
							}
						}
					}
				}
				catch (Exception ex)
				{
					logger.Error("Serialize measures an error occured", ex);
				}

			}
			else
			{
				logger.Error("Serialize measures the connection is null");
			}

			if (logger.IsInfoEnabled) { logger.Info("Serialize measures ended"); }

			return content;
		}
	}
}
