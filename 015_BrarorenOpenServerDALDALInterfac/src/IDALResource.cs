/*
 * Declares the data-access contract for resource records, addressed by int ID or Guid, filtered by
 * ResourceType, and reported as size and count totals. Besides adding, importing, renaming and
 * removing records, it copies resources between the database and the background and icon folders
 * for backup and restore, and reads resources from another database file given by name.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALResource
    {
        List<ResourceBO> GetResources();

        ResourceBO GetResourceByID(int id);
        ResourceBO GetResourceByGuid(Guid guid);
        
        List<ResourceBO> GetResourcesByType(ResourceType type);

        int GetResourcesSize();

        int GetResourcesCount();

        ResourceBO AddResource(int length,  ResourceType type, string filename);

        ResourceBO AddResource(int length, ResourceType type, string friendlyNameWithExt, Guid guid);
        
        ResourceBO ImportResource(int length, ResourceType type, string oldGuid, string filename);
        
        ResourceBO RemoveResource(int id);

        /// <summary>
        /// Bulk removal returns the removed records as a list rather than a count.
        /// </summary>
        List<ResourceBO> RemoveResources(List<int> resourcesID);

        ResourceBO SetResourceNameByID(int id, string newname);

        event DataSourceChangedEventHandler<ResourceBO> ResourceChanged;

        void DeleteNotInDBResources();

        void BackupResourcesInDB(string databaseFileName, string backgroundPath, string iconPath);
        void RestoreResourcesFromDB(string databaseFileName, string backgroundPath, string iconPath, Dictionary<Guid, byte[]> resources);

        void CleanTempResourceTable(string databaseFileName);

        List<ResourceBO> GetResourcesFromFileDB(string databaseFileName);
    }
}
