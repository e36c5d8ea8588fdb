/*
 * Exports subscription rows with a positive size as an XML content element for the archive. Each
 * kept row becomes a node built from its id twice, with the other nine selected columns as
 * sub-nodes in query order. The content element exists before the first row is read, so a failure
 * partway returns the nodes added so far, while a null connection returns null.
 */
using System;
using System.Data.SqlServerCe;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
	internal class SubscriptionsSerializer : ISerializer
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
		/// <summary>
		/// Includes size, which the subscription query in DatabaseSerializer's exceptions map
		/// leaves out; here size is both exported and used as the row filter.
		/// </summary>
		private const String GET_SUBSCRIPTIONS_REQUEST =
			@"SELECT subscription.id, 
                                                             subscription.name, 
                                                             subscription.description,
                                                             subscription.currenttariffid, 
                                                             subscription.devicetariffurn, 
                                                             subscription.energytype, 
                                                             subscription.size,
                                                             subscription.templateid,
                                                             subscription.isProduction,
                                                             subscription.isDefault
                                                       FROM subscription";

		public XElement Serialize(SqlCeConnection conn, String dataPath)
		{
			if (logger.IsInfoEnabled) { logger.Info("Serialize subscriptions"); }

			XElement content = null;
			if (conn != null)
			{
				try
				{
					content = FolderContentCreator.CreateContent(ArchiveContent.Subscriptions);
					using (SqlCeCommand command = new SqlCeCommand(GET_SUBSCRIPTIONS_REQUEST, conn))
					using (SqlCeDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							Object id = reader["id"];
							Object name = reader["name"];
							Object description = reader["description"];
							Object currenttariffid = reader["currenttariffid"];
							Object devicetariffurn = reader["devicetariffurn"];
							Object energytype = reader["energytype"];
							Object size = reader["size"];
							Object templateid = reader["templateid"];
							Object isProduction = reader["isProduction"];
							Object isDefault = reader["isDefault"];

							// DBNull is tested before the cast, since unboxing DBNull to int would
							// throw; the && short-circuits so the cast runs only on a real value.
							// A row with size 0 or -1 is dropped, one with size 5 is kept.
							if ((size != DBNull.Value) && ((int)size > 0))
							{
								// Both arguments are the id as text, e.g. id 3 gives "3" and "3".
								XElement node2Add = FolderContentCreator.CreateContentNode(id.ToString(), id.ToString());
								XElement subNode4Name = FolderContentCreator.CreateContentSubNode("name", name);
								XElement subNode4Description = FolderContentCreator.CreateContentSubNode("description", description);
								XElement subNode4Currenttariffid = FolderContentCreator.CreateContentSubNode("currenttariffid", currenttariffid);
								XElement subNode4Devicetariffurn = FolderContentCreator.CreateContentSubNode("devicetariffurn", devicetariffurn);
								XElement subNode4Energytype = FolderContentCreator.CreateContentSubNode("energytype", energytype);
								XElement subNode4Size = FolderContentCreator.CreateContentSubNode("size", size);
								XElement subNode4Templateid = FolderContentCreator.CreateContentSubNode("templateid", templateid);
								XElement subNode4IsProduction = FolderContentCreator.CreateContentSubNode("isProduction", isProduction);
								XElement subNode4IsDefault = FolderContentCreator.CreateContentSubNode("isDefault", isDefault);

								// Sub-nodes keep the raw values, including DBNull for empty
								// columns other than size.
								node2Add.Add(subNode4Name, subNode4Description, subNode4Currenttariffid, subNode4Devicetariffurn, subNode4Energytype,
									subNode4Size, subNode4Templateid, subNode4IsProduction, subNode4IsDefault);
								content.Add(node2Add);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception, including an invalid cast if size is not boxed as an int,
					// ends reading and is only logged; the caller still gets the partial content.
					logger.Error("Serialize subscriptions an error occured", ex);
				}

			}
			else
			{
				logger.Error("Serialize subscriptions the connection is null");
			}

			if (logger.IsInfoEnabled) { logger.Info("Serialize subscriptions ended"); }

			return content;
		}
	}
}
