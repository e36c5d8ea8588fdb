/*
 * Request carrying the current code and the replacement code for a code change.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ChangeCodeRequestDataContract
    {
        
        [DataMember]
        public string OldCode;

       
        [DataMember]
        public string NewCode;
    }
}
