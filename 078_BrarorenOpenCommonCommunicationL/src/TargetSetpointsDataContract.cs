namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Four heating modes (comfort, standby, eco and building protection), each given as a unit and
    /// a setpoint.
    /// </summary>
    [DataContract]
    public class TargetSetpointsDataContract
    {
        /// <summary>
        /// Target Comfort Unit
        /// </summary>
        [DataMember]
        public TemperatureUnits ComfortUnitValue;

        /// <summary>
        /// Target Comfort Setpoint
        /// </summary>
        [DataMember]
        public Single ComfortSetpointValue;
                
        /// <summary>
        /// Target Standby Unit
        /// </summary>
        [DataMember]
        public TemperatureUnits StandbyUnitValue;

        /// <summary>
        /// Target Standby Setpoint
        /// </summary>
        [DataMember]
        public Single StandbySetpointValue;
        
        /// <summary>
        /// Target Eco Unit
        /// </summary>
        [DataMember]
        public TemperatureUnits EcoUnitValue;

        /// <summary>
        /// Target Eco Setpoint
        /// </summary>
        [DataMember]
        public Single EcoSetpointValue;
        
        /// <summary>
        /// Target Building Protection Unit
        /// </summary>
        [DataMember]
        public TemperatureUnits BuildingProtectionUnitValue;

        /// <summary>
        /// Target Building Protection Setpoint
        /// </summary>
        [DataMember]
        public Single BuildingProtectionSetpointValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
