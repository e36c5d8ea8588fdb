namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
	using System.Globalization;
	using Braroren.Domovea.Business.History.Enums;
	using Braroren.Domovea.Business.History.Model.History;
	using Braroren.Domovea.Business.HouseConfig.Enums;
	using Braroren.Domovea.Infrastructure.Interfaces;
	using Braroren.Evtarix.Infrastructure.Interfaces;
	using Braroren.Domovea.Modules.Equipments.Models;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Thresholds;
	using Braroren.Open.Common.CommunicationLayer.ContractsV2;
	using CommonServiceLocator;
	using Braroren.Evtarix.Business.History.Model.History;

	/// <summary>
	/// The base flow indicator view model
	/// </summary>
	public class BaseFlowIndicatorViewModel : ThresholdStatusIndicatorViewModel
	{
		#region Fields

		private readonly IHistoryWrapperService m_HistoryService;

		private readonly IServerWrapperService m_ServerService;

		private int m_MaximumFlowValue;

		private double m_Flow;

		private MeasureType m_MeasureType;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseFlowIndicatorViewModel"/> class.
		/// </summary>
		/// <param name="urn">The urn.</param>
		/// <param name="measureType">The measure type.</param>
		/// <param name="type">The type.</param>
		protected BaseFlowIndicatorViewModel(string urn, MeasureType measureType, IndicatorType type)
			: base(urn, type)
		{
			m_MeasureType = measureType;
			m_ServerService = ServiceLocator.Current.GetInstance<IServerWrapperService>();
			m_HistoryService = ServiceLocator.Current.GetInstance<IHistoryWrapperService>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the maximum flow value.
		/// </summary>
		/// <value>The maximum flow value.</value>
		public int MaximumFlowValue
		{
			get
			{
				return m_MaximumFlowValue;
			}

			set
			{
				if (m_MaximumFlowValue == value)
				{
					return;
				}

				m_MaximumFlowValue = value;

				RaisePropertyChanged(() => MaximumFlowValue);
			}
		}

		/// <summary>
		/// Gets or sets the flow.
		/// </summary>
		/// <value>The flow.</value>
		public double Flow
		{
			get
			{
				return m_Flow;
			}

			set
			{
				// Exact comparison; NaN always counts as a change.
				if (m_Flow == value)
				{
					return;
				}

				m_Flow = value;

				RaisePropertyChanged(() => Flow);
				RaisePropertyChanged(() => FlowString);
			}
		}

		/// <summary>
		/// Gets the flow string.
		/// </summary>
		/// <value>The flow string.</value>
		public virtual string FlowString
		{
			get
			{
				return Flow.ToString(CultureInfo.CurrentUICulture);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Applies the properties.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public override void ApplyProperties(DeviceProperties properties)
		{
			base.ApplyProperties(properties);

			if (properties.Properties.ContainsKey("Flow"))
			{
				Flow = Serializer.Deserialize<double>(properties.Properties["Flow"]);
			}

			// The maximum is read from metadata, not from the property values, and stays unchanged
			// when absent.
			if (properties.Metadata.ContainsKey("MaximumFlowValue"))
			{
				MaximumFlowValue = Serializer.Deserialize<int>(properties.Metadata["MaximumFlowValue"]);
			}

			// A tariff request is sent on every property update, even when no flow key is present.
			// The result is only checked for an empty tariff.
			m_HistoryService.GetTariffAsync(this.Urn, m_MeasureType, result =>
				{
					var tariff = result.Result;
					if (tariff == null || tariff == TariffItem.EmptyTariff)
					{
						// When the device has no tariff, the current water subscription tariff is
						// requested whatever the measure type, and the callback ignores the
						// result.
						m_HistoryService.GetCurrentTariffAsync(SubscriptionType.Water, x => {}, false);
					}
				}, false);
		}

		#endregion
	}
}
