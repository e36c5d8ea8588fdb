/*
 * Pairs a trigger's Guid with a house status that is held as a plain integer rather than as an
 * enumeration value.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class HouseStatusTriggeredActionDataContract
    {
        public Guid TriggerId;
        public int HouseStatus;
    }
}
