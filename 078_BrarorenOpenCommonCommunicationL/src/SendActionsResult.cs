/*
 * Collects the outcome of sent actions: MethodResult entries of concrete result types, ResultData
 * records with source and error code, and an overall Error contract.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public class SendActionsResult
    {
        [DataMember]
        public List<MethodResult> ActionResults;

        [DataMember]
        public List<ResultData> ResultSet;

        [DataMember]
        public ErrorDataContract Error;
    }
}
