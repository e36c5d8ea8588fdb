using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Indicator view model base for electric meters
    /// </summary>
    public class EnergyIndicatorViewModel :BaseEnergyIndicatorViewModel
    {
        /// <summary>
        /// Holds 0 until a Tariff property arrives, because the field is never given a starting
        /// value.
        /// </summary>
        private byte m_Tariff;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnergyIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        public EnergyIndicatorViewModel(string urn)
            : base(urn, IndicatorType.Energy)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="EnergyIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        /// <param name="type">The type.</param>
        protected EnergyIndicatorViewModel(string urn, IndicatorType type) 
            : base(urn, type)
        {}

        /// <summary>
        /// Gets or sets the tariff.
        /// </summary>
        /// <value>The tariff.</value>
        public byte Tariff
        {
            get { return m_Tariff; }
            set
            {
                // Setting the same value again raises no change notification.
                if (m_Tariff == value)
                    return;
                m_Tariff = value;
                RaisePropertyChanged(() => Tariff);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);
            // The Tariff key is read from Properties, not from Metadata, and is kept unchanged
            // when it is missing.
            if (properties.Properties.ContainsKey("Tariff"))
                Tariff = Serializer.Deserialize<byte>(properties.Properties["Tariff"]);
        }
    }
}
