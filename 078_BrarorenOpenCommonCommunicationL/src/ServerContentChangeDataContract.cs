/*
 * Serializable record of one server content change: action, affected object type and value as
 * text.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class ServerContentChangeDataContract
    {
        [DataMember]
        public ChangeActionEvent ChangeAction;

        [DataMember]
        public ObjectType ChangeObjectType;

        [DataMember]
        public string ChangeValue;
    }
}
