/*
 * Adds volume and mute to an on/off indicator for an audio zone, reading both from the device
 * property bag before handing the same properties to the base on/off handling.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Other
{
    public class AudioZoneIndicatorViewModel : OnOffIndicatorViewModel
    {
        private int m_Volume;

        private bool m_Mute;

        public AudioZoneIndicatorViewModel(string urn)
            : this(urn, IndicatorType.AudioZone)
        {
        }

        protected AudioZoneIndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type, false)
        {
        }

        public int Volume
        {
            get { return m_Volume; }
            set
            {
                if (m_Volume == value)
                {
                    return;
                }

                m_Volume = value;
                RaisePropertyChanged(() => Volume);

                // VolumeString is derived from Volume, so it is re-announced with it.
                RaisePropertyChanged(() => VolumeString);
            }
        }

        public string VolumeString {
            get
            {
                // Formats the raw number with a percent sign, so 35 becomes "35%"; no range check
                // is applied.
                return string.Format("{0}%", Volume);
            }
        }

        public bool Mute
        {
            get { return m_Mute; }
            set
            {
                if (m_Mute == value)
                {
                    return;
                }

                m_Mute = value;
                RaisePropertyChanged(() => Mute);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A null update is ignored entirely, including the base handling.
            if (properties == null)
            {
                return;
            }

            // Missing keys leave the previous value unchanged.
            if (properties.Properties.ContainsKey("Volume"))
            {
                Volume = Serializer.Deserialize<int>(properties.Properties["Volume"]);
            }

            if (properties.Properties.ContainsKey("Mute"))
            {
                Mute = Serializer.Deserialize<bool>(properties.Properties["Mute"]);
            }

            // The base runs after the volume and mute values are applied.
            base.ApplyProperties(properties);
        }
    }
}
