/*
 * Result of a code check, derived from MethodResult so it can be returned among action results. It
 * holds whether the code was valid, the SecurityStatusDataContract describing blocking and
 * attempts, and an Error contract.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using System;
    using System.Runtime.Serialization;
    [DataContract]
    public class CheckCodeMethodResultDataContract : MethodResult
    {
        [DataMember]
        public Boolean IsValid;

        [DataMember]
        public SecurityStatusDataContract SecurityStatus;

        [DataMember]
        public ErrorDataContract Error;

        public CheckCodeMethodResultDataContract() { }

        /// <summary>
        /// Keeps the given security status reference as is, which may be null, and always creates
        /// an empty Error, so Error is never null here.
        /// </summary>
        public CheckCodeMethodResultDataContract(bool isValid, SecurityStatusDataContract securityStatus)
        {
            this.IsValid = isValid;
            this.SecurityStatus = securityStatus;
            this.Error = new ErrorDataContract();
        }
    }
}
