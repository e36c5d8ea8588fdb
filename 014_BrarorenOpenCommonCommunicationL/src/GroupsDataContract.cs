/*
 * Group-list result returned by GetGroups and GetGroupsByParentID in IContainerServiceContract,
 * with an error status beside the list.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Groups data.
    /// </summary>
    [DataContract]
    public class GroupsDataContract
    {
        /// <summary>
        /// The same list shape serves both all groups and the children of one parent.
        /// </summary>
        [DataMember]
        public List<GroupBO> Groups;

        [DataMember]
        public ErrorDataContract Error;
    }
}
