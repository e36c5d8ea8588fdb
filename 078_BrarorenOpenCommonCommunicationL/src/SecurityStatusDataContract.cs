/*
 * Reports whether code entry is blocked and how many attempts have been made, with an Error
 * contract. CheckCodeMethodResultDataContract nests it as its SecurityStatus.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{

    [DataContract]
    public class SecurityStatusDataContract
    {
        [DataMember]
        public bool IsBlocked;

        [DataMember]
        public int NumberOfAttempts;

        [DataMember]
        public ErrorDataContract Error;

        public SecurityStatusDataContract() { }
        /// <summary>
        /// Error is not assigned here and stays null.
        /// </summary>
        public SecurityStatusDataContract(bool isBlocked, int numberOfAttempts)
        {
            this.IsBlocked = isBlocked;
            this.NumberOfAttempts = numberOfAttempts;
        }
    }
}
