using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Contract specifiying json serialized object
    /// </summary>
    [DataContract]
    public class CameraDoorPhoneDataContract
    {
        /// <summary>
        /// Urn of the camera
        /// </summary>
        [DataMember]
        public string Urn;

        /// <summary>
        /// Urn of the bell
        /// </summary>
        [DataMember]
        public string BellUrn;

        /// <summary>
        /// Urn of the pulse button
        /// </summary>
        [DataMember]
        public string PulseButtonUrn;

        /// <summary>
        /// Urn of the light
        /// </summary>
        [DataMember]
        public string LightUrn;

        /// <summary>
        /// Indicate if it is a door phone or not
        /// </summary>
        [DataMember]
        public bool IsDoorPhone;

        /// <summary>
        /// Indicate if there is a pulse button
        /// </summary>
        [DataMember]
        public bool DisplayPulseButton;

        /// <summary>
        /// Indicate if there is an indoor light
        /// </summary>
        [DataMember]
        public bool DisplayLightButtons;

        /// <summary>
        /// Indicate if there is dialer bell camera owner1 must receive a notification
        /// </summary>
        [DataMember]
        public bool SendNotification;

        /// <summary>
        /// Time interval (seconds) between video, bell and alert actions
        /// </summary>
        [DataMember]
        public TimeSpan JumpDelay;

        /// <summary>
        /// Time interval (seconds) at which notifications are sent repeatedly
        /// </summary>
        [DataMember]
        public TimeSpan NotificationInterval;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Parameterless constructor; all URNs and Error are null, flags are false and both delays
        /// are TimeSpan.Zero.
        /// </summary>
        public CameraDoorPhoneDataContract() {}

        /// <summary>
        /// The parameter named PulseButtonUrl is stored in PulseButtonUrn. Error is not set and
        /// stays null.
        /// </summary>
        public CameraDoorPhoneDataContract(string Urn, string BellUrn, string PulseButtonUrl, string LightUrn, bool IsDoorPhone, bool DisplayPulseButton, bool DisplayLightButtons, bool SendNotification,
                                            TimeSpan JumpDelay, TimeSpan NotificationInterval)
        {
            this.Urn = Urn;
            this.BellUrn = BellUrn;
            this.PulseButtonUrn = PulseButtonUrl;
            this.LightUrn = LightUrn;
            this.IsDoorPhone = IsDoorPhone;
            this.DisplayPulseButton = DisplayPulseButton;
            this.DisplayLightButtons = DisplayLightButtons;
            this.SendNotification = SendNotification;
            // Both delays are TimeSpans, so the seconds mentioned on the members are only a unit
            // convention; the data contract serializer writes them as durations, and nothing here
            // rejects zero or negative values.
            this.JumpDelay = JumpDelay;
            this.NotificationInterval = NotificationInterval;
        }
    }
}
