/*
 * Loads sequence data records, either all of them or one by id, together with the ids of the
 * sequences they are linked to. Each query left-joins sequencedata with sequencerglobaldata. A
 * record therefore comes back once per linked sequence, or once with a NULL sequenceid when it has
 * no link. The rows are folded back into one SequenceDataBO per record. Both methods run under
 * lock(this) on the shared SqlCeConnectionInstance.
 */
#region NAMESPACES
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using log4net;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// C# Class created from visio activity : SequenceData
    /// Data Access Layer Class for all database interactions with SequenceData table
    /// </summary>
    public sealed partial class DALSqlCE  
    {
        /// <summary>
        /// Returns one SequenceDataBO per sequencedata row. The dictionary keyed on data id merges
        /// the joined rows. Data 5 linked to sequences 2 and 7 yields two rows: the first builds
        /// the object with SequenceIds [2], and the second appends 7 to give [2, 7]. Data 6 with no
        /// link yields one row whose NULL sequenceid leaves SequenceIds empty.
        /// </summary>
        public List<SequenceDataBO> GetSequenceDataBO()
        {
            string command =
                "SELECT " +
                "data.id AS [dataid], " +
                "data.datafolderid AS [folderid], " +
                "data.name AS [dataname], " +
                "data.constant, data.currentvalue, " +
                "data.datatype, " +
                "data.datasubtype, " +
                "data.defaultvalue, " +
                "data.sequenceid AS [sequenceowner], " +
                "sequence.sequenceid " +
                "FROM sequencedata AS data " +
                "LEFT OUTER  JOIN sequencerglobaldata AS sequence ON data.id = sequence.dataid";

            Dictionary<int, SequenceDataBO> seqData = new Dictionary<int, SequenceDataBO>();
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader drSqlCe = cmd.ExecuteReader())
                        {
                            while (drSqlCe.Read())
                            {
                                int dataId = (int)drSqlCe["dataid"];

                                // A repeated data id comes from a further matching link row, so
                                // only its sequenceid is added to the object that already exists.
                                if (seqData.ContainsKey(dataId))
                                {
                                    seqData[dataId].SequenceIds.Add(((int)drSqlCe["sequenceid"]));
                                }
                                else
                                {
                                    // A NULL folder or owner column becomes -1 in the business
                                    // object.
                                    int seqFolderId = -1;
                                    if (drSqlCe["folderid"] != DBNull.Value)
                                    {
                                        seqFolderId = (int)drSqlCe["folderid"];
                                    }
                                    int sequenceOwnerId = -1;
                                    if (drSqlCe["sequenceowner"] != DBNull.Value)
                                    {
                                        sequenceOwnerId = (int)drSqlCe["sequenceowner"];
                                    }
                                    List<int> sequenceIds = new List<int>();
                                    if(drSqlCe["sequenceid"] != DBNull.Value)
                                    {
                                        sequenceIds.Add((int)drSqlCe["sequenceid"]);
                                    }

                                    // A NULL dataname is read as null; currentvalue, defaultvalue
                                    // and datatype are cast directly, so a NULL in them throws and
                                    // goes to ExceptionManager.
                                    SequenceDataBO aSeqData = new SequenceDataBO(dataId, seqFolderId, drSqlCe["dataname"] as string, (bool)drSqlCe["constant"], (string)drSqlCe["currentvalue"],
                                        (string)drSqlCe["defaultvalue"], (string)drSqlCe["datatype"], sequenceIds, sequenceOwnerId, (int)drSqlCe["datasubtype"]);

                                    seqData.Add(dataId, aSeqData);
                                }
                            }
                        }
                    }
                    catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "GetSequenceDataBO " + command); }
                }
            }

            // The result is a new list built from the dictionary values; if ExceptionManager
            // returns after a failure, the records built before it are still included.
            return new List<SequenceDataBO>(seqData.Values);
        }

        /// <summary>
        /// Returns the record with the given id, or null when the id is 0 or negative (no query
        /// runs) or when no row matches. It folds joined rows the same way as GetSequenceDataBO but
        /// keeps a single object instead of a dictionary: the first row builds the object, and each
        /// later row appends its sequenceid.
        /// </summary>
        public SequenceDataBO GetSequenceDataBOById(int sequenceDataId)
        {
            SequenceDataBO seqData = null;

            if (sequenceDataId > 0)
            {

                // Selects the same columns as GetSequenceDataBO in a different order; values are
                // read by alias name, so the order has no effect.
                string command =
                    "SELECT " +
                    "data.id AS [dataid], " +
                    "data.datafolderid AS [folderid], " +
                    "data.name AS [dataname], " +
                    "data.constant, data.currentvalue, " +
                    "data.defaultvalue, " +
                    "data.datatype, " +
                    "data.datasubtype, " +
                    "data.sequenceid AS [sequenceowner], " +
                    "sequence.sequenceid " +
                    "FROM sequencedata AS data " +
                    "LEFT OUTER JOIN sequencerglobaldata AS sequence ON data.id = sequence.dataid " +
                    "WHERE data.id = @seqdataid";
            

                lock (this)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        try
                        {
                            // Adding the parameter and calling Prepare happen inside the try, so
                            // failures there also go to ExceptionManager, and null is returned if
                            // that call returns.
                            cmd.Parameters.Add(new SqlCeParameter("@seqdataid", System.Data.SqlDbType.Int));

                            cmd.Prepare();
                            cmd.Parameters["@seqdataid"].Value = sequenceDataId;
                            using (SqlCeDataReader drSqlCe = cmd.ExecuteReader())
                            {
                                while (drSqlCe.Read())
                                {
                                    // seqData is null only before the first row has been read;
                                    // every later row belongs to the same id and contributes one
                                    // more linked sequence.
                                    if(seqData == null)
                                    {
                                        int seqFolderId = -1;
                                        if (drSqlCe["folderid"] != DBNull.Value)
                                        {
                                            seqFolderId = (int)drSqlCe["folderid"];
                                        }
                                        int sequenceOwnerId = -1;
                                        if (drSqlCe["sequenceowner"] != DBNull.Value)
                                        {
                                            sequenceOwnerId = (int)drSqlCe["sequenceowner"];
                                        }
                                        List<int> sequenceIds = new List<int>();
                                        if (drSqlCe["sequenceid"] != DBNull.Value)
                                        {
                                            sequenceIds.Add((int)drSqlCe["sequenceid"]);
                                        }

                                        seqData = new SequenceDataBO((int)drSqlCe["dataid"], seqFolderId, drSqlCe["dataname"] as string, (bool)drSqlCe["constant"], (string)drSqlCe["currentvalue"],
                                            (string)drSqlCe["defaultvalue"], (string)drSqlCe["datatype"], sequenceIds, sequenceOwnerId, (int)drSqlCe["datasubtype"]);
                                    }
                                    else
                                    {
                                        seqData.SequenceIds.Add(((int)drSqlCe["sequenceid"]));
                                    }
                                }
                            }
                        }
                        catch (Exception ErrorEx) { ExceptionManager(ErrorEx, "GetSequenceDataBOById " + command); }
                    }
                }
            }

            return seqData;
        }
    }

}
