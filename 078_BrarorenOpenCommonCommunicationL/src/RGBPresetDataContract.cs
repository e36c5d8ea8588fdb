namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// A colour together with the preset it was loaded from.
    /// </summary>
    [DataContract]
    public class RGBPresetDataContract
    {
        /// <summary>
        /// Red value
        /// </summary>
        [DataMember]
        public Int32 RedValue;

        /// <summary>
        /// Green value
        /// </summary>
        [DataMember]
        public Int32 GreenValue;

        /// <summary>
        /// Blue value
        /// </summary>
        [DataMember]
        public Int32 BlueValue;

        /// <summary>
        /// Preset Loaded
        /// </summary>
        [DataMember]
        public Int32 PresetId;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
