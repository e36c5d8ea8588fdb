/*
 * Result of a change-code action holding a ChangeCodeResult value and an Error contract. Deriving
 * from MethodResult lets it sit in SendActionsResult.ActionResults next to other action results.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{

    public class ChangeCodeMethodResultDataContract : MethodResult
    {

        [DataMember]
        public ChangeCodeResult Result;

        [DataMember]
        public ErrorDataContract Error;

        public ChangeCodeMethodResultDataContract() { }
        /// <summary>
        /// Always creates an empty ErrorDataContract, so a result built this way never carries a
        /// null Error.
        /// </summary>
        public ChangeCodeMethodResultDataContract(ChangeCodeResult result)
        {
            this.Result = result;
            this.Error = new ErrorDataContract();
        }
    }
}
