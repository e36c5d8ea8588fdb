namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Braroren.Domovea.Business.HouseConfig.Models;
	using Braroren.Domovea.Helpers.Threading;
	using Braroren.Domovea.Infrastructure.Interfaces;
	using Braroren.Evtarix.Infrastructure.Interfaces;
	using Braroren.Domovea.Modules.Equipments.Converters;
	using Braroren.Domovea.Modules.Equipments.Models;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
	using Braroren.Open.Common.CommunicationLayer.ContractsV2;
	using CommonServiceLocator;
	using Braroren.Evtarix.Modules.Equipments.Converters;

	/// <summary>
	/// The base consumption indicator view model
	/// </summary>
	public class BaseConsumptionIndicatorViewModel : DeviceIndicatorViewModelBase
	{
		#region Fields

		private double m_ConsumptionSinceMidnight;

		private double m_Consumption;

		private ElectricalEnergyProperties m_EnergyProperties;

		private string m_CostSinceMidnightString;

		private readonly IServerWrapperService m_ServerService;
		private readonly IClockService m_ClockService;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseConsumptionIndicatorViewModel"/> class.
		/// </summary>
		/// <param name="urn">The urn.</param>
		/// <param name="type">The type.</param>
		protected BaseConsumptionIndicatorViewModel(string urn, IndicatorType type)
			: base(urn, type)
		{
			// Taken from the service locator because subclasses are built with only an urn and a
			// type.
			m_ServerService = ServiceLocator.Current.GetInstance<IServerWrapperService>();
			m_ClockService = ServiceLocator.Current.GetInstance<IClockService>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the consumption since midnight.
		/// </summary>
		/// <value>The consumption since midnight.</value>
		public double ConsumptionSinceMidnight
		{
			get
			{
				return m_ConsumptionSinceMidnight;
			}

			set
			{
				// Exact equality: a NaN value never equals itself, so setting NaN again still
				// raises change notifications.
				if (m_ConsumptionSinceMidnight == value)
				{
					return;
				}

				m_ConsumptionSinceMidnight = value;

				RaisePropertyChanged(() => ConsumptionSinceMidnight);
				// The formatted string depends on the raw value, so it is refreshed along with it.
				RaisePropertyChanged(() => ConsumptionSinceMidnightString);
			}
		}

		/// <summary>
		/// Gets or sets the consumption.
		/// </summary>
		/// <value>The consumption.</value>
		public double Consumption
		{
			get
			{
				return m_Consumption;
			}

			set
			{
				if (m_Consumption == value)
				{
					return;
				}

				m_Consumption = value;

				RaisePropertyChanged(() => Consumption);
				RaisePropertyChanged(() => ConsumptionString);
				// The cost string is raised here too, so reading it again starts a new background
				// cost computation.
				RaisePropertyChanged(() => CostSinceMidnightString);
			}
		}

		/// <summary>
		/// Gets the consumption string.
		/// </summary>
		/// <value>The consumption string.</value>
		public virtual string ConsumptionString
		{
			get
			{
				return Consumption.ToString(CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// Gets the consumption since midnight string.
		/// </summary>
		/// <value>The consumption since midnight string.</value>
		public virtual string ConsumptionSinceMidnightString
		{
			get
			{
				return ConsumptionSinceMidnight.ToString(CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// Gets or sets the energy properties.
		/// </summary>
		/// <value>The energy properties.</value>
		public ElectricalEnergyProperties EnergyProperties
		{
			get
			{
				return m_EnergyProperties;
			}

			set
			{
				if (m_EnergyProperties == value)
				{
					return;
				}

				m_EnergyProperties = value;

				RaisePropertyChanged(() => EnergyProperties);
				RaisePropertyChanged(() => CostSinceMidnightString);
				// With no tariff entries the consumption becomes NaN rather than zero, so "no
				// data" stays distinct from "nothing used".
				if (m_EnergyProperties != null && m_EnergyProperties.TariffEnergyList != null && m_EnergyProperties.TariffEnergyList.Count > 0)
				{
					// Total energy is the sum over all tariff periods; for example, 1200 + 300
					// gives 1500.
					this.Consumption = m_EnergyProperties.TariffEnergyList.Sum(te => te.Energy);
				}
				else { this.Consumption = double.NaN; }
			}
		}

		/// <summary>
		/// Gets the cost since midnight string.
		/// </summary>
		/// <returns></returns>
		public string CostSinceMidnightString
		{
			get
			{
				// The getter starts at most one background computation at a time and returns the
				// last cached string; the new value arrives later through the change notification
				// raised on the UI thread.
				if (!this.IsBusy)
				{
					this.IsBusy = true;

					ThreadingHelper.ExecuteAsyncAction(() =>
						{
							double cost = double.NaN;

							if (m_EnergyProperties != null && m_EnergyProperties.EnergyHistories != null && m_EnergyProperties.EnergyHistories.Count > 0)
							{
								// Keeps only history entries dated today or later by the clock
								// service, so after midnight earlier days drop out of the cost.
								List<EnergyHistoryData> todayData = m_EnergyProperties.EnergyHistories.Where(e => Serializer.Deserialize<DateTime>(e.Date) >= m_ClockService.CurrentTime.Date).ToList();
								cost = todayData.Sum(eh => eh.Cost);
							}

							// A NaN cost, which means no history, is passed to the currency
							// converter as it is.
							m_CostSinceMidnightString = (string)CurrencyConverter.Instance.Convert(cost, typeof(string), null, CultureInfo.CurrentUICulture);
							ThreadingHelper.ExecuteOnUiThread(() =>
							{
								RaisePropertyChanged(() => CostSinceMidnightString);
								// IsBusy is cleared only after the notification, so the getter
								// call it triggers returns the new cached string instead of
								// starting another computation.
								IsBusy = false;
							}, true);
						});
				}

				return m_CostSinceMidnightString;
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

			// Each key is optional; a missing key leaves the current value unchanged.
			if (properties.Properties.ContainsKey("Count"))
			{
				Consumption = Serializer.Deserialize<double>(properties.Properties["Count"]);
			}

			if (properties.Properties.ContainsKey("VolumeCount"))
			{
				this.ConsumptionSinceMidnight = Serializer.Deserialize<double>(properties.Properties["VolumeCount"]);
			}

			if(properties is ElectricalEnergyProperties)
			{
				var data = properties as ElectricalEnergyProperties;
				if(data != null)
				{
					// The first energy update is kept as it is. Later ones only replace lists that
					// are non-empty, so a partial update does not wipe data already received.
					if(this.EnergyProperties == null)
					{
						this.EnergyProperties = data;
					}
					else
					{
						// Update existing property
						if(data.EnergyHistories != null && data.EnergyHistories.Count > 0)
						{
							// These assignments change the stored object in place without going
							// through the EnergyProperties setter, so Consumption and the cost
							// string are refreshed here explicitly.
							this.EnergyProperties.EnergyHistories = data.EnergyHistories;
							RaisePropertyChanged(() => CostSinceMidnightString);
						}

						if (data.TariffEnergyList != null && data.TariffEnergyList.Count > 0)
						{
							this.EnergyProperties.TariffEnergyList = data.TariffEnergyList;
							this.Consumption = this.EnergyProperties.TariffEnergyList.Sum(te => te.Energy);
						}
					}
				}
			}
		}

		public override void ApplyProperties(MetadataCollection metadata)
		{
		}

		#endregion
	}
}
