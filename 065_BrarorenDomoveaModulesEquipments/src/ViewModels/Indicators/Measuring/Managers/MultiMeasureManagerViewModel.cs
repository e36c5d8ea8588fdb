/*
 * Charts one device's measure history over a selectable period, optionally with comparison series
 * for other devices or a reference series, and drives period navigation, chart style, axis scaling
 * and selection of a single point. The constructor builds the device and reference series through
 * abstract factory methods, picks a default chart style from the measure type and starts on the
 * first period in the list. Date and period changes go through the CurrentDate and
 * SelectedPeriodViewMode setters, which call RefreshSeries. RefreshSeries loads every series in a
 * background action, then on the UI thread recomputes the axis, rebuilds FakeSelectionSeries and
 * re-evaluates the commands, while IsBusy blocks overlapping loads. A MeasureChangedEvent for this
 * device rebuilds the extra series, and two dispatcher timers reload data every ten minutes and
 * clear a selection ten seconds after it is made.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Threading;

    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Business.History.Enums;
    using Braroren.Domovea.Business.History.Model.History;
    using Braroren.Domovea.Controls;
    using Braroren.Domovea.Helpers.Calendar;
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Helpers.Threading;
    using Braroren.Domovea.Infrastructure.Events.History;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Equipments.Events;
    using Braroren.Domovea.Modules.Equipments.Models.Measuring;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
    using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;

    using DisplayMode = Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration.DisplayMode;
    using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;
    using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
    using Microsoft.Practices.ObjectBuilder2;
    using Braroren.Evtarix.Localization;

    /// <summary>
    /// Multi measure manager view model.
    /// </summary>
    public abstract class MultiMeasureManagerViewModel<TDataItem> : DeviceIndicatorViewModelBase
        where TDataItem : ExtremaDataItemViewModel
    {
        #region Fields

        /// <summary>
        /// Taken only by the Series getter while it returns the m_Series reference.
        /// </summary>
        private readonly object m_Lock = new object();

        /// <summary>
        /// Built once in the constructor. It sits in Series only while the measure's display mode
        /// is Reference and its reference mode is not NoReference, and it is hidden and cleared
        /// whenever it is taken out.
        /// </summary>
        private MesureSeriesViewModelBase<TDataItem> m_ReferenceSerie;
        private MesureSeriesViewModelBase<TDataItem> m_DeviceSeries;
        /// <summary>
        /// Holds one item per device series data item, produced by ComputeDataItem. Positions in
        /// this list match positions in each series' DataItems, so the selected item's index picks
        /// the matching point in every series.
        /// </summary>
        private readonly ExtendedObservableCollection<TDataItem> m_FakeSelectionSeries;
        /// <summary>
        /// Starts with only the device series. InitializeSecondarySeries adds the comparison series
        /// or the reference series, and RefreshSeries, axis computation and culture updates all
        /// walk this collection.
        /// </summary>
        private readonly ExtendedObservableCollection<MesureSeriesViewModelBase<TDataItem>> m_Series;
        /// <summary>
        /// Comparison series in the order they were added. SecondarySeries1 and SecondarySeries2
        /// expose the first two entries, and every entry is also in m_Series.
        /// </summary>
        private readonly List<MesureSeriesViewModelBase<TDataItem>> m_SecondarySeries;
        private readonly ObservableCollection<PeriodViewModeItemViewModel> m_PeriodList;
        private readonly ExtendedObservableCollection<MinMaxPeriodIntervalDataViewModel> m_PeriodIntervalDatas;
        /// <summary>
        /// Dialog model for choosing the chart style. ChooseSeriesViewMode applies its
        /// SelectedViewMode when the dialog closes.
        /// </summary>
        protected readonly SeriesViewModeSelectorViewModel SeriesViewModeSelector;
        private TDataItem m_SelectedPeriodInterval;
        private SeriesViewMode m_SeriesMode;
        /// <summary>
        /// Fixed in the constructor from the measure type. Choosing the Day or AllDays period
        /// resets SeriesViewMode back to this value.
        /// </summary>
        private readonly SeriesViewMode m_DefaultSeriesMode;
        private double m_MinimumYAxisValue;
        private double m_MaximumYAxisValue;
        private double m_YAxisInterval;
        private PeriodViewModeItemViewModel m_SelectedPeriodViewMode;
        private PeriodViewModeItemViewModel m_GraphicalPeriodViewMode;
        /// <summary>
        /// Id returned by ShowDialog for the period picker. While it is set, choosing a new period
        /// closes that dialog after a short delay.
        /// </summary>
        private Guid? m_PeriodSelectionPopUpKey;
        private DateTime m_CurrentDate;
        /// <summary>
        /// Position of SelectedPeriodInterval in FakeSelectionSeries, or -1 when nothing is
        /// selected. The previous and next item commands step it and check it against the list
        /// bounds.
        /// </summary>
        private int m_SelectedIndex;
        /// <summary>
        /// Fires every ten minutes at background priority on the UI dispatcher. OnIsActiveChanged
        /// starts it when the view becomes active and stops it when the view becomes inactive.
        /// </summary>
        private readonly DispatcherTimer m_RefreshTimer;
        /// <summary>
        /// Restarted each time a non-null item is selected. Its tick stops the timer and clears the
        /// selection, so a selection lasts ten seconds unless another item is picked.
        /// </summary>
        private readonly DispatcherTimer m_PeriodDetailsTimer;
        private string m_DeviceName;
        private readonly MeasureType m_MeasureType;

        private DelegateCommand m_ChoosePeriodViewModeCommand;
        private DelegateCommand m_ChooseSeriesViewModeCommand;
        private DelegateCommand m_PreviousPeriodCommand;
        private DelegateCommand m_NextPeriodCommand;
        private DelegateCommand m_ZoomPeriodCommand;
        private DelegateCommand m_PreviousItemCommand;
        private DelegateCommand m_NextItemCommand;
        private DelegateCommand m_SwitchSeriesViewModeCommand;
        private DelegateCommand m_ClearSelectionCommand;

        private readonly IHistoryWrapperService m_HistoryService;
        private readonly IClockService m_ClockService;
        private readonly IServerWrapperService m_ServerWrapperService;
        private readonly IDeviceWrapperService m_DeviceWrapper;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiMeasureManagerViewModel{TDataItem}" /> class.
        /// </summary>
        protected MultiMeasureManagerViewModel(
            string urn,
            string deviceName,
            MeasureType measureType,
            IHistoryWrapperService historyService,
            IServerWrapperService serverWrapperService,
            IClockService clockService,
            IDeviceWrapperService deviceService)
            : base(urn, Models.IndicatorType.EnergyConsumption)
        {
            // Each injected service must be non-null. deviceName is not checked and is stored as
            // given.
            ThrowHelper.TryIfNullThrowArgumentNullException(historyService, "historyService");
            ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceService, "deviceService");
            m_HistoryService = historyService;
            m_ClockService = clockService;
            m_ServerWrapperService = serverWrapperService;
            m_DeviceWrapper = deviceService;
            m_DeviceName = deviceName;
            m_MeasureType = measureType;

            // Water temperatures and voltage default to range bars, which show a minimum and a
            // maximum per interval. Every other measure type defaults to lines.
            // IsViewModeEditionAllowed tests the same four types to lock the style.
            if (measureType == MeasureType.WaterTemperature
                || measureType == MeasureType.BathWaterTemperature
                || measureType == MeasureType.SwimmingPoolWaterTemperature
                || measureType == MeasureType.Voltage)
            {
                m_DefaultSeriesMode = SeriesViewMode.RangeBarSeries;
            }
            else
            {
                m_DefaultSeriesMode = SeriesViewMode.LineSeries;
            }

            m_SeriesMode = m_DefaultSeriesMode;

            // Provisional value. It is replaced once the period list exists and the default period
            // is known.
            m_CurrentDate = m_ClockService.CurrentTime;

            // The style picker starts on the same default as the chart itself.
            SeriesViewModeSelector = new SeriesViewModeSelectorViewModel(true, m_DefaultSeriesMode);
            // Must run before m_Series is built, because that collection initializer adds
            // DeviceSeries, which stays null until BuildDeviceSeries returns. The factory
            // overrides run before any derived constructor body, so they can only rely on state
            // set by field initializers or by this base constructor.
            IntializeMainSeries();

            m_FakeSelectionSeries = new ExtendedObservableCollection<TDataItem>();

            m_PeriodIntervalDatas = new ExtendedObservableCollection<MinMaxPeriodIntervalDataViewModel>();
            m_SecondarySeries = new List<MesureSeriesViewModelBase<TDataItem>>();
            m_Series = new ExtendedObservableCollection<MesureSeriesViewModelBase<TDataItem>>
                {
                    DeviceSeries
                };
            // Order matters. The first entry, Day, is the default and is the target when
            // navigation lands on today, and ChoosePeriodViewMode puts AllDays back at index 1.
            m_PeriodList = new ObservableCollection<PeriodViewModeItemViewModel>
                {
                    new PeriodViewModeItemViewModel(PeriodViewMode.Day),
                    new PeriodViewModeItemViewModel(PeriodViewMode.AllDays),
                    new PeriodViewModeItemViewModel(PeriodViewMode.ThreeDays),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Week),
                    new PeriodViewModeItemViewModel(PeriodViewMode.ThirtyDays),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Month),                    
                    new PeriodViewModeItemViewModel(PeriodViewMode.Year)
                };

            m_SelectedPeriodViewMode = m_PeriodList.First();

            // For Day, FormatDate gives today at midnight. The field is written directly, so
            // construction bypasses the CurrentDate setter and does not trigger a refresh.
            m_CurrentDate = FormatDate(m_SelectedPeriodViewMode.PeriodType);

            // Handlers run on the UI thread. OnMeasureDataChanged also filters by device URN and
            // measure type.
            EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureDataChanged, ThreadOption.UIThread);
            // The filter delivers only events for series that are in this manager's Series. The
            // false argument makes the aggregator hold the handler weakly.
            EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<TDataItem>>().Subscribe(OnMeasureSerieVisibilityChangedEvent, ThreadOption.UIThread, false, serie => Series != null && Series.Contains(serie));
            // The two timers run on the UI dispatcher, so their ticks can touch bound properties
            // directly.
            m_RefreshTimer = new DispatcherTimer(TimeSpan.FromMinutes(10), DispatcherPriority.Background, OnRefreshTimerTick, ThreadingHelper.Dispatcher);

            m_PeriodDetailsTimer = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.Background, OnPeriodDetailsTimerTick, ThreadingHelper.Dispatcher);
        }

        /// <summary>
        /// Upper axis bound used when there is no data, that is when the computed range is exactly
        /// 0 to 1.
        /// </summary>
        protected abstract double GetMaxDefaultValue();

        /// <summary>
        /// preferedSortOrder is the 1-based position in the comparison list, and AddSecondarySerie
        /// rejects zero or negative values before calling this.
        /// </summary>
        protected abstract MesureSeriesViewModelBase<TDataItem> BuildSecondarySeriesViewModel(string secondaryDeviceUrn, string secondaryDeviceName, int preferedSortOrder);

        /// <summary>
        /// Called from the base constructor, so it must not depend on state set later in a derived
        /// constructor.
        /// </summary>
        protected abstract MesureSeriesViewModelBase<TDataItem> BuildDeviceSeries();

        /// <summary>
        /// Also called from the base constructor. The result may be left out of Series, but
        /// UpdateSeriesViewMode and Cleanup still reach it.
        /// </summary>
        protected abstract MesureSeriesViewModelBase<TDataItem> BuildReferenceSeries();

        #region Properties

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
        /// Gets the history service.
        /// </summary>
        public IHistoryWrapperService HistoryService
        {
            get
            {
                return m_HistoryService;
            }
        }

        public IDeviceWrapperService DeviceServiceWrapper
        {
            get
            {
                return m_DeviceWrapper;
            }
        }

        public IServerWrapperService ServerWrapperService
        {
            get
            {
                return m_ServerWrapperService;
            }
        }

        public string DeviceName
        {
            get
            {
                return m_DeviceName;
            }

            // Raises a change notification only when the name actually differs.
            set
            {
                if (m_DeviceName == value)
                {
                    return;
                }
                m_DeviceName = value;
                RaisePropertyChanged(() => DeviceName);
            }
        }

        private DateTime CurrentDate
        {
            get
            {
                return m_CurrentDate;
            }

            // Always triggers a refresh, even when the value is unchanged, and re-evaluates both
            // period commands because CanShowNextPeriod compares against this date. The
            // constructor and ZoomPeriodViewMode write m_CurrentDate directly to skip this
            // refresh.
            set
            {
                m_CurrentDate = value;
                RaisePropertyChanged(() => CurrentDate);
                ShowNextPeriodCommand.RaiseCanExecuteChanged();
                ShowPreviousPeriodCommand.RaiseCanExecuteChanged();
                RefreshSeries();
            }
        }

        /// <summary>
        /// Gets the current device measure type
        /// </summary>
        public MeasureType MeasureType
        {
            get
            {
                return m_MeasureType;
            }
        }

        public SeriesViewMode SeriesViewMode
        {
            get
            {
                return m_SeriesMode;
            }

            // The notifications fire only on a real change, but the mode is pushed to the series
            // every time. Assigning the same value again therefore reapplies it to series added
            // since the last change.
            set
            {
                if (m_SeriesMode != value)
                {
                    m_SeriesMode = value;
                    RaisePropertyChanged(() => SeriesViewMode);
                    RaisePropertyChanged(() => IsMinMaxSeriesViewMode);
                }
                UpdateSeriesViewMode(value);
                RaisePropertyChanged(() => SelectedSeriesModeString);
            }
        }

        public string SelectedSeriesModeString
        {
            get
            {
                // The enum member name serves as the resource key. ResourceManager.GetString
                // returns null when no entry exists for that key.
                return DevicesResources.ResourceManager.GetString(SeriesViewMode.ToString());
            }
        }

        public bool IsMinMaxSeriesViewMode
        {
            get
            {
                // Every mode other than RangeBarSeries reads as false.
                return SeriesViewMode == SeriesViewMode.RangeBarSeries;
            }

            set
            {
                // Setting false always selects LineSeries, whatever non-range mode was active
                // before.
                SeriesViewMode = value ? SeriesViewMode.RangeBarSeries : SeriesViewMode.LineSeries;
                RaisePropertyChanged(() => IsMinMaxSeriesViewMode);
            }
        }

        public double NeutralValue
        {
            get
            {
                // Derived classes supply the value through GetNeutralValue.
                // ComputeMinimumYAxisValue also uses it as the lower axis bound when there is no
                // data.
                return GetNeutralValue();
            }
        }

        public bool IsDayViewMode
        {
            get
            {
                // True for both the live day and a past day shown in AllDays, so day-level views
                // share layout and rules.
                return SelectedPeriodViewMode != null && (SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day || SelectedPeriodViewMode.PeriodType == PeriodViewMode.AllDays);
            }
        }

        public bool IsViewModeEditionAllowed
        {
            get
            {
                // These measure types keep their range-bar default in every period. Other types
                // may change style except in day views.
                if (m_MeasureType == MeasureType.WaterTemperature
                    || m_MeasureType == MeasureType.BathWaterTemperature
                    || m_MeasureType == MeasureType.SwimmingPoolWaterTemperature
                    || m_MeasureType == MeasureType.Voltage)
                {
                    return false;
                }
                return !IsDayViewMode;
            }
        }

        public TDataItem SelectedPeriodInterval
        {
            get
            {
                return m_SelectedPeriodInterval;
            }

            // Order matters here. The index and the PeriodIntervalDatas are updated before
            // HasSelectedPeriodInterval is raised, because that property reads them.
            // UpdateCommandState comes after the index changes, because the item commands test
            // m_SelectedIndex.
            set
            {
                if (m_SelectedPeriodInterval == value)
                {
                    return;
                }
                m_SelectedPeriodInterval = value;
                RaisePropertyChanged(() => SelectedPeriodInterval);
                // A value that is not in FakeSelectionSeries also gives -1, which disables both
                // item commands.
                m_SelectedIndex = value != null ? FakeSelectionSeries.IndexOf(value) : -1;
                UpdatePeriodIntervalDatas();
                RaisePropertyChanged(() => HasSelectedPeriodInterval);
                UpdateCommandState();

                if (value == null)
                {
                    m_PeriodDetailsTimer.Stop();
                }
                else
                {
                    // Stopping before starting restarts the full ten-second countdown when one
                    // selection replaces another.
                    m_PeriodDetailsTimer.Stop();
                    m_PeriodDetailsTimer.Start();
                }
            }
        }

        public bool HasSelectedPeriodInterval
        {
            get
            {
                if (SelectedPeriodInterval != null)
                {
                    // True only when at least one series has a real value at the selected point.
                    // NaN values in the per-series entries mean that series has no data there.
                    return PeriodIntervalDatas.Any(pi => !double.IsNaN(pi.Value));
                }
                return false;
            }
        }

        public ExtendedObservableCollection<TDataItem> FakeSelectionSeries
        {
            get
            {
                return m_FakeSelectionSeries;
            }
        }

        public PeriodViewModeItemViewModel GraphicalPeriodViewMode
        {
            get
            {
                // Falls back to the Day entry until a value is set, and returns null if Day is
                // missing from Periods.
                if (m_GraphicalPeriodViewMode == null)
                {
                    return Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.Day);
                }
                return m_GraphicalPeriodViewMode;
            }

            set
            {
                m_GraphicalPeriodViewMode = value;
            }
        }

        public PeriodViewModeItemViewModel SelectedPeriodViewMode
        {
            get
            {
                return m_SelectedPeriodViewMode;
            }

            set
            {
                // Ignored while a load is in progress, and also when the same entry is chosen
                // again.
                if (m_SelectedPeriodViewMode == value || IsBusy)
                {
                    return;
                }
                m_SelectedPeriodViewMode = value;
                RaisePropertyChanged(() => SelectedPeriodViewMode);
                // Positions change with the period, so any selection from the old period is
                // dropped.
                SelectedPeriodInterval = default(TDataItem);

                if (m_PeriodSelectionPopUpKey != null)
                {
                    // The picker dialog is closed after 150 ms rather than at once.
                    var delayedAction = new TimeSpan(0, 0, 0, 0, 150);
                    ThreadingHelper.ExecuteDelayedAction(delayedAction.TotalMilliseconds, () => DialogBoxService.CloseDialogById(m_PeriodSelectionPopUpKey.Value, false));
                }

                // Anchors the date for the new period. Day resets to today and restores the
                // default style, AllDays keeps the date and restores the default style, Week snaps
                // to StartOfWeek, ThreeDays and ThirtyDays reset to today, Month moves to the 1st
                // of its month and Year to the 1st of January. For example, a date on the 17th
                // becomes the 1st of that month.
                switch (m_SelectedPeriodViewMode.PeriodType)
                {
                    case PeriodViewMode.Day:
                        CurrentDate = m_ClockService.CurrentTime.Date;
                        SeriesViewMode = m_DefaultSeriesMode;
                        break;
                    case PeriodViewMode.AllDays:
                        SeriesViewMode = m_DefaultSeriesMode;
                        break;
                    case PeriodViewMode.Week:
                        CurrentDate = m_CurrentDate.StartOfWeek();
                        break;
                    case PeriodViewMode.ThreeDays:
                    case PeriodViewMode.ThirtyDays:
                        CurrentDate = m_ClockService.CurrentTime.Date;
                        break;
                    case PeriodViewMode.Month:
                        CurrentDate = new DateTime(m_CurrentDate.Year, m_CurrentDate.Month, 1);
                        break;
                    case PeriodViewMode.Year:
                        CurrentDate = new DateTime(m_CurrentDate.Year, 1, 1);
                        break;
                    default:
                        break;
                }

                // When a CurrentDate assignment above has already started a load, IsBusy makes
                // this call return at once. AllDays assigns no date, so this call is what reloads
                // in that case.
                RefreshSeries();
                ZoomPeriodCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsDayViewMode);
                RaisePropertyChanged(() => IsViewModeEditionAllowed);
            }
        }

        public ObservableCollection<PeriodViewModeItemViewModel> Periods
        {
            get
            {
                return m_PeriodList;
            }
        }

        /// <summary>
        /// Set once by IntializeMainSeries. It is always Series[0], and UpdateFakeSelection sizes
        /// the selectable list from its DataItems.
        /// </summary>
        public MesureSeriesViewModelBase<TDataItem> DeviceSeries
        {
            get
            {
                return m_DeviceSeries;
            }

            protected set
            {
                m_DeviceSeries = value;
            }
        }

        public MesureSeriesViewModelBase<TDataItem> SecondarySeries1
        {
            get
            {
                // Null when no comparison series exist. The same applies to SecondarySeries2 with
                // fewer than two.
                if (m_SecondarySeries.Count < 1)
                {
                    return null;
                }

                return m_SecondarySeries[0];
            }
        }

        public MesureSeriesViewModelBase<TDataItem> SecondarySeries2
        {
            get
            {
                if (m_SecondarySeries.Count < 2)
                {
                    return null;
                }

                return m_SecondarySeries[1];
            }
        }

        public MesureSeriesViewModelBase<TDataItem> ReferenceSeries
        {
            get
            {
                return m_ReferenceSerie;
            }

            // Assigned by IntializeMainSeries. InitializeSecondarySeries decides whether it also
            // appears in Series.
            protected set
            {
                m_ReferenceSerie = value;
            }
        }

        public ExtendedObservableCollection<MinMaxPeriodIntervalDataViewModel> PeriodIntervalDatas
        {
            get
            {
                return m_PeriodIntervalDatas;
            }
        }

        public ExtendedObservableCollection<MesureSeriesViewModelBase<TDataItem>> Series
        {
            get
            {
                lock (m_Lock)
                {
                    return m_Series;
                }
            }
        }

        public double MinimumYAxisValue
        {
            get
            {
                return m_MinimumYAxisValue;
            }

            // Raises the projected counterpart as well, because its value is derived from this one
            // through GetProjectedMinimumYAxisValue. The maximum and interval setters follow the
            // same pattern.
            set
            {
                if (m_MinimumYAxisValue == value)
                {
                    return;
                }
                m_MinimumYAxisValue = value;
                RaisePropertyChanged(() => MinimumYAxisValue);
                RaisePropertyChanged(() => ProjectedMinimumYAxisValue);
            }
        }

        public double ProjectedMinimumYAxisValue
        {
            get
            {
                // Equals MinimumYAxisValue unless a derived class overrides
                // GetProjectedMinimumYAxisValue to map it.
                return GetProjectedMinimumYAxisValue();
            }
        }

        public double MaximumYAxisValue
        {
            get
            {
                return m_MaximumYAxisValue;
            }

            set
            {
                if (m_MaximumYAxisValue == value)
                {
                    return;
                }
                m_MaximumYAxisValue = value;
                RaisePropertyChanged(() => MaximumYAxisValue);
                RaisePropertyChanged(() => ProjectedMaximumYAxisValue);
            }
        }

        public double ProjectedMaximumYAxisValue
        {
            get
            {
                return GetProjectedMaximumYAxisValue();
            }
        }

        public double YAxisInterval
        {
            get
            {
                return m_YAxisInterval;
            }

            set
            {
                if (m_YAxisInterval == value)
                {
                    return;
                }
                m_YAxisInterval = value;
                RaisePropertyChanged(() => YAxisInterval);
                RaisePropertyChanged(() => ProjectedYAxisInterval);
            }
        }

        public double ProjectedYAxisInterval
        {
            get
            {
                return GetProjectedYAxisInterval();
            }
        }

        #endregion

        #region Commands

        public DelegateCommand ZoomPeriodCommand
        {
            get
            {
                // Commands are created on first access. UpdateCommandState reads every command
                // getter, so all of them exist after the first refresh.
                return m_ZoomPeriodCommand ?? (m_ZoomPeriodCommand = new DelegateCommand(ZoomPeriodViewMode, CanZoomPeriodViewMode));
            }
        }

        public DelegateCommand ClearSelectionCommand
        {
            get
            {
                return m_ClearSelectionCommand ?? (m_ClearSelectionCommand = new DelegateCommand(ClearSelection));
            }
        }

        public DelegateCommand SwitchSeriesViewModeCommand
        {
            get
            {
                return m_SwitchSeriesViewModeCommand ?? (m_SwitchSeriesViewModeCommand = new DelegateCommand(SwitchSeriesViewMode, CanSwitchSeriesViewMode));
            }
        }

        public DelegateCommand ChoosePeriodViewModeCommand
        {
            get
            {
                return m_ChoosePeriodViewModeCommand ?? (m_ChoosePeriodViewModeCommand = new DelegateCommand(ChoosePeriodViewMode, CanChoosePeriodViewMode));
            }
        }

        public DelegateCommand ChooseSeriesViewModeCommand
        {
            get
            {
                return m_ChooseSeriesViewModeCommand ?? (m_ChooseSeriesViewModeCommand = new DelegateCommand(ChooseSeriesViewMode, CanChooseSeriesViewMode));
            }
        }

        public DelegateCommand ShowPreviousPeriodCommand
        {
            get
            {
                return m_PreviousPeriodCommand ?? (m_PreviousPeriodCommand = new DelegateCommand(ShowPreviousPeriod, CanShowPreviousPeriod));
            }
        }

        public DelegateCommand ShowNextPeriodCommand
        {
            get
            {
                return m_NextPeriodCommand ?? (m_NextPeriodCommand = new DelegateCommand(ShowNextPeriod, CanShowNextPeriod));
            }
        }

        public DelegateCommand ShowPreviousItemCommand
        {
            get
            {
                return m_PreviousItemCommand ?? (m_PreviousItemCommand = new DelegateCommand(ShowPreviousItem, CanShowPreviousItem));
            }
        }

        public DelegateCommand ShowNextItemCommand
        {
            get
            {
                return m_NextItemCommand ?? (m_NextItemCommand = new DelegateCommand(ShowNextItem, CanShowNextItem));
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Applies the same per-period anchoring as the SelectedPeriodViewMode setter, but returns
        /// the date instead of assigning it and starts no refresh. Any unknown period falls back to
        /// today.
        /// </summary>
        private DateTime FormatDate(PeriodViewMode periodType)
        {
            switch (periodType)
            {
                case PeriodViewMode.Day:
                    return m_ClockService.CurrentTime.Date;
                case PeriodViewMode.AllDays:
                    return m_ClockService.CurrentTime.Date;
                case PeriodViewMode.Week:
                    return m_CurrentDate.StartOfWeek();
                case PeriodViewMode.ThreeDays:
                case PeriodViewMode.ThirtyDays:
                    return m_ClockService.CurrentTime.Date;
                case PeriodViewMode.Month:
                    return new DateTime(m_CurrentDate.Year, m_CurrentDate.Month, 1);
                case PeriodViewMode.Year:
                    return new DateTime(m_CurrentDate.Year, 1, 1);
                default:
                    return m_ClockService.CurrentTime.Date;
            }
        }

        #endregion

        public override void Cleanup()
        {
            // Stops both timers, drops both event subscriptions and cleans up every series and
            // period entry. The view model should not be reused after this.
            base.Cleanup();

            // Unsubscribe to refresh timers
            if (m_RefreshTimer != null)
            {
                m_RefreshTimer.Stop();
                m_RefreshTimer.Tick -= OnRefreshTimerTick;
            }

            if (m_PeriodDetailsTimer != null)
            {
                m_PeriodDetailsTimer.Stop();
                m_PeriodDetailsTimer.Tick -= OnRefreshTimerTick;
            }

            // Unsubscribe to all events
            EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);
            EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<TDataItem>>().Unsubscribe(OnMeasureSerieVisibilityChangedEvent);

            // Cleanup all series
            if (m_Series != null)
            {
                // Enumerates a copy, so a series' Cleanup cannot disturb the loop over Series.
                Series.ToList().ForEach(s => s.Cleanup());
            }

            // Cleanup all secondary series
            if (m_SecondarySeries != null)
            {
                m_SecondarySeries.ToList().ForEach(s => s.Cleanup());
            }

            // Cleanup references
            if (m_ReferenceSerie != null)
            {
                m_ReferenceSerie.Cleanup();
            }

            // Cleanup devices
            if (m_DeviceSeries != null)
            {
                m_DeviceSeries.Cleanup();
            }

            if (m_PeriodList != null)
            {
                m_PeriodList.ToList().ForEach(s => s.Cleanup());
            }

            if (m_ReferenceSerie != null)
            {
                m_ReferenceSerie.Cleanup();
            }

            if (m_ReferenceSerie != null)
            {
                m_ReferenceSerie.Cleanup();
            }

            if (m_ReferenceSerie != null)
            {
                m_ReferenceSerie.Cleanup();
            }
        }

        private void UpdateSeriesViewMode(SeriesViewMode value)
        {
            // Series are updated through a copy of the collection. The reference series is set
            // separately because it is not always in Series, so it already has the current style
            // when it is added back.
            Series.ToList().ForEach(s => s.SeriesViewMode = value);

            if (m_ReferenceSerie != null)
            {
                m_ReferenceSerie.SeriesViewMode = value;
            }
        }

        /// <summary>
        /// These three projection hooks return the raw axis values unchanged. Derived classes can
        /// override them to convert the values for display.
        /// </summary>
        protected virtual double GetProjectedMinimumYAxisValue()
        {
            return MinimumYAxisValue;
        }

        protected virtual double GetProjectedMaximumYAxisValue()
        {
            return MaximumYAxisValue;
        }

        protected virtual double GetProjectedYAxisInterval()
        {
            return YAxisInterval;
        }

        protected virtual double GetNeutralValue()
        {
            return 0.0;
        }

        protected virtual bool IsNegativeValueAllowed()
        {
            return true;
        }

        private void ClearSelection()
        {
            SelectedPeriodInterval = default(TDataItem);
        }

        /// <summary>
        /// Periods, the series in Series and the style picker get the new culture. The reference
        /// series is included only while it is in Series. UpdateFakeSelection then rebuilds the
        /// selectable items through ComputeDataItem.
        /// </summary>
        public override void UpdateCulture(CultureInfo culture)
        {
            // Update the culture of all the periods
            if (Periods != null)
            {
                Periods.ForEach(p => p.UpdateCulture(culture));
            }

            // Update the culture of all the series
            if (Series != null)
            {
                Series.ForEach(s => s.UpdateCulture(culture));
            }

            // Update the culture of the series view mode selector
            if (SeriesViewModeSelector != null)
            {
                SeriesViewModeSelector.UpdateCulture(culture);
            }

            RaisePropertyChanged(() => SelectedSeriesModeString);

            UpdateFakeSelection();
        }

        /// <summary>
        /// Rebuilds the extra series from the measure's configuration. Comparisons adds one series
        /// per resolved compared device, Reference adds the reference series, and other display
        /// modes keep only the device series. The call returns without change while a load is
        /// running, so the configuration is not applied in that case.
        /// </summary>
        private void InitializeSecondarySeries(Measure temperatureMeasure)
        {
            if (IsBusy)
            {
                return;
            }

            // Every comparison series and the reference series are removed first, so switching
            // display modes never leaves series from the previous mode behind.
            ClearSecondarySeries();

            if (Series.Contains(m_ReferenceSerie))
            {
                m_ReferenceSerie.IsVisible = false;
                Series.Remove(m_ReferenceSerie);
                m_ReferenceSerie.Clear();
            }

            // With no measure, only the device series stays. The method returns before
            // UpdateSeries and RefreshSeries, although ClearSecondarySeries has already raised the
            // series notifications.
            if (temperatureMeasure == null)
            {
                return;
            }

            switch (temperatureMeasure.MeasureConfiguration.DisplayMode)
            {
                case DisplayMode.Comparisons:
                    {
                        // Each comparison property id is resolved to a measure and then to a
                        // device on a background action. Ids with no measure, or measures with no
                        // device, are skipped without error.
                        ThreadingHelper.ExecuteAsyncAction(() =>
                        {
                            List<Business.HouseConfig.Models.DeviceItem> comparedDevices = temperatureMeasure.MeasureConfiguration.Comparisons.DeviceProperties
                                                                                          .Select(propertyId => m_HistoryService.GetMeasure(propertyId))
                                                                                          .Where(measure => measure != null)
                                                                                          .Select(measure => m_DeviceWrapper.GetDeviceByUrn(measure.DeviceUrn))
                                                                                          .Where(device => device != null)
                                                                                          .ToList();

                            // Series are added on the UI thread with sort orders 1, 2, … in list
                            // order, so their numbering follows the configured comparison order.
                            ThreadingHelper.ExecuteOnUiThread(() =>
                                {
                                    for (int i = 0; i < comparedDevices.Count; i++)
                                    {
                                        AddSecondarySerie(comparedDevices[i].Urn, comparedDevices[i].Name, i + 1);
                                    }
                                }, true);
                        });
                        break;
                    }

                case DisplayMode.Reference:
                    {
                        // With NoReference configured, the reference series stays hidden and out
                        // of Series.
                        if (temperatureMeasure.MeasureConfiguration.References.Mode != ReferencePeriodMode.NoReference)
                        {
                            m_ReferenceSerie.IsVisible = true;
                            Series.Add(ReferenceSeries);
                        }
                        break;
                    }
            }

            UpdateSeries();
            RefreshSeries();
        }

        private void OnMeasureDataChanged(Measure measure)
        {
            // Events for other devices, or for another measure type on this device, are ignored.
            if (Urn != measure.DeviceUrn || measure.Type != m_MeasureType)
            {
                return;
            }
            // Marshals to the UI thread, because InitializeSecondarySeries changes bound
            // collections.
            ThreadingHelper.ExecuteOnUiThread(
                () =>
                    {
                        InitializeSecondarySeries(measure);
                    },
                true);
        }

        /// <summary>
        /// Refreshes all series.
        /// </summary>
        public override void Initialize()
        {
            // Only loads data. RefreshSeries returns at once while the view is inactive or busy.
            RefreshSeries();
        }

        /// <summary>
        /// The reference series is built even if the configuration never shows it, so it is never
        /// null for the rest of the code.
        /// </summary>
        private void IntializeMainSeries()
        {
            DeviceSeries = BuildDeviceSeries();
            ReferenceSeries = BuildReferenceSeries();
        }

        /// <summary>
        /// Clears and reloads every series for the current period and date. The results are applied
        /// on the UI thread once the background load finishes.
        /// </summary>
        protected void RefreshSeries()
        {
            // Does nothing while inactive or already loading. While busy, several commands and the
            // SelectedPeriodViewMode setter are also blocked.
            if (IsBusy || !IsActive)
            {
                return;
            }

            // Set busy
            IsBusy = true;

            // Update button state
            UpdateCommandState();

            // Reset the selected interval
            SelectedPeriodInterval = default(TDataItem);

            // Everything is reset
            Series.ForEach(s => s.Clear());

            // Number of chart points requested. Day views ask for 24 hourly points, Week and
            // ThreeDays for 7, ThirtyDays for 30, Month for the number of days in the current
            // month (28 for a non-leap February) and Year for 12. Any other period passes
            // Int32.MaxValue.
            int itemsToDisplay;
            switch (m_SelectedPeriodViewMode.PeriodType)
            {
                case PeriodViewMode.Day:
                case PeriodViewMode.AllDays:
                    itemsToDisplay = 24;
                    break;
                case PeriodViewMode.Week:
                case PeriodViewMode.ThreeDays:
                    itemsToDisplay = 7;
                    break;
                case PeriodViewMode.ThirtyDays:
                    itemsToDisplay = 30;
                    break;
                case PeriodViewMode.Month:
                    itemsToDisplay = CurrentDate.DaysInMonth();
                    break;
                case PeriodViewMode.Year:
                    itemsToDisplay = 12;
                    break;
                default:
                    itemsToDisplay = Int32.MaxValue;
                    break;
            }

            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // Snapshot taken on the background side. UpdateXValueString later receives this
                // same list, so label copying sees the series that were actually loaded.
                var series = Series.ToList();
                foreach (var s in series)
                {
                    if (s.IsReferenceSeries)
                    {
                        // The reference series is loaded for the date that GetReferenceDate
                        // derives from the current date and period. It stays cleared while the
                        // device series has no current measure.
                        if (DeviceSeries.CurrentMeasure != null)
                        {
                            DateTime referenceDate = DeviceSeries.CurrentMeasure.GetReferenceDate(m_CurrentDate, m_SelectedPeriodViewMode.GetHistoryPeriod());
                            s.RefreshData(m_SelectedPeriodViewMode.PeriodType, referenceDate, itemsToDisplay);
                        }
                    }
                    else
                    {
                        s.RefreshData(m_SelectedPeriodViewMode.PeriodType, m_CurrentDate, itemsToDisplay);
                    }
                }

                ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    // IsBusy is cleared before the follow-up steps, because command CanExecute
                    // checks and a later refresh both depend on it. The axis is computed from the
                    // freshly loaded values, then the selectable items are rebuilt to match them.
                    IsBusy = false;
                    ComputeAxis();
                    UpdateFakeSelection();
                    UpdatePeriodViewMode();
                    UpdateCommandState();
                    UpdateXValueString(series);
                }, true);
            });
        }

        /// <summary>
        /// Only in the ThirtyDays view, each reference item takes the X label of the first
        /// non-reference series at the same position, so both series show the same axis labels.
        /// Items are matched by position, so the reference series must not have more items than
        /// that series.
        /// </summary>
        private void UpdateXValueString(List<MesureSeriesViewModelBase<TDataItem>> series)
        {
            var serie = series.Where(s => !s.IsReferenceSeries).FirstOrDefault();
            if (serie != null && this.m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.ThirtyDays)
            {
                foreach (var s in series)
                {
                    if (s.IsReferenceSeries)
                    {
                        int i = 0;
                        foreach (var serieData in s.DataItems)
                        {
                            ExtremaDataItemViewModel refElement = serieData;
                            refElement.XValueString = serie.DataItems[i].XValueString;
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one selectable item per device series data item through ComputeDataItem, so
        /// selection positions always follow the device series.
        /// </summary>
        protected virtual void UpdateFakeSelection()
        {
            FakeSelectionSeries.Clear();
            var fakeItems = new List<TDataItem>();
            m_DeviceSeries.DataItems.ForEach(d => fakeItems.Add(ComputeDataItem(d)));
            // Filled in one AddRange after the Clear, rather than one addition per item.
            FakeSelectionSeries.AddRange(fakeItems);
        }

        /// <summary>
        /// The base version returns null. Derived classes must override it for FakeSelectionSeries
        /// to hold usable items.
        /// </summary>
        protected virtual TDataItem ComputeDataItem(TDataItem dataItem)
        {
            return default(TDataItem);
        }

        /// <summary>
        /// The base version returns null, so without an override PeriodIntervalDatas fills with
        /// nulls.
        /// </summary>
        protected virtual MinMaxPeriodIntervalDataViewModel ComputePeriodDataItem(MesureSeriesViewModelBase<TDataItem> serie, TDataItem dataItem)
        {
            return null;
        }

        /// <summary>
        /// When the live Day view shows a date before today, for example after midnight has passed
        /// with the view open, it becomes AllDays. The field is written directly so the setter's
        /// date reset and extra refresh are skipped.
        /// </summary>
        private void UpdatePeriodViewMode()
        {
            if (SelectedPeriodViewMode != null && SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
            {
                DateTime utcNow = m_ClockService.CurrentTime;
                if (utcNow.Date > CurrentDate.Date)
                {
                    m_SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.AllDays);
                    RaisePropertyChanged(() => SelectedPeriodViewMode);
                }
            }
        }

        /// <summary>
        /// For each series, takes the item at the selected position if that series is long enough
        /// and collects what ComputePeriodDataItem returns for it. Series shorter than the position
        /// contribute nothing, and a null selection empties the list.
        /// </summary>
        private void UpdatePeriodIntervalDatas()
        {
            var newDatas = new List<MinMaxPeriodIntervalDataViewModel>();
            if (SelectedPeriodInterval != null)
            {
                int selectedIndex = FakeSelectionSeries.IndexOf(SelectedPeriodInterval);
                Series.ToList().ForEach(serie => 
                                            {
                                                TDataItem item = null;
                                                if (serie.DataItems.Count > selectedIndex && selectedIndex != -1)
                                                {
                                                    item = serie.DataItems[selectedIndex];
                                                }

                                                if (item != null)
                                                {
                                                    newDatas.Add(ComputePeriodDataItem(serie, item));
                                                }
                                            });
            }

            PeriodIntervalDatas.Clear();
            PeriodIntervalDatas.AddRange(newDatas);
        }

        protected virtual double ComputeMinimumYAxisValue()
        {
            // Only non-empty series count. With none, the range defaults to 0 to 1.
            double minimumYAxisValue = Series.Any(s => !s.IsEmpty) ? Series.Where(s => !s.IsEmpty).Min(s => s.MinimumValue) : 0;
            double maximumYAxisValue = Series.Any(s => !s.IsEmpty) ? Series.Where(s => !s.IsEmpty).Max(s => s.MaximumValue) : 1.0;

            // A range of exactly 0 to 1 is treated as no data and gives the neutral value. Real
            // data spanning exactly 0 to 1 falls into this branch too.
            if (minimumYAxisValue == 0 && maximumYAxisValue == 1.0)
            {
                return GetNeutralValue();
            }

            // Sets the step for the data range as a side effect, then rounds the minimum to that
            // step.
            YAxisInterval = ScaleStepHelper.ComputeBestFitNumber(maximumYAxisValue - minimumYAxisValue, MeasureType);

            return ScaleStepHelper.ComputeBestMinimumYAxisValue(minimumYAxisValue, YAxisInterval);
        }

        protected virtual double ComputeMaximumYAxisValue()
        {
            double minimumYAxisValue = Series.Any(s => !s.IsEmpty) ? Series.Where(s => !s.IsEmpty).Min(s => s.MinimumValue) : 0;
            double maximumYAxisValue = Series.Any(s => !s.IsEmpty) ? Series.Where(s => !s.IsEmpty).Max(s => s.MaximumValue) : 1.0;

            if (minimumYAxisValue == 0 && maximumYAxisValue == 1.0)
            {
                // Without data, the top of the axis comes from the derived class.
                return GetMaxDefaultValue();
            }

            YAxisInterval = ScaleStepHelper.ComputeBestFitNumber(maximumYAxisValue - minimumYAxisValue, MeasureType);

            // The maximum is rounded to the interval computed just above.
            return ScaleStepHelper.ComputeBestMaximumYAxisValue(maximumYAxisValue, YAxisInterval);
        }

        protected virtual double ComputeYAxisIntervalValue()
        {
            double minimumYAxisValue = Series.Any(s => !s.IsEmpty) ? Series.Where(s => !s.IsEmpty).Min(s => s.MinimumValue) : 0;
            double maximumYAxisValue = Series.Any(s => !s.IsEmpty) ? Series.Where(s => !s.IsEmpty).Max(s => s.MaximumValue) : 1.0;

            if (minimumYAxisValue == 0 && maximumYAxisValue == 1.0)
            {
                // Default step used with no data.
                return 10;
            }

            return ScaleStepHelper.ComputeBestFitNumber(maximumYAxisValue - minimumYAxisValue, MeasureType);
        }

        protected void ComputeAxis()
        {
            // The minimum and maximum computations also set YAxisInterval along the way, and the
            // last line sets it once more. Change notifications fire only when a value actually
            // differs.
            MinimumYAxisValue = ComputeMinimumYAxisValue();
            MaximumYAxisValue = ComputeMaximumYAxisValue();
            YAxisInterval = ComputeYAxisIntervalValue();
        }

        /// <summary>
        /// Re-evaluates every command that depends on IsBusy, the period, the date or the selected
        /// index.
        /// </summary>
        private void UpdateCommandState()
        {
            ChoosePeriodViewModeCommand.RaiseCanExecuteChanged();
            ShowNextPeriodCommand.RaiseCanExecuteChanged();
            ShowPreviousPeriodCommand.RaiseCanExecuteChanged();
            ZoomPeriodCommand.RaiseCanExecuteChanged();
            ChooseSeriesViewModeCommand.RaiseCanExecuteChanged();
            ShowNextItemCommand.RaiseCanExecuteChanged();
            ShowPreviousItemCommand.RaiseCanExecuteChanged();
            SwitchSeriesViewModeCommand.RaiseCanExecuteChanged();
        }

        private bool CanSwitchSeriesViewMode()
        {
            return true;
        }

        private void SwitchSeriesViewMode()
        {
            // Every mode other than LineSeries switches to LineSeries, and LineSeries switches to
            // RangeBarSeries.
            SeriesViewMode seriesViewMode = SeriesViewMode == SeriesViewMode.LineSeries ? SeriesViewMode.RangeBarSeries : SeriesViewMode.LineSeries;
            SeriesViewMode = seriesViewMode;
        }

        /// <summary>
        /// Notifies bindings that the series references or the collection changed.
        /// </summary>
        private void UpdateSeries()
        {
            RaisePropertyChanged(() => SecondarySeries1);
            RaisePropertyChanged(() => SecondarySeries2);
            RaisePropertyChanged(() => ReferenceSeries);
            RaisePropertyChanged(() => Series);
        }

        #region Zoom

        private bool CanZoomPeriodViewMode()
        {
            // Day views are already the finest level, so zoom is disabled for them.
            return SelectedPeriodViewMode != null && SelectedPeriodViewMode.PeriodType != PeriodViewMode.AllDays && SelectedPeriodViewMode.PeriodType != PeriodViewMode.Day;
        }

        /// <summary>
        /// Zooms into the selected point, or into the current date when nothing is selected. Year
        /// goes to Month and the coarser day-based views go to AllDays. m_CurrentDate is written
        /// directly so only the period change triggers a reload. For example, in Year view with a
        /// month's point selected, the date becomes that point's XValue and the Month anchoring
        /// then moves it to the 1st of that month.
        /// </summary>
        private void ZoomPeriodViewMode()
        {
            if (m_SelectedPeriodViewMode == null)
            {
                return;
            }

            switch (m_SelectedPeriodViewMode.PeriodType)
            {
                case PeriodViewMode.Day:
                case PeriodViewMode.AllDays:
                    break;
                case PeriodViewMode.Year:
                    if (SelectedPeriodInterval != null)
                    {
                        m_CurrentDate = SelectedPeriodInterval.XValue;
                    }

                    SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.Month);
                    break;
                case PeriodViewMode.Week:
                case PeriodViewMode.Month:
                case PeriodViewMode.ThreeDays:
                case PeriodViewMode.ThirtyDays:
                    if (SelectedPeriodInterval != null)
                    {
                        m_CurrentDate = SelectedPeriodInterval.XValue;
                    }

                    SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.AllDays);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Commands Implementation

        private bool CanChoosePeriodViewMode()
        {
            return !IsBusy;
        }

        /// <summary>
        /// In the live Day view, the AllDays entry is taken out of the list while the picker is
        /// open. The dialog's close callback puts it back at index 1, right after Day.
        /// </summary>
        private void ChoosePeriodViewMode()
        {
            PeriodViewModeItemViewModel dayItem = null;
            if (m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
            {
                dayItem = Periods.FirstOrDefault(item => item.PeriodType == PeriodViewMode.AllDays);
            }

            if (dayItem != null)
            {
                Periods.Remove(dayItem);
            }

            // The manager itself is passed to the dialog, and the returned id lets the
            // SelectedPeriodViewMode setter close it.
            m_PeriodSelectionPopUpKey = DialogBoxService.ShowDialog("ChoosePeriodViewModePopUpView", DialogType.Normal, DevicesResources.ChoosePeriodViewMode, this, () =>
                                                                                                                                                        {
                                                                                                                                                            if (dayItem != null)
                                                                                                                                                            {
                                                                                                                                                                Periods.Insert(1, dayItem);
                                                                                                                                                            }
                                                                                                                                                        });
        }

        private bool CanChooseSeriesViewMode()
        {
            return !IsBusy;
        }

        private void ChooseSeriesViewMode()
        {
            // When the dialog closes, the selector's choice is applied if one exists. Closing it
            // without a choice changes nothing.
            DialogBoxService.ShowDialog("ChooseSeriesViewModePopUpView", DialogType.Normal, DevicesResources.DisplayMode, SeriesViewModeSelector, () =>
                                                                                                                                                    {
                                                                                                                                                        if (SeriesViewModeSelector != null && SeriesViewModeSelector.SelectedViewMode != null)
                                                                                                                                                        {
                                                                                                                                                            SeriesViewMode = SeriesViewModeSelector.SelectedViewMode.ViewMode;
                                                                                                                                                        }
                                                                                                                                                    });
        }

        private bool CanShowPreviousItem()
        {
            // Enabled only when the selection is not already at the first position. With no
            // selection, m_SelectedIndex is -1 and this is false.
            return !IsBusy && m_SelectedIndex - 1 >= 0;
        }

        /// <summary>
        /// Relies on CanShowPreviousItem for bounds. The setter then recomputes m_SelectedIndex
        /// from the chosen item.
        /// </summary>
        private void ShowPreviousItem()
        {
            m_SelectedIndex--;
            SelectedPeriodInterval = FakeSelectionSeries[m_SelectedIndex];
        }

        private bool CanShowNextItem()
        {
            // Enabled only when another item follows the selected one. With no selection it is
            // enabled if the list has any items, because -1 plus 1 gives 0.
            return !IsBusy && m_SelectedIndex + 1 < FakeSelectionSeries.Count;
        }

        private void ShowNextItem()
        {
            m_SelectedIndex++;
            SelectedPeriodInterval = FakeSelectionSeries[m_SelectedIndex];
        }

        private bool CanShowPreviousPeriod()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Steps the date back by one period length. Week and ThreeDays both move by 7 days,
        /// ThirtyDays by 30, Month by one calendar month and Year by one year. Each step goes
        /// through the CurrentDate setter and therefore reloads.
        /// </summary>
        private void ShowPreviousPeriod()
        {
            if (m_SelectedPeriodViewMode == null)
            {
                return;
            }

            switch (m_SelectedPeriodViewMode.PeriodType)
            {
                case PeriodViewMode.Day:
                case PeriodViewMode.AllDays:
                    CurrentDate = m_CurrentDate.AddDays(-1);

                    // Landing on today selects Day, the first list entry. Any other day selects
                    // AllDays, or the first entry if AllDays is not in the list.
                    if (m_CurrentDate == m_ClockService.CurrentTime.Date)
                    {
                        SelectedPeriodViewMode = m_PeriodList.First();
                    }
                    else
                    {
                        PeriodViewModeItemViewModel allDays = m_PeriodList.FirstOrDefault(p => p.PeriodType == PeriodViewMode.AllDays);

                        SelectedPeriodViewMode = allDays ?? m_PeriodList.First();
                    }
                    break;
                case PeriodViewMode.Week:
                case PeriodViewMode.ThreeDays:
                    CurrentDate = m_CurrentDate.AddDays(-7);
                    break;
                case PeriodViewMode.ThirtyDays:
                    CurrentDate = m_CurrentDate.AddDays(-30);
                    break;
                case PeriodViewMode.Month:
                    CurrentDate = m_CurrentDate.AddMonths(-1);
                    break;
                case PeriodViewMode.Year:
                    CurrentDate = m_CurrentDate.AddYears(-1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Allows moving forward only when the next period would not start after today. For
        /// example, a week starting on the 1st can advance only from the 8th onward. Year compares
        /// year numbers only.
        /// </summary>
        private bool CanShowNextPeriod()
        {
            if (IsBusy)
            {
                return false;
            }

            bool canShow = false;
            if (m_SelectedPeriodViewMode != null)
            {
                switch (m_SelectedPeriodViewMode.PeriodType)
                {
                    case PeriodViewMode.Day:
                    case PeriodViewMode.AllDays:
                        if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddDays(1))
                        {
                            canShow = true;
                        }
                        break;
                    case PeriodViewMode.Week:
                    case PeriodViewMode.ThreeDays:
                        if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddDays(7))
                        {
                            canShow = true;
                        }
                        break;

                    case PeriodViewMode.ThirtyDays:
                        if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddDays(30))
                        {
                            canShow = true;
                        }
                        break;
                    case PeriodViewMode.Month:
                        if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddMonths(1))
                        {
                            canShow = true;
                        }
                        break;
                    case PeriodViewMode.Year:
                        if (m_ClockService.CurrentTime.Date.Year >= m_CurrentDate.Date.AddYears(1).Year)
                        {
                            canShow = true;
                        }
                        break;
                    default:
                        break;
                }
            }

            return canShow;
        }

        /// <summary>
        /// Mirrors ShowPreviousPeriod with forward steps. In day views it selects Day when the new
        /// date is today and AllDays otherwise.
        /// </summary>
        private void ShowNextPeriod()
        {
            if (m_SelectedPeriodViewMode == null)
            {
                return;
            }

            switch (m_SelectedPeriodViewMode.PeriodType)
            {
                case PeriodViewMode.Day:
                case PeriodViewMode.AllDays:
                    CurrentDate = m_CurrentDate.AddDays(1);
                    SelectedPeriodViewMode = m_CurrentDate.Date != m_ClockService.CurrentTime.Date ? m_PeriodList.FirstOrDefault(p => p.PeriodType == PeriodViewMode.AllDays) : m_PeriodList.First();
                    break;
                case PeriodViewMode.Week:
                case PeriodViewMode.ThreeDays:
                    CurrentDate = m_CurrentDate.AddDays(7);
                    break;
                case PeriodViewMode.ThirtyDays:
                    CurrentDate = m_CurrentDate.AddDays(30);
                    break;
                case PeriodViewMode.Month:
                    CurrentDate = m_CurrentDate.AddMonths(1);
                    break;
                case PeriodViewMode.Year:
                    CurrentDate = m_CurrentDate.AddYears(1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Skips a tick while a load is running. RefreshSeries itself also returns early when the
        /// view is inactive.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            if (IsBusy)
            {
                return;
            }
            RefreshSeries();
        }

        /// <summary>
        /// Gestion amélioration IHM timeline
        /// </summary>
        private void OnPeriodDetailsTimerTick(object sender, EventArgs e)
        {
            // Runs once per selection, so the selection is cleared only once.
            m_PeriodDetailsTimer.Stop();
            SelectedPeriodInterval = default(TDataItem);
        }

        #endregion

        #region Events Implementations

        /// <summary>
        /// Keeps the device series visible. Any attempt to hide it through the visibility event is
        /// reversed.
        /// </summary>
        private void OnMeasureSerieVisibilityChangedEvent(MesureSeriesViewModelBase<TDataItem> mesureSerieViewModelBase)
        {
            if (mesureSerieViewModelBase == DeviceSeries && !DeviceSeries.IsVisible)
            {
                DeviceSeries.IsVisible = true;
            }
        }

        private void ClearSecondarySeries()
        {
            // Always removes the first entry until the list is empty. Each removal renumbers the
            // remaining series and raises the series notifications.
            while (m_SecondarySeries.Count > 0)
            {
                RemoveSecondarySerie(m_SecondarySeries[0].DeviceUrn);
            }

            UpdateSeries();
        }

        /// <summary>
        /// A sort order of zero or less throws InvalidOperationException. The new series goes into
        /// both lists, and the comparison series are renumbered 1, 2, … in the order they were
        /// added.
        /// </summary>
        private void AddSecondarySerie(string secondaryDeviceUrn, string secondaryDeviceName, int sortOrder)
        {
            if (sortOrder <= 0)
            {
                throw new InvalidOperationException("Secondary device sort order must me greater than zero");
            }
            MesureSeriesViewModelBase<TDataItem> serie = BuildSecondarySeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, sortOrder);
            m_SecondarySeries.Add(serie);
            Series.Add(serie);

            for (int i = 0; i < m_SecondarySeries.Count; i++)
            {
                m_SecondarySeries[i].SeriesIndex = i + 1;
            }
            UpdateSeries();
        }

        /// <summary>
        /// Unknown URNs are ignored. When several comparison series share a URN, only the first is
        /// removed.
        /// </summary>
        private void RemoveSecondarySerie(string secondaryDeviceUrn)
        {
            var serie = m_SecondarySeries.FirstOrDefault(s => s.DeviceUrn == secondaryDeviceUrn);
            if (serie == null)
            {
                return;
            }

            serie.Clear();
            m_SecondarySeries.Remove(serie);
            Series.Remove(serie);

            // Renumbering starts at 2 when the reference series sits right after the device
            // series, and at 1 otherwise. For example, with the reference at position 1, two
            // remaining comparisons become 2 and 3.
            for (int i = 0; i < m_SecondarySeries.Count; i++)
            {
                int currentSerieIndex = 1;
                if (Series.Count > 1 && Series[1].IsReferenceSeries)
                {
                    currentSerieIndex = 2;
                }

                m_SecondarySeries[i].SeriesIndex = i + currentSerieIndex;
            }

            UpdateSeries();
        }

        /// <summary>
        /// Ten-minute refreshes run only while active, and any pending selection timeout is stopped
        /// on deactivation. The selection is cleared on both activation and deactivation.
        /// </summary>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            if (m_RefreshTimer != null)
            {
                if (isActiveState)
                {
                    m_RefreshTimer.Start();
                }
                else
                {
                    m_RefreshTimer.Stop();
                }
            }

            if (m_PeriodDetailsTimer != null && !isActiveState)
            {
                m_PeriodDetailsTimer.Stop();
            }

            SelectedPeriodInterval = default(TDataItem);
            base.OnIsActiveChanged(isActiveState);
        }

        #endregion
    }
}
