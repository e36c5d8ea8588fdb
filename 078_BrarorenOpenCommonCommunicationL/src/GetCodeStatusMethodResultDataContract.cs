/*
 * Result of a code-status query, derived from MethodResult, reporting whether the code is locked
 * and the number of attempts, plus an Error contract.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System;
using System.Runtime.Serialization;
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{

    [DataContract]
    public class GetCodeStatusMethodResultDataContract : MethodResult
    {
        [DataMember]
        public Boolean IsLocked;

        [DataMember]
        public Int32 NumberOfAttempts;

        [DataMember]
        public ErrorDataContract Error;

        public GetCodeStatusMethodResultDataContract() { }
        /// <summary>
        /// Copies both values and always creates an empty Error, so results built here never have a
        /// null Error.
        /// </summary>
        public GetCodeStatusMethodResultDataContract(bool isLocked, int numberOfAttempts)
        {
            IsLocked = isLocked;
            NumberOfAttempts = numberOfAttempts;
            this.Error = new ErrorDataContract();
        }
    }
}
