namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the dimming step between client and server.
    /// </summary>
    [DataContract]
    public class DimmingStepResponseDataContract
    {
        /// <summary>
        /// Dimming Step in percent
        /// </summary>
        [DataMember]
        public DimmingStep DimmingStep;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the volume target between client and server.
    /// </summary>
    [DataContract]
    public class VolumeTargetDataContract
    {
        /// <summary>
        /// Volume target
        /// </summary>
        [DataMember]
        public int Volume;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the volume status between client and server.
    /// </summary>
    [DataContract]
    public class VolumeStatusDataContract
    {
        /// <summary>
        /// Volume status
        /// </summary>
        [DataMember]
        public int Volume;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the rendering control step delta between client and server.
    /// </summary>
    [DataContract]
    public class StepDeltaRenderingControlDataContract
    {
        /// <summary>
        /// Step delta
        /// </summary>
        [DataMember]
        public int StepDelta;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

/// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the mute state between client and server.
    /// </summary>
    [DataContract]
    public class MuteDataContract
    {
        /// <summary>
        /// Mute state
        /// </summary>
        [DataMember]
        public bool Mute;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the loudness state between client and server.
    /// </summary>
    [DataContract]
    public class LoudnessDataContract
    {
        /// <summary>
        /// Loudness state
        /// </summary>
        [DataMember]
        public bool Loudness;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the presets between client and server.
    /// </summary>
    [DataContract]
    public class PresetsDataContract
    {
        /// <summary>
        /// list of Preset names
        /// </summary>
        [DataMember]
        public string[] Presets;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
