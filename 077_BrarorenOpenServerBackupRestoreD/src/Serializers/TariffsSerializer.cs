/*
 * Exports tariff rows with a positive size as an XML content element for the archive, one node per
 * row built from the id, with name, cost, device tariff id, subscription id, size and used as
 * sub-nodes. A null connection returns null, and an error while reading returns the nodes added
 * before it.
 */
using System;
using System.Data.SqlServerCe;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
	internal class TariffsSerializer : ISerializer
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
		/// <summary>
		/// Selects size, which DatabaseSerializer's custom tariff query does not; size decides
		/// which rows are exported here.
		/// </summary>
		private static String GET_TARIFFS_REQUEST =
			@"SELECT tariff.id, 
                                                             tariff.name, 
                                                             tariff.cost,
                                                             tariff.devicetariffid, 
                                                             tariff.subscriptionid, 
                                                             tariff.size, 
                                                             tariff.used 
                                                       FROM tariff";

		internal TariffsSerializer()
		{
		}

		public XElement Serialize(SqlCeConnection conn, String dataPath)
		{
			if (logger.IsInfoEnabled) { logger.Info("Serialize tariffs"); }

			XElement content = null;
			if (conn != null)
			{
				try
				{
					content = FolderContentCreator.CreateContent(ArchiveContent.Tariffs);
					using (SqlCeCommand command = new SqlCeCommand(GET_TARIFFS_REQUEST, conn))
					using (SqlCeDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							Object id = reader["id"];
							Object name = reader["name"];
							Object cost = reader["cost"];
							Object devicetariffid = reader["devicetariffid"];
							Object subscriptionid = reader["subscriptionid"];
							Object size = reader["size"];
							Object used = reader["used"];

							// DBNull is checked first so the int cast only sees a real value; a
							// size of 0 drops the row while 40 keeps it.
							if ((size != DBNull.Value) && ((int)size > 0))
							{
								// The id text is passed as both arguments, as in the measures and
								// subscriptions serializers.
								XElement node2Add = FolderContentCreator.CreateContentNode(id.ToString(), id.ToString());
								XElement subNode4Name = FolderContentCreator.CreateContentSubNode("name", name);
								XElement subNode4Cost = FolderContentCreator.CreateContentSubNode("cost", cost);
								XElement subNode4DeviceTariffId = FolderContentCreator.CreateContentSubNode("devicetariffid", devicetariffid);
								XElement subNode4SubscriptionId = FolderContentCreator.CreateContentSubNode("subscriptionid", subscriptionid);
								XElement subNode4Size = FolderContentCreator.CreateContentSubNode("size", size);
								XElement subNode4Used = FolderContentCreator.CreateContentSubNode("used", used);

								node2Add.Add(subNode4Name, subNode4Cost, subNode4DeviceTariffId, subNode4SubscriptionId, subNode4Size, subNode4Used);
								content.Add(node2Add);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Errors are only logged and not rethrown; the method still returns whatever
					// content was built before the failure.
					logger.Error("Serialize tariffs an error occured", ex);
				}

			}
			else
			{
				logger.Error("Serialize tariffs the connection is null");
			}

			if (logger.IsInfoEnabled) { logger.Info("Serialize tariffs ended"); }

			return content;
		}
	}
}
