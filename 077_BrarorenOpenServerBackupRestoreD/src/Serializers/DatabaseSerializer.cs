/*
 * Turns a chosen set of database tables into a DataSet and returns the DataSet's XML data together
 * with its XML schema. The table list comes from a creation-scripts XML file under the data path,
 * keeping only requests flagged exportable. Each table is loaded with its key schema, through a
 * custom select for the tables in the exceptions map and a select-all query otherwise. A failure
 * on one table is logged and skipped, so the result may hold fewer tables than listed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Data;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
	internal class DatabaseSerializer
	{
		private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

		/// <summary>
		/// Keyed by lowercase table name, since lookups lowercase the name first; these two tables
		/// are read through explicit column lists instead of every column.
		/// </summary>
		private Dictionary<String, String> m_ExportTableExceptions = new Dictionary<String, String>
		{
			{"subscription", @"SELECT id, name, description, currenttariffid, devicetariffurn, energytype, templateid, isProduction, isDefault FROM subscription"},
			{"tariff", @"SELECT id, name, cost, devicetariffid, subscriptionid, used FROM tariff"}
		};


		protected static String FILEDATABASECREATIONSCRIPTSNAME = @"DatabaseCreationScripts.xml";

		internal DatabaseSerializer()
		{
		}

		/// <summary>
		/// serialize the database
		/// </summary>
		/// <param name="conn">A valid connection to the sea database</param>
		/// <returns>the serializer database object (null if the serialization failed)</returns>
		public SerializedDatabase Serialize(SqlCeConnection conn, String dataPath)
		{
			SerializedDatabase database = null;

			if (logger.IsInfoEnabled) { logger.Info("Serialize database"); }

			// If the scripts file is missing, the table list is null, which fails inside the inner
			// Serialize's try block and makes the result null.
			if ((conn != null) && (!String.IsNullOrEmpty(dataPath)))
			{
				List<String> tableToExport = GetExportableTables(dataPath);

				database = Serialize(conn, tableToExport);
			}
			else if (conn == null)
			{
				logger.Error("DatabaseSerializer SerializeDatabase the connection is null");
			}
			else if (String.IsNullOrEmpty(dataPath))
			{
				logger.Error("DatabaseSerializer SerializeDatabase the data path is null or empty");
			}

			if (logger.IsInfoEnabled) { logger.Info("Serialize database ended"); }

			return database;
		}

		/// <summary>
		/// serialize the database
		/// </summary>
		/// <param name="conn">A valid connection to the sea database</param>
		/// <param name="tableToExport">The tables to export</param>
		/// <returns>The serializer database object (null if the serialization failed)</returns>
		internal SerializedDatabase Serialize(SqlCeConnection conn, List<String> tableToExport)
		{
			SerializedDatabase database = null;
			try
			{

				// Per-table errors are absorbed in FillDataSet; this catch handles the rest, such
				// as a null table list or a failure producing the XML.
				DataSet dataSet = FillDataSet(conn, tableToExport); //on remplit les donnees

				String dataContent = dataSet.GetXml();
				String schema = dataSet.GetXmlSchema();

				database = new SerializedDatabase(dataContent, schema);
			}
			catch (Exception ex)
			{
				logger.Error("DatabaseSerializer Serialize", ex);
			}

			return database;
		}

		internal DataSet FillDataSet(SqlCeConnection objConn, List<String> tablelist)
		{
			DataSet domoveaDS = new DataSet("domovea");

			tablelist.ForEach(delegate(string table)
			{
				try
				{
					SqlCeDataAdapter objAdapter = null;

					String sqlCustomRequest = String.Empty;
					// On a miss TryGetValue sets the string to null, which IsNullOrEmpty treats
					// like empty, so the default query is used.
					m_ExportTableExceptions.TryGetValue(table.ToLower(), out sqlCustomRequest);

					// Closing brackets in the name are doubled to keep it a valid bracket-quoted
					// identifier, e.g. table a]b gives Select * From [a]]b].
					objAdapter = new SqlCeDataAdapter(
						String.IsNullOrEmpty(sqlCustomRequest) ? "Select * From [" + table.Replace("]", "]]") + "]" : sqlCustomRequest, objConn);

					// AddWithKey together with FillSchema brings primary key information into the
					// DataSet tables before the rows are filled.
					objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

					objAdapter.FillSchema(domoveaDS, SchemaType.Source, table);
					objAdapter.Fill(domoveaDS, table);

				}
				catch (Exception ex)
				{
					// A failure on devicechannel is logged only at info level, every other table
					// at error level; in both cases the loop moves on to the next table.
					if (table.ToLower() == "devicechannel")
					{
						if (logger.IsInfoEnabled) { logger.Info("An error occured while exporting table " + table, ex); }
					}
					else
					{
						logger.Error("An error occured while exporting table " + table, ex);
					}

				}


			});

			return domoveaDS;
		}

		private List<String> GetExportableTables(String dataPath)
		{
			List<String> request = null;
			if (logger.IsInfoEnabled) { logger.Info("Archive Builder GetExportableTables"); }

			if (File.Exists(dataPath + FILEDATABASECREATIONSCRIPTSNAME))
			{
				XElement xmlData = XElement.Load(dataPath + FILEDATABASECREATIONSCRIPTSNAME);
				if (xmlData != null)
				{
					// Scans all descendants, not only direct children; a Request needs a name and
					// an exportable attribute equal to exactly "true", so "True" is not exported.
					// Names come back in document order.
					request = (from elemnt in xmlData.Descendants()
							   where elemnt.Name.LocalName == "Request" && elemnt.Attribute("name") != null &&
								   elemnt.Attribute("exportable") != null && elemnt.Attribute("exportable").Value == "true"
							   select elemnt.Attribute("name").Value).ToList();
				}
			}
			else
			{
				logger.Error("GetExportableTables file doesn't exists " + dataPath + FILEDATABASECREATIONSCRIPTSNAME);
			}

			if (logger.IsInfoEnabled) { logger.Info("Archive Builder GetExportableTables ended"); }

			return request;
		}
	}
}
