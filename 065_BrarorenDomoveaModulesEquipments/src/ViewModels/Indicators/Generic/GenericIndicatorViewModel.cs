/*
 * Shows a generic device reading as a value followed by its unit, filled from the ReadState
 * property and the Unit and ReadWriteMode metadata. The private setters drop unchanged values. On
 * a real change they raise notifications for the derived text, its size flag and the read
 * capability, so bindings refresh only when something changed.
 */
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Generic
{
    /// <summary>
    /// Represents the view model for a read indicator
    /// </summary>
    public class GenericIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        #region Constructor / Finalizer
        public GenericIndicatorViewModel(string urn) : base(urn, IndicatorType.Generic)
        {
        }
        #endregion

        #region Properties

        private string ReadValue
        {
            get { return m_ReadValue; }
            set
            {
                if (m_ReadValue == value)
                {
                    return;
                }

                m_ReadValue = value;
                RaisePropertyChanged(() => ReadValue);
                RaisePropertyChanged(() => ReadValueWithUnit);
	                    RaisePropertyChanged(() => IsBigTextValue);
            }
        }

        private string Unit
        {
            get { return m_Unit; }
            set
            {
                if (m_Unit == value)
                {
                    return;
                }

                m_Unit = value;
                RaisePropertyChanged(() => Unit);
                RaisePropertyChanged(() => ReadValueWithUnit);
	                    RaisePropertyChanged(() => IsBigTextValue);
            }
        }

	        /// <summary>
	        /// Counts the whole formatted text, space included: "12.5 kWh" has 8 characters and
	        /// gives false, while "1234.5 kWh" has 10 and gives true.
	        /// </summary>
	        public bool IsBigTextValue { get { return ReadValueWithUnit.Length > 9; } }

        public string ReadValueWithUnit
        {
            get
            {
                    // An empty or null reading falls back to the DefaultGenericValue resource; a
                    // null unit formats as empty text and leaves a trailing space.
                    return string.Format("{0} {1}", string.IsNullOrEmpty(ReadValue) ? DevicesResources.DefaultGenericValue : ReadValue, Unit);
            }
        }

        public bool HasReadCapability
        {
            get
            {
                // True for every mode except Write.
                return AccessMode != ReadWriteMode.Write;
            }
        }

        private ReadWriteMode AccessMode
        {
            get { return m_AccessMode; }
            set
            {
                if (m_AccessMode == value)
                {
                    return;
                }

                m_AccessMode = value;
                RaisePropertyChanged(() => AccessMode);
                RaisePropertyChanged(() => HasReadCapability);
            }
        }

        #endregion

        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null)
            {
                return;
            }

            // A key missing from the dictionaries leaves the earlier value in place, so a partial
            // update keeps the previous reading or unit.
            if (properties.Properties.ContainsKey("ReadState")) { ReadValue = properties.Properties["ReadState"]; }
            if (properties.Metadata.ContainsKey("Unit")) { Unit = properties.Metadata["Unit"]; }

            ReadWriteMode parsedMode;
            // The mode changes only when the key exists and its text parses; a value that does not
            // parse keeps the previous mode.
            if (properties.Metadata.ContainsKey("ReadWriteMode") && System.Enum.TryParse(properties.Metadata["ReadWriteMode"], out parsedMode)) { AccessMode = parsedMode; }

            // Raised on every call, even when the mode setter already raised it or nothing
            // changed.
            RaisePropertyChanged(() => HasReadCapability);
        }

        #region Fields
        private string m_ReadValue;
        private string m_Unit;

        private ReadWriteMode m_AccessMode;
        #endregion
    }
}
