/*
 * Carries whether weather comfort is running, as a boolean plus an Error contract, for callers
 * that need only that flag.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class WeatherComfortRunningDataContract
    {
        [DataMember]
        public Boolean WeatherComfortRunningValue;

        [DataMember]
        public ErrorDataContract Error;
    }
}
