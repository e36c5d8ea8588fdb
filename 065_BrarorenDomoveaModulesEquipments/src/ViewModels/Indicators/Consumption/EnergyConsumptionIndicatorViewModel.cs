/*
 * Drives a consumption chart for one device urn and measure type, with a current series, a
 * reference series, a list of period view modes, tariff filters and two tendency managers. The
 * navigation commands and the period selection move the anchor date. The CurrentDate setter then
 * calls RefreshSeries, which loads both series in a background action and queues the follow-up
 * work through ExecuteOnUiThread: axis limits, cost annotations, tendencies and release of IsBusy.
 * The subscription and its tariffs are fetched lazily from the history service and cached in
 * fields; OnSubscriptionChanged clears those fields, so the next read fetches them again. The
 * constructor's event subscriptions and the refresh timer's Tick handler are released in Cleanup,
 * and the timer runs only between activation and deactivation.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Threading;

	using Braroren.Evtarix.Behaviors.Telerik;
	using Braroren.Domovea.Business.DialogService;
	using Braroren.Domovea.Business.History.Enums;
	using Braroren.Domovea.Business.History.Model.History;
	using Braroren.Domovea.Controls;
	using Braroren.Domovea.Helpers.Calendar;
	using Braroren.Domovea.Helpers.Exceptions;
	using Braroren.Domovea.Helpers.Threading;
	using Braroren.Domovea.Infrastructure.Common.Services;
	using Braroren.Domovea.Infrastructure.Events.History;
	using Braroren.Domovea.Infrastructure.Events.Subscription;
	using Braroren.Domovea.Infrastructure.Interfaces;
	using Braroren.Evtarix.Infrastructure.Interfaces;
	using Braroren.Domovea.Localization;
	using Braroren.Domovea.Modules.Equipments.Converters;
	using Braroren.Domovea.Modules.Equipments.Events;
	using Braroren.Domovea.Modules.Equipments.Models;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Tendency;

	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Events;
	using Open.Common.BusinessLayer.XmlMeasureConfiguration;
	using Open.Common.CommunicationLayer.Clients.Enumerations;
	using Braroren.Evtarix.Business.History.Model.History;
	using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;
	using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
	using Microsoft.Practices.ObjectBuilder2;
	using Braroren.Evtarix.Localization;
	using Braroren.Evtarix.Modules.Equipments.Converters;

	/// <summary>
	/// ViewModel for energy consumption indicator
	/// </summary>
	public class EnergyConsumptionIndicatorViewModel : BaseEnergyIndicatorViewModel
	{
		/// <summary>
		/// Series for the selected period. Its CurrentMeasure decides whether the reference series
		/// is shown, and its SelectedItem drives zooming.
		/// </summary>
		private readonly EnergyMesureSeriesViewModel m_CurrentConsumptionSerie;
		/// <summary>
		/// Series for the comparison period. RefreshSeries removes it from Series when the
		/// measure's reference mode is None and adds it back otherwise.
		/// </summary>
		private readonly ReferenceEnergyMesureSeriesViewModel m_ReferenceConsumptionSerie;
		/// <summary>
		/// Collection bound to the chart. Its Contains check is the filter for visibility events,
		/// so a series removed from it stops receiving them.
		/// </summary>
		private readonly ObservableCollection<EnergyMesureSeriesViewModel> m_Series;
		/// <summary>
		/// The seven view modes in a fixed order. ChoosePeriodViewMode takes DayVsYesterday out and
		/// reinserts it at index 1, so that index must stay its place.
		/// </summary>
		private readonly ObservableCollection<PeriodViewModeItemViewModel> m_PeriodList;
		/// <summary>
		/// Not readonly because it is built lazily by Tariffs, refilled by
		/// OnGetSubscriptionAsyncCompleted and reset to null by OnSubscriptionChanged. Its items
		/// are always ordered by ascending CurrentCost, which both percentage properties rely on.
		/// </summary>
		private ExtendedObservableCollection<TariffItemViewModel> m_Tariffs;
		/// <summary>
		/// Hour ranges of the highest-cost tariff, shown only in the Day and DayVsYesterday views.
		/// </summary>
		private readonly ExtendedObservableCollection<AnnotationData> m_EnergyCostAnnotations;

		/// <summary>
		/// Updated only by OnGetHistoryTendencyDataAsync, with today compared against the day
		/// before.
		/// </summary>
		private readonly TendencyManagerViewModel m_TodayTendencyManager;
		/// <summary>
		/// Updated by RefreshSeries and ApplyTariffFilters with the selected period compared
		/// against its reference period.
		/// </summary>
		private readonly TendencyManagerViewModel m_CurrentPeriodTendencyManager;
		/// <summary>
		/// The three axis fields are written only through their properties, mainly by ComputeAxis.
		/// </summary>
		private double m_MinimumYAxisValue;
		private double m_MaximumYAxisValue;
		private double m_YAxisInterval;
		/// <summary>
		/// Never null after construction: it starts as the Day item and is only replaced by items
		/// taken from Periods.
		/// </summary>
		private PeriodViewModeItemViewModel m_SelectedPeriodViewMode;
		/// <summary>
		/// Only set from outside. While it is null, the getter falls back to the Day item.
		/// </summary>
		private PeriodViewModeItemViewModel m_GraphicalPeriodViewMode;
		/// <summary>
		/// Key returned by ShowDialog for the period popup, so the SelectedPeriodViewMode setter
		/// can close that popup once a mode is picked.
		/// </summary>
		private Guid? m_PeriodSelectionPopUpKey;
		/// <summary>
		/// Key of the tariff filter popup. ApplyTariffFilters closes that popup and then resets the
		/// key to null.
		/// </summary>
		private Guid? m_TariffFilterPopUpKey;
		/// <summary>
		/// Anchor date of the displayed period, always a date without time. Navigation writes it
		/// through CurrentDate to trigger a refresh, while ZoomPeriodViewMode writes the field
		/// directly.
		/// </summary>
		private DateTime m_CurrentDate;
		/// <summary>
		/// Lazily read from the subscription by CurrentTariff, and replaced by
		/// CurrentTariffChangedEvent for the same subscription.
		/// </summary>
		private TariffItem m_CurrentTariff;
		/// <summary>
		/// Cached subscription shared by every tariff property. Any getter fetches it again while
		/// it is null.
		/// </summary>
		private SubscriptionItem m_CurrentSubscription;
		private readonly DeviceType m_DeviceType;
		private readonly MeasureType m_MeasureType;
		/// <summary>
		/// Created stopped. OnIsActiveChanged attaches Tick and starts it on activation, and does
		/// the reverse on deactivation.
		/// </summary>
		private readonly DispatcherTimer m_RefreshTimer;
		/// <summary>
		/// Tariff ids from the last ApplyTariffFilters call, passed to the period tendency in
		/// RefreshSeries. Null means no filter, which is also the value used when all tariffs are
		/// selected.
		/// </summary>
		private List<int> m_filterIdsTariff;

		private DelegateCommand m_ChoosePeriodViewModeCommand;
		private DelegateCommand m_ApplyTariffFiltersCommand;
		private DelegateCommand m_SelectAllTariffFiltersCommand;
		private DelegateCommand m_ChooseTariffFiltersCommand;
		private DelegateCommand m_PreviousPeriodCommand;

		private DelegateCommand m_NextPeriodCommand;
		private DelegateCommand m_ZoomPeriodCommand;
		private DelegateCommand m_ClearSelectionCommand;
		private readonly IHistoryWrapperService m_HistoryService;
		private readonly IClockService m_ClockService;

		/// <summary>
		/// Initializes a new instance of the <see cref="EnergyConsumptionIndicatorViewModel"/> class.
		/// </summary>
		/// <param name="urn">Energy urn</param>
		/// <param name="type">The device type.</param>
		/// <param name="measureType">Type of measure</param>
		/// <param name="historyService">The history service.</param>
		/// <param name="serverWrapperService">The server wrapper service.</param>
		/// <param name="clockService">Clock service.</param>
		public EnergyConsumptionIndicatorViewModel(string urn, DeviceType type, MeasureType measureType, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService)
			: base(urn, IndicatorType.EnergyConsumption)
		{
			// Guard checks run before any field is set, so a null service fails construction
			// before anything subscribes to the event aggregator.
			ThrowHelper.TryIfNullThrowArgumentNullException(historyService, "historyService");
			ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
			ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

			m_HistoryService = historyService;
			m_ClockService = clockService;
			m_DeviceType = type;
			m_MeasureType = measureType;
			// Date drops the time of day, so the navigation checks against CurrentTime.Date
			// compare whole days.
			m_CurrentDate = m_ClockService.CurrentTime.Date;

			m_CurrentConsumptionSerie = new EnergyMesureSeriesViewModel(urn, m_MeasureType, m_HistoryService, serverWrapperService, m_ClockService) { IsVisible = true, CanBeHidden = true };

			m_EnergyCostAnnotations = new ExtendedObservableCollection<AnnotationData>();

			// SelectedPeriodViewMode is still null here, so this call only clears the empty
			// collection and returns at its first check.
			UpdateEnergyCostAnnotations();

			m_TodayTendencyManager = new TendencyManagerViewModel(serverWrapperService);
			m_CurrentPeriodTendencyManager = new TendencyManagerViewModel(serverWrapperService);

			m_ReferenceConsumptionSerie = new ReferenceEnergyMesureSeriesViewModel(urn, m_MeasureType, m_HistoryService, serverWrapperService, clockService) { IsVisible = true, CanBeHidden = true };

			// Both series start in the chart. RefreshSeries later drops the reference series if
			// the measure has no reference mode.
			m_Series = new ObservableCollection<EnergyMesureSeriesViewModel>
			{
				m_CurrentConsumptionSerie,
				m_ReferenceConsumptionSerie
			};

			// Index 1 holds DayVsYesterday, which is where ChoosePeriodViewMode puts it back after
			// hiding it.
			m_PeriodList = new ObservableCollection<PeriodViewModeItemViewModel>
			{
				new PeriodViewModeItemViewModel(PeriodViewMode.Day),
				new PeriodViewModeItemViewModel(PeriodViewMode.DayVsYesterday),
				new PeriodViewModeItemViewModel(PeriodViewMode.DayVsLastWeek),
				new PeriodViewModeItemViewModel(PeriodViewMode.Week),
				new PeriodViewModeItemViewModel(PeriodViewMode.WeekVsLastWeek),
				new PeriodViewModeItemViewModel(PeriodViewMode.Month),
				new PeriodViewModeItemViewModel(PeriodViewMode.Year)
			};

			// Day is selected first, matching the anchor date of today set above.
			m_SelectedPeriodViewMode = m_PeriodList.First();

			// Prism subscription on the UI thread that keeps only a weak reference to the handler.
			// The filter passes only series contained in this view model's Series.
			EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<EnergyDataItemViewModel>>().Subscribe(OnEnergyMeasureSerieVisibilityChangedEvent, ThreadOption.UIThread, false, serie => Series != null && Series.Contains(serie));

			// Default Prism options deliver this on the publisher's thread. The handler only
			// re-queries two commands.
			EventAggregator.GetEvent<TariffItemViewModelSelectionChangedEvent>().Subscribe(OnTariffItemViewModelSelectionChangedEvent);

			EventAggregator.GetEvent<CurrentTariffChangedEvent>().Subscribe(OnCurrentTariffChangedEvent);

			// Delivered on the UI thread. OnMeasureDataChanged still filters by urn and measure
			// type.
			EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureDataChanged, ThreadOption.UIThread);

			EventAggregator.GetEvent<SubscriptionChangedEvent>().Subscribe(OnSubscriptionChanged, ThreadOption.UIThread);

			// The timer fires every two minutes at Background priority on the helper's dispatcher,
			// but nothing happens until OnIsActiveChanged attaches its handler.
			m_RefreshTimer = new DispatcherTimer(DispatcherPriority.Background, ThreadingHelper.Dispatcher) { Interval = TimeSpan.FromMinutes(2) };
		}

		/// <summary>
		/// Gets the MeasureType.
		/// </summary>
		public MeasureType MeasureType
		{
			get { return m_MeasureType; }
		}

		/// <summary>
		/// Gets EnergyCostAnnotations.
		/// </summary>
		public ExtendedObservableCollection<AnnotationData> EnergyCostAnnotations
		{
			get { return m_EnergyCostAnnotations; }
		}

		/// <summary>
		/// Gets the clock service.
		/// </summary>
		public IClockService ClockService
		{
			get
			{
				return m_ClockService;
			}
		}

		/// <summary>
		/// Gets the TariffSelectionString.
		/// </summary>
		public string TariffSelectionString
		{
			get
			{
				string selectionText = string.Empty;
				if (HasTariffs)
				{
					// Example with three tariffs: one selected gives that tariff's name, three
					// selected give the "all" text, and none or two selected give the "some" text.
					// With no tariffs the result is an empty string.
					int selectedCount = Tariffs.Count(t => t.IsSelected);
					if (selectedCount == 1)
					{
						var selected = Tariffs.FirstOrDefault(t => t.IsSelected);
						if (selected != null)
						{
							selectionText = selected.TariffInfos.Name;
						}
					}
					else if (selectedCount == Tariffs.Count)
					{
						selectionText = DevicesResources.TariffFilterAllSelectedTariffs;
					}
					else
					{
						selectionText = DevicesResources.TariffFilterSomeSelectedTariffs;
					}
				}

				return selectionText;
			}
		}

		/// <summary>
		/// Gets Today tendency management.
		/// </summary>
		public TendencyManagerViewModel TodayTendencyManager
		{
			get
			{
				return m_TodayTendencyManager;
			}
		}

		/// <summary>
		/// Gets current period tendency management.
		/// </summary>
		public TendencyManagerViewModel CurrentPeriodTendencyManager
		{
			get
			{
				return m_CurrentPeriodTendencyManager;
			}
		}

		/// <summary>
		/// Gets or sets the current tariff.
		/// </summary>
		/// <value>
		/// The current tariff.
		/// </value>
		public TariffItem CurrentTariff
		{
			get
			{
				// The lazy load fetches the subscription once and caches it. If the service
				// returns none, the result is null and the next read tries again.
				if (m_CurrentTariff == null)
				{
					if (m_CurrentSubscription == null)
					{
						m_CurrentSubscription = m_HistoryService.GetSubscription(Urn, m_MeasureType);
					}

					if (m_CurrentSubscription != null)
					{
						m_CurrentTariff = m_CurrentSubscription.CurrentTariff;
					}
				}

				return m_CurrentTariff;
			}

			set
			{
				// Assigning the value already held raises no notifications.
				if (m_CurrentTariff == value)
				{
					return;
				}

				m_CurrentTariff = value;
				RaisePropertyChanged(() => CurrentTariff);
				// CurrentTariffPercentage reads CurrentTariff, so it is re-announced together with
				// it.
				RaisePropertyChanged(() => CurrentTariffPercentage);
			}
		}

		/// <summary>
		/// Gets the TariffSelectionPercentage.
		/// </summary>
		public double TariffSelectionPercentage
		{
			get
			{
				// Gives the position of the single selected tariff in the cost-ordered list. For
				// example, the second of four gives (1 + 1) / 4 = 0.5. Any other number of
				// selected tariffs, or a null list, gives 1.
				double percentage = 1;
				if (Tariffs != null)
				{
					int i = Tariffs.Count(t => t.IsSelected);
					if (i == 1)
					{
						var selected = Tariffs.FirstOrDefault(t => t.IsSelected);
						if (selected != null)
						{
							percentage = ((double)Tariffs.IndexOf(selected) + 1) / Tariffs.Count;
						}
					}
				}

				return percentage;
			}
		}

		/// <summary>
		/// Gets the CurrentTariffPercentage.
		/// </summary>
		public double CurrentTariffPercentage
		{
			get
			{
				if (m_CurrentSubscription == null)
				{
					m_CurrentSubscription = m_HistoryService.GetSubscription(Urn, m_MeasureType);
				}

				if (m_CurrentSubscription != null)
				{
					// Ranks the current tariff by cost among the subscription's tariffs. For
					// example, the cheapest of four gives 0.25 and the third gives 0.75. When the
					// tariff is not found or there is no subscription, the result is 1.
					var tariffs = m_CurrentSubscription.Tariffs.OrderBy(t => t.CurrentCost).ToArray();
					// Reading CurrentTariff here can itself trigger the lazy subscription load.
					if (tariffs != null && CurrentTariff != null)
					{
						double i = tariffs.Count();
						for (int index = 0; index < i; ++index)
						{
							if (tariffs[index].Id == CurrentTariff.Id)
							{
								return ((double)index + 1) / i;
							}
						}
					}
				}

				return 1;
			}
		}

		/// <summary>
		/// Private anchor setter with no equality check, so assigning even the same date
		/// re-evaluates the navigation commands and starts a refresh.
		/// </summary>
		private DateTime CurrentDate
		{
			get
			{
				return m_CurrentDate;
			}

			set
			{
				m_CurrentDate = value;
				RaisePropertyChanged(() => CurrentDate);
				ShowNextPeriodCommand.RaiseCanExecuteChanged();
				ShowPreviousPeriodCommand.RaiseCanExecuteChanged();
				// Runs after the command updates. While a refresh is already busy, this call
				// returns at the IsBusy check.
				RefreshSeries();
			}
		}

		/// <summary>
		/// Gets or sets the GraphicalPeriodViewMode.
		/// </summary>
		public PeriodViewModeItemViewModel GraphicalPeriodViewMode
		{
			get
			{
				if (m_GraphicalPeriodViewMode == null)
				{
					// Default used until something assigns a graphical mode.
					return Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.Day);
				}

				return m_GraphicalPeriodViewMode;
			}

			set
			{
				m_GraphicalPeriodViewMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the SelectedPeriodViewMode.
		/// </summary>
		public PeriodViewModeItemViewModel SelectedPeriodViewMode
		{
			get
			{
				return m_SelectedPeriodViewMode;
			}

			set
			{
				if (m_SelectedPeriodViewMode == value)
				{
					return;
				}

				m_SelectedPeriodViewMode = value;
				RaisePropertyChanged(() => SelectedPeriodViewMode);

				// The period popup is closed once a mode is picked. Its key is kept.
				if (m_PeriodSelectionPopUpKey.HasValue)
				{
					DialogBoxService.CloseDialogById(m_PeriodSelectionPopUpKey.Value, false);
				}

				// Selecting Day always returns to today, whatever date was shown.
				if (m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
				{
					CurrentDate = m_ClockService.CurrentTime.Date;
					return;
				}

				switch (m_SelectedPeriodViewMode.PeriodType)
				{
					case PeriodViewMode.Day:
						CurrentDate = m_ClockService.CurrentTime.Date;
						break;

					// Week snaps the current anchor to the start of its week as computed by
					// CalendarHelper.
					case PeriodViewMode.Week:
						CurrentDate = CalendarHelper.StartOfWeek(m_CurrentDate);
						break;

					// The comparison modes restart from today rather than keeping the shown date.
					case PeriodViewMode.DayVsLastWeek:
					case PeriodViewMode.WeekVsLastWeek:
						CurrentDate = m_ClockService.CurrentTime.Date;
						break;

					case PeriodViewMode.Month:
						// Month keeps the year and month of the anchor and moves to day 1. Year
						// moves to the first of January.
						CurrentDate = new DateTime(m_CurrentDate.Year, m_CurrentDate.Month, 1);
						break;

					case PeriodViewMode.Year:
						CurrentDate = new DateTime(m_CurrentDate.Year, 1, 1);
						break;

					default:
						break;
				}

				// For the modes that set CurrentDate above, the refresh is already busy and this
				// call returns early. For DayVsYesterday, which falls through to the default
				// branch with the date unchanged, this call does the loading.
				RefreshSeries();
				// Whether zooming is possible depends on the mode just chosen.
				ZoomPeriodCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets the Periods.
		/// </summary>
		public ObservableCollection<PeriodViewModeItemViewModel> Periods
		{
			get
			{
				return m_PeriodList;
			}
		}

		/// <summary>
		/// Gets the CurrentConsumptionSerie.
		/// </summary>
		public EnergyMesureSeriesViewModel CurrentConsumptionSerie
		{
			get { return m_CurrentConsumptionSerie; }
		}

		/// <summary>
		/// Gets ReferenceConsumptionSerie.
		/// </summary>
		public ReferenceEnergyMesureSeriesViewModel ReferenceConsumptionSerie
		{
			get { return m_ReferenceConsumptionSerie; }
		}

		/// <summary>
		/// Gets the Series.
		/// </summary>
		public ObservableCollection<EnergyMesureSeriesViewModel> Series
		{
			get
			{
				return m_Series;
			}
		}

		/// <summary>
		/// Gets Tariffs.
		/// </summary>
		public ExtendedObservableCollection<TariffItemViewModel> Tariffs
		{
			get
			{
				// Built only when a subscription exists. Otherwise the property stays null,
				// HasTariffs is false, and every read calls the service again.
				if (m_Tariffs == null)
				{
					if (m_CurrentSubscription == null)
					{
						m_CurrentSubscription = m_HistoryService.GetSubscription(Urn, m_MeasureType);
					}

					if (m_CurrentSubscription != null)
					{
						m_Tariffs = new ExtendedObservableCollection<TariffItemViewModel>();
						// Sorted by ascending cost, so list positions match the rank used by the
						// percentage properties.
						var tariffs = m_CurrentSubscription.Tariffs.OrderBy(t => t.CurrentCost).Select(t => new TariffItemViewModel(t)).ToList();
						m_Tariffs.AddRange(tariffs);
					}
				}

				return m_Tariffs;
			}
		}

		/// <summary>
		/// Gets or sets the MinimumYAxisValue.
		/// </summary>
		public double MinimumYAxisValue
		{
			get { return m_MinimumYAxisValue; }
			set
			{
				if (m_MinimumYAxisValue == value)
				{
					return;
				}

				m_MinimumYAxisValue = value;
				RaisePropertyChanged(() => MinimumYAxisValue);
			}
		}

		/// <summary>
		/// Gets or sets the MaximumYAxisValue.
		/// </summary>
		public double MaximumYAxisValue
		{
			get { return m_MaximumYAxisValue; }
			set
			{
				if (m_MaximumYAxisValue == value)
				{
					return;
				}

				m_MaximumYAxisValue = value;
				RaisePropertyChanged(() => MaximumYAxisValue);
				// The legend text is derived from the maximum value, so it is re-announced
				// whenever the maximum changes.
				RaisePropertyChanged(() => YAxisLegend);
			}
		}

		/// <summary>
		/// Gets the YAxisLegend.
		/// </summary>
		public string YAxisLegend
		{
			get
			{
				// Each unit converter formats the maximum with the "legend" parameter. Measure
				// types other than these three get an empty legend.
				switch (m_MeasureType)
				{
					case MeasureType.Energy:
						return (string)DisplayWattsHoursConverter.Instance.Convert(MaximumYAxisValue, typeof(string), "legend", CultureInfo.CurrentUICulture);

					case MeasureType.Gaz:
						return (string)DisplayCubicMetersConverter.Instance.Convert(MaximumYAxisValue, typeof(string), "legend", CultureInfo.CurrentUICulture);

					case MeasureType.Water:
						return (string)DisplayLitersConverter.Instance.Convert(MaximumYAxisValue, typeof(string), "legend", CultureInfo.CurrentUICulture);
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets the YAxisInterval.
		/// </summary>
		public double YAxisInterval
		{
			get { return m_YAxisInterval; }
			set
			{
				if (m_YAxisInterval == value)
				{
					return;
				}

				m_YAxisInterval = value;
				RaisePropertyChanged(() => YAxisInterval);
			}
		}

		/// <summary>
		/// Gets NeutralValue.
		/// </summary>
		public double NeutralValue
		{
			get
			{
				return GetNeutralValue();
			}
		}

		/// <summary>
		/// Gets a value indicating whether has tariffs;
		/// </summary>
		public bool HasTariffs
		{
			get
			{
				// The getter may fetch the subscription, so each binding read can reach the
				// history service while no subscription is cached.
				return Tariffs != null && Tariffs.Count > 0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the reference indication is visible.
		/// </summary>
		public bool IsCurrentTariffIndicationVisible
		{
			get
			{
				// The indication needs at least two tariffs, because a single tariff has nothing
				// to compare against.
				return Tariffs != null && Tariffs.Count > 1;
			}
		}

		/// <summary>
		/// Gets the ZoomPeriodCommand.
		/// </summary>
		public DelegateCommand ZoomPeriodCommand
		{
			get
			{
				// Commands are created on first access, together with their can-execute
				// predicates. UpdateCommandState touches every command property, so every command
				// exists after the first refresh.
				return m_ZoomPeriodCommand ?? (m_ZoomPeriodCommand = new DelegateCommand(ZoomPeriodViewMode, CanZoomPeriodViewMode));
			}
		}

		/// <summary>
		/// Gets the ClearSelectionCommand.
		/// </summary>
		public DelegateCommand ClearSelectionCommand
		{
			get
			{
				return m_ClearSelectionCommand ?? (m_ClearSelectionCommand = new DelegateCommand(ClearSelection));
			}
		}

		/// <summary>
		/// Gets the ChoosePeriodViewModeCommand.
		/// </summary>
		public DelegateCommand ChoosePeriodViewModeCommand
		{
			get
			{
				return m_ChoosePeriodViewModeCommand ?? (m_ChoosePeriodViewModeCommand = new DelegateCommand(ChoosePeriodViewMode, CanChoosePeriodViewMode));
			}
		}

		/// <summary>
		/// Gets the ChooseTariffFiltersCommand.
		/// </summary>
		public DelegateCommand ChooseTariffFiltersCommand
		{
			get
			{
				return m_ChooseTariffFiltersCommand ?? (m_ChooseTariffFiltersCommand = new DelegateCommand(ChooseTariffFilters, CanChooseTariffFilters));
			}
		}

		/// <summary>
		/// Gets the ApplyTariffFiltersCommand.
		/// </summary>
		public DelegateCommand ApplyTariffFiltersCommand
		{
			get
			{
				return m_ApplyTariffFiltersCommand ?? (m_ApplyTariffFiltersCommand = new DelegateCommand(ApplyTariffFilters, CanApplyTariffFilters));
			}
		}

		/// <summary>
		/// Gets the SelectAllTariffFiltersCommand.
		/// </summary>
		public DelegateCommand SelectAllTariffFiltersCommand
		{
			get
			{
				return m_SelectAllTariffFiltersCommand ?? (m_SelectAllTariffFiltersCommand = new DelegateCommand(SelectAllTariffFilters, CanSelectAllTariffFilters));
			}
		}

		/// <summary>
		/// Gets the PreviousPeriodCommand.
		/// </summary>
		public DelegateCommand ShowPreviousPeriodCommand
		{
			get
			{
				return m_PreviousPeriodCommand ?? (m_PreviousPeriodCommand = new DelegateCommand(ShowPreviousPeriod, CanShowPreviousPeriod));
			}
		}

		/// <summary>
		/// Gets the NextPeriodCommand.
		/// </summary>
		public DelegateCommand ShowNextPeriodCommand
		{
			get
			{
				return m_NextPeriodCommand ?? (m_NextPeriodCommand = new DelegateCommand(ShowNextPeriod, CanShowNextPeriod));
			}
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public override void Cleanup()
		{
			// The base class is cleaned up first, then the child view models this one created.
			base.Cleanup();

			if (m_CurrentConsumptionSerie != null)
			{
				m_CurrentConsumptionSerie.Cleanup();
			}

			if (m_TodayTendencyManager != null)
			{
				m_TodayTendencyManager.Cleanup();
			}

			if (m_CurrentPeriodTendencyManager != null)
			{
				m_CurrentPeriodTendencyManager.Cleanup();
			}

			if (m_ReferenceConsumptionSerie != null)
			{
				m_ReferenceConsumptionSerie.Cleanup();
			}

			if (m_Series != null)
			{
				m_Series.ToList().ForEach(s => s.Cleanup());
				// Clearing Series detaches both series from the chart.
				m_Series.Clear();
			}

			if (m_PeriodList != null)
			{
				// Period items are cleaned up but left in the list.
				m_PeriodList.ToList().ForEach(s => s.Cleanup());
			}

			if (m_Tariffs != null)
			{
				m_Tariffs.ToList().ForEach(s => s.Cleanup());
				m_Tariffs.Clear();
			}

			if (m_RefreshTimer != null)
			{
				// Stopping the timer and detaching its handler mirrors OnIsActiveChanged, so no
				// tick can refresh after cleanup.
				m_RefreshTimer.Stop();
				m_RefreshTimer.Tick -= OnRefreshTimerTick;
			}

			// Each of the five constructor subscriptions is removed, with the same handler it was
			// registered with.
			EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<EnergyDataItemViewModel>>().Unsubscribe(OnEnergyMeasureSerieVisibilityChangedEvent);
			EventAggregator.GetEvent<TariffItemViewModelSelectionChangedEvent>().Unsubscribe(OnTariffItemViewModelSelectionChangedEvent);
			EventAggregator.GetEvent<CurrentTariffChangedEvent>().Unsubscribe(OnCurrentTariffChangedEvent);
			EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);
			EventAggregator.GetEvent<SubscriptionChangedEvent>().Unsubscribe(OnSubscriptionChanged);
		}

		/// <summary>
		/// Updates the EnergyCostAnnotations.
		/// </summary>
		public void UpdateEnergyCostAnnotations()
		{
			// Clearing first removes stale bands even when the checks below return early.
			EnergyCostAnnotations.Clear();

			// Annotations apply only to the two hourly day views, and only when the subscription
			// has at least two tariffs to tell a high cost apart.
			if (SelectedPeriodViewMode == null ||
			    ((SelectedPeriodViewMode.PeriodType != PeriodViewMode.DayVsYesterday &&
			     SelectedPeriodViewMode.PeriodType != PeriodViewMode.Day) ||
			    Tariffs == null || Tariffs.Count <= 1))
			{
				return;
			}

			// The cost history is fetched in a background action, and the results are added back
			// through ExecuteOnUiThread.
			ThreadingHelper.ExecuteAsyncAction(
				() =>
				{
					//get cost informations
					List<HistoryCostPeriod> costs = m_HistoryService.GetCostHistory(Urn, m_MeasureType, CurrentDate);

					//get the highest cost
					double highestCost = costs.Max(period => period.Cost);

					//get periods corresponding to the highest cost
					List<HistoryCostPeriod> periods = costs.FindAll(period => period.Cost == highestCost);

					// A period beginning at hour 0 and ending at hour 23 covers the whole day and
					// would shade the entire chart, so it is dropped. If nothing remains, no
					// annotation is added.
					periods.RemoveAll(period => period.Begin.Hour == 0 && period.End.Hour == 23);
					if (periods.Count == 0)
					{
						return;
					}

					//create annotations corresponding to the costs
					var annotations = periods.Select(period => new AnnotationData { From = string.Format("Hour${0}", period.Begin.Hour), To = string.Format("Hour${0}", period.End.Hour > period.Begin.Hour || period.End.Hour >= 23 ? period.End.Hour : period.End.Hour + 1) });

					//add annotations to the data intem
					ThreadingHelper.ExecuteOnUiThread(() => EnergyCostAnnotations.AddRange(annotations));
				});
		}

		/// <summary>
		/// Updates localized texts
		/// </summary>
		/// <param name="culture">The culture.</param>
		public override void UpdateCulture(CultureInfo culture)
		{
			// IsBusy doubles as a re-entry guard here. While a refresh holds it, this culture
			// update is skipped rather than queued.
			if (IsBusy)
			{
				return;
			}

			IsBusy = true;

			if (Periods != null)
			{
				Periods.ForEach(p => p.UpdateCulture(culture));
			}

			if (Series != null)
			{
				Series.ForEach(s => s.UpdateCulture(culture));
			}

			IsBusy = false;
		}
		#region private methods

		private void ClearSelection()
		{
			// Clearing the selected item makes ZoomPeriodViewMode keep the anchor date on the next
			// zoom.
			m_CurrentConsumptionSerie.SelectedItem = null;
		}

		/// <summary>
		/// Initialize data for energy consumption
		/// </summary>
		public override void Initialize()
		{
			// Subject to the same IsBusy and IsActive checks as any other refresh, so it does
			// nothing on an inactive view model.
			RefreshSeries();
		}

		private void RefreshSeries()
		{
			// Only one refresh runs at a time, and nothing loads while the view model is inactive.
			// IsBusy stays true until the completion work queued through ExecuteOnUiThread.
			if (IsBusy || IsActive == false)
			{
				return;
			}

			IsBusy = true;

			// Sent right after IsBusy is set, so the commands that check IsBusy are disabled
			// during loading.
			UpdateCommandState();

			if (m_CurrentSubscription == null)
			{
				m_CurrentSubscription = m_HistoryService.GetSubscription(Urn, m_MeasureType);
			}

			if (m_CurrentSubscription != null)
			{
				// Keeps the production flag of both tendency managers in step with the
				// subscription.
				if (m_TodayTendencyManager.IsProduction != m_CurrentSubscription.IsProduction || m_CurrentPeriodTendencyManager.IsProduction != m_CurrentSubscription.IsProduction)
				{
					m_TodayTendencyManager.IsProduction = m_CurrentSubscription.IsProduction;
					m_CurrentPeriodTendencyManager.IsProduction = m_CurrentSubscription.IsProduction;
				}
			}

			ThreadingHelper.ExecuteAsyncAction(() =>
				{
					//get the bar maximum amount of bars for each period
					int maxItems;
					// Bar count per view: 24 hours for the day views, 7 days for Week and
					// DayVsLastWeek, the month's day count for Month (30 for a 30-day month), 30
					// for WeekVsLastWeek and 12 months for Year.
					switch (m_SelectedPeriodViewMode.PeriodType)
					{
						case PeriodViewMode.Day:
						case PeriodViewMode.DayVsYesterday:
							maxItems = 24;
							break;

						case PeriodViewMode.Week:
						case PeriodViewMode.DayVsLastWeek:
							maxItems = 7;
							break;

						case PeriodViewMode.Month:
							maxItems = CalendarHelper.DaysInMonth(CurrentDate);
							break;

						case PeriodViewMode.WeekVsLastWeek:
							maxItems = 30;
							break;

						case PeriodViewMode.Year:
							maxItems = 12;
							break;

						default:
							maxItems = int.MaxValue;
							break;
					}

					// Loaded synchronously inside the background action. CurrentMeasure, read
					// below, is expected to be set by this call.
					CurrentConsumptionSerie.RefreshData(m_SelectedPeriodViewMode.PeriodType, m_CurrentDate, maxItems);

					// When the measure has no reference mode, this default-constructed object is
					// what UpdateTendency receives.
					HistoryTendencyData tendency = new HistoryTendencyData();
					if (CurrentConsumptionSerie.CurrentMeasure != null)
					{
						if (CurrentConsumptionSerie.CurrentMeasure.MeasureConfiguration.References.Mode == ReferencePeriodMode.None)
						{
							// Series is bound to the view, so removing the reference series is
							// done through ExecuteOnUiThread.
							ThreadingHelper.ExecuteOnUiThread(() =>
							{
								this.Series.Remove(ReferenceConsumptionSerie);
								ReferenceConsumptionSerie.Clear();
							});
						}
						else
						{
							if (!this.Series.Contains(ReferenceConsumptionSerie))
							{
								ThreadingHelper.ExecuteOnUiThread(() => this.Series.Add(ReferenceConsumptionSerie));
							}

							// The reference period's anchor comes from the measure's configured
							// reference mode, relative to the shown anchor and period.
							DateTime referenceDate = CurrentConsumptionSerie.CurrentMeasure.GetReferenceDate(m_CurrentDate, m_SelectedPeriodViewMode.GetHistoryPeriod());

							ReferenceConsumptionSerie.RefreshData(m_SelectedPeriodViewMode.PeriodType, referenceDate, m_CurrentDate, maxItems);

							// Uses the tariff filter stored by ApplyTariffFilters, so filtering
							// survives later refreshes.
							tendency = m_HistoryService.GetHourlyHistoryTendencyData(Urn, m_MeasureType, CurrentConsumptionSerie.CurrentDate, ReferenceConsumptionSerie.CurrentDate, m_ClockService.CurrentTime, m_SelectedPeriodViewMode.GetHistoryPeriod(), m_filterIdsTariff);
						}

						// Today's tendency always compares the current time with one day earlier,
						// whatever period is shown. Its result arrives in
						// OnGetHistoryTendencyDataAsync.
						m_HistoryService.GetHourlyHistoryTendencyDataAsync(Urn, m_MeasureType, m_ClockService.CurrentTime, m_ClockService.CurrentTime.AddDays(-1), m_ClockService.CurrentTime, HistoryPeriod.Day, OnGetHistoryTendencyDataAsync, null, true);

						ThreadingHelper.ExecuteOnUiThread(() =>
							{
								// IsBusy is released first, so the UpdateCommandState call below
								// re-enables the commands that check it.
								IsBusy = false;
								ComputeAxis();

								UpdateEnergyCostAnnotations();
								// After midnight, a Day view anchored on an earlier date becomes
								// DayVsYesterday.
								UpdatePeriodViewMode();
								UpdateCommandState();

								CurrentPeriodTendencyManager.UpdateTendency(tendency.CurrentTotalValue, tendency.ReferenceTotalValue, tendency.CurrentTotalCost, tendency.ReferenceTotalCost);

								// Runs after the series have data, because it copies their labels.
								UpdateXValueString();
							});
					}
					else
					{
						// Without a measure, only the busy state is released and the axis and
						// tendencies are left as they were.
						ThreadingHelper.ExecuteOnUiThread(() =>
							{
								IsBusy = false;
								UpdateCommandState();
							});
					}
				}, ex =>
				{
					// A failed refresh runs on the UI thread here and releases IsBusy as well.
					IsBusy = false;
					UpdateCommandState();
				});
		}

		/// <summary>
		/// Update the XValue string display for each reference items
		/// </summary>
		private void UpdateXValueString()
		{
			// In WeekVsLastWeek, each reference item takes the label of the current item at the
			// same index, so both series share one set of x labels. The current series must
			// therefore hold at least as many items as the reference series.
			if (m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.WeekVsLastWeek && CurrentConsumptionSerie.CurrentMeasure != null && ReferenceConsumptionSerie != null)
			{
				int index = 0;
				foreach (EnergyDataItemViewModel item in ReferenceConsumptionSerie.DataItems)
				{
					item.XValueString = CurrentConsumptionSerie.DataItems[index].XValueString;
					index++;
				}
			}
		}

		private void UpdatePeriodViewMode()
		{
			// The mode is swapped by writing the field directly, so the setter's popup closing,
			// date reset and refresh do not run. Only the notification is raised.
			if (SelectedPeriodViewMode != null && SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
			{
				var currentTime = m_ClockService.CurrentTime;
				if (currentTime.Date > CurrentDate.Date)
				{
					m_SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayVsYesterday);
					RaisePropertyChanged(() => SelectedPeriodViewMode);
				}
			}
		}

		private void ComputeAxis()
		{
			// For water and gas, the minimum is computed before the maximum, and the interval last
			// from both. The two compute methods also set YAxisInterval along the way, but the
			// last assignment wins. Other measure types leave the axis unchanged.
			switch (MeasureType)
			{
				case MeasureType.Water:
				case MeasureType.Gaz:
					MinimumYAxisValue = ComputeMinimumYAxisValue();
					MaximumYAxisValue = ComputeMaximumYAxisValue();
					YAxisInterval = ComputeYAxisIntervalValue();
					break;

				case MeasureType.Energy:
					// Energy uses the rounded scale of ComputeMaxYAxis with a zero floor and five
					// divisions. For example, a maximum of 5000 gives an interval of 1000.
					MaximumYAxisValue = ComputeMaxYAxis(CurrentConsumptionSerie.MaximumValue, ReferenceConsumptionSerie.MaximumValue);
					MinimumYAxisValue = 0;
					YAxisInterval = Math.Abs(MaximumYAxisValue - MinimumYAxisValue) / 5;
					break;
			}
		}

		/// <summary>
		/// Compute the Min value for the Y axis.
		/// </summary>
		/// <returns>
		/// The minimum value for Y axis.
		/// </returns>
		protected double ComputeMinimumYAxisValue()
		{
			// NaN limits, such as those of an empty series, count as 0 on both sides.
			double maximumValue = Math.Max(double.IsNaN(CurrentConsumptionSerie.MaximumValue) ? 0 : CurrentConsumptionSerie.MaximumValue, double.IsNaN(ReferenceConsumptionSerie.MaximumValue) ? 0 : ReferenceConsumptionSerie.MaximumValue);
			double minimumValue = Math.Min(double.IsNaN(CurrentConsumptionSerie.MinimumValue) ? 0 : CurrentConsumptionSerie.MinimumValue, double.IsNaN(ReferenceConsumptionSerie.MinimumValue) ? 0 : ReferenceConsumptionSerie.MinimumValue);

			// The maximum is truncated and then raised by one, so 7.4 becomes 8 and 0 becomes 1.
			maximumValue = Math.Truncate(maximumValue) + 1;

			double value;

			// Both series being empty or all zero produce exactly this pair, and the axis then
			// starts at the neutral value.
			if (minimumValue == 0 && maximumValue == 1)
			{
				value = GetNeutralValue();
			}
			else
			{
				YAxisInterval = ScaleStepHelper.ComputeBestFitNumber(maximumValue - minimumValue, MeasureType);
				// The minimum is rounded down to a multiple of the interval. For example, a
				// minimum of 3.7 with an interval of 2 gives 2.
				value = Math.Floor(minimumValue / YAxisInterval) * YAxisInterval;
			}

			return value;
		}

		/// <summary>
		/// Compute the Max value for the Y axis.
		/// </summary>
		/// <returns>The maximum value for Y axis.</returns>
		protected double ComputeMaximumYAxisValue()
		{
			double maximumValue = Math.Max(double.IsNaN(CurrentConsumptionSerie.MaximumValue) ? 0 : CurrentConsumptionSerie.MaximumValue, double.IsNaN(ReferenceConsumptionSerie.MaximumValue) ? 0 : ReferenceConsumptionSerie.MaximumValue);

			double minimumValue = Math.Min(double.IsNaN(CurrentConsumptionSerie.MinimumValue) ? 0 : CurrentConsumptionSerie.MinimumValue, double.IsNaN(ReferenceConsumptionSerie.MinimumValue) ? 0 : ReferenceConsumptionSerie.MinimumValue);

			maximumValue = Math.Truncate(maximumValue) + 1;

			YAxisInterval = ScaleStepHelper.ComputeBestFitNumber(maximumValue - minimumValue, MeasureType);

			// The rounded maximum is raised to a multiple of the interval. For example, a maximum
			// of 7.4 becomes 8, and with an interval of 5 the axis ends at 10.
			double value = Math.Ceiling(maximumValue / YAxisInterval) * YAxisInterval;

			return value;
		}

		/// <summary>
		/// Compute the Interval value for the Y axis.
		/// </summary>
		/// <returns>The interval value for Y axis.</returns>
		protected double ComputeYAxisIntervalValue()
		{
			double value;
			// A fallback step of 10 is used when both limits are zero.
			if (MinimumYAxisValue == 0 && MaximumYAxisValue == 0)
			{
				value = 10;
			}
			else
			{
				value = ScaleStepHelper.ComputeBestFitNumber(MaximumYAxisValue - MinimumYAxisValue, MeasureType);
			}

			return value;
		}

		/// <summary>
		/// Returns the neutral value
		/// </summary>
		/// <returns>Both energy and gas and return 0.</returns>
		protected double GetNeutralValue()
		{
			// Both energy and gas resolve to zero here, so NeutralValue and the empty-axis minimum
			// are always 0.
			double value = 0;

			return value;
		}
		#endregion private methods

		#region commands

		private void UpdateCommandState()
		{
			// Re-evaluates every command's predicate. Most depend on IsBusy, on the mode or on the
			// tariff selection, which all change outside the commands.
			ChoosePeriodViewModeCommand.RaiseCanExecuteChanged();
			ShowNextPeriodCommand.RaiseCanExecuteChanged();
			ShowPreviousPeriodCommand.RaiseCanExecuteChanged();
			ChooseTariffFiltersCommand.RaiseCanExecuteChanged();
			SelectAllTariffFiltersCommand.RaiseCanExecuteChanged();
			ApplyTariffFiltersCommand.RaiseCanExecuteChanged();
			ZoomPeriodCommand.RaiseCanExecuteChanged();
		}

		private bool CanZoomPeriodViewMode()
		{
			// The day views are already hourly, so zooming is allowed only from the coarser modes.
			return SelectedPeriodViewMode != null && SelectedPeriodViewMode.PeriodType != PeriodViewMode.Day && SelectedPeriodViewMode.PeriodType != PeriodViewMode.DayVsYesterday;
		}

		private void ZoomPeriodViewMode()
		{
			if (m_SelectedPeriodViewMode != null)
			{
				switch (m_SelectedPeriodViewMode.PeriodType)
				{
					case PeriodViewMode.DayVsYesterday:
					case PeriodViewMode.Day:
						break;

					case PeriodViewMode.DayVsLastWeek:
					case PeriodViewMode.Month:
					case PeriodViewMode.WeekVsLastWeek:
					case PeriodViewMode.Week:

						// The field is written directly, so changing the mode afterwards triggers
						// one refresh at the selected bar's date. Without a selected bar, the
						// current anchor is kept.
						if (CurrentConsumptionSerie.SelectedItem != null)
						{
							m_CurrentDate = CurrentConsumptionSerie.SelectedItem.XValue;
						}

						// DayVsYesterday goes through the setter's default branch, which keeps the
						// date written above and refreshes once.
						SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayVsYesterday);
						break;

					case PeriodViewMode.Year:

						if (CurrentConsumptionSerie.SelectedItem != null)
						{
							m_CurrentDate = CurrentConsumptionSerie.SelectedItem.XValue;
						}

						// Month snaps the selected month bar's date to the first of that month.
						SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.Month);
						break;
				}
			}
		}

		private bool CanChoosePeriodViewMode()
		{
			return !IsBusy;
		}

		private void ChoosePeriodViewMode()
		{
			PeriodViewModeItemViewModel dayItem = null;
			// In Day mode, DayVsYesterday is hidden from the popup's list. The callback passed to
			// ShowDialog puts it back at index 1, the place the constructor gave it.
			if (m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
			{
				dayItem = Periods.FirstOrDefault(item => item.PeriodType == PeriodViewMode.DayVsYesterday);
			}

			if (dayItem != null)
			{
				Periods.Remove(dayItem);
			}

			m_PeriodSelectionPopUpKey = DialogBoxService.ShowDialog("ChoosePeriodViewModePopUpView", DialogType.Default, DevicesResources.ChoosePeriodViewMode, this, () =>
																																	  {
																																		  if (dayItem != null)
																																		  {
																																			  Periods.Insert(1, dayItem);
																																		  }
																																	  });
		}

		private bool CanChooseTariffFilters()
		{
			// Filtering needs at least two tariffs and is disabled during a refresh.
			return !IsBusy && HasTariffs && Tariffs.Count > 1;
		}

		private void ChooseTariffFilters()
		{
			m_TariffFilterPopUpKey = DialogBoxService.ShowDialog("ChooseTariffFiltersPopUpView", DialogType.Default, DevicesResources.TariffFilterConfig, this, null);
		}

		private bool CanApplyTariffFilters()
		{
			// Applying with nothing selected is blocked, so at least one tariff id always reaches
			// the filter.
			return Tariffs.Any(t => t.IsSelected);
		}

		private void ApplyTariffFilters()
		{
			// The popup is closed and its key cleared before the new filter is applied.
			if (m_TariffFilterPopUpKey.HasValue)
			{
				DialogBoxService.CloseDialogById(m_TariffFilterPopUpKey.Value, false);
				m_TariffFilterPopUpKey = null;
			}

			RaisePropertyChanged(() => TariffSelectionString);
			RaisePropertyChanged(() => TariffSelectionPercentage);
			List<int> idModels = Tariffs.Where(t => t.IsSelected).Select(t => t.TariffInfos.Id).ToList();
			// Selecting every tariff means no filter at all. For example, three of three gives
			// null, while two of three gives their two ids.
			if (idModels.Count == Tariffs.Count)
			{
				idModels = null;
			}

			// Each series applies the same filter to its already loaded data.
			foreach (EnergyMesureSeriesViewModel series in Series)
			{
				series.SetTariffFilters(idModels);
			}

			// The axis is recomputed from the filtered series.
			ComputeAxis();
			{
				// The period tendency is fetched synchronously on the calling thread with the new
				// filter.
				HistoryTendencyData tendency = m_HistoryService.GetHourlyHistoryTendencyData(Urn, m_MeasureType, CurrentConsumptionSerie.CurrentDate, ReferenceConsumptionSerie.CurrentDate, m_ClockService.CurrentTime, m_SelectedPeriodViewMode.GetHistoryPeriod(), idModels);
				CurrentPeriodTendencyManager.UpdateTendency(tendency.CurrentTotalValue, tendency.ReferenceTotalValue, tendency.CurrentTotalCost, tendency.ReferenceTotalCost);
				UpdateXValueString();

				// Stored only after the tendency update, so the next RefreshSeries uses the same
				// filter.
				m_filterIdsTariff = idModels;
			}
		}

		private bool CanSelectAllTariffFilters()
		{
			return !IsBusy && HasTariffs && Tariffs.Any(t => !t.IsSelected);
		}

		private void SelectAllTariffFilters()
		{
			// Calls ResetSelection on each tariff. The series keep their current filter until
			// ApplyTariffFilters runs.
			foreach (var tariff in Tariffs)
			{
				tariff.ResetSelection();
			}

			RaisePropertyChanged(() => TariffSelectionString);
			UpdateCommandState();
		}

		private bool CanShowPreviousPeriod()
		{
			return !IsBusy;
		}

		private void ShowPreviousPeriod()
		{
			if (m_SelectedPeriodViewMode != null)
			{
				switch (m_SelectedPeriodViewMode.PeriodType)
				{
					case PeriodViewMode.Day:
					case PeriodViewMode.DayVsYesterday:
						// Steps back one day. The mode becomes Day when the new date is today and
						// DayVsYesterday otherwise, which the setter ignores when the mode is
						// already DayVsYesterday.
						CurrentDate = m_CurrentDate.AddDays(-1);
						SelectedPeriodViewMode = m_CurrentDate == m_ClockService.CurrentTime.Date ? m_PeriodList.First() : m_PeriodList.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayVsYesterday);
						break;

					case PeriodViewMode.Week:
					case PeriodViewMode.DayVsLastWeek:
						CurrentDate = m_CurrentDate.AddDays(-7);
						break;

					case PeriodViewMode.Month:
						CurrentDate = m_CurrentDate.AddMonths(-1);
						break;

					case PeriodViewMode.WeekVsLastWeek:
						// WeekVsLastWeek moves in 30-day steps, matching the 30 bars RefreshSeries
						// uses for it.
						CurrentDate = m_CurrentDate.AddDays(-30);
						break;

					case PeriodViewMode.Year:
						CurrentDate = m_CurrentDate.AddYears(-1);
						break;
				}
			}
		}

		private bool CanShowNextPeriod()
		{
			// Blocked during a refresh. Otherwise the command is enabled only while one more step
			// would not go past today.
			if (IsBusy)
			{
				return false;
			}

			bool result = false;

			if (m_SelectedPeriodViewMode != null)
			{
				switch (m_SelectedPeriodViewMode.PeriodType)
				{
					case PeriodViewMode.Day:
					case PeriodViewMode.DayVsYesterday:
						// For example, an anchor of yesterday gives yesterday plus one, which
						// equals today, so the command is enabled. An anchor of today is disabled.
						if (m_ClockService.CurrentTime.Date >= m_CurrentDate.AddDays(1))
						{
							result = true;
						}

						break;

					case PeriodViewMode.Week:
					case PeriodViewMode.DayVsLastWeek:
						if (m_ClockService.CurrentTime.Date >= m_CurrentDate.AddDays(7))
						{
							result = true;
						}

						break;

					case PeriodViewMode.Month:
						// A month anchored on the first of the current month stays disabled until
						// the first of the next month.
						if (m_ClockService.CurrentTime.Date >= m_CurrentDate.AddMonths(1))
						{
							result = true;
						}

						break;

					case PeriodViewMode.WeekVsLastWeek:
						if (m_ClockService.CurrentTime.Date >= m_CurrentDate.AddDays(30))
						{
							result = true;
						}

						break;

					case PeriodViewMode.Year:
						// Only the years are compared, so an anchor anywhere in last year enables
						// the step.
						if (m_ClockService.CurrentTime.Date.Year >= m_CurrentDate.AddYears(1).Year)
						{
							result = true;
						}

						break;
				}
			}

			return result;
		}

		private void ShowNextPeriod()
		{
			if (m_SelectedPeriodViewMode != null)
			{
				switch (m_SelectedPeriodViewMode.PeriodType)
				{
					case PeriodViewMode.Day:
					case PeriodViewMode.DayVsYesterday:
						// Stepping forward onto today selects Day, the first list item. Any
						// earlier day selects DayVsYesterday.
						CurrentDate = m_CurrentDate.AddDays(1);
						SelectedPeriodViewMode = m_CurrentDate == m_ClockService.CurrentTime.Date ? m_PeriodList.First() : m_PeriodList.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayVsYesterday);
						break;

					case PeriodViewMode.Week:
						CurrentDate = m_CurrentDate.AddDays(7);
						break;

					case PeriodViewMode.DayVsLastWeek:
						CurrentDate = m_CurrentDate.AddDays(7);
						break;

					case PeriodViewMode.Month:
						CurrentDate = m_CurrentDate.AddMonths(1);
						break;

					case PeriodViewMode.WeekVsLastWeek:
						CurrentDate = m_CurrentDate.AddDays(30);
						break;

					case PeriodViewMode.Year:
						CurrentDate = m_CurrentDate.AddYears(1);
						break;
				}
			}
		}

		#endregion commands

		private double ComputeMaxYAxis(double currentConsumptionMax, double referenceConsumptionMax)
		{
			// base scale (between [1..10[) values
			var scaleValues = new[] { 1.5, 2, 2.5, 3, 4, 5, 6, 8, 10 };

			// returned final value
			double value = 1000;

			// compute the adequate max value
			double max = Math.Max(double.IsNaN(currentConsumptionMax) ? 0 : currentConsumptionMax, double.IsNaN(referenceConsumptionMax) ? 0 : referenceConsumptionMax);

			// A maximum of zero or less, including both series NaN, keeps the default value of
			// 1000.
			if (max > 0)
			{
				// determine the order
				// e.g.   max=4542 => order = 3, scaleFactor=1000
				//        max=0.25 => order = -1 , scaleFactor = 0.1
				var order = Math.Floor(Math.Log(max) / Math.Log(10));
				var scaleFactor = Math.Pow(10, order);

				// determine the mantissa number = [1..10[
				// e.g.   max=4542/1000 = 4.542 => mantissa = 4.542
				//        max = 0.25 / 0.1 = 2.5 => mantissa = 2.5
				double mantissa = max / scaleFactor;

				// determine the scale factor = first item greater than mantissa
				// e.g.   max=4542/1000 = 4.542 => mantissa = 4.542 => scale = 5
				//        max = 0.25 / 0.1 = 2.5 => mantissa = 2.5 => scale = 3
				double scale = scaleValues.FirstOrDefault(candidate => mantissa < candidate);

				// computed when scaleFactor < max value of the array
				if (scale == 0)
				{
					// Reached only when the mantissa is 10 or more, because no candidate is larger
					// than that.
					scale = 15;
				}

				// applied the scale factor to the value
				// e.g.   max=4542/1000 = 4.542 => mantissa = 4.542, scale = 5, scaleFactor = 1000 => value = 5*1000
				//        max = 0.25 / 0.1 = 2.5 => mantissa = 2.5, scale = 3, scaleFactor = 0.1 => value = 3*0.1
				value = scale * scaleFactor;
			}

			return value;
		}

		/// <summary>
		/// Initiate data
		/// </summary>
		public void InitializeHistoryData()
		{
			// Asynchronous load. OnGetSubscriptionAsyncCompleted rebuilds the tariff list from the
			// result.
			m_HistoryService.GetSubscriptionAsync(Urn, m_MeasureType, OnGetSubscriptionAsyncCompleted, true);
		}

		/// <summary>
		/// Personalized tendency display for indicator consumption. The today tendency is always displayed;
		/// the current period tendency is disabled if there is no reference to calculate it.
		/// </summary>
		/// <param name="measure">The measure</param>
		public void InitializeTendencyDisplayed(Measure measure)
		{
			m_TodayTendencyManager.IsTendencyDisplayed = true;
			m_CurrentPeriodTendencyManager.IsTendencyDisplayed = measure.MeasureConfiguration.References.Mode != ReferencePeriodMode.None;
		}

		/// <summary>
		/// Called when [measure data changed].
		/// </summary>
		/// <param name="measure">The measure.</param>
		private void OnMeasureDataChanged(Measure measure)
		{
			//check if the measure change concern the current device
			if (Urn == measure.DeviceUrn && measure.Type == m_MeasureType)
			{
				// Only changes for this urn and measure type start a refresh, which is itself
				// ignored while busy or inactive.
				ThreadingHelper.ExecuteOnUiThread(() => RefreshSeries());
			}
		}

		/// <summary>
		/// Called when [subscription changed].
		/// </summary>
		/// <param name="subscriptionChanged">The subscription changed.</param>
		private void OnSubscriptionChanged(SubscriptionItem subscriptionChanged)
		{
			//check if the subscription change concern the current device
			if (m_CurrentSubscription != null && subscriptionChanged != null && m_CurrentSubscription.SubscriptionType == subscriptionChanged.SubscriptionType)
			{
				// A change is matched by subscription type only. Clearing the three caches makes
				// the next getter reads, triggered by the notifications below, fetch the
				// subscription again.
				m_CurrentSubscription = null;
				m_CurrentTariff = null;
				m_Tariffs = null;

				RaisePropertyChanged(() => IsCurrentTariffIndicationVisible);
				RaisePropertyChanged(() => CurrentTariff);
				RaisePropertyChanged(() => CurrentTariffPercentage);
				RaisePropertyChanged(() => HasTariffs);
				RaisePropertyChanged(() => IsCurrentTariffIndicationVisible);
				RaisePropertyChanged(() => TariffSelectionString);
				RaisePropertyChanged(() => TariffSelectionPercentage);
				// Re-evaluated because the number of tariffs may have changed.
				ChooseTariffFiltersCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Called when [is active changed]
		/// </summary>
		/// <param name="isActiveState">The is active state</param>
		protected override void OnIsActiveChanged(bool isActiveState)
		{
			// Handler attachment is paired with start and stop, so deactivating and reactivating
			// never adds the handler twice.
			if (m_RefreshTimer != null)
			{
				if (isActiveState)
				{
					m_RefreshTimer.Tick += OnRefreshTimerTick;
					m_RefreshTimer.Start();
				}
				else
				{
					m_RefreshTimer.Stop();
					m_RefreshTimer.Tick -= OnRefreshTimerTick;
				}
			}

			if (isActiveState)
			{
				RefreshSeries();
			}

			if (m_CurrentConsumptionSerie != null)
			{
				// The active state is passed on to the current series as well.
				m_CurrentConsumptionSerie.IsActive = isActiveState;
			}

			base.OnIsActiveChanged(isActiveState);
		}

		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			// Ticks are ignored while a refresh is running, so refreshes do not pile up.
			if (!IsBusy)
			{
				RefreshSeries();
			}
		}

		/// <summary>
		/// Called when the visibility of a consumption serie changed.
		/// </summary>
		private void OnEnergyMeasureSerieVisibilityChangedEvent(MesureSeriesViewModelBase<EnergyDataItemViewModel> mesureSerieViewModelBase)
		{
			// Keeps at least one series visible. Hiding the current series shows the reference
			// series, and hiding the reference series while the current one is hidden shows the
			// current series again.
			bool changedMeasureIsCurrentConsumtion = mesureSerieViewModelBase == CurrentConsumptionSerie;

			if (changedMeasureIsCurrentConsumtion)
			{
				if (!CurrentConsumptionSerie.IsVisible)
				{
					ReferenceConsumptionSerie.IsVisible = true;
				}
			}
			else
			{
				if (!ReferenceConsumptionSerie.IsVisible && !CurrentConsumptionSerie.IsVisible)
				{
					CurrentConsumptionSerie.IsVisible = true;
				}
			}
		}

		private void OnTariffItemViewModelSelectionChangedEvent(TariffItemViewModel tariff)
		{
			// A selection change can make Apply possible or impossible and can change whether any
			// tariff is left unselected.
			ApplyTariffFiltersCommand.RaiseCanExecuteChanged();
			SelectAllTariffFiltersCommand.RaiseCanExecuteChanged();
		}

		private void OnCurrentTariffChangedEvent(TariffItem tariff)
		{
			// Only tariffs of the cached subscription are taken. Changes arriving before the
			// subscription is loaded are ignored.
			if (m_CurrentSubscription != null && tariff.SubscriptionId == m_CurrentSubscription.Id)
			{
				CurrentTariff = tariff;
			}
		}

		private void OnGetSubscriptionAsyncCompleted(GenericAsyncServiceResult<SubscriptionItem> response)
		{
			// A failed or empty result leaves the cached tariffs and subscription untouched.
			if (response.IsFaulted || response.Result == null)
			{
				return;
			}

			try
			{
				// The existing collection is reused when possible, so bindings keep the same
				// instance. If Clear throws, a new collection replaces it.
				if (m_Tariffs == null)
				{
					m_Tariffs = new ExtendedObservableCollection<TariffItemViewModel>();
				}
				else
				{
					Tariffs.Clear();
				}
			}
			catch (Exception)
			{
				m_Tariffs = new ExtendedObservableCollection<TariffItemViewModel>();
			}

			m_CurrentSubscription = response.Result;

			// Cost order again, so list positions match the percentage rank.
			var tariffs = m_CurrentSubscription.Tariffs.OrderBy(t => t.CurrentCost).Select(t => new TariffItemViewModel(t)).ToList();
			Tariffs.AddRange(tariffs);
			// Assigned through the setter, so CurrentTariff and CurrentTariffPercentage are
			// announced.
			CurrentTariff = m_CurrentSubscription.CurrentTariff;

			RaisePropertyChanged(() => HasTariffs);
			RaisePropertyChanged(() => IsCurrentTariffIndicationVisible);
			RaisePropertyChanged(() => TariffSelectionString);
			RaisePropertyChanged(() => TariffSelectionPercentage);

			ChooseTariffFiltersCommand.RaiseCanExecuteChanged();
		}

		private void OnGetHistoryTendencyDataAsync(GenericAsyncServiceResult<HistoryTendencyData> response)
		{
			// A faulted result leaves today's tendency unchanged.
			if (response.IsFaulted == false)
			{
				HistoryTendencyData result = response.Result;
				m_TodayTendencyManager.UpdateTendency(result.CurrentTotalValue, result.ReferenceTotalValue, result.CurrentTotalCost, result.ReferenceTotalCost);
			}
		}
	}
}
