/*
 * Adds a brightness level to the on/off indicator and shows it both as a number and as a percent
 * string. The level is read from the server's "LoadLevel" property after the base class has
 * applied its own keys.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff
{
    using System;
    using System.Linq.Expressions;

    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;

    public class VariableOnOffIndicatorViewModel : OnOffIndicatorViewModel
    {
        private int m_Brightness;

        #region Constructor

        public VariableOnOffIndicatorViewModel(string urn)
            : this(urn, IndicatorType.VariableOnOff)
        {
            
        }

        /// <summary>
        /// Shared by this class and the RGB subclass. Any other indicator type throws
        /// InvalidOperationException, but only after the base constructor has already run.
        /// </summary>
        protected VariableOnOffIndicatorViewModel(string urn, IndicatorType indicatorType)
            :base(urn, indicatorType, false)
        {
            if (indicatorType != IndicatorType.VariableOnOff &&
                indicatorType != IndicatorType.RgbVariableOnOff)
            {
                throw new InvalidOperationException("Bad indicator type");
            }
        }

        #endregion

        #region Properties

        public int Brightness
        {
            get
            {
                return m_Brightness;
            }
            set
            {
                if (m_Brightness == value)
                {
                    return;
                }

                m_Brightness = value;

                RaisePropertyChanged(() => Brightness);
                // BrightnessString is computed from Brightness and has no field of its own, so
                // bindings must be told it changed as well; for example, 75 shows as "75%".
                RaisePropertyChanged(() => BrightnessString);
            }
        }

        public string BrightnessString
        {
            get
            {
                return string.Format("{0}%", Brightness);
            }
        }

        #endregion

        #region Public IndicatorViewModelBase overrides

        /// <summary>
        /// Apply the new properties comming from the server.
        /// </summary>
        /// <param name="properties">
        /// The properties comming from the server.
        /// </param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);
            
            // The value is read as an int. Without the key, Brightness keeps its last value, and
            // setting it to its current value raises no notification.
            if (properties.Properties.ContainsKey("LoadLevel"))
            {
                Brightness = Serializer.Deserialize<int>(properties.Properties["LoadLevel"]);
            }
        }

        #endregion
    }
}
