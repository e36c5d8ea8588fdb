namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;
    /// <summary>
    /// Carries a CO2 reading both as a threshold band and as numeric values.
    /// </summary>
    [DataContract]
    public class CO2DataContract
    {
        /// <summary>
        /// CO2 Threshold (Low; Medium or High)
        /// </summary>
        [DataMember]
        public CO2ThresholdState CO2Threshold;

        /// <summary>
        /// CO2 concentration (ppm)
        /// </summary>
        [DataMember]
        public double CO2Concentration;

        /// <summary>
        /// CO2 concentration (ppm)
        /// </summary>
        [DataMember]
        public double CO2ConcentrationPPM;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
