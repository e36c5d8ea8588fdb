/*
 * Wraps a list of trigger exceptions with one error report for the response as a whole, while
 * every item in Items still has its own Error member.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class TriggerExceptionsDataContract
    {
        [DataMember]
        public List<TriggerExceptionDataContract> Items;

        [DataMember]
        public ErrorDataContract Error;
    }
}
