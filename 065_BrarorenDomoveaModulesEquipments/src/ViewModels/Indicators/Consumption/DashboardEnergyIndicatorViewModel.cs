/*
 * Holds the since-midnight consumption and cost for electricity, water and gas, filled by
 * ApplyProperties from named keys in DeviceProperties. Each value starts as NaN, which marks it as
 * not reported. A category becomes visible once either its consumption or its cost is a number,
 * and its synthesis command can execute only then. ApplyProperties ends by raising
 * CanExecuteChanged on all three commands so buttons follow the new values. Executing a command
 * opens the energy popup on that measure when the main region shows an equipment view, and
 * otherwise navigates to the equipment list.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
	using System;
	using System.Globalization;
	using Braroren.Domovea.Business.DialogService;
	using Braroren.Domovea.Business.History.Enums;
	using Braroren.Domovea.Infrastructure.Views;
	using Braroren.Domovea.Modules.Equipments.Converters;
	using Braroren.Domovea.Modules.Equipments.Models;
	using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
	using Braroren.Open.Common.CommunicationLayer.ContractsV2;
	using Microsoft.Practices.Prism.Commands;
	using CommonServiceLocator;
	using Braroren.Evtarix.Modules.Equipments.Converters;
	using Braroren.Evtarix.Modules.Equipments.ViewModels.DashboardEnergy;

	/// <summary>
	/// The dashboard energy view model
	/// </summary>
	public class DashboardEnergyIndicatorViewModel : DeviceIndicatorViewModelBase
	{
		#region Fields

		/// <summary>
		/// NaN in both water fields keeps WaterIsVisible false and disables WaterSynthesisCommand
		/// until a value arrives.
		/// </summary>
		private double m_WaterConsumptionSinceMidnight = Double.NaN;

		private double m_WaterCostSinceMidnight = Double.NaN;

		private double m_GasConsumptionSinceMidnight = Double.NaN;

		private double m_GasCostSinceMidnight = Double.NaN;

		private double m_ElectricalConsumptionSinceMidnight = Double.NaN;

		private double m_ElectricalCostSinceMidnight = Double.NaN;

		/// <summary>
		/// Created lazily by the command getters and cached, so bindings and ApplyProperties share
		/// one instance.
		/// </summary>
		private DelegateCommand m_ElectricSynthesisCommand;

		private DelegateCommand m_WaterSynthesisCommand;

		private DelegateCommand m_GasSynthesisCommand;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DashboardEnergyIndicatorViewModel"/> class.
		/// </summary>
		/// <param name="urn">The urn.</param>
		public DashboardEnergyIndicatorViewModel(string urn)
			: base(urn, IndicatorType.DashboardEnergy)
		{
		}

		#endregion

		#region Properties

		public double WaterCostSinceMidnight
		{
			get
			{
				return m_WaterCostSinceMidnight;
			}

			set
			{
				// The equality check suppresses repeated notifications. NaN never equals NaN, so
				// assigning NaN over NaN still raises all three notifications.
				if (m_WaterCostSinceMidnight == value)
				{
					return;
				}

				m_WaterCostSinceMidnight = value;

				RaisePropertyChanged(() => WaterCostSinceMidnight);
				RaisePropertyChanged(() => WaterCostSinceMidnightString);
				// Visibility depends on this field, so it is re-raised here. CanExecuteChanged for
				// the matching command is raised only at the end of ApplyProperties.
				RaisePropertyChanged(() => WaterIsVisible);
			}
		}

		public string WaterCostSinceMidnightString
		{
			get
			{
				// The string is rebuilt on every read with the current UI culture. NaN is passed
				// as-is, so CurrencyConverter decides how an unreported cost is shown.
				return (string)CurrencyConverter.Instance.Convert(m_WaterCostSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture);
			}
		}

		public double GasCostSinceMidnight
		{
			get
			{
				return m_GasCostSinceMidnight;
			}

			set
			{
				if (m_GasCostSinceMidnight == value)
				{
					return;
				}

				m_GasCostSinceMidnight = value;

				RaisePropertyChanged(() => GasCostSinceMidnight);
				RaisePropertyChanged(() => GasCostSinceMidnightString);
				RaisePropertyChanged(() => GasIsVisible);
			}
		}

		public string GasCostSinceMidnightString
		{
			get
			{
				return (string)CurrencyConverter.Instance.Convert(m_GasCostSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture);
			}
		}

		public double ElectricalCostSinceMidnight
		{
			get
			{
				return m_ElectricalCostSinceMidnight;
			}

			set
			{
				if (m_ElectricalCostSinceMidnight == value)
				{
					return;
				}

				m_ElectricalCostSinceMidnight = value;

				RaisePropertyChanged(() => ElectricalCostSinceMidnight);
				RaisePropertyChanged(() => ElectricalCostSinceMidnightString);
				RaisePropertyChanged(() => ElectricalIsVisible);
			}
		}

		public string ElectricalCostSinceMidnightString
		{
			get
			{
				return (string)CurrencyConverter.Instance.Convert(m_ElectricalCostSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture);
			}
		}

		public double WaterConsumptionSinceMidnight
		{
			get
			{
				return m_WaterConsumptionSinceMidnight;
			}

			set
			{
				if (m_WaterConsumptionSinceMidnight == value)
				{
					return;
				}

				m_WaterConsumptionSinceMidnight = value;

				RaisePropertyChanged(() => WaterConsumptionSinceMidnight);
				RaisePropertyChanged(() => WaterConsumptionSinceMidnightString);
				RaisePropertyChanged(() => WaterIsVisible);
			}
		}

		public string WaterConsumptionSinceMidnightString
		{
			get
			{
				// Each category uses its own unit converter: liters for water, cubic meters for
				// gas and watt-hours for electricity. Each is evaluated on read.
				return (string)DisplayLitersConverter.Instance.Convert(m_WaterConsumptionSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture);
			}
		}

		public double GasConsumptionSinceMidnight
		{
			get
			{
				return m_GasConsumptionSinceMidnight;
			}

			set
			{
				if (m_GasConsumptionSinceMidnight == value)
				{
					return;
				}

				m_GasConsumptionSinceMidnight = value;

				RaisePropertyChanged(() => GasConsumptionSinceMidnight);
				RaisePropertyChanged(() => GasConsumptionSinceMidnightString);
				RaisePropertyChanged(() => GasIsVisible);
			}
		}

		public string GasConsumptionSinceMidnightString
		{
			get
			{
				return (string)DisplayCubicMetersConverter.Instance.Convert(m_GasConsumptionSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture);
			}
		}

		public double ElectricalConsumptionSinceMidnight
		{
			get
			{
				return m_ElectricalConsumptionSinceMidnight;
			}

			set
			{
				if (m_ElectricalConsumptionSinceMidnight == value)
				{
					return;
				}

				m_ElectricalConsumptionSinceMidnight = value;

				RaisePropertyChanged(() => ElectricalConsumptionSinceMidnight);
				RaisePropertyChanged(() => ElectricalConsumptionSinceMidnightString);
				RaisePropertyChanged(() => ElectricalIsVisible);
			}
		}

		public string ElectricalConsumptionSinceMidnightString
		{
			get
			{
				return (string)DisplayWattsHoursConverter.Instance.Convert(m_ElectricalConsumptionSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture);
			}
		}

		public bool ElectricalIsVisible
		{
			get
			{
				// For example, a NaN consumption with a cost of 1.25 is visible, while NaN in both
				// fields hides the category.
				return (!double.IsNaN(m_ElectricalConsumptionSinceMidnight) || !double.IsNaN(m_ElectricalCostSinceMidnight));
			}
		}

		public bool WaterIsVisible
		{
			get
			{
				return (!double.IsNaN(m_WaterConsumptionSinceMidnight) || !double.IsNaN(m_WaterCostSinceMidnight));
			}
		}

		public bool GasIsVisible
		{
			get
			{
				return (!double.IsNaN(m_GasConsumptionSinceMidnight) || !double.IsNaN(m_GasCostSinceMidnight));
			}
		}

		#endregion

		#region Commands

		/// <summary>
		/// Gets the command to show popup of electric energy.
		/// </summary>
		/// <value>The electric synthesis command.</value>
		public DelegateCommand ElectricSynthesisCommand
		{
			get
			{
				// Created once and cached. CanExecute follows visibility; ApplyProperties raises
				// CanExecuteChanged.
				return m_ElectricSynthesisCommand ?? (m_ElectricSynthesisCommand = new DelegateCommand(ExecuteElectricSynthesisCommand, CanExecuteElectricSynthesisCommand));
			}
		}

		/// <summary>
		/// Gets the command to show popup of water.
		/// </summary>
		/// <value>The water synthesis command.</value>
		public DelegateCommand WaterSynthesisCommand
		{
			get
			{
				return m_WaterSynthesisCommand ?? (m_WaterSynthesisCommand = new DelegateCommand(ExecuteWaterSynthesisCommand, CanExecuteWaterSynthesisCommand));
			}
		}

		/// <summary>
		/// Gets the command to show popup of gas.
		/// </summary>
		/// <value>The gas synthesis command.</value>
		public DelegateCommand GasSynthesisCommand
		{
			get
			{
				return m_GasSynthesisCommand ?? (m_GasSynthesisCommand = new DelegateCommand(ExecuteGasSynthesisCommand, CanExecuteGasSynthesisCommand));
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
			// The base override has an empty body. Calling it first keeps the override chain in
			// order.
			base.ApplyProperties(properties);

			// Every key is optional. An absent key leaves the previous value, so a partial update
			// changes only the values it carries.
			if (properties.Properties.ContainsKey("GasConsumptionSinceMidnight"))
			{
				GasConsumptionSinceMidnight = Serializer.Deserialize<double>(properties.Properties["GasConsumptionSinceMidnight"]);
			}

			if (properties.Properties.ContainsKey("GasCostSinceMidnight"))
			{
				GasCostSinceMidnight = Serializer.Deserialize<double>(properties.Properties["GasCostSinceMidnight"]);
			}

			if (properties.Properties.ContainsKey("WaterConsumptionSinceMidnight"))
			{
				WaterConsumptionSinceMidnight = Serializer.Deserialize<double>(properties.Properties["WaterConsumptionSinceMidnight"]);
			}

			if (properties.Properties.ContainsKey("WaterCostSinceMidnight"))
			{
				WaterCostSinceMidnight = Serializer.Deserialize<double>(properties.Properties["WaterCostSinceMidnight"]);
			}

			if (properties.Properties.ContainsKey("ElectricalConsumptionSinceMidnight"))
			{
				ElectricalConsumptionSinceMidnight = Serializer.Deserialize<double>(properties.Properties["ElectricalConsumptionSinceMidnight"]);
			}

			if (properties.Properties.ContainsKey("ElectricalCostSinceMidnight"))
			{
				ElectricalCostSinceMidnight = Serializer.Deserialize<double>(properties.Properties["ElectricalCostSinceMidnight"]);
			}

			// The getters create the commands if no binding has yet. Raising CanExecuteChanged
			// here lets buttons re-query the visibility produced by the values just applied.
			ElectricSynthesisCommand.RaiseCanExecuteChanged();
			WaterSynthesisCommand.RaiseCanExecuteChanged();
			GasSynthesisCommand.RaiseCanExecuteChanged();
		}

		#endregion

		private void ShowPopup(MeasureType measureType)
		{
			// If MainRegion has no navigation service, the method returns without opening or
			// navigating.
			var regionNavigation = this.NavigationService.GetRegionNavigationService("MainRegion");
			if (regionNavigation == null)
			{
				return;
			}

			bool canOpenPopup = false;
			// With no journal or no current entry, canOpenPopup stays false and the else branch
			// navigates instead.
			if (regionNavigation.Journal != null && regionNavigation.Journal.CurrentEntry != null)
			{
				var url = regionNavigation.Journal.CurrentEntry.Uri.OriginalString;
				// This is a prefix match on the original URI string. The URL built by
				// GlobalEnergySynthesisCommandViewModel, which begins with EquipmentsView?,
				// qualifies.
				if (url.StartsWith("EquipmentsView") || url.StartsWith("EquipmentDetailsView"))
				{
					canOpenPopup = true;
				}
			}

			if (canOpenPopup)
			{
				var energyPopUpView = ServiceLocator.Current.GetInstance<DashboardEnergyViewModel>();
				// If the locator yields null, the method returns without showing anything and
				// without navigating.
				if (energyPopUpView == null)
				{
					return;
				}

				// close existing popup
				if (DialogBoxService.HasActivePopUp)
				{
					// Every active popup is closed first so the energy popup is shown on its own.
					DialogBoxService.ActivePopUps.ForEach(x => DialogBoxService.CloseDialogById(x.UniqueId, false));
				}

				// The measure is selected before ShowDialog, so the popup opens on that
				// consumption.
				energyPopUpView.SelectEnergyConsumption(measureType);
				DialogBoxService.ShowDialog("EnergySynthesisGroupedPopUpView", DialogType.Custom, string.Empty, energyPopUpView, null);
			}
			else
			{
				// Outside the equipment views, this navigates to the unfiltered list
				// (Categories=None, first page) instead of opening the popup. Running the command
				// again from there finds EquipmentsView current and opens it.
				this.NavigationService.SendNavigationRequest("MainRegion", new Uri(string.Format("EquipmentsView?equipmentViewMode=Default&Categories=None&pageIndex={0}", 0), UriKind.Relative), false);
			}
		}

		private void ExecuteElectricSynthesisCommand()
		{
			this.ShowPopup(MeasureType.Energy);
		}

		private bool CanExecuteElectricSynthesisCommand()
		{
			// Tied to visibility, so a category with neither value reported cannot open the popup.
			return ElectricalIsVisible;
		}

		private void ExecuteWaterSynthesisCommand()
		{
			this.ShowPopup(MeasureType.Water);
		}
		
		private bool CanExecuteWaterSynthesisCommand()
		{
			// Follows WaterIsVisible and is re-queried only when ApplyProperties raises
			// CanExecuteChanged.
			return WaterIsVisible;
		}

		private void ExecuteGasSynthesisCommand()
		{
			this.ShowPopup(MeasureType.Gas);
		}

		private bool CanExecuteGasSynthesisCommand()
		{
			// Follows GasIsVisible in the same way as the other two CanExecute methods.
			return GasIsVisible;
		}
	}
}
