/*
 * Single-group result returned by GetGroupByID and AddGroup, pairing a GroupBO with the call's
 * error status.
 */
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Group data.
    /// </summary>
    [DataContract]
    public class GroupDataContract
    {
        [DataMember]
        public GroupBO Group;

        /// <summary>
        /// Status of the group lookup or creation.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
