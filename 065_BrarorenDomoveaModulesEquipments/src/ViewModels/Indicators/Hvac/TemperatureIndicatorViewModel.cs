using System;
using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac
{
    /// <summary>
    /// Temperature indicator showing the value with its unit and a threshold band. The property
    /// keys can be replaced so one class can read different temperature fields.
    /// </summary>
    public class TemperatureIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        #region Properties and Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        public TemperatureIndicatorViewModel(string urn) : base(urn, IndicatorType.Temperature)
        {
        }

        /// <summary>
        /// Creates a 'TemperatureIndicatorViewModel' with specified values.
        /// </summary>
        /// <param name="urn">The URN.</param>
        /// <param name="temperaturePropertyKey">The temperature Property key.</param>
        /// <param name="temperatureUnitPropertyKey">The temperature Unit Property key.</param>
        public TemperatureIndicatorViewModel(string urn, string temperaturePropertyKey, string temperatureUnitPropertyKey)
            : base(urn, IndicatorType.Temperature)
        {
            // These assignments replace the field initializers "Temperature" and "Unit". A null
            // key passed in makes the ContainsKey calls throw.
            m_TemperaturePropertyKey = temperaturePropertyKey;
            m_TemperatureUnitPropertyKey = temperatureUnitPropertyKey;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        /// <param name="type">The type.</param>
        protected TemperatureIndicatorViewModel(string urn, IndicatorType type) : base(urn, type)
        {
        }

        #region FormatedTemperatureString


        /// <summary>
        ///   Gives the formated temperature as a string
        /// </summary>
        /// <returns> </returns>
        public string FormatedTemperatureString
        {
            get { return TemperatureHelper.GetCompleteFormatedValue(Temperature, Unit); }
        }

        #endregion

        #region Unit

        private TemperatureUnits m_Unit;

        /// <summary>
        /// Gets or sets the temperature unit.
        /// </summary>
        /// <value>
        /// The temperature unit.
        /// </value>
        public TemperatureUnits Unit
        {
            get { return m_Unit; }
            set
            {
                // A unit change refreshes the formatted string. TemperatureState is recomputed
                // only when a temperature arrives.
                if (m_Unit == value) return;
                m_Unit = value;
                RaisePropertyChanged(() => Unit);
                RaisePropertyChanged(() => FormatedTemperatureString);
            }
        }

        #endregion

        #region Temperature

        private double m_Temperature;

        /// <summary>
        /// Gets or sets the temperature.
        /// </summary>
        /// <value>
        /// The temperature.
        /// </value>
        public double Temperature
        {
            get { return m_Temperature; }
            set
            {
                // The exact double comparison means a NaN value never compares equal, so it always
                // raises the notifications again.
                if (m_Temperature == value) return;
                m_Temperature = value;
                RaisePropertyChanged(() => Temperature);
                RaisePropertyChanged(() => FormatedTemperatureString);
                RaisePropertyChanged(() => TemperatureState);
            }
        }

        #endregion

        #region TemperatureState

        private TemperatureThresholdState m_TemperatureState;

        /// <summary>
        /// Gets or sets the state of the temperature.
        /// </summary>
        /// <value>
        /// The state of the temperature.
        /// </value>
        public TemperatureThresholdState TemperatureState
        {
            get { return m_TemperatureState; }
            set
            {
                if (m_TemperatureState == value) return;
                m_TemperatureState = value;
                RaisePropertyChanged(() => TemperatureState);
            }
        }

        #endregion

        private readonly string m_TemperaturePropertyKey = "Temperature";
        private readonly string m_TemperatureUnitPropertyKey = "Unit";

        #endregion

        #region Methods

        /// <summary>
        /// Applies the properties.
        /// </summary>
        /// <param name="properties">The device properties.</param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            TemperatureUnits unit;
            // The unit is applied before the temperature so that the band below uses the unit from
            // the same update. An unparsable unit keeps the previous one.
            if (properties.Properties.ContainsKey(m_TemperatureUnitPropertyKey) && Enum.TryParse(properties.Properties[m_TemperatureUnitPropertyKey], out unit))
            {
                Unit = unit;
            }

            if (properties.Properties.ContainsKey(m_TemperaturePropertyKey))
            {
                Temperature = Serializer.Deserialize<double>(properties.Properties[m_TemperaturePropertyKey]);
                // The band is always judged in Celsius. Fahrenheit is converted by multiplying (F
                // - 32) by 5/9, for example 68 F becomes (68 - 32) * 5/9 = 20 C, which is Normal.
                var temperature = m_Temperature;
                if (Unit == TemperatureUnits.Fahrenheit)
                {
                    temperature = TemperatureHelper.GetValue(((m_Temperature - 32) * 0.5555555555555556));
                }

                // Update temperature state
                TemperatureState = 
                    temperature < 0.0 || double.IsNaN(temperature) ? TemperatureThresholdState.Unavailable :
                    0.0 <= temperature && temperature < 10.0 ? TemperatureThresholdState.Low1 :
                    10.0 <= temperature && temperature < 20.0 ? TemperatureThresholdState.Low2 :
                    20.0 <= temperature && temperature < 30.0 ? TemperatureThresholdState.Normal :
                    TemperatureThresholdState.High;
            }
            // The base update runs last, after Unit, Temperature and band are set.
            base.ApplyProperties(properties);
        }

        /// <summary>
        /// Applies the metadata.
        /// </summary>
        /// <param name="metadata">The device metadata.</param>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            TemperatureUnits unit;
            // Metadata can set the unit alone. The band is not recomputed until the next
            // temperature value arrives.
            if (metadata.ContainsKey("TemperatureUnit") && Enum.TryParse(metadata["TemperatureUnit"], out unit))
            {
                Unit = unit;
            }
        }
        #endregion
    }
}
