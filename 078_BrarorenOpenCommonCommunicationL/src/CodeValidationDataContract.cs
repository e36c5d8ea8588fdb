/*
 * Carries only a validity flag and an Error contract, without the security status that
 * CheckCodeMethodResultDataContract adds.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    [DataContract]
    public class CodeValidationDataContract
    {
        [DataMember]
        public Boolean IsValid;

        [DataMember]
        public ErrorDataContract Error;
    }
}
