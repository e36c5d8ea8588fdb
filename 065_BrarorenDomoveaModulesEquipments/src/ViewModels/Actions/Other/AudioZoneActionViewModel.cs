using System.Collections.Generic;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Other
{
    /// <summary>
    /// Audio Zone view model.
    /// </summary>
    public class AudioZoneActionViewModel : OnOffActionViewModel
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioZoneActionViewModel"/> class.
        /// </summary>
        /// <param name="urn">The URN.</param>
        public AudioZoneActionViewModel(string urn)
            : this(urn, ActionType.AudioZone)
        {
        }

        /// <summary>
        /// Lets derived types reuse the audio zone behaviour with their own action type, on the
        /// speakers device type.
        /// </summary>
        protected AudioZoneActionViewModel(string urn, ActionType type)
            : base(urn, type, DeviceType.MusicPlayerSpeakers)
        {
           
        }

        #endregion

        #region Public Properties

        private DelegateCommand m_SendCurrentVolumeCommand;
        public DelegateCommand SendCurrentVolumeCommand
        {
            get { return m_SendCurrentVolumeCommand ?? (m_SendCurrentVolumeCommand = new DelegateCommand(SendCurrentVolume, CanSendCurrentVolume)); }
        }


        private DelegateCommand m_DecreaseSourceCommand;
        /// <summary>
        /// Decrease the source.
        /// </summary>
        /// <value>
        /// The decrease source command.
        /// </value>
        public DelegateCommand DecreaseSourceCommand
        {
            get { return m_DecreaseSourceCommand ?? (m_DecreaseSourceCommand = new DelegateCommand(DecreaseSource, CanDecreaseSource)); }
        }

        private DelegateCommand m_ToggleMuteCommand;
        /// <summary>
        /// Mute and unmute the zone.
        /// </summary>
        /// <value>
        /// The toggle mute command.
        /// </value>
        public DelegateCommand ToggleMuteCommand
        {
            get { return m_ToggleMuteCommand ?? (m_ToggleMuteCommand = new DelegateCommand(ToggleMute, CanToggleMute)); }
        }


        private DelegateCommand m_IncreaseSourceCommand;
        /// <summary>
        /// Increase the source.
        /// </summary>
        /// <value>
        /// The increase source command.
        /// </value>
        public DelegateCommand IncreaseSourceCommand
        {
            get { return m_IncreaseSourceCommand ?? (m_IncreaseSourceCommand = new DelegateCommand(IncreaseSource, CanIncreaseSource)); }
        }


        private DelegateCommand m_IncreaseVolumeCommand;
        /// <summary>
        /// Gets the increase volume command.
        /// </summary>
        /// <value>
        /// The increase volume command.
        /// </value>
        public DelegateCommand IncreaseVolumeCommand
        {
            get { return m_IncreaseVolumeCommand ?? (m_IncreaseVolumeCommand = new DelegateCommand(IncreaseVolume, CanIncreaseVolume)); }
        }

        private DelegateCommand m_DecreaseVolumeCommand;

        /// <summary>
        /// Gets the decrease volume command.
        /// </summary>
        /// <value>
        /// The decrease volume command.
        /// </value>
        public DelegateCommand DecreaseVolumeCommand
        {
            get { return m_DecreaseVolumeCommand ?? (m_DecreaseVolumeCommand = new DelegateCommand(DecreaseVolume, CanDecreaseVolume)); }
        }

        /// <summary>
        /// Holds the last volume reported by the device or set by the view; it is sent only through
        /// SendCurrentVolumeCommand.
        /// </summary>
        private int m_Volume;

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        /// <value>
        /// The volume.
        /// </value>
        public int Volume
        {
            get
            {
                return m_Volume;
            }
            set
            {
                // Equality checks keep property updates from the device from raising redundant
                // notifications.
                if (m_Volume != value)
                {
                    m_Volume = value;
                    RaisePropertyChanged(() => Volume);
                }
            }
        }

        private bool m_Mute;
        /// <summary>
        /// Gets or sets the mute value of the audio zone.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this audio zone is muted; otherwise, <c>false</c>.
        /// </value>
        public bool Mute
        {
            get
            {
                return m_Mute;
            }
            set
            {
                if (m_Mute != value)
                {
                    m_Mute = value;
                    RaisePropertyChanged(() => Mute);
                    RaisePropertyChanged(() => MuteString);
                }
            }

        }

        /// <summary>
        /// Gets the mute string.
        /// </summary>
        /// <value>
        /// The mute string.
        /// </value>
        public string MuteString
        {
            get { return Mute ? DevicesResources.ActionAudioZoneMuted : DevicesResources.ActionAudioZoneUnmuted; }
        }


        #endregion

        #region Public Methods

        public override void Cleanup()
        {
            base.Cleanup();
        }


        /// <summary>
        /// When this method returns <c>true</c>, the <see cref="SendCurrentVolumeCommand"/> is enabled. Otherwise, the command is disabled.
        /// </summary>
        private bool CanSendCurrentVolume()
        {
            return true;
        }

        /// <summary>
        /// Sends the current volume. 
        /// </summary>
        private void SendCurrentVolume()
        {
            SetVolume();
        }



        /// <summary>
        /// When this method returns <c>true</c>, the <see cref="DecreaseSourceCommand"/> is enabled. Otherwise, the command is disabled.
        /// </summary>
        /// <returns></returns>
        private bool CanDecreaseSource()
        {
            return true;
        }

        /// <summary>
        /// Decreases the source.
        /// </summary>
        private void DecreaseSource()
        {
            // Source and step commands send no parameters; the device itself decides the resulting
            // source or volume.
            DeviceService.SendDeviceActionAsync(Urn, "PreviousSource", null);
        }

        /// <summary>
        /// When this method returns <c>true</c>, the <see cref="ToggleMuteCommand"/> is enabled. Otherwise, the command is disabled.
        /// </summary>
        private bool CanToggleMute()
        {
            return true;
        }

        /// <summary>
        /// Toggles the mute.
        /// </summary>
        private void ToggleMute()
        {
            // Sends the inverse of the last known mute state. Mute is updated only when the device
            // reports back through ApplyProperties, not here.
            var parameters = new Dictionary<int, string>
            {
                {0, Serializer.Serialize(!Mute)}
            };

            // The send is asynchronous, and nothing here waits for it or checks its result.
            DeviceService.SendDeviceActionAsync(Urn, "SetMute", parameters);
        }

        /// <summary>
        /// When this method returns <c>true</c>, the <see cref="IncreaseSourceCommand"/> is enabled. Otherwise, the command is disabled.
        /// </summary>
        private bool CanIncreaseSource()
        {
            return true;
        }

        /// <summary>
        /// Increases the source.
        /// </summary>
        private void IncreaseSource()
        {
            DeviceService.SendDeviceActionAsync(Urn, "NextSource", null);
        }

        /// <summary>
        /// When this method returns <c>true</c>, the <see cref="IncreaseVolumeCommand"/> is enabled. Otherwise, the command is disabled.
        /// </summary>
        private bool CanIncreaseVolume()
        {
            return true;
        }

        /// <summary>
        /// Increases the volume.
        /// </summary>
        private void IncreaseVolume()
        {
            DeviceService.SendDeviceActionAsync(Urn, "StepUp", null);
        }

        /// <summary>
        /// When this method returns <c>true</c>, the <see cref="DecreaseVolumeCommand"/> is enabled. Otherwise, the command is disabled.
        /// </summary>
        private bool CanDecreaseVolume()
        {
            return true;
        }

        /// <summary>
        /// Decreases the volume.
        /// </summary>
        private void DecreaseVolume()
        {
            DeviceService.SendDeviceActionAsync(Urn, "StepDown", null);
        }


        /// <summary>
        /// Sets the volume.
        /// </summary>
        private void SetVolume()
        {
            // The volume is sent as the single parameter at index 0.
            var parameters = new Dictionary<int, string>
                                 {
                                     {0, Serializer.Serialize(Volume)}
                                 };

            DeviceService.SendDeviceActionAsync(Urn, "SetVolumeTarget", parameters);
        }

        /// <summary>
        /// Only the keys present in the update are applied, so a partial update leaves the other
        /// value unchanged.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            // The base update is applied first; the zone's own volume and mute are read
            // afterwards.
            base.ApplyProperties(properties);
            if (properties.Properties.ContainsKey("Volume"))
            {
                Volume = Serializer.Deserialize<int>(properties.Properties["Volume"]);
            }

            if (properties.Properties.ContainsKey("Mute"))
            {
                Mute = Serializer.Deserialize<bool>(properties.Properties["Mute"]);
            }
        }

        #endregion

    }
}
