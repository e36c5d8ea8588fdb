/*
 * Reads the data published to a portal and manages notifier configuration in a SQL Server Compact
 * database, as one part of the partial DALSqlCE class. The portal readers first require that
 * BeginBRIEP has set m_BRIEPtransaction. They build business objects from query rows, and on any
 * failure they roll that transaction back before passing the error to ExceptionManager. Queries
 * run inside lock(this), because all commands share one SqlCeConnectionInstance. The synchronized
 * NotifierChanged accessors use the same monitor. Notifier writes go through NonQueryRequest and,
 * when a handler is attached, re-read the changed row to raise NotifierChanged.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// This is the data acess layer to access database. It uses ADO.Net from Microsoft, protected by lock.
    /// </summary>
    /// <note>"It is safe to use a single instance of a SqlConnection object for all commands if the app is single threaded.
    /// If you use multi-threading, you have to provide locking between each command execution using the lock statement"</note>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region BRIEP
        /// <summary>
        /// Returns the sequences whose stored publicationscope is at least the requested scope.
        /// Asking with a scope whose value is 1 keeps rows stored as 1 or 2 and drops rows stored
        /// as 0. Rows become PortalSequenceBO objects in reader order.
        /// </summary>
        public List<PortalSequenceBO> GetPortalSequences(PublicationScope publicationScope)
        {
            // The BRIEP transaction from BeginBRIEP must exist, since the failure path below rolls
            // it back.
            if (m_BRIEPtransaction == null)
            {
                throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
            }

            var portalSequences = new List<PortalSequenceBO>();
            // The enum is formatted as its integer, so the filter compares numbers directly in the
            // SQL text.
            var query = string.Format("SELECT id, name, description, sequencemode, Icon FROM sequence WHERE publicationscope >= {0}", (int)publicationScope);

            try
            {
                SqlCeCommand command;
                // Held across command creation, reading and disposal, so no other command uses the
                // shared connection while this reader is open.
                lock (this)
                {
// ReSharper disable AssignNullToNotNullAttribute
                    command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Each column is read by name through GetColumnValue, with -1 or an empty
                        // string passed as the fallback argument.
                        portalSequences.Add(new PortalSequenceBO(GetColumnValue<int>(reader, "id", -1),
                                                                 GetColumnValue<string>(reader, "name", string.Empty),
                                                                 GetColumnValue<string>(reader, "description", string.Empty),
                                                                 GetColumnValue<int>(reader, "sequencemode", -1),
                                                                 GetColumnValue<string>(reader, "Icon", string.Empty)));

                    }
                    // These run only when reading completes. On an exception, control jumps to the
                    // catch below without reaching them.
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                }

            }
            catch (Exception e)
            {
                // Rollback comes first so the BRIEP transaction is ended before the error is
                // reported. If the rollback itself fails, a DALException combining both messages
                // is thrown with the original exception as inner, and ExceptionManager is not
                // reached.
                try
                {
                    m_BRIEPtransaction.Rollback();
                }
                catch (Exception rollbackException)
                {
                    throw new DALException("Unable to retrieve publishable sequences from database and to rollback transaction." +  rollbackException.Message, e);
                }

                // If ExceptionManager returns instead of throwing, the method goes on to return
                // the sequences read before the failure.
                ExceptionManager(e, "Unable to retrieve publishable sequences from database.");
            }
            return portalSequences;
        }

        /// <summary>
        /// Filters house status values the same way as sequences, but reads them by column
        /// position.
        /// </summary>
        public List<PortalHouseStatusInstanceBO> GetPortalHouseStatusInstances(PublicationScope publicationScope)
        {
            if (m_BRIEPtransaction == null)
            {
                throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
            }

            var portalHouseStati = new List<PortalHouseStatusInstanceBO>();
            var query = string.Format(@"SELECT id, name, description, icon FROM housestatus WHERE publicationscope >= {0}", (int)publicationScope);
            
            try
            {
                SqlCeCommand command;
                lock (this)
                {
// ReSharper disable AssignNullToNotNullAttribute
                    command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // The SELECT order id, name, description, icon must match the constructor
                        // arguments. GetString on a NULL column throws and sends control to the
                        // rollback path.
                        portalHouseStati.Add(new PortalHouseStatusInstanceBO(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3)));
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                }
            }
            catch (Exception e)
            {
                try
                {
                    m_BRIEPtransaction.Rollback();
                }
                catch (Exception rollbackException)
                {
                    throw new DALException("Unable to retrieve publishable house status values from database and to rollback transaction." + rollbackException.Message, e);
                }

                ExceptionManager(e, "Unable to retrieve publishable house status values from database.");
            }
            return portalHouseStati;
        }

        /// <summary>
        /// Builds groups together with the keys of their published members. All groups are loaded
        /// without a scope filter. Devices, cameras and sequences at or above the scope are then
        /// attached by group id, and shortcuts are added only for LocalAccess.
        /// </summary>
        public List<PortalGroupBO> GetPortalGroups(PublicationScope publicationScope)
        {
            if (m_BRIEPtransaction == null)
            {
                throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
            }

            // Keyed by group id so each link row can find its group. Add throws if the same id
            // appears twice.
            var groupsDictionary = new Dictionary<int, PortalGroupBO>();
            var query = "SELECT id, name, description , parentid, iconid, backgroundid FROM groups";

            try
            {
                SqlCeCommand command;
                lock (this)
                {
// ReSharper disable AssignNullToNotNullAttribute
                    command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute

                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Column 0 is read twice: once as the dictionary key and once as the
                        // group's own id.
                        groupsDictionary.Add(reader.GetInt32(0), new PortalGroupBO(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5)));

                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();


                    // Joins groupdevice to device, so a device is attached, by urn, only when its
                    // own publicationscope passes the filter.
                    query = string.Format(@"SELECT gd.groupid, d.urn 
                                FROM device d, groupdevice gd 
                                WHERE gd.deviceid = d.id 
                                AND d.publicationscope >= {0}", (int)publicationScope);

                    // The follow-up commands are created with the BRIEP transaction attached,
                    // unlike the first groups query.
                    command = new SqlCeCommand(query, SqlCeConnectionInstance, m_BRIEPtransaction);

                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {                    
                        // A groupid that is absent from the groups table makes the indexer throw
                        // KeyNotFoundException, which leads to the rollback path.
                        groupsDictionary[reader.GetInt32(0)].DeviceKeys.Add(reader.GetString(1));
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();

                    // Cameras are attached by urn under the same scope rule as devices.
                    query = string.Format(@"SELECT gc.groupid, c.urn 
                                FROM camera c, groupcamera gc 
                                WHERE gc.cameraid = c.id AND c.publicationscope >= {0}", (int)publicationScope);

                    command = new SqlCeCommand(query, SqlCeConnectionInstance, m_BRIEPtransaction);

                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        groupsDictionary[reader.GetInt32(0)].CameraKeys.Add(reader.GetString(1));
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();

                    // Sequences are attached by their numeric id rather than by urn.
                    query = string.Format(@"SELECT gs.groupid, s.id 
                                FROM sequence s, groupsequence gs 
                                WHERE gs.sequenceid = s.id AND s.publicationscope >= {0}", (int)publicationScope);

                    command = new SqlCeCommand(query, SqlCeConnectionInstance, m_BRIEPtransaction);

                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        groupsDictionary[reader.GetInt32(0)].SequenceKeys.Add(reader.GetInt32(1));
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                   //Retrieve shortcuts
                    if (PublicationScope.LocalAccess == publicationScope)
                    {
                        PortalGroupBO.Shortcut s;
                        // Shortcut rows carry no scope filter; they are read at all only for
                        // LocalAccess.
                        query = @"SELECT gs.groupid, gs.GroupShortcutid, gs.Id
                                 FROM GroupShortcuts gs";

                        command = new SqlCeCommand(query, SqlCeConnectionInstance, m_BRIEPtransaction);

                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // Resetting s on each row starts every shortcut from default values
                            // before Id and ShortcutId are set from columns 2 and 1.
                            s = default(PortalGroupBO.Shortcut);
                            s.Id = reader.GetInt32(2);
                            s.ShortcutId = reader.GetInt32(1);
                            groupsDictionary[reader.GetInt32(0)].Shortcuts.Add(s);
                        }
                        reader.Close();
                        reader.Dispose();
                        command.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                try
                {
                    m_BRIEPtransaction.Rollback();
                }
                catch (Exception rollbackException)
                {
                    throw new DALException("Unable to retrieve publishable sequences from database and to rollback transaction." + rollbackException.Message, e);
                }

                ExceptionManager(e, "Unable to retrieve publishable sequences from database.");
            }
            // The list follows the dictionary's enumeration of its values.
            return new List<PortalGroupBO>(groupsDictionary.Values);
        }

        /// <summary>
        /// Reads the pending flag from the first row of ExDomusServer and reports any failure as
        /// false.
        /// </summary>
        public bool WasLastPublicationPending()
        {
            var query = @"SELECT pendingpublication FROM ExDomusServer";

// ReSharper disable AssignNullToNotNullAttribute
            var command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
            lock (this)
            try
            {
                // The lock just above covers this whole try, including disposal in finally.
                // ExecuteScalar gives the first column of the first row. No row yields null and a
                // NULL column yields DBNull; both make the bool cast throw, and the catch turns
                // that into false.
                return (bool)command.ExecuteScalar();
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on both the success and the failure path.
                command.Dispose();
            }
        }

        /// <summary>
        /// Sets pendingpublication on every row of exdomusserver, since the UPDATE has no WHERE
        /// clause.
        /// </summary>
        public void SetLastPublicationPending(bool isPending)
        {
            var query = @"UPDATE exdomusserver
                             SET pendingpublication = @pendingvalue";
            
// ReSharper disable AssignNullToNotNullAttribute
            var command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
            command.Parameters.Add("@pendingvalue", SqlDbType.Bit);
            lock (this)
            {
            // The parameter type is declared before Prepare and the value is set afterwards, the
            // same order the notifier lookups use.
            command.Prepare();
            command.Parameters["@pendingvalue"].Value = isPending;

            // This runs outside any transaction, and there is no try/finally around it. If
            // ExecuteNonQuery throws, command is never disposed.
            command.ExecuteNonQuery();
            }
            // Disposal happens after the lock is released.
            command.Dispose();
        }

        /// <summary>
        /// Wraps all programs and week models into a single PortalTimeProgramBO. When the helpers
        /// return normally, the list holds exactly one element.
        /// </summary>
        public List<PortalTimeProgramBO> GetPortalTimePrograms(PublicationScope publicationScope)
        {
            if (m_BRIEPtransaction == null)
            {
                throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
            }

            var portalTimePrograms = new List<PortalTimeProgramBO>();
            // The two helpers run one after another and each takes the lock itself, so another
            // command can run between them.
            var programs = GetPortalPrograms(publicationScope);
            var weekModels = GetPortalWeekModels(publicationScope);

            PortalTimeProgramBO portalTimeProgram = new PortalTimeProgramBO
            {
                Programs = programs,
                WeekModels = weekModels
            };
            // Both collections live inside this one entry rather than as separate list items.
            portalTimePrograms.Add(portalTimeProgram);

            return portalTimePrograms;
        }

        /// <summary>
        /// Reads every timeprogram row. It is reached only through GetPortalTimePrograms, which has
        /// already checked that a BRIEP transaction exists for the rollback below.
        /// </summary>
        private List<PortalProgramBO> GetPortalPrograms(PublicationScope publicationScope)
        {
            var portalPrograms = new List<PortalProgramBO>();
            var query = @"SELECT id, name, description, icon FROM timeprogram";
            
            try
            {
                SqlCeCommand command;
                lock (this)
                {
// ReSharper disable AssignNullToNotNullAttribute
                    command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        PortalProgramBO portalProgram = new PortalProgramBO()
                            {
                                Id = GetColumnValue<int>(reader, "id", -1),
                                Name = GetColumnValue<string>(reader, "name", string.Empty),
                                Description = GetColumnValue<string>(reader, "description", string.Empty),
                                Icon = GetColumnValue<string>(reader, "icon", string.Empty)
                            };

                        portalPrograms.Add(portalProgram);
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                }

            }
            catch (Exception e)
            {
                try
                {
                    m_BRIEPtransaction.Rollback();
                }
                catch (Exception rollbackException)
                {
                    throw new DALException("Unable to retrieve publishable time programs (programs) from database and to rollback transaction." + rollbackException.Message, e);
                }

                ExceptionManager(e, "Unable to retrieve publishable time programs (programs) from database.");
            }
            return portalPrograms;
        }

        /// <summary>
        /// Reads every WeekModel row and flags the one whose id matches the calendar's default
        /// week.
        /// </summary>
        private List<PortalWeekModelBO> GetPortalWeekModels(PublicationScope publicationScope)
        {
            var portalWeekModels = new List<PortalWeekModelBO>();
            // Fetched before this method takes its own lock. GetDefaultWeekModelId locks
            // separately.
            var defaultWeekModelId = GetDefaultWeekModelId();
            var query = @"SELECT id, name, description, color FROM WeekModel";
            
            try
            {
                SqlCeCommand command;
                lock (this)
                {
// ReSharper disable AssignNullToNotNullAttribute
                    command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // The id is kept in a local so it can be compared. A DefaultWeekId of 3
                        // marks only the week model with id 3 as default. With no ProgramCalendar
                        // row the default id stays 0.
                        var id = GetColumnValue<int>(reader, "id", -1);
                        portalWeekModels.Add(new PortalWeekModelBO()
                        {
                            Id = id,
                            Name = GetColumnValue<string>(reader, "name", string.Empty),
                            Description = GetColumnValue<string>(reader, "description", string.Empty),
                            Color = GetColumnValue<int>(reader, "color", 0),
                            IsDefault = (id == defaultWeekModelId)
                        });
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                }
            }
            catch (Exception e)
            {
                try
                {
                    m_BRIEPtransaction.Rollback();
                }
                catch (Exception rollbackException)
                {
                    throw new DALException("Unable to retrieve publishable time programs (week models) from database and to rollback transaction." + rollbackException.Message, e);
                }

                ExceptionManager(e, "Unable to retrieve publishable time programs (week models) from database.");
            }
            return portalWeekModels;
        }

        /// <summary>
        /// Returns DefaultWeekId from the first ProgramCalendar row only.
        /// </summary>
        private int GetDefaultWeekModelId()
        {
            // Returned as 0 when the table has no rows.
            var defaultWeekModelId = 0;
            var query = @"SELECT DefaultWeekId FROM ProgramCalendar";
            
            try
            {
                SqlCeCommand command;
                lock (this)
                {
// ReSharper disable AssignNullToNotNullAttribute
                    command = new SqlCeCommand(query, SqlCeConnectionInstance);
// ReSharper restore AssignNullToNotNullAttribute
                    SqlCeDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        defaultWeekModelId = GetColumnValue<int>(reader, "DefaultWeekId", -1);
                        // break stops after the first row, so any further rows are ignored.
                        break;
                    }
                    reader.Close();
                    reader.Dispose();
                    command.Dispose();
                }

            }
            catch (Exception e)
            {
                try
                {
                    m_BRIEPtransaction.Rollback();
                }
                catch (Exception rollbackException)
                {
                    throw new DALException("Unable to retrieve default week model from database and to rollback transaction." + rollbackException.Message, e);
                }

                ExceptionManager(e, "Unable to retrieve default week model from database.");
            }
            return defaultWeekModelId;
        }

        #endregion

        #region IDALNotifier Members
        /// <summary>
        /// Loads every notifier and parses its MetadataConfiguration column as XML.
        /// </summary>
        public List<NotifierBO> GetNotifierList()
        {
            var query = "SELECT ID, Name, Description, NotifierType, MetadataConfiguration FROM Notifier";
            var notifiers = new List<NotifierBO>();
            // The lock wraps the using blocks, so the command and reader are disposed before it is
            // released, even on exceptions.
            lock (this)
            {
// ReSharper disable AssignNullToNotNullAttribute
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                XmlDocument xmldoc = new XmlDocument();
                                reader.GetString(4); // this is to avoid a stupid Resharper warning.
                                // LoadXml throws on malformed or empty text, which sends the whole
                                // load to ExceptionManager.
                                xmldoc.LoadXml(reader.GetString(4));
                                notifiers.Add(new NotifierBO(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), xmldoc));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "GetNotifierList " + query);
                    }
                }
// ReSharper restore AssignNullToNotNullAttribute
            }
            // If ExceptionManager returns, the notifiers read before the failure are returned.
            return notifiers;
        }

        /// <summary>
        /// Returns null when no row has the ID. Ids below 1 are rejected before any query runs.
        /// </summary>
        public NotifierBO GetNotifierByID(int notifierID)
        {
            if (notifierID < 1)
            {
                throw new DALExceptionInvalidParameter("GetNotifierByID notifierID Invalid");
            }
            var query = "SELECT ID, Name, Description, NotifierType, MetadataConfiguration FROM Notifier WHERE ID = @ID";
            NotifierBO notifier = null;
            lock (this)
            {
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@ID", SqlDbType.Int);
                    command.Prepare();
                    command.Parameters["@ID"].Value = notifierID;
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            // Only the first matching row is read.
                            if (reader.Read())
                            {
                                XmlDocument xmldoc = new XmlDocument();
                                xmldoc.LoadXml(reader.GetString(4));
                                notifier = new NotifierBO(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), xmldoc);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "GetNotifierByID " + query);
                    }
                }
            }
            return notifier;
        }

        /// <summary>
        /// Returns the first notifier whose NotifierType equals the argument, or null when none
        /// matches.
        /// </summary>
        public NotifierBO GetNotifierByType(string notifierType)
        {
            if (notifierType == null)
            {
                throw new DALExceptionInvalidParameter("GetNotifierByType notifierType Invalid");
            }
            var query = "SELECT ID, Name, Description, NotifierType, MetadataConfiguration FROM Notifier WHERE NotifierType = @NotifierType";
            NotifierBO notifier = null;
            lock (this)
            {
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@NotifierType", SqlDbType.NVarChar);
                    command.Prepare();
                    command.Parameters["@NotifierType"].Value = (notifierType != null) ? notifierType : DBNull.Value;
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                XmlDocument xmldoc = new XmlDocument();
                                xmldoc.LoadXml(reader.GetString(4));
                                notifier = new NotifierBO(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), xmldoc);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "GetNotifierByType " + query);
                    }
                }
            }
            return notifier;
        }

        /// <summary>
        /// Replaces a notifier's configuration with the document's outer XML, then notifies
        /// subscribers.
        /// </summary>
        public void SetNotifier(int notifierID, XmlDocument configuration)
        {
            if (configuration == null || notifierID < 1)
            {
                throw new DALExceptionInvalidParameter("SetNotifier Invalid parameters");
            }
            var query = "UPDATE Notifier SET MetadataConfiguration = @MetadataConfiguration WHERE ID = @id";

            // This update goes through NonQueryRequest, which takes the lock.
            NonQueryRequest(query,
                new SqlCeParameter("@MetadataConfiguration", SqlDbType.NText) { Value = configuration.OuterXml },
                new SqlCeParameter("@id", SqlDbType.Int) { Value = notifierID }
                );

            // The row is re-read only when a handler is attached. The event carries whatever
            // GetNotifierByID returns, which is null when no row has that ID.
            if (OnNotifierChanged != null)
            {
                NotifierBO notifier = GetNotifierByID(notifierID); // getting value autput
                // The change kind is always reported as an update.
                OnNotifierChanged(ChangeActionEvent.Update, notifier); // generating event
            }
        }

        /// <summary>
        /// Same flow keyed by type. The UPDATE changes every row sharing that NotifierType, while
        /// the event carries only the first row GetNotifierByType finds.
        /// </summary>
        public void SetNotifier(string notifierType, XmlDocument configuration)
        {
            if (configuration == null)
            {
                throw new DALExceptionInvalidParameter("SetNotifier Invalid parameters");
            }
            var query = "UPDATE Notifier SET MetadataConfiguration = @MetadataConfiguration WHERE NotifierType = @NotifierType";

            NonQueryRequest(query,
                new SqlCeParameter("@MetadataConfiguration", SqlDbType.NText) { Value = configuration.OuterXml },
                new SqlCeParameter("@NotifierType", SqlDbType.NVarChar) { Value = notifierType }
                );

            if (OnNotifierChanged != null)
            {
                NotifierBO notifier = GetNotifierByType(notifierType); // getting value autput
                OnNotifierChanged(ChangeActionEvent.Update, notifier); // generating event
            }
        }

        /// <summary>
        /// Custom accessors over the OnNotifierChanged delegate field.
        /// MethodImplOptions.Synchronized on instance accessors locks this, the same monitor the
        /// data methods use, so subscribing waits for any running query.
        /// </summary>
        public event DataSourceChangedEventHandler<NotifierBO> NotifierChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnNotifierChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnNotifierChanged -= value; }
        }

        #endregion
    }
}
