/*
 * Carries a ChangeCodeResult outcome and an Error contract. Unlike
 * ChangeCodeMethodResultDataContract, it does not derive from MethodResult and has no
 * constructors.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ChangeCodeResultDataContract
    {
        [DataMember]
        public ChangeCodeResult Result;

        [DataMember]
        public ErrorDataContract Error;
    }
}
