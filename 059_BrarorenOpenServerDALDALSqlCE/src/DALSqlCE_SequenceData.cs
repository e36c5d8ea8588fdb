/*
 * Reads and writes sequence data rows and their folders in a SQL Server Compact database, and
 * links data rows to sequences through the sequencerglobaldata table. Each query runs on the
 * shared SqlCeConnectionInstance while holding a lock on this object, so calls from different
 * threads take turns on the connection. Reads turn rows into SequenceDataBO or
 * SequenceDataFolderBO objects and map NULL folder or sequence ids to -1; writes map -1 back to
 * NULL. Adding, updating and removing sequence data by id raise SequenceDataChanged so listeners
 * can follow changes. Caught exceptions go to ExceptionManager with the query text, or to the
 * logger.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
	/// <summary>
	/// Class to implement DB access for SQLCE
	/// </summary>
	public sealed partial class DALSqlCE : IDAL
	{
		/// <summary>
		/// DataChanged event for sequence Data
		/// </summary>
		public event DataSourceChangedEventHandler<SequenceDataBO> SequenceDataChanged
		{
			// Synchronized on an instance accessor locks on this, the same object the query
			// methods lock, so subscribing waits while a query is running.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// The handler joins the OnSequenceDataChanged delegate that AddSequenceData,
				// SetSequenceData and RemoveSequenceDataById invoke.
				OnSequenceDataChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				OnSequenceDataChanged -= value;
			}
		}

		#region IDALSequenceData

		/// <summary>
		/// The join yields one row per data item linked to the sequence; rows are merged by data id
		/// in a dictionary, so each data item appears once with its linked sequence ids gathered in
		/// SequenceIds.
		/// </summary>
		public List<SequenceDataBO> GetSequenceDataBOBySequenceId(int sequenceId)
		{
			Dictionary<int, SequenceDataBO> sequenceDataDictionary = new Dictionary<int, SequenceDataBO>();
			// Zero or negative ids skip the query, so the method returns an empty list.
			if (sequenceId > 0)
			{
				String query =
					@"SELECT data.id AS [dataid], data.datafolderid AS [folderid], data.name AS [dataname], data.constant, data.currentvalue, data.defaultvalue, " +
					@"data.datatype, data.datasubtype, data.sequenceid AS [sequenceowner], sequence.sequenceid " +
					@"FROM sequencedata AS data LEFT OUTER JOIN sequencerglobaldata AS sequence ON data.id = sequence.dataid " +
					@"WHERE (sequence.sequenceid = @seqid)";

				// The lock keeps other calls off the shared connection until the reader is
				// disposed.
				lock (this)
				{
					using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
					{
						try
						{
							oCmd.Parameters.Add("@seqid", SqlDbType.Int);
							// The parameter type is declared before Prepare, and the value is set
							// afterwards.
							oCmd.Prepare();
							oCmd.Parameters["@seqid"].Value = sequenceId;
							using (SqlCeDataReader dataReader = oCmd.ExecuteReader())
							{
								while (dataReader.Read())
								{
									int dataId = (int)dataReader["dataid"];
									// A data id seen before only gains another sequence id; its
									// other columns were already read from the first row.
									if (sequenceDataDictionary.ContainsKey(dataId))
									{
										sequenceDataDictionary[dataId].SequenceIds.Add((int)dataReader["sequenceid"]);
									}
									else
									{
										// -1 stands for a NULL folder column; AddSequenceData and
										// SetSequenceData write -1 back as NULL.
										int folderId = -1;
										if (dataReader["folderid"] != DBNull.Value)
										{
											folderId = (int)dataReader["folderid"];
										}

										int sequenceOwner = -1;
										if (dataReader["sequenceowner"] != DBNull.Value)
										{
											sequenceOwner = (int)dataReader["sequenceowner"];
										}


										List<int> seqIds = new List<int>();
										if (dataReader["sequenceid"] != DBNull.Value)
										{
											seqIds.Add((int)dataReader["sequenceid"]);
										}

										// Only the name is read with as string and may be null;
										// constant, currentvalue, defaultvalue, datatype and
										// datasubtype are cast directly, so a NULL there throws
										// and lands in the catch below.
										SequenceDataBO sdbo = new SequenceDataBO(
											(int)dataReader["dataid"],
											folderId,
											dataReader["dataname"] as string,
											(bool)dataReader["constant"],
											(string)dataReader["currentvalue"],
											(string)dataReader["defaultvalue"],
											(string)dataReader["datatype"],
											seqIds,
											sequenceOwner,
											(int)dataReader["datasubtype"]);

										sequenceDataDictionary.Add(dataId, sdbo);
									}
								}
							}
						}
						catch (Exception e)
						{
							// Items added before the failure stay in the dictionary and are
							// returned if ExceptionManager returns.
							ExceptionManager(e, "GetSequenceDataBOBySequenceId " + query);
						}
					}
				}
			}

			// The list follows dictionary enumeration order, which is not guaranteed to match row
			// order.
			return new List<SequenceDataBO>(sequenceDataDictionary.Values);
		}

		/// <summary>
		/// Deletes every sequencedata row whose id is in the list and returns the helper's count; a
		/// null list returns 0 with no query and no events.
		/// </summary>
		public Int32 RemoveSequenceDataById(List<int> variableIds)
		{
			Int32 result = 0;
			if (variableIds != null)
			{
				result = NonQueryRequestWithListFilter("DELETE FROM sequencedata", "id", System.Data.SqlDbType.Int, variableIds);

				// One Remove event is raised per id in the list, whether or not a row with that id
				// existed.
				variableIds.ForEach
				(
					delegate(int variableId)
					{
						// Only the id carries information; folder and owner are -1, the text
						// fields empty and SequenceIds null.
						SequenceDataBO changed = new SequenceDataBO(variableId, -1, "", false, "", "", "", null, -1, 0);
						// With no subscribers the delegate is null, so it is checked before each
						// call.
						if (OnSequenceDataChanged != null)
						{
							this.OnSequenceDataChanged(ChangeActionEvent.Remove, changed);
						}
					}
				);
			}
			return result;
		}

		/// <summary>
		/// Deletes data owned by the listed sequences through the sequenceid column; no change
		/// event is raised here.
		/// </summary>
		public Int32 RemoveSequenceDataBySequenceOwnerId(List<int> sequenceId)
		{
			Int32 result = 0;
			if (sequenceId != null)
			{
				result = NonQueryRequestWithListFilter("DELETE FROM sequencedata", "sequenceid", System.Data.SqlDbType.Int, sequenceId);
			}
			return result;
		}

		/// <summary>
		/// Deletes data by the datafolderid column; no change event is raised.
		/// </summary>
		public Int32 RemoveSequenceDataByFolderId(List<int> folderId)
		{
			Int32 result = 0;
			if (folderId != null)
			{
				result = NonQueryRequestWithListFilter("DELETE FROM sequencedata", "datafolderid", System.Data.SqlDbType.Int, folderId);
			}
			return result;
		}

		/// <summary>
		/// Deletes data rows that are neither linked to any sequence in sequencerglobaldata nor
		/// owned by a sequence through their own SequenceID.
		/// </summary>
		public Int32 RemoveUnusedSequenceData()
		{
			string query = @"DELETE FROM sequencedata WHERE (id NOT IN (SELECT dataid FROM sequencerglobaldata)) AND " +
							"(SequenceID IS NULL)";
			try
			{
				return NonQueryRequestWithLock(query);
			}
			catch (Exception e)
			{
				logger.Error("RemoveSequenceDataById", e);
				// A failing delete is logged and reported as 0 rows removed.
				return 0;
			}
		}

		/// <summary>
		/// Removes every sequence link of one data item while the data row stays; with no owner
		/// left it then matches RemoveUnusedSequenceData.
		/// </summary>
		public Int32 RemoveSequenceDataSequenceRelationByVariableId(int variableId)
		{
			int state = 0;
			if (variableId > 0)
			{
				//Compile query string
				String query = @"DELETE FROM sequencerglobaldata WHERE (dataid = @did)";

				state = NonQueryRequestWithLock(query, new SqlCeParameter("@did", SqlDbType.Int) { Value = variableId });
			}
			return state;
		}

		/// <summary>
		/// Removes every link to one sequence; the linked data rows themselves are kept.
		/// </summary>
		public Int32 RemoveSequenceDataSequenceRelationBySequenceId(int sequenceId)
		{
			int state = 0;
			if (sequenceId > 0)
			{
				//Compile query string
				String query = @"DELETE FROM sequencerglobaldata WHERE (sequenceid = @seqid)";

				state = NonQueryRequestWithLock(query, new SqlCeParameter("@seqid", SqlDbType.Int) { Value = sequenceId });
			}
			return state;
		}

		/// <summary>
		/// Inserts one link row between a sequence and a data item; nothing happens unless both ids
		/// are positive, and no change event is raised.
		/// </summary>
		public void AddSequenceDataGlobalRelation(int sequenceId, int sequenceDataId)
		{
			if ((sequenceId > 0) && (sequenceDataId > 0))
			{
				//Compile query string
				String query = "INSERT INTO sequencerglobaldata (sequenceid, dataid) VALUES(@sequenceid,@dataid)";

				int state = 0;
				lock (this)
				{
					using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
					{
						oCmd.Parameters.Add("@sequenceid", System.Data.SqlDbType.Int);
						oCmd.Parameters.Add("@dataid", System.Data.SqlDbType.Int);
						oCmd.Prepare();
						oCmd.Parameters["@sequenceid"].Value = sequenceId;
						oCmd.Parameters["@dataid"].Value = sequenceDataId;
						try
						{
							state = oCmd.ExecuteNonQuery();
						}
						catch (Exception e)
						{
							ExceptionManager(e, "AddSequenceDataGlobalRelation " + query);
						}
						// A result of 0 means no row was inserted, either because the insert threw
						// and ExceptionManager returned or because nothing was affected; the text
						// of SELECT @@ERROR is then logged at Info level.
						if (state == 0)
						{
							query = @"SELECT @@ERROR";
							using (SqlCeCommand dResult = new SqlCeCommand(query, SqlCeConnectionInstance))
							{
								try
								{
									string error = dResult.ExecuteScalar().ToString();
									if (logger.IsInfoEnabled)
									{
										logger.Info(error);
									}
								}
								catch (Exception e)
								{
									ExceptionManager(e, "AddSequenceData " + query);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null when currentValue, defaultValue or dataType is null, or when the insert
		/// does not affect exactly one row. Example: dataFolderId -1 and sequenceId 7 store a NULL
		/// folder and owner 7. No link row is created, so the returned object has an empty
		/// SequenceIds; AddSequenceDataGlobalRelation adds links.
		/// </summary>
		public SequenceDataBO AddSequenceData(int dataFolderId, string name, bool constant, string currentValue, string defaultValue, string dataType, int sequenceId, int dataSubType)
		{
			SequenceDataBO result = null;
			if (currentValue != null && defaultValue != null && dataType != null)
			{
				//Compile query string
				String query = "INSERT INTO sequencedata (datafolderid, name, constant, currentvalue, defaultvalue, datatype, sequenceid, datasubtype) VALUES(@folderid,@name,@constant,@currentvalue,@defaultvalue,@datatype,@sequenceid,@datasubtype)";

				int state = 0;
				lock (this)
				{
					using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
					{
						oCmd.Parameters.Add("@folderid", System.Data.SqlDbType.Int);
						oCmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@constant", System.Data.SqlDbType.Bit);
						oCmd.Parameters.Add("@currentvalue", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@defaultvalue", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@datatype", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@sequenceid", System.Data.SqlDbType.Int);
						oCmd.Parameters.Add("@datasubtype", System.Data.SqlDbType.Int);
						oCmd.Prepare();
						oCmd.Parameters["@folderid"].Value = dataFolderId == -1 ? DBNull.Value : dataFolderId;
						oCmd.Parameters["@name"].Value = name;
						oCmd.Parameters["@constant"].Value = constant;
						oCmd.Parameters["@currentvalue"].Value = currentValue;
						oCmd.Parameters["@defaultvalue"].Value = defaultValue;
						oCmd.Parameters["@datatype"].Value = dataType;
						oCmd.Parameters["@sequenceid"].Value = sequenceId == -1 ? DBNull.Value : sequenceId;
						oCmd.Parameters["@datasubtype"].Value = dataSubType;

						// A null parameter Value is not a database NULL, so null becomes
						// DBNull.Value; here only name can still be null because the other strings
						// were checked above.
						foreach (SqlCeParameter param in oCmd.Parameters)
						{
							if (param.Value == null)
							{
								param.Value = DBNull.Value;
							}
						}
						try
						{
							state = oCmd.ExecuteNonQuery();
						}
						catch (Exception e)
						{
							ExceptionManager(e, "AddSequenceData " + query);
						}
					}
					// The identity is read inside the same lock, so no other insert on this
					// connection can run between the INSERT and SELECT @@IDENTITY.
					if (state == 1)
					{
						query = @"SELECT @@IDENTITY";
						// If reading the identity fails and ExceptionManager returns, the new
						// object keeps id 0.
						int id = 0;
						using (SqlCeCommand oCmdIdent = new SqlCeCommand(query, SqlCeConnectionInstance))
						{
							try
							{
								// ExecuteScalar returns the identity as an object, so it is
								// converted through its text.
								id = Int32.Parse(oCmdIdent.ExecuteScalar().ToString());
							}
							catch (Exception e)
							{
								ExceptionManager(e, "AddSequenceData " + query);
							}
						}
						result = new SequenceDataBO(id, dataFolderId, name, constant, currentValue, defaultValue, dataType, new List<int>(), sequenceId, dataSubType);
						if (OnSequenceDataChanged != null)
						{
							// Listeners get the same object that is returned to the caller.
							this.OnSequenceDataChanged(ChangeActionEvent.Add, result);
						}
					}
					else
					{
						query = @"SELECT @@ERROR";
						using (SqlCeCommand dResult = new SqlCeCommand(query, SqlCeConnectionInstance))
						{
							try
							{
								string error = dResult.ExecuteScalar().ToString();
								if (logger.IsInfoEnabled)
								{
									logger.Info(error);
								}
							}
							catch (Exception e)
							{
								ExceptionManager(e, "AddSequenceData " + query);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Overwrites every column of the row with the object's Id; SequenceIds is not written, so
		/// sequence links are left as they are.
		/// </summary>
		public void SetSequenceData(SequenceDataBO sequenceData)
		{
			if (sequenceData != null)
			{
				//Compile query string
				String query = "UPDATE sequencedata SET " +
					"datafolderid = @datafolderid, " +
					"name = @name, " +
					"constant = @constant, " +
					"currentvalue = @currentvalue, " +
					"defaultvalue = @defaultvalue, " +
					"datatype = @datatype, " +
					"sequenceid = @sequenceid, " +
					"datasubtype = @datasubtype " +
					"WHERE (id = @sequencedataid)";

				int state = 0;
				lock (this)
				{
					using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
					{
						oCmd.Parameters.Add("@datafolderid", System.Data.SqlDbType.Int);
						oCmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@constant", System.Data.SqlDbType.Bit);
						oCmd.Parameters.Add("@currentvalue", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@defaultvalue", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@datatype", System.Data.SqlDbType.NVarChar);
						oCmd.Parameters.Add("@sequenceid", System.Data.SqlDbType.Int);
						oCmd.Parameters.Add("@sequencedataid", System.Data.SqlDbType.Int);
						oCmd.Parameters.Add("@datasubtype", System.Data.SqlDbType.Int);

						oCmd.Prepare();
						oCmd.Parameters["@datafolderid"].Value = sequenceData.DataFolderId == -1 ? DBNull.Value : sequenceData.DataFolderId;
						oCmd.Parameters["@name"].Value = sequenceData.Name;
						oCmd.Parameters["@constant"].Value = sequenceData.Constant;
						oCmd.Parameters["@currentvalue"].Value = sequenceData.CurrentValue;
						oCmd.Parameters["@defaultvalue"].Value = sequenceData.DefaultValue;
						oCmd.Parameters["@datatype"].Value = sequenceData.DataType;
						// SequenceOwner -1 is stored as NULL, matching how
						// GetSequenceDataBOBySequenceId reads it.
						oCmd.Parameters["@sequenceid"].Value = sequenceData.SequenceOwner == -1 ? DBNull.Value : sequenceData.SequenceOwner;
						oCmd.Parameters["@sequencedataid"].Value = sequenceData.Id;
						oCmd.Parameters["@datasubtype"].Value = sequenceData.DataSubType;

						// None of the object's strings are checked beforehand, so any of them may
						// be null and become DBNull.Value here.
						foreach (SqlCeParameter param in oCmd.Parameters)
						{
							if (param.Value == null)
							{
								param.Value = DBNull.Value;
							}
						}
						try
						{
							state = oCmd.ExecuteNonQuery();
						}
						catch (Exception e)
						{
							ExceptionManager(e, "SetSequenceData " + query);
						}
					}
					// Zero rows means no row had that Id or the update threw; only a warning is
					// logged and no Update event is raised.
					if (state == 0)
					{
						if (logger.IsWarnEnabled)
						{
							logger.Warn("SetSequenceData no sequence data updated " + sequenceData.Id + " " + sequenceData.Name);
						}
					}
					else
					{
						if (OnSequenceDataChanged != null)
						{
							this.OnSequenceDataChanged(ChangeActionEvent.Update, sequenceData);
						}
					}
				}
			}
		}
		#endregion IDALSequenceData

		#region IDALSequenceDataFolder

		/// <summary>
		/// Returns every folder with NULL sequenceid mapped to -1; on error it returns the folders
		/// read so far.
		/// </summary>
		public System.Collections.Generic.List<SequenceDataFolderBO> GetSequenceDataFolders()
		{
			List<SequenceDataFolderBO> sequenceDataFolderList = new List<SequenceDataFolderBO>();
			String query = "SELECT id, name, constant, sequenceid FROM sequencedatafolder";

			lock (this)
			{
				using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
				{
					try
					{
						using (SqlCeDataReader dataReader = oCmd.ExecuteReader())
						{
							while (dataReader.Read())
							{
								int sequenceId = -1;
								if (dataReader["sequenceid"] != DBNull.Value)
								{
									sequenceId = (int)dataReader["sequenceid"];
								}

								SequenceDataFolderBO sdfbo = new SequenceDataFolderBO(
									(int)dataReader["id"],
									(string)dataReader["name"],
									(bool)dataReader["constant"],
									sequenceId);

								sequenceDataFolderList.Add(sdfbo);
							}
						}
					}
					catch (Exception e)
					{
						ExceptionManager(e, "GetSequenceDataFolders " + query);
					}
				}
			}

			return sequenceDataFolderList;
		}

		/// <summary>
		/// Returns null when folderId is not positive or no row matches; if several rows were read,
		/// the last one wins.
		/// </summary>
		public SequenceDataFolderBO GetSequenceDataFolderById(int folderId)
		{
			SequenceDataFolderBO sfdbo = null;
			if (folderId > 0)
			{
				String query = @"SELECT id, name, constant, sequenceid
                                   FROM sequencedatafolder
                                   WHERE id = @folderid";

				lock (this)
				{
					using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
					{
						try
						{

							oCmd.Parameters.Add("@folderid", System.Data.SqlDbType.Int);
							oCmd.Prepare();
							oCmd.Parameters["@folderid"].Value = folderId;
							using (SqlCeDataReader dataReader = oCmd.ExecuteReader())
							{
								while (dataReader.Read())
								{
									int sequenceId = -1;
									if (dataReader["sequenceid"] != DBNull.Value)
									{
										sequenceId = (int)dataReader["sequenceid"];
									}

									sfdbo = new SequenceDataFolderBO((int)dataReader["id"], (string)dataReader["name"], (bool)dataReader["constant"], sequenceId);
								}
							}
						}
						catch (Exception e)
						{
							ExceptionManager(e, "GetSequenceDataFolderById " + query);
						}
					}
				}
			}

			return sfdbo;
		}

		/// <summary>
		/// Returns the folders owned by one sequence; a non-positive id gives an empty list without
		/// a query.
		/// </summary>
		public System.Collections.Generic.List<SequenceDataFolderBO> GetSequenceDataFoldersBySequenceId(int sequenceId)
		{
			List<SequenceDataFolderBO> sequenceDataFolderList = new List<SequenceDataFolderBO>();
			if (sequenceId > 0)
			{
				String query = "SELECT id, name, constant, sequenceid FROM sequencedatafolder WHERE (sequenceid = @seqid)";

				lock (this)
				{
					using (SqlCeCommand oCmd = new SqlCeCommand(query, SqlCeConnectionInstance))
					{
						oCmd.Parameters.Add("@seqid", System.Data.SqlDbType.Int);
						oCmd.Prepare();
						oCmd.Parameters["@seqid"].Value = sequenceId;
						try
						{
							using (SqlCeDataReader dataReader = oCmd.ExecuteReader())
							{
								while (dataReader.Read())
								{
									int seqId = -1;
									if (dataReader["sequenceid"] != DBNull.Value)
									{
										seqId = (int)dataReader["sequenceid"];
									}

									sequenceDataFolderList.Add(new SequenceDataFolderBO((int)dataReader["id"], (string)dataReader["name"], (bool)dataReader["constant"], seqId));
								}
							}
						}
						catch (Exception e)
						{
							ExceptionManager(e, "GetSequenceDataFolderById " + query);
						}
					}
				}
			}

			return sequenceDataFolderList;
		}

		/// <summary>
		/// A null or empty list returns 0 without a query. Only folder rows are deleted; data in
		/// those folders is removed by RemoveSequenceDataByFolderId.
		/// </summary>
		public Int32 RemoveSequenceDataFolderById(List<int> folderId)
		{
			int result = 0;
			if (folderId != null && folderId.Count > 0)
			{
				result = NonQueryRequestWithListFilter("DELETE FROM sequencedatafolder", "id", System.Data.SqlDbType.Int, folderId);
			}
			return result;
		}

		/// <summary>
		/// Deletes folders owned by the listed sequences; a null or empty list returns 0 without a
		/// query.
		/// </summary>
		public Int32 RemoveSequenceDataFoldersBySequenceId(List<int> sequenceId)
		{
			int result = 0;
			if (sequenceId != null && sequenceId.Count > 0)
			{
				result = NonQueryRequestWithListFilter("DELETE FROM sequencedatafolder", "sequenceid", System.Data.SqlDbType.Int, sequenceId);
			}
			return result;
		}
		#endregion
	}
}
