/*
 * Result record pairing one day's solar times with an error status; every field is a public
 * DataMember, so each field name is also its wire name.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Ephemeride Informations
    /// </summary>
    [DataContract]
    public class EphemerideInfoDataContract
    {
        [DataMember]
        public DateTime Date;

        [DataMember]
        public DateTime NoonTime;

        [DataMember]
        public DateTime MidnightTime;

        [DataMember]
        public DateTime SunriseTime;

        [DataMember]
        public DateTime SunsetTime;

        /// <summary>
        /// Status of the lookup that produced these times.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
