using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.IO;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Session-bound contract for stored multimedia resources. A resource can be reached by its
    /// integer id or by its Guid, and its content is exchanged as a Stream, both on upload and on
    /// download. GetResources carries a 30000 ms timeout, which is 30 seconds, because it returns
    /// the full list of resources. ImportResource takes the previous guid as a string rather than a
    /// Guid, so a caller must pass it in text form. RemoveResources returns an integer count
    /// instead of an error contract, so a caller checks that number rather than an error.
    /// GetSpaceUsed reports the space taken by the resources folder in bytes.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IResourceServiceContract
    {
        /// <summary>
        /// This method returns the list of all stored multimedia resources
        /// </summary>
        /// <returns>An instance of ResourcesDataContract which represents the list of ResourceDataContract</returns>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds=30000)]
        ResourcesDataContract GetResources();

        /// <summary>
        /// This method returns a resource definition
        /// </summary>
        /// <param name="id">the resource id</param>
        /// <returns>the resource for the resource id given as a ResourceDataContract</returns>
        [OperationContract]
        ResourceDataContract GetResourceByID(int id);

        /// <summary>
        /// This method returns a resource definition
        /// </summary>
        /// <param name="guid">the resource guid</param>
        /// <returns>the resource for the resource id given as a ResourceDataContract</returns>
        [OperationContract]
        ResourceDataContract GetResourceByGuid(Guid guid);
        
        /// <summary>
        /// This method returns the list of resources for a given resource type
        /// </summary>
        /// <param name="type">the type of resource for filtering role</param>
        /// <returns>An instance of ResourcesDataContract which represents the list of ResourceDataContract of type equals to the type given in parameters</returns>
        [OperationContract]
        ResourcesDataContract GetResourcesByType(ResourceType type);

        /// <summary>
        /// This method allows to add a new resource
        /// </summary>
        /// <param name="resource">the resource as a stream</param>
        /// <param name="type">the resource type</param>
        /// <param name="filename">the resource file name</param>
        /// <returns>the newly created resource as a ResourceDataContract</returns>
        [OperationContract]
        ResourceDataContract AddResource(Stream resource, ResourceType type, string filename);

        /// <summary>
        /// This method allows to import a resource
        /// </summary>
        /// <param name="resource">the resource as a stream</param>
        /// <param name="type">the resource type</param>       
        /// <param name="oldGuid">the resource previous guid</param>
        /// <param name="filename">the resource file name</param>
        /// <returns>the newly created resource as a ResourceDataContract</returns>
        [OperationContract]
        ResourceDataContract ImportResource(Stream resource, ResourceType type, string oldGuid, string filename);

        /// <summary>
        /// This method allows to rename a resource
        /// </summary>
        /// <param name="id">the resource id</param>
        /// <param name="newname">the resource new name</param>
        /// <returns>the resource with its new name as a ResourceDataContract</returns>
        [OperationContract]
        ResourceDataContract SetResourceNameByID(int id, string newname);

        /// <summary>
        /// This method allows to remove a resource from database
        /// </summary>
        /// <param name="resourceID">the resource id</param>
        /// <returns>an error data contract which handles an eventual error on removing action</returns>
        [OperationContract]
        ErrorDataContract RemoveResource(int resourceID);

        /// <summary>
        /// This method allows to remove a set of resources identified by resources id
        /// </summary>
        /// <param name="resourcesID">a list of resource id</param>
        /// <returns>an IntegerDataContract which handles the nulber of resources in device pdf report</returns>
        [OperationContract]
        IntegerDataContract RemoveResources(List<int> resourcesID);

        /// <summary>
        /// This method returns the resource data as Stream 
        /// </summary>
        /// <param name="resourceID">the resource id</param>
        /// <returns>the resource as a ResourceStreamDataContract</returns>
        [OperationContract]
        ResourceStreamDataContract GetResourceStream(int resourceID);

        /// <summary>
        /// This method returns the resource data as Stream 
        /// </summary>
        /// <param name="resourceGuid">the resource guid</param>
        /// <returns>the resource as a ResourceStreamDataContract</returns>
        [OperationContract]
        ResourceStreamDataContract GetResourceStreamByGuid(Guid resourceGuid);

        /// <summary>
        /// This method returns the space uesd in bytes for the resources folder
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        SpaceUsedDataContract GetSpaceUsed();
    }
}
