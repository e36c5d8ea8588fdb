/*
 * Wraps a single bool value with an Error contract, so a call can return a flag and its error data
 * together.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    public class BooleanDataContract
    {
        [DataMember]
        public bool boolean;

        [DataMember]
        public ErrorDataContract Error;
    }
}
