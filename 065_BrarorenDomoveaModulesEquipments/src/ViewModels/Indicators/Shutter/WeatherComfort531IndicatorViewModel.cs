namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Shutter {
    using System.Linq.Expressions;
    
    using Domovea.Modules.Equipments.Models;
    using Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Open.Common.CommunicationLayer.ContractsV2;
    using Localization = Domovea.Localization;

    /// <summary>
    /// View model describing a WeatherComfort indicator
    /// </summary>
    public class WeatherComfort531IndicatorViewModel : DeviceIndicatorViewModelBase {

        #region Fields

        /// <summary>
        /// Number of fronts for the WeatherComfort
        /// </summary>
        private int m_NumberOfFronts;

        /// <summary>
        /// Set to true if a presence has been detected
        /// </summary>
        private bool m_PresenceAbsence;

        /// <summary>
        /// Set to true if the heat protection is activated
        /// </summary>
        private bool m_HeatProtection;

        /// <summary>
        /// Set to true if the heat recovery is activated
        /// </summary>
        private bool m_HeatRecovery;

        /// <summary>
        /// Set to true if the front 1 is activated
        /// </summary>
        private bool m_STFront1;
        
        /// <summary>
        /// Set to true if the front 2 is activated
        /// </summary>
        private bool m_STFront2;
        
        /// <summary>
        /// Set to true if the front 3 is activated
        /// </summary>
        private bool m_STFront3;
        
        /// <summary>
        /// Set to true if the front 4 is activated
        /// </summary>
        private bool m_STFront4;

        /// <summary>
        /// Set to true if the frost alarm is activated
        /// </summary>
        private bool m_FrostAlarm;

        /// <summary>
        /// Set to true if the wind alarm is activated
        /// </summary>
        private bool m_WindAlarm;

        /// <summary>
        /// Set to true if the frost alarm is activated
        /// </summary>
        private bool m_FrostAlarmProperty;

        /// <summary>
        /// Set to true if the wind alarm is activated
        /// </summary>
        private bool m_WindAlarmProperty;

        #endregion

        #region Ctor

        /// <summary>
        /// Build a new instance of WeatherComfort531IndicatorViewModel
        /// </summary>
        /// <param name="urn">Service urn</param>
        public WeatherComfort531IndicatorViewModel(string urn)
            : base(urn, IndicatorType.WeatherComfort531) {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets NumberOfFronts property value
        /// </summary>
        public int NumberOfFronts {
            // This value comes from the device metadata rather than from the properties.
            get {
                return this.m_NumberOfFronts;
            }
            set {
                if (this.m_NumberOfFronts == value) {
                    return;
                }
                this.m_NumberOfFronts = value;
                this.RaisePropertyChanged(() => this.NumberOfFronts);
            }
        }

        /// <summary>
        /// Gets or sets PresenceAbsence property value
        /// </summary>
        public bool PresenceAbsence {
            get {
                return this.m_PresenceAbsence;
            }
            // Returning early on an unchanged value avoids a redundant notification; the same
            // pattern is used in every setter below.
            set {
                if (this.m_PresenceAbsence == value) {
                    return;
                }
                this.m_PresenceAbsence = value;
                this.RaisePropertyChanged(() => this.PresenceAbsence);
                // PresenceAbsenceString is derived from this flag, so it is notified as well.
                this.RaisePropertyChanged(() => this.PresenceAbsenceString);
            }
        }

        /// <summary>
        /// Gets PresenceAbsence value as a string.
        /// </summary>
        public string PresenceAbsenceString {
            get {
                // Presence uses the Present text and absence uses the Absent text. Both come from
                // the localized resources of the current culture.
                return this.m_PresenceAbsence ? Evtarix.Localization.DevicesResources.Present : Evtarix.Localization.DevicesResources.Absent;
            }
        }

        /// <summary>
        /// Gets or sets HeatProtection property value
        /// </summary>
        public bool HeatProtection {
            get {
                return this.m_HeatProtection;
            }
            set {
                if (this.m_HeatProtection == value) {
                    return;
                }
                this.m_HeatProtection = value;
                this.RaisePropertyChanged(() => this.HeatProtection);
            }
        }

        /// <summary>
        /// Gets or sets HeatRecovery property value
        /// </summary>
        public bool HeatRecovery {
            get {
                return this.m_HeatRecovery;
            }
            set {
                if (this.m_HeatRecovery == value) {
                    return;
                }
                this.m_HeatRecovery = value;
                this.RaisePropertyChanged(() => this.HeatRecovery);
            }
        }

        /// <summary>
        /// Gets or sets STFront1 property value
        /// </summary>
        public bool STFront1 {
            get {
                return this.m_STFront1;
            }
            set {
                if (this.m_STFront1 == value) {
                    return;
                }
                this.m_STFront1 = value;
                this.RaisePropertyChanged(() => this.STFront1);
            }
        }

        /// <summary>
        /// Gets or sets STFront2 property value
        /// </summary>
        public bool STFront2 {
            get {
                return this.m_STFront2;
            }
            set {
                if (this.m_STFront2 == value) {
                    return;
                }
                this.m_STFront2 = value;
                this.RaisePropertyChanged(() => this.STFront2);
            }
        }

        /// <summary>
        /// Gets or sets STFront3 property value
        /// </summary>
        public bool STFront3 {
            get {
                return this.m_STFront3;
            }
            set {
                if (this.m_STFront3 == value) {
                    return;
                }
                this.m_STFront3 = value;
                this.RaisePropertyChanged(() => this.STFront3);
            }
        }

        /// <summary>
        /// Gets or sets STFront4 property value
        /// </summary>
        public bool STFront4 {
            get {
                return this.m_STFront4;
            }
            set {
                if (this.m_STFront4 == value) {
                    return;
                }
                this.m_STFront4 = value;
                this.RaisePropertyChanged(() => this.STFront4);
            }
        }

        /// <summary>
        /// Gets or sets FrostAlarm property value
        /// </summary>
        public bool FrostAlarm {
            get {
                return this.m_FrostAlarm;
            }
            set {
                if (this.m_FrostAlarm == value) {
                    return;
                }
                this.m_FrostAlarm = value;
                this.RaisePropertyChanged(() => this.FrostAlarm);
                // Alarm combines both alarm flags, so any change to either flag must also notify
                // Alarm.
                this.RaisePropertyChanged(() => this.Alarm);
            }
        }

        /// <summary>
        /// Gets or sets WindAlarm property value
        /// </summary>
        public bool WindAlarm {
            get {
                return this.m_WindAlarm;
            }
            set {
                if (this.m_WindAlarm == value) {
                    return;
                }
                this.m_WindAlarm = value;
                this.RaisePropertyChanged(() => this.WindAlarm);
                // This follows the same rule as FrostAlarm, because Alarm depends on both flags.
                this.RaisePropertyChanged(() => this.Alarm);
            }
        }

        /// <summary>
        /// Gets an indication telling if the device is alarming or not.
        /// </summary>
        public bool Alarm {
            get {
                // The device is in alarm when either the wind alarm or the frost alarm is active.
                return this.m_WindAlarm || this.m_FrostAlarm;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Startup the indicator, with the requested properties and a list of devices involves.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties) {

            // Null properties are ignored and all current values are kept.
            if (properties == null)
                return;

            //PROPERTIES
            if (properties.Properties.ContainsKey("PresenceAbsence")) {
                this.PresenceAbsence = Serializer.Deserialize<bool>(properties.Properties["PresenceAbsence"]);
            }

            if (properties.Properties.ContainsKey("HeatProtection")) {
                this.HeatProtection = Serializer.Deserialize<bool>(properties.Properties["HeatProtection"]);
            }

            if (properties.Properties.ContainsKey("HeatRecovery")) {
                this.HeatRecovery = Serializer.Deserialize<bool>(properties.Properties["HeatRecovery"]);
            }

            if (properties.Properties.ContainsKey("STFront1")) {
                this.STFront1 = Serializer.Deserialize<bool>(properties.Properties["STFront1"]);
            }

            if (properties.Properties.ContainsKey("STFront2")) {
                this.STFront2 = Serializer.Deserialize<bool>(properties.Properties["STFront2"]);
            }

            if (properties.Properties.ContainsKey("STFront3")) {
                this.STFront3 = Serializer.Deserialize<bool>(properties.Properties["STFront3"]);
            }

            if (properties.Properties.ContainsKey("STFront4")) {
                this.STFront4 = Serializer.Deserialize<bool>(properties.Properties["STFront4"]);
            }

            //METADATAS
            if (properties.Metadata.ContainsKey("NumberOfFronts")) {
                this.NumberOfFronts = Serializer.Deserialize<int>(properties.Metadata["NumberOfFronts"]);
            }

            //PROPERTIES
            if (properties.Properties.ContainsKey("IsFrostAlarm")) {
                this.FrostAlarm = Serializer.Deserialize<bool>(properties.Properties["IsFrostAlarm"]);
            }

            if (properties.Properties.ContainsKey("IsWindAlarm")) {
                this.WindAlarm = Serializer.Deserialize<bool>(properties.Properties["IsWindAlarm"]);
            }            
        }

        /// <summary>
        /// Update the view model culture.
        /// </summary>
        /// <param name="culture">The new culture value.</param>
        public override void UpdateCulture(System.Globalization.CultureInfo culture) {
            base.UpdateCulture(culture);
            // The presence text depends on the culture, so bindings must re-read it after the
            // culture changes.
            this.RaisePropertyChanged(() => this.PresenceAbsenceString);
        }
        #endregion
    }
}
