/*
 * Carries a list of profile contracts together with an error contract, so both are serialized as
 * one data-contract message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract()]
    public class ProfileListDataContractV4
    {
        [DataMember()]
        public List<ProfileDataContractV4> Items;
        [DataMember()]
        public ErrorDataContract Error;
    }
}
