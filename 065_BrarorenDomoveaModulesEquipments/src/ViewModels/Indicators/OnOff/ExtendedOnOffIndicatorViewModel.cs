/*
 * Adds a text label to an on/off indicator. Custom on and off labels arrive in the device metadata
 * and are stored after the base class has applied the state. IsOnString then picks, in order, a
 * grouped-mode global label, a usable custom label, or a stock label chosen by device type.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Evtarix.Localization;


namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff
{
    public class ExtendedOnOffIndicatorViewModel : OnOffIndicatorViewModel
    {

        #region Properties


        private readonly DeviceType m_DeviceType;

        public ExtendedOnOffIndicatorViewModel(string urn, DeviceType deviceType, bool isGroupedMode) : base(urn, IndicatorType.OnOffWithText, isGroupedMode)
        {
            m_DeviceType = deviceType;

            // Field initializers run before this body, so scenarios replace the BO placeholders
            // with BI ones. Other types keep the BO values declared at the end of the class.
            if (deviceType == DeviceType.Scenario)
            {
                DefaultValueForCustomLabelOn = "BICustomLabelOn";
                DefaultValueForCustomLabelOff = "BICustomLabelOff";
            }
        }

        #region CustomLabelOn
        private string m_OnLabel;
        #endregion

        #region CustomLabelOff
        private string m_OffLabel;
        #endregion


        #region IsOnString

        public string IsOnString
        {
            get
            {
                // Grouped mode ignores custom labels and device type and uses the global lights
                // on/off wording.
                if (IsGroupedMode)
                {
                    return IsOn ? DevicesResources.GlobalCommandLightsOn : DevicesResources.GlobalCommandLightsOff;
                }

                if (IsOn)
                {
                    // A custom label equal to the placeholder counts as unset, as does null or
                    // empty. Light and Scenario then fall back to light wording, and any other
                    // type to binary-output wording.
                    if (string.IsNullOrEmpty(m_OnLabel) || m_OnLabel == DefaultValueForCustomLabelOn)
                    {
                        return m_DeviceType == DeviceType.Light || m_DeviceType == DeviceType.Scenario ? DevicesResources.StateLightOn : DevicesResources.StateBinaryOutputOn;
                    }
                    return m_OnLabel;
                }

                if (string.IsNullOrEmpty(m_OffLabel) || m_OffLabel == DefaultValueForCustomLabelOff)
                {
                    return m_DeviceType == DeviceType.Light || m_DeviceType == DeviceType.Scenario ? DevicesResources.StateLightOff : DevicesResources.StateBinaryOutputOff;
                }
                return m_OffLabel;
            }
        }

        #endregion

        #endregion

        #region Methods

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);
            // Labels are read from Metadata, not Properties, and each key that is present
            // announces IsOnString again. An absent key keeps the earlier label.
            if (properties.Metadata.ContainsKey("CustomLabelON"))
            {
                m_OnLabel = properties.Metadata["CustomLabelON"];
                RaisePropertyChanged(() => IsOnString);
            }
            if (properties.Metadata.ContainsKey("CustomLabelOFF"))
            {
                m_OffLabel = properties.Metadata["CustomLabelOFF"];
                RaisePropertyChanged(() => IsOnString);
            }
        }

        protected string DefaultValueForCustomLabelOff = "BOCustomLabelOFF";
        protected string DefaultValueForCustomLabelOn = "BOCustomLabelON";
        #endregion
    }
}
