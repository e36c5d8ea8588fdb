/*
 * Wraps a single double value with an Error contract, so a call can return both together.
 */
using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public class DoubleDataContract
    {
        [DataMember]
        public Double Value;

        [DataMember]
        public ErrorDataContract Error;
    }
}
