/*
 * Reads and writes rows of the Resources table over the shared SqlCeConnectionInstance, turns each
 * row into a ResourceBO, and tells ResourceChanged subscribers about adds, updates and removals.
 * Queries and multi-step writes run inside lock(this), the same monitor the synchronized event
 * accessors use. As a result, an insert and its SELECT @@IDENTITY, or a delete and its reference
 * cleanup, do not interleave with other locked work on this instance. Removal first reads the rows
 * it is about to delete, so their Type and Path can clear references in other tables and the
 * removed objects can go to subscribers. DeleteNotInDBResources then compares the background and
 * icon directories against the table and deletes files that no row names.
 */
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Object managing the database requests for a SQlCE database
    /// </summary>
    public sealed partial class DALSqlCE : IDAL
        , IDALDevice
        , IDALCamera
        , IDALHouseStatus
        , IDALJournal
        , IDALCameraArchive
        , IDALContactInfo
        , IDALServer
        , IDALSequence
        , IDALController
        , IDALDataBaseVersion
        , IDALEasy
        , IDALNotifier
        , IDALFavorite
        , IDALGroup
        , IDALProfile
        , IDALProfileExtension
        , IDALResource
        , IDALPortal
        , IDALBRIEPTransaction
        , IDALSequenceData
        , IDALSequenceDataFolder
        , IDALScheduler
        , IDALMeasuring
        , IDALETSInstallation
        , IDALCRUDAccessor
    {
        ///<summary>
        /// Resource changed event.
        /// </summary>
        public event DataSourceChangedEventHandler<ResourceBO> ResourceChanged
        {
            // Synchronized on an instance accessor locks this, the same monitor the query methods
            // take with lock(this), so a subscribe waits while a query or write holds it.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new multicast delegate, so a copy already taken by a
                // raising method is not affected by this assignment.
                OnResourceChanged = (DataSourceChangedEventHandler<ResourceBO>)Delegate.Combine(OnResourceChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged; removing the
                // last one sets the field to null, which every raising site checks for.
                OnResourceChanged = (DataSourceChangedEventHandler<ResourceBO>)Delegate.Remove(OnResourceChanged, value);
            }
        }
        #region Resource
        /// <summary>
        /// Returns All Resources from database
        /// </summary>
        /// <returns>all Resource</returns>
        public List<ResourceBO> GetResources()
        {
            // Column ordinals used below: 0 ID, 1 Name, 2 Type, 3 Hash, 4 FriendlyName, 5 guid, 6
            // Compressed. There is no ORDER BY, so row order is whatever the engine returns.
            String req = "SELECT ID, Name, Type, Hash, FriendlyName, guid, Compressed FROM Resources";

            List<ResourceBO> lstToReturn = new List<ResourceBO>();

            // The connection is shared by the whole instance, so the command and its reader must
            // live entirely inside the lock.
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Compressed (ordinal 6) goes in the fifth constructor argument
                                // and guid (ordinal 5) in the sixth. Name is passed both second
                                // and seventh, the same shape the other readers and the Add
                                // methods use.
                                lstToReturn.Add(new ResourceBO(reader.GetInt32(0), reader.GetString(1), (ResourceType)reader.GetInt32(2), reader.GetInt32(3), reader.GetBoolean(6), reader.GetGuid(5), reader.GetString(1), reader.GetString(4)));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // If ExceptionManager returns instead of throwing, the rows read before
                        // the failure stay in the list and are returned.
                        this.ExceptionManager(ex, "GetResources " + req);
                    }
                }
            }

            return lstToReturn;
        }

        /// <summary>
        /// Returns resources by id
        /// </summary>
        /// <param name="id">resource id</param>
        /// <returns>corresponding resource</returns>
        public ResourceBO GetResourceByID(int id)
        {
            // Zero passes this check; only negative ids are rejected before the database is
            // touched.
            if (id < 0)
            {
                throw new DALExceptionInvalidParameter("GetResourcesByID invalid parameters");
            }

            // ID is not selected, so the ordinals shift: 0 Name, 1 Type, 2 Hash, 3 FriendlyName, 4
            // guid, 5 Compressed.
            String req = "SELECT Name, Type, Hash, FriendlyName, guid, Compressed FROM Resources WHERE (ID = @id)";

            ResourceBO toReturn = null;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@id", SqlDbType.Int);

                    // The parameter is declared with its type before Prepare and only given a
                    // value afterwards.
                    cmd.Prepare();

                    cmd.Parameters["@id"].Value = id;
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first row is read; an id with no row leaves toReturn null.
                            if (reader.Read())
                            {
                                // The id argument becomes the object's ID rather than being read
                                // back.
                                toReturn = new ResourceBO(id, reader.GetString(0), (ResourceType)reader.GetInt32(1), reader.GetInt32(2), reader.GetBoolean(5), reader.GetGuid(4), reader.GetString(0), reader.GetString(3));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.ExceptionManager(ex, "GetResourceByID " + req);
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Returns resource by guid
        /// </summary>
        /// <param name="guid"> guid corresponding to the wanted resource</param>
        /// <returns>corresponding resource</returns>
        public ResourceBO GetResourceByGuid(Guid guid)
        {
            // Guid.Empty is rejected up front; any other value queries the table.
            if (guid == Guid.Empty)
            {
                throw new DALExceptionInvalidParameter("GetResourcesByGuid invalid parameters");
            }

            // Ordinals: 0 Id, 1 Name, 2 Type, 3 Hash, 4 FriendlyName, 5 Compressed. The guid
            // itself is taken from the argument.
            String req = "SELECT Id, Name, Type, Hash, FriendlyName, Compressed FROM Resources WHERE (Guid = @guid)";

            ResourceBO toReturn = null;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@guid", SqlDbType.UniqueIdentifier);

                    cmd.Prepare();

                    cmd.Parameters["@guid"].Value = guid;
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            // A guid with no matching row returns null; if several rows share it,
                            // only the first one read is used.
                            if (reader.Read())
                            {
                                toReturn = new ResourceBO(reader.GetInt32(0), reader.GetString(1), (ResourceType)reader.GetInt32(2), reader.GetInt32(3), reader.GetBoolean(5), guid, reader.GetString(1), reader.GetString(4));
                                logger.Debug("SQL CE: result" + toReturn.ID);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.ExceptionManager(ex, "GetResourceByGuid " + req);
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Returns all resource from one type
        /// </summary>
        /// <param name="type">resource type</param>
        /// <returns>all resource from type</returns>
        public List<ResourceBO> GetResourcesByType(ResourceType type)
        {
            // Type is not selected, so the ordinals are 0 ID, 1 Name, 2 Hash, 3 FriendlyName, 4
            // guid, 5 Compressed, and every object gets the type argument.
            String req = "SELECT ID, Name, Hash, FriendlyName, guid, Compressed FROM Resources WHERE (Type = @type)";

            List<ResourceBO> toReturn = new List<ResourceBO>();

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@type", SqlDbType.Int);

                    cmd.Prepare();

                    // The enum value is assigned to an Int parameter; a type with no rows yields
                    // an empty list.
                    cmd.Parameters["@type"].Value = type;
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                toReturn.Add(new ResourceBO(reader.GetInt32(0), reader.GetString(1), type, reader.GetInt32(2), reader.GetBoolean(5), reader.GetGuid(4), reader.GetString(1), reader.GetString(3)));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.ExceptionManager(ex, "GetResourcesByType " + req);
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Returns all resources whose id is in the given list
        /// </summary>
        /// <param name="resourcesID"> resource's id list</param>
        /// <returns>all desired resource</returns>
        public List<ResourceBO> GetResourcesByListID(List<int> resourcesID)
        {
            List<ResourceBO> toReturn = new List<ResourceBO>();

            // A null or empty list skips all queries and returns an empty list.
            if (resourcesID != null && resourcesID.Count > 0)
            {
                // IDs are sent in batches of at most 20 parameters, one SELECT per batch. With 45
                // IDs the batches are 20, 20 and 5, and startId moves 0, 20, 40, 45.
                int startId = 0;
                //20 max parameters
                int numberOfRecords = (resourcesID.Count > 20)? 20:resourcesID.Count;

                // The array is sized for the first batch, which is the largest. Later, smaller
                // batches overwrite only its first numberOfRecords slots, and only those slots are
                // read.
                Int32[] tempIDparamTable = new Int32[numberOfRecords];

                while (numberOfRecords > 0)
                {
                    resourcesID.CopyTo(startId, tempIDparamTable, 0, numberOfRecords);
                    // For a batch of three this builds "WHERE ID IN (@P0,@P1,@P2)"; the comma is
                    // left out after the last placeholder.
                    StringBuilder IDsfilter = new StringBuilder("SELECT ID, Name, Type, Hash, FriendlyName, guid, Compressed FROM Resources WHERE ID IN (");
                    SqlCeParameter[] parameterArray = new SqlCeParameter[numberOfRecords];
                    for (int i = 0; i < numberOfRecords; i++)
                    {
                        IDsfilter.Append("@P" + i.ToString());
                        parameterArray[i] = new SqlCeParameter("@P" + i.ToString(), SqlDbType.Int) { Value = tempIDparamTable[i] };
                        if (i < numberOfRecords - 1)
                        {
                            IDsfilter.Append(",");
                        }
                    }
                    IDsfilter.Append(")");
                    // The lock is taken per batch, so other locked calls can run between batches.
                    lock (this)
                    {
                        using (SqlCeCommand cmd = new SqlCeCommand(IDsfilter.ToString(), SqlCeConnectionInstance))
                        {
                            cmd.Parameters.AddRange(parameterArray);
                            try
                            {
                                using (SqlCeDataReader reader = cmd.ExecuteReader())
                                {
                                    // Results come in database order within each batch, not in the
                                    // order of resourcesID. An id missing from the table is simply
                                    // absent, and an id repeated in two different batches is
                                    // returned twice.
                                    while (reader.Read())
                                    {
                                        toReturn.Add(new ResourceBO(reader.GetInt32(0), reader.GetString(1), (ResourceType)reader.GetInt32(2), reader.GetInt32(3), reader.GetBoolean(6), reader.GetGuid(5), reader.GetString(1), reader.GetString(4)));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors here are only logged, so a failing batch adds nothing and
                                // the loop goes on to the next batch.
                                logger.Error("GetResourcesByListID", ex);
                            }
                        }
                    }
                    startId += numberOfRecords;
                    // Once startId reaches Count this becomes 0 and the loop ends.
                    numberOfRecords = (resourcesID.Count - startId) > 20 ? 20 : resourcesID.Count - startId;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Add a resource in the database
        /// </summary>
        /// <param name="length">adler32</param>
        /// <param name="type">type of the resource</param>
        /// <param name="friendlyNameWithExt">file name</param>
        /// <param name="guid">resource GUID</param>
        /// <returns>added resource, null if not added</returns>
        public ResourceBO AddResource(int length, ResourceType type, String friendlyNameWithExt, Guid guid)
        {
            // length is stored in the Hash column; zero or negative values are refused.
            if (length <= 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters AddResource");
            }

            // The stored Name is the guid text plus the friendly name's extension. For example,
            // "garden.png" gives the guid text followed by ".png", and a name without an extension
            // gives the bare guid text. DeleteNotInDBResources relies on this name when matching
            // files.
            String name = guid.ToString() + Path.GetExtension(friendlyNameWithExt);
            // New rows are always written with compressed = 0, matching the false passed to the
            // returned object.
            String req = "INSERT INTO Resources (Name, Type, Hash, Guid, FriendlyName, compressed) Values (@Name, @Type, @Hash, @Guid, @FriendlyName, 0)";

            ResourceBO toReturn = null;

            // The insert and the SELECT @@IDENTITY run under one lock on the shared connection, so
            // the identity read belongs to this insert.
            lock (this)
            {
                int resultUpdate = NonQueryRequest(req, new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = name },
                    new SqlCeParameter("@Type", SqlDbType.Int) { Value = type },
                    new SqlCeParameter("@Hash", SqlDbType.Int) { Value = length },
                    new SqlCeParameter("@Guid", SqlDbType.UniqueIdentifier) { Value = guid.ToString() },
                    new SqlCeParameter("@FriendlyName", SqlDbType.NVarChar) { Value = friendlyNameWithExt });

                // Only a result of exactly 1 builds the object and raises the event; any other
                // result returns null.
                if (resultUpdate == 1)
                {
                    req = "SELECT @@IDENTITY";
                    int id = 0;

                    using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                    {
                        try
                        {
                            // If ExceptionManager returns after a failure here, id stays 0 and the
                            // object is still built and announced with that id.
                            id = int.Parse(cmd.ExecuteScalar().ToString());
                        }
                        catch (Exception ex)
                        {
                            this.ExceptionManager(ex, "AddResource " + req);
                        }
                    }

                    // The returned object is built from the inserted values, not read back from
                    // the table.
                    toReturn = new ResourceBO(id, name, type, length, false, guid, name, friendlyNameWithExt);

                    // The delegate is copied first, so a handler removed between the null check
                    // and the call cannot cause a null invocation. Handlers run while this lock is
                    // still held.
                    DataSourceChangedEventHandler<ResourceBO> handler = OnResourceChanged;
                    if (handler != null)
                    {
                        handler(ChangeActionEvent.Add, toReturn);
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Add a resource in the database
        /// </summary>
        /// <param name="length">adler32</param>
        /// <param name="type">type of the resource</param>
        /// <param name="filename">file name</param>
        /// <returns>added resource, null if not added</returns>
        public ResourceBO AddResource(int length, ResourceType type, String filename)
        {
            if (length <= 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters AddResource");
            }

            // Unlike the other overload, a fresh guid is generated here, so each call produces a
            // distinct Name.
            Guid guid = Guid.NewGuid();
            String name = guid + Path.GetExtension(filename);
            String req = "INSERT INTO Resources (Name, Type, Hash, Guid, FriendlyName, compressed) Values (@Name, @Type, @Hash, @Guid, @FriendlyName, 0)";

            ResourceBO toReturn = null;

            lock (this)
            {
                // The guid is passed as a Guid value here, while the other overload passes its
                // string form.
                int resultUpdate = NonQueryRequest(req, new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = name },
                    new SqlCeParameter("@Type", SqlDbType.Int) { Value = type },
                    new SqlCeParameter("@Hash", SqlDbType.Int) { Value = length },
                    new SqlCeParameter("@Guid", SqlDbType.UniqueIdentifier) { Value = guid },
                    new SqlCeParameter("@FriendlyName", SqlDbType.NVarChar) { Value = filename });

                if (resultUpdate == 1)
                {
                    req = "SELECT @@IDENTITY";
                    int id = 0;

                    using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                    {
                        try
                        {
                            id = int.Parse(cmd.ExecuteScalar().ToString());
                        }
                        catch (Exception ex)
                        {
                            this.ExceptionManager(ex, "AddResource " + req);
                        }
                    }

                    toReturn = new ResourceBO(id, name, type, length, false, guid,name,filename);

                    DataSourceChangedEventHandler<ResourceBO> handler = OnResourceChanged;
                    if (handler != null)
                    {
                        handler(ChangeActionEvent.Add, toReturn);
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Inserts a resource under a guid string supplied by the caller instead of a new one, so
        /// Name becomes that guid plus the friendly name's extension and existing files named that
        /// way stay matched.
        /// </summary>
        public ResourceBO ImportResource(int length, ResourceType type, String oldGuid, String friendlyname)
        {
            if (length <= 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters AddResource");
            }

            String name = oldGuid + Path.GetExtension(friendlyname);
            String req = "INSERT INTO Resources (Name, Type, Hash, Guid, FriendlyName, compressed) Values (@Name, @Type, @Hash, @Guid, @FriendlyName, 0)";

            ResourceBO toReturn = null;

            lock (this)
            {
                int resultUpdate = NonQueryRequest(req, new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = name },
                    new SqlCeParameter("@Type", SqlDbType.Int) { Value = type },
                    new SqlCeParameter("@Hash", SqlDbType.Int) { Value = length },
                    new SqlCeParameter("@Guid", SqlDbType.UniqueIdentifier) { Value = oldGuid },
                    new SqlCeParameter("@FriendlyName", SqlDbType.NVarChar) { Value = friendlyname });

                if (resultUpdate == 1)
                {
                    req = "SELECT @@IDENTITY";
                    int id = 0;

                    using (SqlCeCommand cmd = new SqlCeCommand(req, SqlCeConnectionInstance))
                    {
                        try
                        {
                            id = int.Parse(cmd.ExecuteScalar().ToString());
                        }
                        catch (Exception ex)
                        {
                            this.ExceptionManager(ex, "AddResource " + req);
                        }
                    }

                    // new Guid throws FormatException if oldGuid is not a valid GUID string.
                    toReturn = new ResourceBO(id, name, type, length, false, new Guid(oldGuid), name, friendlyname);

                    DataSourceChangedEventHandler<ResourceBO> handler = OnResourceChanged;
                    if (handler != null)
                    {
                        handler(ChangeActionEvent.Add, toReturn);
                    }
                }
            }

            return toReturn;
        }



        /// <summary>
        /// Updates resource into database
        /// </summary>
        /// <param name="resource">resource to change</param>
        public void SetResource(ResourceBO resource)
        {
            // Path must be non-null even though only Type, Hash and ID are used. Name and
            // FriendlyName stay as stored.
            if (resource == null || resource.Hash < 0 || resource.Path == null || resource.ID < 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters SetResource");
            }

            int resultUpdate = this.NonQueryRequestWithLock("UPDATE resources SET type = @type, hash = @hash WHERE id = @id",
                new SqlCeParameter("@type", SqlDbType.Int) { Value = resource.Type },
                new SqlCeParameter("@hash", SqlDbType.Int) { Value = resource.Hash },
                new SqlCeParameter("@id", SqlDbType.Int) { Value = resource.ID });


            // Subscribers receive the caller's object, not a fresh read, and only when the update
            // reports 1; an unknown id raises nothing.
            if (resultUpdate == 1)
            {
                DataSourceChangedEventHandler<ResourceBO> handler = OnResourceChanged;
                if (handler != null)
                {
                    handler(ChangeActionEvent.Update, resource);
                }
            } 
        }

        /// <summary>
        /// Sets the name of the resource object
        /// </summary>
        /// <param name="id">resource id</param>
        /// <param name="newname">new name of the resource</param>
        /// <returns>the updated object</returns>
        public ResourceBO SetResourceNameByID(int id, String newname)
        {
            ResourceBO toReturn = null;

            // newname may be empty but not null.
            if (id < 0 || newname == null)
            {
                throw new DALExceptionInvalidParameter("SetIndex Invalid parameters");
            }

            int resultUpdate = this.NonQueryRequestWithLock("UPDATE resources SET friendlyname = @friendlyname WHERE id = @id",
                    new SqlCeParameter("@friendlyname", SqlDbType.NVarChar) { Value = newname },
                    new SqlCeParameter("@id", SqlDbType.Int) { Value = id });


            // toReturn is filled only when a subscriber exists, so with no subscribers this
            // returns null even after a successful rename.
            if (resultUpdate == 1)
            {
                DataSourceChangedEventHandler<ResourceBO> handler = OnResourceChanged;
                if (handler != null)
                {
                    // The re-read gives subscribers the stored row, including the new
                    // FriendlyName.
                    toReturn = GetResourceByID(id);
                    handler(ChangeActionEvent.Update, toReturn);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Delete one resource from the database
        /// </summary>
        /// <param name="id">id of the resource to remove</param>
        /// <returns>the removed object</returns>
        public ResourceBO RemoveResource(int id)
        {
            if (id < 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters RemoveResource");
            }

            // An id with no matching row removes nothing and returns null.
            return RemoveResources(new List<int>() { id }).Find(resource => resource.ID == id);
        }

        /// <summary>
        /// Delete Resources from the database
        /// </summary>
        /// <param name="resourcesID"> resources id</param>
        /// <returns>the removed resources </returns>
        public List<ResourceBO> RemoveResources(List<int> resourcesID)
        {
            //Check parameters
            if (resourcesID == null || resourcesID.Count == 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters RemoveResource");
            }

            List<ResourceBO> removedResources = new List<ResourceBO>();

            // The rows are read before deleting because afterwards they no longer exist. Their
            // Type and Path drive the reference cleanup, and they are what subscribers and the
            // caller receive. This read takes its own locks, separate from the one below.
            removedResources = this.GetResourcesByListID(resourcesID);

            lock (this)
            {
                //DELETE query
                int resultDelete = NonQueryRequestWithListFilter("DELETE FROM Resources", "id", SqlDbType.Int, resourcesID);

                // If nothing was deleted, no references are touched and no events fire, but the
                // list read beforehand is still returned.
                if (resultDelete > 0)
                {
                    List<String> backgrounds = new List<String>();
                    List<String> icons = new List<String>();
                    // Only Background and Icon resources are collected; other types are deleted
                    // without touching other tables.
                    removedResources.ForEach(delegate(ResourceBO resource)
                    {
                        if (resource.Type == ResourceType.Background)
                        {
                            backgrounds.Add(resource.Path);
                        }
                        else if (resource.Type == ResourceType.Icon)
                        {
                            icons.Add(resource.Path);
                        }
                    });

                    if (backgrounds != null && backgrounds.Count > 0)
                    {
                        // Rows in Groups and Profile whose background column equals a removed
                        // background's Path are reset to an empty string.
                        this.NonQueryRequestWithListFilter("UPDATE Groups SET BackgroundID = ''", "BackgroundID", SqlDbType.NVarChar, backgrounds);
                        this.NonQueryRequestWithListFilter("UPDATE Profile SET Backgroundid = ''", "Backgroundid", SqlDbType.NVarChar, backgrounds);
                    }

                    if (icons != null && icons.Count > 0)
                    {
                        // Icon references are replaced with fixed default identifiers in Groups,
                        // Sequence and Device, and cleared in HouseStatus.
                        this.NonQueryRequestWithListFilter("UPDATE Groups SET IconID = 'L0_A_A_0001'", "IconID", SqlDbType.NVarChar, icons);
                        this.NonQueryRequestWithListFilter("UPDATE Sequence SET Icon = 'L0_B_E_000_1'", "Icon", SqlDbType.NVarChar, icons);
                        this.NonQueryRequestWithListFilter("UPDATE Device SET Icon = 'L0_B_A_000_2'", "Icon", SqlDbType.NVarChar, icons);
                        this.NonQueryRequestWithListFilter("UPDATE HouseStatus SET Icon = ''", "Icon", SqlDbType.NVarChar, icons);
                    }

                    DataSourceChangedEventHandler<ResourceBO> handler = OnResourceChanged;
                    if (handler != null)
                    {
                        // One Remove event is raised per resource read beforehand, inside the
                        // lock.
                        removedResources.ForEach(delegate(ResourceBO resource)
                        {
                            handler(ChangeActionEvent.Remove, resource);
                        });
                    }
                }
            }

            return removedResources;
        }

        /// <summary>
        /// Delete resource files in resource directory not contained in DB
        /// </summary>
        public void DeleteNotInDBResources()
        {
            //Récupération des resources de la DB
            List<ResourceBO> dbResources = this.GetResources();
            // Collects each Name without its extension, which for rows created by the Add and
            // Import methods is the guid text.
            List<String> guid = new List<String>();
            dbResources.ForEach(delegate(ResourceBO rBO)
            {
                guid.Add(Path.GetFileNameWithoutExtension(rBO.Name));
            });

            //Récupération des fichiers de resources
            List<FileInfo> diskResources = new List<FileInfo>();

            // A missing directory is skipped; only files directly inside each directory are
            // listed, not subdirectories.
            if (Directory.Exists(m_BackgroundDirectory))
            {
                DirectoryInfo diRessource = new DirectoryInfo(m_BackgroundDirectory);
                diskResources.AddRange(diRessource.GetFiles());
            }
            if (Directory.Exists(m_IconDirectory))
            {
                DirectoryInfo diRessource = new DirectoryInfo(m_IconDirectory);
                diskResources.AddRange(diRessource.GetFiles());
            }

            //Suppression des fichiers n'étant pas référencés
            diskResources.ForEach(delegate(FileInfo fi)
            {
                // The match is on the name without extension and is case-sensitive, so "x.png" on
                // disk is kept by a row named "x.jpg". If the table has no rows, every listed file
                // is deleted. Each check scans the whole list, so the cost grows with files times
                // rows.
                if (!guid.Contains(Path.GetFileNameWithoutExtension(fi.Name)))
                {
                    fi.Delete();
                }
            });

        }
        #endregion
    }
}
