/*
 * Presents a whole-system HVAC mode selector made of up to nine zones, on top of the on/off
 * indicator it extends. The constructor builds a fixed list of nine reference zones, and each zone
 * reads its own suffixed keys from the device's property bag. ApplyProperties updates the
 * power-cut flag and the system state, then passes the same bag to every reference zone. It then
 * rebuilds Zones from the active zones and FirstZones from the first three of those.
 * SystemStateString and IsSheddingEventMode are recomputed on each read, and their changes are
 * raised by the setters and by ApplyProperties.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac
{
    public class GlobalModeSelectorIndicatorViewModel : OnOff.OnOffIndicatorViewModel
    {
        private readonly ExtendedObservableCollection<ZoneIndicatorViewModel> m_FirstZones;
        /// <summary>
        /// Master list of the nine zones in Z1 to Z9 order. Zones and FirstZones only ever hold
        /// items taken from it, so their order follows it.
        /// </summary>
        readonly List<ZoneIndicatorViewModel> m_ReferenceZones;
        readonly ExtendedObservableCollection<ZoneIndicatorViewModel> m_Zones;
        bool m_PowerCutState;
        SelectorState m_SystemState;

        public GlobalModeSelectorIndicatorViewModel(string urn)
            : base(urn, IndicatorType.GlobalModeSelector, false)
        {
            m_ReferenceZones = new List<ZoneIndicatorViewModel>()
                {
                    new ZoneIndicatorViewModel(urn, "NAMEZ1", "TemperatureZ1", "HvacModeZ1", "ZoneStateZ1", "StateZ1", "NAMEZ1"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ2", "TemperatureZ2", "HvacModeZ2", "ZoneStateZ2", "StateZ2", "NAMEZ2"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ3", "TemperatureZ3", "HvacModeZ3", "ZoneStateZ3", "StateZ3", "NAMEZ3"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ4", "TemperatureZ4", "HvacModeZ4", "ZoneStateZ4", "StateZ4", "NAMEZ4"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ5", "TemperatureZ5", "HvacModeZ5", "ZoneStateZ5", "StateZ5", "NAMEZ5"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ6", "TemperatureZ6", "HvacModeZ6", "ZoneStateZ6", "StateZ6", "NAMEZ6"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ7", "TemperatureZ7", "HvacModeZ7", "ZoneStateZ7", "StateZ7", "NAMEZ7"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ8", "TemperatureZ8", "HvacModeZ8", "ZoneStateZ8", "StateZ8", "NAMEZ8"),
                    new ZoneIndicatorViewModel(urn, "NAMEZ9", "TemperatureZ9", "HvacModeZ9", "ZoneStateZ9", "StateZ9", "NAMEZ9"),
                };

            m_Zones = new ExtendedObservableCollection<ZoneIndicatorViewModel>();
            m_FirstZones = new ExtendedObservableCollection<ZoneIndicatorViewModel>();
            // Before any properties arrive, FirstZones shows Z1 to Z3 whether or not they are
            // active. The first ApplyProperties replaces them with the first three active zones.
            m_FirstZones.AddRange(m_ReferenceZones.Take(3));
        }

        public bool PowerCutState
        {
            get
            {
                return m_PowerCutState;
            }
            set
            {
                if (m_PowerCutState == value)
                {
                    return;
                }
                m_PowerCutState = value;
                RaisePropertyChanged(() => PowerCutState);
            }
        }

        public bool IsSheddingEventMode
        {
            get
            {
                // True when at least one active zone reports a mild or severe demand-response
                // shed; inactive zones are ignored. The value is not stored, so ApplyProperties
                // raises its change after the zones are updated.
                return m_ReferenceZones.Any(z => z.IsActive && (z.State == ZoneState.DemandResponseSevereShed || z.State == ZoneState.DemandResponseMildShed));
            }
        }

        public string SystemStateString
        {
            get
            {
                // Both absence states map to the same text and Shutdown maps to the stop text. Any
                // other state gives an empty string.
                switch (SystemState)
                {
                    case SelectorState.Abscence:
                    case SelectorState.AbscencePlus:
                        return DevicesResources.StateAbscence;
                    case SelectorState.Shutdown:
                        return DevicesResources.StateStop;
                    default:
                        return string.Empty;
                }
            }
        }

        public SelectorState SystemState
        {
            get
            {
                return m_SystemState;
            }
            set
            {
                if (m_SystemState == value)
                {
                    return;
                }
                m_SystemState = value;
                RaisePropertyChanged(() => SystemState);
                RaisePropertyChanged(() => SystemStateString);
            }
        }

        public ExtendedObservableCollection<ZoneIndicatorViewModel> Zones
        {
            get
            {
                return m_Zones;
            }
        }
        public ExtendedObservableCollection<ZoneIndicatorViewModel> FirstZones
        {
            get
            {
                return m_FirstZones;
            }
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // The text comes from localized resources, so a culture change must refresh it even
            // though SystemState is unchanged.
            RaisePropertyChanged(() => SystemStateString);
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (m_ReferenceZones != null)
            {
                // Only the reference zones are cleaned up, because Zones and FirstZones hold the
                // same objects and are just emptied. After this the reference list is empty, so a
                // later ApplyProperties yields no zones.
                m_ReferenceZones.ForEach(z => z.Cleanup());
                m_ReferenceZones.Clear();
            }
            if (m_Zones != null)
            {
                m_Zones.Clear();
            }
            if (m_FirstZones != null)
            {
                m_FirstZones.Clear();
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Properties.ContainsKey("PowerCutState"))
            {
                PowerCutState = Serializer.Deserialize<bool>(properties.Properties["PowerCutState"]);
            }

            int state;
            // A missing or non-numeric value leaves SystemState as it was. The parsed number is
            // cast to the enum without a range check.
            if (properties.Properties.ContainsKey("SystemState") && int.TryParse(properties.Properties["SystemState"], out state))
            {
                SystemState = (SelectorState)state;
            }

            // Every reference zone, active or not, receives the full bag. The filter below reads
            // each zone's IsActive after this update.
            m_ReferenceZones.ToList().ForEach(zone => zone.ApplyProperties(properties));

            // Both lists are cleared and refilled on each call rather than patched, so a zone that
            // is no longer active drops out. Example: if only Z2, Z5, Z7 and Z9 are active, Zones
            // holds those four in that order and FirstZones holds Z2, Z5 and Z7.
            m_FirstZones.Clear();
            m_Zones.Clear();

            m_Zones.AddRange(m_ReferenceZones.Where(z => z.IsActive));

            m_FirstZones.AddRange(Zones.Take(3));

            RaisePropertyChanged(() => IsSheddingEventMode);
        }
    }
}
