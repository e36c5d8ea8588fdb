/*
 * Wraps a single string value with an Error contract, so a call can return both together.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    public class StringDataContract
    {
        [DataMember]
        public string Value;

        [DataMember]
        public ErrorDataContract Error;
    }
}
