/*
 * Holds one device's energy readings and turns them into display strings. Updates enter through
 * ApplyProperties, which sets Energy and ElectricalEnergy from raw entries. For
 * ElectricalEnergyProperties it also stores or merges the tariff and history lists, and a tariff
 * list replaces Energy with the sum of its entries. The cost since midnight is computed on a
 * background thread, cached, and announced on the UI thread, with IsBusy allowing one computation
 * at a time.
 */
#region Usings

using System;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

using Braroren.Domovea.Business.HouseConfig.Models;

using CommonServiceLocator;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Evtarix.Modules.Equipments.Converters;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
	/// <summary>
	/// Base class for indicators
	/// </summary>
	public class BaseEnergyIndicatorViewModel : DeviceIndicatorViewModelBase, IEnergyIndicatorViewModel
	{
		#region attributes

		private double m_ElectricalEnergy;
		private double m_Energy;
		private ElectricalEnergyProperties m_EnergyProperties;
		/// <summary>
		/// Cached cost string, written by the background computation and returned by the getter; it
		/// is null until the first computation finishes.
		/// </summary>
		private string m_CostSinceMidnightString;

		private readonly IServerWrapperService m_ServerService;
		private readonly IClockService m_ClockService;

		#endregion

		#region constructors

		public BaseEnergyIndicatorViewModel(string urn)
			: this(urn, IndicatorType.Energy)
		{
		}

		protected BaseEnergyIndicatorViewModel(string urn, IndicatorType type)
			: base(urn, type)
		{
			// Both services are resolved from the service locator at construction time, so the
			// container must be configured before any indicator is created.
			m_ServerService = ServiceLocator.Current.GetInstance<IServerWrapperService>();
			m_ClockService = ServiceLocator.Current.GetInstance<IClockService>();
		}

		#endregion //constructors

		#region Properties

		#region IndicatorViewModel

		/// <summary>Gets whether energy is enabled</summary>
		public bool EnergyEnabled
		{
			get
			{
				return true;
			}
		}

		#endregion //IndicatorViewModel

		#region IviElectricalEnergy

		/// <summary>Electrical energy</summary>
		public double ElectricalEnergy
		{
			get { return m_ElectricalEnergy; }
			set
			{
				if (m_ElectricalEnergy == value)
				{
					return;
				}

				m_ElectricalEnergy = value;
				RaisePropertyChanged( () => ElectricalEnergy);
				RaisePropertyChanged(() => ElectricalEnergyString);
			}
		}

		/// <summary>Total energy (in Wh)</summary>
		public double Energy
		{
			get { return m_Energy; }
			set
			{
				// Because the comparison uses ==, a NaN value never equals the stored NaN, so
				// assigning NaN again still raises all three notifications.
				if (m_Energy == value)
				{
					return;
				}

				m_Energy = value;
				RaisePropertyChanged(() => Energy);
				RaisePropertyChanged(() => EnergyString);
				RaisePropertyChanged(() => CostSinceMidnightString);
			}
		}

		/// <summary>Energy block converted to a formatted string with its unit</summary>
		public string EnergyString
		{
			get { return new DisplayWattsHoursConverter().Convert(Energy, typeof (string), null, CultureInfo.CurrentUICulture) as string; }
		}

		/// <summary>ElectricalEnergy block converted to a formatted string with its unit</summary>
		public string ElectricalEnergyString
		{
			get
			{
				var converter = new DisplayWattsHoursConverter();
				return converter.Convert(ElectricalEnergy, typeof(string), null, CultureInfo.CurrentUICulture) as string;
			}
		}

		/// <summary>Consumer energy properties</summary>
		public ElectricalEnergyProperties EnergyProperties
		{
			get { return m_EnergyProperties; }
			set
			{
				if (m_EnergyProperties == value)
				{
					return;
				}

				m_EnergyProperties = value;
				RaisePropertyChanged(() => EnergyProperties);
				RaisePropertyChanged(() => CostSinceMidnightString);

				// Example: tariff entries of 120 and 80 Wh make Energy 200; a null object, a null
				// list or an empty list makes it NaN.
				if (m_EnergyProperties != null && m_EnergyProperties.TariffEnergyList != null && m_EnergyProperties.TariffEnergyList.Count > 0)
				{
					Energy = m_EnergyProperties.TariffEnergyList.Sum(te => te.Energy);
				}
				else
				{
					Energy = Double.NaN;
				}
			}
		}

		/// <summary>Consumer cost block converted to a formatted string with its unit</summary>
		public string CostSinceMidnightString
		{
			get
			{
				// While a computation is running, the getter only returns the cached string, so
				// repeated reads start at most one background task at a time.
				if (!IsBusy)
				{
					IsBusy = true;
					ThreadingHelper.ExecuteAsyncAction(() =>
													   {
														   var cost = Double.NaN;
														   if (m_EnergyProperties != null && m_EnergyProperties.EnergyHistories != null && m_EnergyProperties.EnergyHistories.Count > 0)
														   {
															   // Keeps the histories whose deserialized date is at
															   // or after midnight of the clock service's current
															   // day; with the current time at 14:30, an entry from
															   // 09:00 the same day counts.
															   var historiesFromMidnight = m_EnergyProperties.EnergyHistories.Where(e => Serializer.Deserialize<DateTime>(e.Date) >= m_ClockService.CurrentTime.Date).ToList();
															   cost = historiesFromMidnight.Sum(eh => eh.Cost);
														   }

														   // With no histories the cost stays NaN and is still
														   // passed to the currency converter.
														   m_CostSinceMidnightString = CurrencyConverter.Instance.Convert(cost, typeof(string), null, CultureInfo.CurrentUICulture) as string;
														   ThreadingHelper.ExecuteOnUiThread(() =>
																											{
																												// The notification is raised before IsBusy is
																												// cleared, so a binding that re-reads the property
																												// in response gets the new string without starting
																												// another computation.
																												RaisePropertyChanged(() => CostSinceMidnightString);
																												IsBusy = false;
																											});
													   });
				}
				return m_CostSinceMidnightString;
			}
		}

		#endregion //IviElectricalEnergy

		#endregion //Properties

		#region Methods

		#region Supporting data values

		/// <summary>
		/// Apply properties map entries to supporting data values
		/// </summary>
		/// <param name="properties">Devices properties map</param>
		public override void ApplyProperties(DeviceProperties properties)
		{
			base.ApplyProperties(properties);

			if (properties.Properties.ContainsKey("Energy"))
			{
				// This value is overwritten below when the same update carries a non-empty tariff
				// list, whose sum then wins.
				Energy = Serializer.Deserialize<double>(properties.Properties["Energy"]);
			}

			// An empty ElectricalEnergy entry is ignored and keeps the previous value, whereas the
			// Energy entry is deserialized whenever it is present.
			if (properties.Properties.ContainsKey("ElectricalEnergy") &&
				!string.IsNullOrEmpty(properties.Properties["ElectricalEnergy"]))
			{
				ElectricalEnergy = Serializer.Deserialize<double>(properties.Properties["ElectricalEnergy"]);
			}

			if (properties is ElectricalEnergyProperties)
			{
				var element = properties as ElectricalEnergyProperties;
				if (element != null)
				{
					if (EnergyProperties == null)
					{
						// The first ElectricalEnergyProperties object goes through the setter,
						// which derives Energy from its tariff list.
						EnergyProperties = element;
					}
					else
					{
						// Later updates replace only non-empty lists, so an update with an empty
						// history or tariff list leaves the stored one in place.
						if (element.EnergyHistories.Count > 0)
						{
							// Assigning the lists directly does not go through the
							// EnergyProperties setter, so Energy and the cost are recalculated
							// and notified here.
							EnergyProperties.EnergyHistories = element.EnergyHistories;
							RaisePropertyChanged(() => CostSinceMidnightString);
						}
						if (element.TariffEnergyList.Count > 0)
						{
							EnergyProperties.TariffEnergyList = element.TariffEnergyList;
							Energy = EnergyProperties.TariffEnergyList.Sum(te => te.Energy);
							RaisePropertyChanged(() => CostSinceMidnightString);
						}
					}
				}
			}
		}

		/// <summary>
		/// Apply association between <see cref="MetadataCollection"/> portions of <see cref="IViewModel"/> attributes.
		/// </summary>
		/// <param name="metadata">Group and com device metadata.</param>
		public override void ApplyProperties(MetadataCollection metadata)
		{
		}

		#endregion //Supporting data values

		#endregion //Methods
	}
}
