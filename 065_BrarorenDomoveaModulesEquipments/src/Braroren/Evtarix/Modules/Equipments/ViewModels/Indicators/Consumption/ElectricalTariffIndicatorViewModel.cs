using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Indicator view model base for tariff setting
    /// </summary>
    public class ElectricalTariffIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        /// <summary>
        /// Holds 0 until a Tariff property arrives, because the field is never given a starting
        /// value.
        /// </summary>
        private byte m_Tariff;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricalTariffIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        public ElectricalTariffIndicatorViewModel(string urn)
            : this(urn, IndicatorType.ElectricalTariff)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricalTariffIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        /// <param name="type">The type.</param>
        protected ElectricalTariffIndicatorViewModel(string urn, IndicatorType type) 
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
            // Without a Tariff key the previous value stays, so a partial update never resets it.
            if (properties.Properties.ContainsKey("Tariff"))
                Tariff = Serializer.Deserialize<byte>(properties.Properties["Tariff"]);
        }
    }
}
