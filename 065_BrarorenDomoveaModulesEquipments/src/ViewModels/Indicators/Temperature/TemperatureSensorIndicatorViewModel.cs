/*
 * Drives a temperature chart for one device: it holds the device's main series, one secondary
 * series per compared device and an optional reference series, and reloads them all for the
 * selected period and date. Changing the date, period mode or unit calls RefreshSeries.
 * RefreshSeries marks the view model busy and fetches each series' data on a background thread.
 * Back on the UI thread it recomputes the Y axis, rebuilds the full-height selection items and
 * re-evaluates every command. A selected interval is a position in those selection items; the item
 * at the same position in each series fills the detail panel, and a 10-second timer clears the
 * selection again. A 10-minute timer reloads the data while the indicator is active, and
 * measure-configuration events rebuild the secondary and reference series.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Temperature
{
  #region

  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Globalization;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Threading;
  using System.Windows;
  using System.Windows.Threading;
  using Braroren.Domovea.Business;
  using Braroren.Domovea.Business.DialogService;
  using Braroren.Domovea.Business.History.Enums;
  using Braroren.Domovea.Business.History.Model.History;
  using Braroren.Domovea.Business.HouseConfig.Common;
  using Braroren.Domovea.Business.HouseConfig.Models;
  using Braroren.Domovea.Controls;
  using Braroren.Domovea.Helpers.Calendar;
  using Braroren.Domovea.Helpers.Exceptions;
  using Braroren.Domovea.Helpers.Threading;
  using Braroren.Domovea.Infrastructure.Events.History;
  using Braroren.Domovea.Infrastructure.Interfaces;
  using Braroren.Evtarix.Infrastructure.Interfaces;
  using Braroren.Domovea.Localization;
  using Braroren.Domovea.Modules.Equipments.Events;
  using Braroren.Domovea.Modules.Equipments.Helpers;
  using Braroren.Domovea.Modules.Equipments.Models;
  using Braroren.Domovea.Modules.Equipments.Models.Measuring;
  using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
  using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
  using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
  using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;
  using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;
  using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
  using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
  using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
  using Braroren.Open.Common.CommunicationLayer.ContractsV2;
  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.Prism.Events;
  using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;
  using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
  using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;
  using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
  using Microsoft.Practices.ObjectBuilder2;
  using Braroren.Evtarix.Localization;

  #endregion
  public class TemperatureSensorIndicatorViewModel : DeviceIndicatorViewModelBase
  {
    /// <summary>
    /// Reference series: created hidden and outside m_Series. It joins m_Series only for a
    /// ComparisonMinMax configuration with a reference mode, and it loads from a date derived from
    /// the main series' current measure.
    /// </summary>
    private readonly TemperatureMesureSeriesViewModel m_ReferenceTemperatureSerie;
    private readonly TemperatureMesureSeriesViewModel m_DeviceTemperatureSeries;

    /// <summary>
    /// Guards reads of m_Series in the Series getter.
    /// </summary>
    private readonly object m_Lock = new object();

    /// <summary>
    /// Overlay items, one per main-series data item, whose Min and Max span the whole Y axis so any
    /// column can be selected; their positions are the indexes used for selection.
    /// </summary>
    private readonly ExtendedObservableCollection<TemperatureDataItemViewModel> m_FakeSelectionSeries;
    private readonly ExtendedObservableCollection<TemperatureMesureSeriesViewModel> m_Series;
    /// <summary>
    /// Secondary series in display order; each is also in m_Series, and its list position decides
    /// its SeriesIndex.
    /// </summary>
    private readonly List<TemperatureMesureSeriesViewModel> m_SecondarySeries;

    private readonly ObservableCollection<PeriodViewModeItemViewModel> m_PeriodList;

    private readonly ExtendedObservableCollection<TemperaturePeriodIntervalDataViewModel> m_PeriodIntervalDatas;

    private readonly SeriesViewModeSelectorViewModel m_SeriesViewModeSelector;

    private SeriesViewMode m_SeriesMode;
    private double m_MinimumYAxisValue;
    private double m_MaximumYAxisValue;
    private double m_YAxisInterval;

    private PeriodViewModeItemViewModel m_SelectedPeriodViewMode;

    /// <summary>
    /// Key of the open period-choice dialog, kept so that picking a period can close it.
    /// </summary>
    private Guid? m_PeriodSelectionPopUpKey;

    private DateTime m_CurrentDate;
    private TemperatureDataItemViewModel m_SelectedPeriodInterval;

    /// <summary>
    /// Position of SelectedPeriodInterval in FakeSelectionSeries, or -1 when nothing is selected;
    /// the previous and next item commands step it.
    /// </summary>
    private int m_SelectedIndex;
    /// <summary>
    /// Reloads every 10 minutes; started and stopped by OnIsActiveChanged.
    /// </summary>
    private readonly DispatcherTimer m_RefreshTimer;

    /// <summary>
    /// One-shot 10-second timer that clears the selected interval; restarted on each new selection.
    /// </summary>
    private readonly DispatcherTimer m_PeriodDetailsTimer;
    private TemperatureUnits m_Unit;

    #region Commands

    private DelegateCommand m_ChoosePeriodViewModeCommand;
    private DelegateCommand m_ChooseSeriesViewModeCommand;
    private DelegateCommand m_PreviousPeriodCommand;
    private DelegateCommand m_NextPeriodCommand;
    private DelegateCommand m_ZoomPeriodCommand;
    private DelegateCommand m_PreviousItemCommand;
    private DelegateCommand m_NextItemCommand;
    private DelegateCommand m_SwitchSeriesViewModeCommand;

    private DelegateCommand m_ClearSelectionCommand;
    #endregion Commands

    private readonly IHistoryWrapperService m_HistoryService;
    private readonly IClockService m_ClockService;
    private readonly IServerWrapperService m_ServerWrapperService;
    private readonly IDeviceWrapperService m_DeviceWrapper;


    public TemperatureSensorIndicatorViewModel(string urn, string deviceName, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, IDeviceWrapperService deviceService)
      : base(urn, IndicatorType.EnergyConsumption)
    {
      ThrowHelper.TryIfNullThrowArgumentNullException(historyService, "historyService");
      ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
      ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
      ThrowHelper.TryIfNullThrowArgumentNullException(deviceService, "deviceService");

      m_HistoryService = historyService;
      m_ClockService = clockService;
      m_ServerWrapperService = serverWrapperService;
      m_DeviceWrapper = deviceService;

      // Starts on the clock's current time, including its time of day; later period-mode changes
      // align it.
      m_CurrentDate = m_ClockService.CurrentTime;

      m_SeriesViewModeSelector = new SeriesViewModeSelectorViewModel(true, SeriesViewMode.LineSeries);
      // The main series takes SeriesIndex 0 and cannot be hidden; the reference series below takes
      // index 1 and starts hidden.
      m_DeviceTemperatureSeries = new TemperatureMesureSeriesViewModel(urn,
                                                                   deviceName,
                                                                   SeriesTypeMode.Main,
                                                                   SeriesViewMode.LineSeries,
                                                                   m_HistoryService,
                                                                   serverWrapperService,
                                                                   m_ClockService,0) { IsVisible = true, CanBeHidden = false, SeriesIndex = 0 };
      m_ReferenceTemperatureSerie = new TemperatureMesureSeriesViewModel(urn,
                                                                   deviceName,
                                                                   SeriesTypeMode.Reference,
                                                                   SeriesViewMode.LineSeries,
                                                                   m_HistoryService,
                                                                   serverWrapperService,
                                                                   m_ClockService,0) { IsVisible = false, CanBeHidden = true, SeriesIndex=1 };

      m_FakeSelectionSeries = new ExtendedObservableCollection<TemperatureDataItemViewModel>();
      m_PeriodIntervalDatas = new ExtendedObservableCollection<TemperaturePeriodIntervalDataViewModel>();
      m_SecondarySeries = new List<TemperatureMesureSeriesViewModel>();

      // Only the main series is shown at first; secondary and reference series are added by
      // InitializeSecondarySeries.
      m_Series = new ExtendedObservableCollection<TemperatureMesureSeriesViewModel> { DeviceTemperatureSeries };

      // The order matters elsewhere: First() is treated as the Day item, and ChoosePeriodViewMode
      // reinserts DayRolling at index 1.
      m_PeriodList = new ObservableCollection<PeriodViewModeItemViewModel> { new PeriodViewModeItemViewModel(PeriodViewMode.Day), new PeriodViewModeItemViewModel(PeriodViewMode.DayRolling), new PeriodViewModeItemViewModel(PeriodViewMode.WeekRolling), new PeriodViewModeItemViewModel(PeriodViewMode.Week), new PeriodViewModeItemViewModel(PeriodViewMode.Month30), new PeriodViewModeItemViewModel(PeriodViewMode.Month), new PeriodViewModeItemViewModel(PeriodViewMode.Year) };

      m_SelectedPeriodViewMode = m_PeriodList.First();
      // The visibility subscription only passes series that are currently in Series.
      EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureDataChanged, ThreadOption.UIThread);
      EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<TemperatureDataItemViewModel>>().Subscribe(OnMeasureSerieVisibilityChangedEvent,
                                                                                                          ThreadOption.UIThread, false,
                                                                                                          serie => Series != null && Series.Contains(serie));

      // Both timers are created stopped and tick on the UI dispatcher.
      m_RefreshTimer = new DispatcherTimer(TimeSpan.FromMinutes(10), DispatcherPriority.Background, OnRefreshTimerTick, ThreadingHelper.Dispatcher);
      m_PeriodDetailsTimer = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.Background, OnPeriodDetailsTimerTick, ThreadingHelper.Dispatcher);
    }

    #region ClockService
    public IClockService ClockService
    {
      get
      {
        return m_ClockService;
      }
    }
    #endregion ClockService

    #region CurrentDate
    private DateTime CurrentDate
    {
      get { return m_CurrentDate; }
      // Every assignment, even of the same date, re-evaluates the period commands and reloads all
      // series, so code that must not trigger a reload writes m_CurrentDate instead.
      set
      {
        m_CurrentDate = value;

        RaisePropertyChanged(() => CurrentDate);

        ShowNextPeriodCommand.RaiseCanExecuteChanged();
        ShowPreviousPeriodCommand.RaiseCanExecuteChanged();

        RefreshSeries();
      }
    }
    #endregion CurrentDate

    #region SeriesMode
    public SeriesViewMode SeriesMode
    {
      get
      {
        return m_SeriesMode;
      }

      set
      {
        if (m_SeriesMode != value)
        {
          m_SeriesMode = value;
          RaisePropertyChanged(() => SeriesMode);
          RaisePropertyChanged(() => IsMinMaxSeriesViewMode);
        }

        // The mode is pushed to every series even when it did not change, so a series added since
        // the last change is brought in line.
        UpdateSeriesViewMode(value);

        RaisePropertyChanged(() => SelectedSeriesModeString);
      }
    }

    public string SelectedSeriesModeString
    {
      get
      {
        return DevicesResources.ResourceManager.GetString(SeriesMode.ToString());
      }
    }

    /// <summary>
    /// Sets the mode on each series in Series and also on the reference series, which may be
    /// outside Series while hidden.
    /// </summary>
    private void UpdateSeriesViewMode(SeriesViewMode value)
    {
      //Update all series mode.
      Series.ToList().ForEach(s => { s.SeriesViewMode = value; });

      //Set reference device mode
      if (m_ReferenceTemperatureSerie != null)
        m_ReferenceTemperatureSerie.SeriesViewMode = value;
    }

    public bool IsMinMaxSeriesViewMode
    {
      get
      {
        return SeriesMode == SeriesViewMode.RangeBarSeries;
      }
      // True selects range bars and false selects line series; the SeriesMode setter raises the
      // related notifications.
      set
      {
        SeriesMode = value == true ? SeriesViewMode.RangeBarSeries : SeriesViewMode.LineSeries;
        RaisePropertyChanged(() => IsMinMaxSeriesViewMode);
      }
    }
    #endregion SeriesMode

    #region FreezeValue
    public double FreezeValue
    {
      get
      {
        // Depends on Unit; the Unit setter raises its change.
        return TemperatureHelper.GetFreezeValue(Unit);
      }
    }
    #endregion FreezeValue

    #region PeriodDetailsVisibility
    /// <summary>
    /// True for both day modes; the zoom command is disabled in the same two modes.
    /// </summary>
    public bool IsDayViewMode
    {
      get { return SelectedPeriodViewMode != null && (SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day || SelectedPeriodViewMode.PeriodType == PeriodViewMode.DayRolling); }
    }
    #endregion PeriodDetailsVisibility

    #region SelectedPeriodInterval
    public TemperatureDataItemViewModel SelectedPeriodInterval
    {
      get
      {
        return m_SelectedPeriodInterval;
      }

      // Setting a new item records its index, rebuilds the detail rows and restarts the 10-second
      // clear timer; setting null stops that timer.
      set
      {
        if (m_SelectedPeriodInterval == value)
        {
          return;
        }

        m_SelectedPeriodInterval = value;
        RaisePropertyChanged(() => SelectedPeriodInterval);

        if (value != null)
        {
          // IndexOf gives -1 if the item is not in the current overlay.
          m_SelectedIndex = FakeSelectionSeries.IndexOf(value);
        }
        else
        {
          m_SelectedIndex = -1;
        }

        UpdatePeriodIntervalDatas();
        RaisePropertyChanged(() => HasSelectedPeriodInterval);


        UpdateCommandState();

        if (value == null)
        {
          m_PeriodDetailsTimer.Stop();
        }

        else
        {
          m_PeriodDetailsTimer.Stop();
          m_PeriodDetailsTimer.Start();
        }
      }
    }
    #endregion SelectedDataItem

    #region HasSelectedDataItem
    /// <summary>
    /// double.Equals treats NaN as equal to NaN, so this is true only when at least one series has
    /// a numeric value at the selected position.
    /// </summary>
    public bool HasSelectedPeriodInterval
    {
      get
      {
        return SelectedPeriodInterval != null && PeriodIntervalDatas.Any(pi => !pi.Value.Equals(double.NaN));
      }
    }
    #endregion HasSelectedDataItem

    #region FakeSelectionSeries
    public ExtendedObservableCollection<TemperatureDataItemViewModel> FakeSelectionSeries
    {
      get { return m_FakeSelectionSeries; }
    }
    #endregion FakeSelectionSeries

    #region SelectedPeriodViewMode
    public PeriodViewModeItemViewModel SelectedPeriodViewMode
    {
      get { return m_SelectedPeriodViewMode; }
      // Selecting a mode clears the selection and closes the period dialog after 150 ms if one was
      // opened. It then aligns CurrentDate to the start of the new period. Day, WeekRolling and
      // Month30 jump to today. Week goes to the start of the week, Month to the first of the month
      // and Year to the first day of the year. DayRolling keeps the current date.
      set
      {
        if (m_SelectedPeriodViewMode == value) return;
        m_SelectedPeriodViewMode = value;

        RaisePropertyChanged(() => SelectedPeriodViewMode);

        // Clearing the selection first stops the detail timer and empties the detail rows.
        SelectedPeriodInterval = null;
        if (m_PeriodSelectionPopUpKey != null)
        {
          ThreadingHelper.ExecuteDelayedAction(150, () => DialogBoxService.CloseDialogById(m_PeriodSelectionPopUpKey.Value, false));
        }

        switch (m_SelectedPeriodViewMode.PeriodType)
        {
          case PeriodViewMode.Day:
            CurrentDate = m_ClockService.CurrentTime.Date;

            // Day and DayRolling force line series after the date change.
            SeriesMode = SeriesViewMode.LineSeries;
            break;
          case PeriodViewMode.DayRolling:
            SeriesMode = SeriesViewMode.LineSeries;
            break;
          case PeriodViewMode.Week:
            CurrentDate = CalendarHelper.StartOfWeek(m_CurrentDate);
            break;
          case PeriodViewMode.WeekRolling:
          case PeriodViewMode.Month30:
            CurrentDate = m_ClockService.CurrentTime.Date;
            break;
          case PeriodViewMode.Month:
            CurrentDate = new DateTime(m_CurrentDate.Year, m_CurrentDate.Month, 1);
            break;
          case PeriodViewMode.Year:
            CurrentDate = new DateTime(m_CurrentDate.Year, 1, 1);
            break;
        }

        // For DayRolling no date was assigned, so this call does the reload. In the other cases
        // the CurrentDate setter has already started one and set IsBusy, so this call returns at
        // once.
        RefreshSeries();
        ZoomPeriodCommand.RaiseCanExecuteChanged();

        RaisePropertyChanged(() => IsDayViewMode);

      }
    }
    #endregion SelectedPeriodViewMode

    #region Periods
    public ObservableCollection<PeriodViewModeItemViewModel> Periods
    {
      get
      {
        return m_PeriodList;
      }
    }
    #endregion Periods

    #region MainTemperatureSeries
    public TemperatureMesureSeriesViewModel DeviceTemperatureSeries
    {
      get
      {
        return m_DeviceTemperatureSeries;
      }
    }
    #endregion MainTemperatureSeries

    #region SecondaryTemperatureSeries
    /// <summary>
    /// Null until at least one compared device has been added.
    /// </summary>
    public TemperatureMesureSeriesViewModel SecondaryTemperatureSeries1
    {
      get
      {
        if (m_SecondarySeries.Count < 1)
        {
          return null;
        }
        return m_SecondarySeries[0];
      }
    }

    /// <summary>
    /// Null until two compared devices have been added.
    /// </summary>
    public TemperatureMesureSeriesViewModel SecondaryTemperatureSeries2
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
    #endregion SecondaryTemperatureSeries

    #region ReferenceTemperatureseries
    public TemperatureMesureSeriesViewModel ReferenceTemperatureSeries
    {
      get
      {
        return m_ReferenceTemperatureSerie;
      }
    }
    #endregion

    #region PeriodIntervalDatas
    public ExtendedObservableCollection<TemperaturePeriodIntervalDataViewModel> PeriodIntervalDatas
    {
      get { return m_PeriodIntervalDatas; }
    }
    #endregion PeriodIntervalDatas

    #region AllSeries
    /// <summary>
    /// The lock covers only reading the field; enumeration happens after it is released, which is
    /// why the background work in RefreshSeries copies the collection with ToList.
    /// </summary>
    public ExtendedObservableCollection<TemperatureMesureSeriesViewModel> Series
    {
      get
      {
        var lockTaken = false;
        ExtendedObservableCollection<TemperatureMesureSeriesViewModel> result;
        try
        {
          Monitor.Enter(m_Lock, ref lockTaken);
          result = m_Series;
        }
        finally
        {
          if (lockTaken)
          {
            Monitor.Exit(m_Lock);
          }
        }

        return result;
      }
    }
    #endregion AllSeries

    #region MinimumYAxisValue
    /// <summary>
    /// The three axis values are written by ComputeAxis; their setters notify only on an actual
    /// change.
    /// </summary>
    public double MinimumYAxisValue
    {
      get
      {
        return m_MinimumYAxisValue;
      }

      set
      {
        if (m_MinimumYAxisValue == value)
        {
          return;
        }

        m_MinimumYAxisValue = value;

        RaisePropertyChanged(() => this.MinimumYAxisValue);
      }
    }
    #endregion MinimumYAxisValue

    #region MaximumYAxisValue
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

        RaisePropertyChanged(() => this.MaximumYAxisValue);
      }
    }
    #endregion MaximumYAxisValue

    #region YAxisInterval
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

        RaisePropertyChanged(() => this.YAxisInterval);
      }
    }
    #endregion YAxisInterval

    #region Unit
    public TemperatureUnits Unit
    {
      get
      {
        return m_Unit;
      }

      // A new unit updates the unit label and freeze line, then reloads so each series receives
      // the unit before fetching.
      set
      {
        if (m_Unit == value)
        {
          return;
        }

        m_Unit = value;

        RaisePropertyChanged(() => Unit);
        RaisePropertyChanged(() => UnitString);
        RaisePropertyChanged(() => FreezeValue);

        RefreshSeries();
      }
    }

    public string UnitString
    {
      get
      {
        // Any unit other than Celsius is shown as Fahrenheit.
        return (Unit == TemperatureUnits.Celsius) ? "°C" : "°F";
      }
    }
    #endregion Unit

    #region ZoomPeriodCommand
    /// <summary>
    /// Commands are created on first access, each paired with the Can method that
    /// UpdateCommandState re-evaluates.
    /// </summary>
    public DelegateCommand ZoomPeriodCommand
    {
      get { return m_ZoomPeriodCommand ?? (m_ZoomPeriodCommand = new DelegateCommand(ZoomPeriodViewMode, CanZoomPeriodViewMode)); }
    }
    #endregion ZoomPeriodCommand

    #region ClearSelectionCommand
    public DelegateCommand ClearSelectionCommand
    {
      get { return m_ClearSelectionCommand ?? (m_ClearSelectionCommand = new DelegateCommand(ClearSelection)); }
    }
    #endregion ClearSelectionCommand

    #region SwitchSeriesViewModeCommand
    public DelegateCommand SwitchSeriesViewModeCommand
    {
      get { return m_SwitchSeriesViewModeCommand ?? (m_SwitchSeriesViewModeCommand = new DelegateCommand(SwitchSeriesViewMode, CanSwitchSeriesViewMode)); }
    }
    #endregion SwitchSeriesViewModeCommand

    #region ChoosePeriodViewModeCommand
    public DelegateCommand ChoosePeriodViewModeCommand
    {
      get { return m_ChoosePeriodViewModeCommand ?? (m_ChoosePeriodViewModeCommand = new DelegateCommand(ChoosePeriodViewMode, CanChoosePeriodViewMode)); }
    }
    #endregion ChoosePeriodViewModeCommand

    #region ChooseSeriesViewModeCommand
    public DelegateCommand ChooseSeriesViewModeCommand
    {
      get { return m_ChooseSeriesViewModeCommand ?? (m_ChooseSeriesViewModeCommand = new DelegateCommand(ChooseSeriesViewMode, CanChooseSeriesViewMode)); }
    }
    #endregion ChooseSeriesViewModeCommand

    #region ShowPreviousPeriodCommand
    public DelegateCommand ShowPreviousPeriodCommand
    {
      get { return m_PreviousPeriodCommand ?? (m_PreviousPeriodCommand = new DelegateCommand(ShowPreviousPeriod, CanShowPreviousPeriod)); }
    }
    #endregion ShowPreviousPeriodCommand

    #region ShowNextPeriodCommand
    public DelegateCommand ShowNextPeriodCommand
    {
      get { return m_NextPeriodCommand ?? (m_NextPeriodCommand = new DelegateCommand(ShowNextPeriod, CanShowNextPeriod)); }
    }
    #endregion ShowNextPeriodCommand

    #region ShowPreviousItemCommand
    public DelegateCommand ShowPreviousItemCommand
    {
      get { return m_PreviousItemCommand ?? (m_PreviousItemCommand = new DelegateCommand(ShowPreviousItem, CanShowPreviousItem)); }
    }
    #endregion ShowPreviousItemCommand

    #region ShowNextItemCommand
    public DelegateCommand ShowNextItemCommand
    {
      get { return m_NextItemCommand ?? (m_NextItemCommand = new DelegateCommand(ShowNextItem, CanShowNextItem)); }
    }
    #endregion ShowNextItemCommand

    #region IIndicatorViewModel
    /// <summary>
    /// Stops both timers and detaches their handlers, drops both event subscriptions, then releases
    /// the series and period items.
    /// </summary>
    public override void Cleanup()
    {
      base.Cleanup();

      if (m_RefreshTimer != null)
      {
        m_RefreshTimer.Stop();
        m_RefreshTimer.Tick -= OnRefreshTimerTick;
      }

      if (m_PeriodDetailsTimer != null)
      {
        m_PeriodDetailsTimer.Stop();
        m_PeriodDetailsTimer.Tick -= OnPeriodDetailsTimerTick;
      }

      EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);
      EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<TemperatureDataItemViewModel>>().Unsubscribe(OnMeasureSerieVisibilityChangedEvent);
      if (m_Series != null)
      {
        m_Series.ToList().ForEach(s => s.Cleanup());
      }
      if (m_SecondarySeries != null)
      {
        m_SecondarySeries.ToList().ForEach(s => s.Cleanup());
      }
      if (m_ReferenceTemperatureSerie != null)
        m_ReferenceTemperatureSerie.Cleanup();

      if (m_DeviceTemperatureSeries != null)
        m_DeviceTemperatureSeries.Cleanup();

      if (m_PeriodList != null)
      {
        m_PeriodList.ToList().ForEach(s => s.Cleanup());
      }

      if (m_ReferenceTemperatureSerie != null)
        m_ReferenceTemperatureSerie.Cleanup();

      if (m_ReferenceTemperatureSerie != null)
        m_ReferenceTemperatureSerie.Cleanup();

      if (m_ReferenceTemperatureSerie != null)
        m_ReferenceTemperatureSerie.Cleanup();
    }

    private void ClearSelection()
    {
      SelectedPeriodInterval = null;
    }

    /// <summary>
    /// Relocalizes the period items, series and display-mode selector, then rebuilds the overlay so
    /// its copied X labels follow the new culture.
    /// </summary>
    public override void UpdateCulture(CultureInfo culture)
    {
      if (Periods != null)
      {
        Periods.ForEach(p => p.UpdateCulture(culture));
      }

      if (Series != null)
      {
        Series.ForEach(s => s.UpdateCulture(culture));
      }

      if (m_SeriesViewModeSelector != null)
      {
        m_SeriesViewModeSelector.UpdateCulture(culture);
      }

      RaisePropertyChanged(() => SelectedSeriesModeString);

      UpdateFakeSelection();
    }

    /// <summary>
    /// Device-properties overload reads the "Unit" key; a missing or unparseable value leaves the
    /// unit unchanged.
    /// </summary>
    public override void ApplyProperties(DeviceProperties properties)
    {
      base.ApplyProperties(properties);

      TemperatureUnits newUnit;
      if (properties.Properties.ContainsKey("Unit") && Enum.TryParse(properties.Properties["Unit"], out newUnit))
      {
        Unit = newUnit;
      }
    }

    /// <summary>
    /// Metadata overload reads the "TemperatureUnit" key, with the same handling of missing or
    /// unparseable values.
    /// </summary>
    public override void ApplyProperties(MetadataCollection metadata)
    {
      base.ApplyProperties(metadata);

      TemperatureUnits newUnit;
      if (metadata.ContainsKey("TemperatureUnit") && Enum.TryParse(metadata["TemperatureUnit"], out newUnit))
      {
        Unit = newUnit;
      }
    }

    /// <summary>
    /// Rebuilds the secondary and reference series from a measure configuration. It does nothing
    /// while a reload is running. Otherwise it first removes every secondary series and takes the
    /// reference series out of Series, so a null measure leaves only the main series.
    /// </summary>
    private void InitializeSecondarySeries(Measure temperatureMeasure)
    {
      if (IsBusy)
        return;

      ClearSecondarySeries();

      //Remove/Clear Reference Serie
      if (Series.Contains(m_ReferenceTemperatureSerie))
      {
        m_ReferenceTemperatureSerie.IsVisible = false;
        Series.Remove(m_ReferenceTemperatureSerie);
        m_ReferenceTemperatureSerie.Clear();
      }

      if (temperatureMeasure == null)
        return;

      switch (temperatureMeasure.MeasureConfiguration.DisplayMode)
      {
        // Comparison: compared property ids are resolved to measures and then to devices on a
        // background thread, skipping any that resolve to null; the surviving devices are added on
        // the UI thread with sort orders 1, 2, ... in list order.
        case DisplayMode.Comparison:
          ThreadingHelper.ExecuteAsyncAction(() =>
            {
              var comparedDevices = temperatureMeasure.MeasureConfiguration.Comparisons.DeviceProperties.Select(propertyId => m_HistoryService.GetMeasure(propertyId)).Where(measure => measure != null).Select(measure => m_DeviceWrapper.GetDeviceByUrn(measure.DeviceUrn)).Where(device => device != null).ToList();

              ThreadingHelper.ExecuteOnUiThread(() =>
                {
                  for (var counter = 0; counter < comparedDevices.Count; counter++)
                  {
                    AddSecondarySerie(comparedDevices[counter].Urn, comparedDevices[counter].Name, counter + 1);
                  }
                });


            });


          break;
        case DisplayMode.ComparisonMinMax:
          // ComparisonMinMax shows the reference series only when a reference period mode is
          // configured.
          if (temperatureMeasure.MeasureConfiguration.References.Mode != ReferencePeriodMode.None)
          {
            m_ReferenceTemperatureSerie.IsVisible = true;
            Series.Add(ReferenceTemperatureSeries);
          }
          break;
      }

      UpdateSeries();

      RefreshSeries();
    }

    private void OnMeasureDataChanged(Measure measure)
    {
      // Only measures of this indicator's own device are handled.
      if (Urn == measure.DeviceUrn)
      {
        ThreadingHelper.ExecuteOnUiThread(() =>
          {
            InitializeSecondarySeries(measure);
          });
      }
    }

    /// <summary>
    /// First load; RefreshSeries returns at once if the indicator is not active yet.
    /// </summary>
    public override void Initialize()
    {
      RefreshSeries();
    }
    #endregion

    #region PrivateFunctions

    /// <summary>
    /// Reloads every series for the current period and date. It returns at once while a reload is
    /// running or the indicator is inactive. Otherwise it sets IsBusy before any work, so commands,
    /// the refresh timer and re-entrant calls see the reload in progress.
    /// </summary>
    private void RefreshSeries()
    {
      if (IsBusy || !IsActive)
      {
        return;
      }

      IsBusy = true;
      UpdateCommandState();

      SelectedPeriodInterval = null;

      Series.ForEach(s => s.Clear());

      // Number of points requested: 24 for the day modes, 7 for the week modes, 30 for Month30,
      // CalendarHelper's day count for CurrentDate's month in Month mode, 12 for Year, and
      // Int32.MaxValue for any other mode.
      var itemsToDisplay = 0;
      switch (m_SelectedPeriodViewMode.PeriodType)
      {
        case PeriodViewMode.Day:
        case PeriodViewMode.DayRolling:
          itemsToDisplay = 24;
          break;
        case PeriodViewMode.Week:
        case PeriodViewMode.WeekRolling:
          itemsToDisplay = 7;
          break;
        case PeriodViewMode.Month30:
          itemsToDisplay = 30;
          break;
        case PeriodViewMode.Month:
          itemsToDisplay = CalendarHelper.DaysInMonth(CurrentDate);
          break;
        case PeriodViewMode.Year:
          itemsToDisplay = 12;
          break;
        default:
          itemsToDisplay = Int32.MaxValue;
          break;
      }

      // Runs off the UI thread; the unit is pushed into each series before its data is fetched.
      ThreadingHelper.ExecuteAsyncAction((() =>
      {
        var series = Series.ToList();

        foreach (var mesureSerieViewModelBase in series)
        {
          mesureSerieViewModelBase.Unit = Unit;

          // The reference series loads from a date that the main series' current measure computes
          // for this period; without a current measure it stays empty.
          if (mesureSerieViewModelBase.IsReferenceSeries)
          {
              if (DeviceTemperatureSeries.CurrentMeasure != null)
              {
                  var referenceDate = DeviceTemperatureSeries.CurrentMeasure.GetReferenceDate(m_CurrentDate, m_SelectedPeriodViewMode.GetHistoryPeriod());
                  mesureSerieViewModelBase.RefreshData(m_SelectedPeriodViewMode.PeriodType, referenceDate, itemsToDisplay);
              }
          }
          else
          {
            mesureSerieViewModelBase.RefreshData(m_SelectedPeriodViewMode.PeriodType, m_CurrentDate, itemsToDisplay);
          }
        }

        // Back on the UI thread, the axis is computed before the overlay because overlay items
        // take their height from the new axis bounds.
        ThreadingHelper.ExecuteOnUiThread(() =>
        {
          IsBusy = false;
          ComputeAxis();

          UpdateFakeSelection();

          // A Day view that the clock has moved past is turned into DayRolling here.
          UpdatePeriodViewMode();
          UpdateCommandState();

          UpdateXValueString(series);
        });
      }));
    }

    /// <summary>
    /// For Month30 only, copies X labels from the first non-reference series onto each reference
    /// series, pairing items by position, so the reference data, fetched for another date range,
    /// carries the labels of the days shown.
    /// </summary>
    private void UpdateXValueString(List<TemperatureMesureSeriesViewModel> series)
    {
        var deviceSerie = series.Where(s => !s.IsReferenceSeries).FirstOrDefault();

        if (deviceSerie != null && m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.Month30)
        {
            foreach (var serie in series)
            {
                if (serie.IsReferenceSeries)
                {

                    int counter = 0;

                    foreach (var item in serie.DataItems)
                    {
                        item.XValueString = deviceSerie.DataItems[counter].XValueString;
                        counter++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds one overlay item per main-series data item, copying its X value and label. YValue and
    /// Max are the axis maximum and Min is the axis minimum, so each item covers the full chart
    /// height as a selection target.
    /// </summary>
    private void UpdateFakeSelection()
    {
      m_FakeSelectionSeries.Clear();
      var fakeItems = new List<TemperatureDataItemViewModel>();
      m_DeviceTemperatureSeries.DataItems.ToList().ForEach(d => fakeItems.Add(new TemperatureDataItemViewModel(m_ClockService)
      {
        ViewMode = m_SelectedPeriodViewMode.PeriodType,
        XValue = d.XValue,
        XValueString = d.XValueString,
        YValue = MaximumYAxisValue,
        Min = MinimumYAxisValue,
        Max = MaximumYAxisValue,
        Unit = Unit,
      }));
      FakeSelectionSeries.AddRange(fakeItems);
    }

    /// <summary>
    /// Once the clock date passes the date shown in Day mode, for example after midnight, it
    /// switches to DayRolling. It writes the field and raises notifications itself, which skips the
    /// setter's date reset and reload.
    /// </summary>
    private void UpdatePeriodViewMode()
    {
      if (SelectedPeriodViewMode == null)
      {
        return;
      }

      if (SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
      {
        var current = m_ClockService.CurrentTime;
        if (current.Date > CurrentDate.Date)
        {
          m_SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayRolling);

          RaisePropertyChanged(() => SelectedPeriodViewMode);
          RaisePropertyChanged(() => IsDayViewMode);
        }
      }
    }


    /// <summary>
    /// Builds one detail row per series that has an item at the selected overlay position; series
    /// with fewer items are skipped, and no selection gives an empty list.
    /// </summary>
    private void UpdatePeriodIntervalDatas()
    {
      var newDatas = new List<TemperaturePeriodIntervalDataViewModel>();
      if (SelectedPeriodInterval != null)
      {
        var selectedIndex = FakeSelectionSeries.IndexOf(SelectedPeriodInterval);
        Series.ToList().ForEach(serie =>
          {
            TemperatureDataItemViewModel dataItem = null;
            if (serie.DataItems.Count > selectedIndex && selectedIndex != -1)
            {
              dataItem = serie.DataItems[selectedIndex];
            }

            if (dataItem != null)
              newDatas.Add(new TemperaturePeriodIntervalDataViewModel
              {
                IsDefaultSeries = serie == DeviceTemperatureSeries,
                IsReferenceSeries = serie.IsReferenceSeries,
                IsDayMode = serie.IsDayMode,
                SeriesIndex = serie.SeriesIndex,
                Value = dataItem.YValue,
                Minimum = dataItem.Min,
                Maximum = dataItem.Max,
                Average = dataItem.Average,
                Unit = Unit,
              });
          });
      }

      PeriodIntervalDatas.Clear();
      PeriodIntervalDatas.AddRange(newDatas);
    }

    /// <summary>
    /// Pads the data range by one unit on each side, then snaps it to multiples of a step from
    /// ScaleStepHelper. Example: minimum 18.3 and maximum 24.6 give 17 and 26; if the step were 2,
    /// the axis would run from 16 to 26.
    /// </summary>
    private void ComputeAxis()
    {
      var minY = Math.Floor(Series.Min(s => s.MinimumValue)) - 1;
      var maxY = Math.Round(Series.Max(s => s.MaximumValue), MidpointRounding.AwayFromZero) + 1;

      // When both padded bounds are zero, the axis falls back to the freeze point up to 30 degrees
      // converted to the current unit, in steps of 10.
      if (minY == 0 && maxY == 0)
      {
        YAxisInterval = 10;
        MinimumYAxisValue = TemperatureHelper.GetFreezeValue(Unit);
        MaximumYAxisValue = TemperatureHelper.GetConvertedTemperatureValue(30, Unit);
      }
      else
      {
        // YAxisInterval is set first because the two bounds below divide by it.
        YAxisInterval = ScaleStepHelper.ComputeBestFitNumber(maxY - minY, MeasureType.Temperature);

        MinimumYAxisValue = Math.Floor(minY / YAxisInterval) * YAxisInterval;
        MaximumYAxisValue = Math.Ceiling(maxY / YAxisInterval) * YAxisInterval;
      }
    }

    /// <summary>
    /// Re-queries every command's CanExecute; called around each reload and selection change
    /// because most Can methods depend on IsBusy or m_SelectedIndex.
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
      SeriesMode = SeriesMode == SeriesViewMode.LineSeries ? SeriesViewMode.RangeBarSeries : SeriesViewMode.LineSeries;
    }

    /// <summary>
    /// Notifies bindings after series are added or removed.
    /// </summary>
    private void UpdateSeries()
    {
      RaisePropertyChanged(() => SecondaryTemperatureSeries1);
      RaisePropertyChanged(() => SecondaryTemperatureSeries2);
      RaisePropertyChanged(() => ReferenceTemperatureSeries);
      RaisePropertyChanged(() => Series);
    }

    private bool CanZoomPeriodViewMode()
    {
      return SelectedPeriodViewMode != null && SelectedPeriodViewMode.PeriodType != PeriodViewMode.Day && SelectedPeriodViewMode.PeriodType != PeriodViewMode.DayRolling;
    }

    /// <summary>
    /// Zooms into the selected interval: from Week or Month the selected day opens in DayRolling,
    /// and from Year the selected month opens in Month view. The date goes into the field, not the
    /// property, so only the mode change triggers the reload. Without a selection the current date
    /// is kept. WeekRolling and Month30 have no case here, so the command leaves them unchanged.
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
        case PeriodViewMode.DayRolling:
          break;
        case PeriodViewMode.Week:
        case PeriodViewMode.Month:
          if (SelectedPeriodInterval != null)
          {
            m_CurrentDate = SelectedPeriodInterval.XValue;
          }
          SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayRolling);
          break;
        case PeriodViewMode.Year:
          if (SelectedPeriodInterval != null) m_CurrentDate = SelectedPeriodInterval.XValue;
          SelectedPeriodViewMode = Periods.FirstOrDefault(p => p.PeriodType == PeriodViewMode.Month);
          break;
      }
    }

    private bool CanChoosePeriodViewMode()
    {
      return !IsBusy;
    }

    /// <summary>
    /// In Day mode the DayRolling item is taken out of Periods while the dialog is open. It is put
    /// back at its constructor position, index 1, when the dialog closes. The dialog key is kept so
    /// that choosing a period can close it.
    /// </summary>
    private void ChoosePeriodViewMode()
    {
      PeriodViewModeItemViewModel dayItem = null;
      if (m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.Day)
      {
        dayItem = Periods.FirstOrDefault(item => item.PeriodType == PeriodViewMode.DayRolling);
      }

      if (dayItem != null)
      {
        Periods.Remove(dayItem);
      }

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
      // The selector's chosen mode is applied when the dialog closes; nothing changes if no mode
      // is selected.
      DialogBoxService.ShowDialog("ChooseSeriesViewModePopUpView", DialogType.Normal, DevicesResources.DisplayMode, m_SeriesViewModeSelector, () =>
      {
        if (m_SeriesViewModeSelector != null && m_SeriesViewModeSelector.SelectedViewMode != null)
        {
          SeriesMode = m_SeriesViewModeSelector.SelectedViewMode.ViewMode;
        }
      });
    }

    /// <summary>
    /// Example: with 24 overlay items, previous is enabled for indexes 1 to 23 and next for 0 to
    /// 22. With no selection (-1), previous is disabled and next selects item 0.
    /// </summary>
    private bool CanShowPreviousItem()
    {
      return !IsBusy &&
          (m_SelectedIndex - 1) >= 0;
    }

    /// <summary>
    /// The setter recomputes m_SelectedIndex from the item, so the decrement here only picks the
    /// neighbour.
    /// </summary>
    private void ShowPreviousItem()
    {
      m_SelectedIndex--;
      SelectedPeriodInterval = FakeSelectionSeries[m_SelectedIndex];
    }

    private bool CanShowNextItem()
    {
      return !IsBusy &&
          (m_SelectedIndex + 1) < FakeSelectionSeries.Count;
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
    /// Steps back one period, and each assignment to CurrentDate reloads. For the day modes the
    /// date moves back one day. The mode then becomes Day if that day is today, otherwise
    /// DayRolling, falling back to the first period item if DayRolling is absent.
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
        case PeriodViewMode.DayRolling:
          CurrentDate = m_CurrentDate.AddDays(-1);

          if (m_CurrentDate == m_ClockService.CurrentTime.Date)
          {
            SelectedPeriodViewMode = m_PeriodList.First();
          }
          else
          {
            var selectedPeriodMode = m_PeriodList.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayRolling);
            SelectedPeriodViewMode = selectedPeriodMode ?? m_PeriodList.First();
          }


          break;
        case PeriodViewMode.Week:
        case PeriodViewMode.WeekRolling:
          CurrentDate = m_CurrentDate.AddDays(-7);
          break;
        case PeriodViewMode.Month30:
          CurrentDate = m_CurrentDate.AddDays(-30);
          break;
        case PeriodViewMode.Month:
          CurrentDate = m_CurrentDate.AddMonths(-1);
          break;
        case PeriodViewMode.Year:
          CurrentDate = m_CurrentDate.AddYears(-1);
          break;
      }
    }

    /// <summary>
    /// Next is enabled only when the next period starts on or before today. Example in Day mode:
    /// showing day 9 with today being day 10 allows it, but showing day 10 does not. Year compares
    /// year numbers only.
    /// </summary>
    private bool CanShowNextPeriod()
    {
      if (IsBusy)
      {
        return false;
      }

      var result = false;

      if (m_SelectedPeriodViewMode != null)
      {
        switch (m_SelectedPeriodViewMode.PeriodType)
        {
            case PeriodViewMode.Day:
            case PeriodViewMode.DayRolling:
                if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddDays(1))
                {
                    result = true;
                }
                break;
            case PeriodViewMode.Week:
            case PeriodViewMode.WeekRolling:
                if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddDays(7))
                {
                    result = true;
                }
                break;

            case PeriodViewMode.Month30:
                if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddDays(30))
                {
                    result = true;
                }
                break;

            case PeriodViewMode.Month:
                if (m_ClockService.CurrentTime.Date >= m_CurrentDate.Date.AddMonths(1))
                {
                    result = true;
                }
                break;
            case PeriodViewMode.Year:
                if (m_ClockService.CurrentTime.Date.Year >= (m_CurrentDate.Date.AddYears(1)).Year)
                {
                    result = true;
                }
                break;
        }
      }

      return result;
    }

    /// <summary>
    /// Mirrors ShowPreviousPeriod forward. In the day modes, reaching today switches to Day, which
    /// resets the date to today's midnight; any other day uses DayRolling.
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
				  case PeriodViewMode.DayRolling:
                CurrentDate = m_CurrentDate.AddDays(1);
          SelectedPeriodViewMode = (m_CurrentDate.Date == m_ClockService.CurrentTime.Date) ? m_PeriodList.First() : m_PeriodList.FirstOrDefault(p => p.PeriodType == PeriodViewMode.DayRolling);
          break;
          case PeriodViewMode.Week:
          case PeriodViewMode.WeekRolling:
          CurrentDate = m_CurrentDate.AddDays(7);
          break;
          case PeriodViewMode.Month30:
          CurrentDate = m_CurrentDate.AddDays(30);
          break;
          case PeriodViewMode.Month:
          CurrentDate = m_CurrentDate.AddMonths(1);
          break;
          case PeriodViewMode.Year:
          CurrentDate = m_CurrentDate.AddYears(1);
          break;
      }
    }
    #endregion

    #region Privates Events
    private void OnRefreshTimerTick(object sender, EventArgs e)
    {
      // Skips the periodic reload while one is already running.
      if (IsBusy)
      {
        return;
      }

      RefreshSeries();
    }

    private void OnPeriodDetailsTimerTick(object sender, EventArgs e)
    {
      // Clears the selection and its detail rows 10 seconds after the last selection.
      m_PeriodDetailsTimer.Stop();

      SelectedPeriodInterval = null;
    }

    private void OnMeasureSerieVisibilityChangedEvent(MesureSeriesViewModelBase<TemperatureDataItemViewModel> mesureSerieViewModelBase)
    {
      // The main series cannot stay hidden: if it is reported hidden it is made visible again.
      if (mesureSerieViewModelBase == DeviceTemperatureSeries && !DeviceTemperatureSeries.IsVisible)
      {
        DeviceTemperatureSeries.IsVisible = true;
      }
    }
    #endregion Privates Events

    #region Power Saver Helpers
    /// <summary>
    /// Removes the first secondary series until none remain, since RemoveSecondarySerie shrinks the
    /// list.
    /// </summary>
    private void ClearSecondarySeries()
    {
      while (m_SecondarySeries.Count > 0)
      {
        RemoveSecondarySerie(m_SecondarySeries[0].DeviceUrn);
      }

      UpdateSeries();
    }

    private void AddSecondarySerie(string secondaryDeviceUrn, string secondaryDeviceName, int sortOrder)
    {
      // Sort order 0 belongs to the main series, so a secondary series needs at least 1.
      if (sortOrder <= 0)
      {
        throw new InvalidOperationException("Secondary device sort order must me greater than zero");
      }

      // The new series takes the current view mode and unit; its SeriesIndex is then renumbered
      // from list position as 1, 2, ...
      var secondarySerieViewModel = new TemperatureMesureSeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, SeriesTypeMode.Secondary, SeriesMode, m_HistoryService, m_ServerWrapperService, m_ClockService, sortOrder) { Unit = Unit };

      m_SecondarySeries.Add(secondarySerieViewModel);
      Series.Add(secondarySerieViewModel);

      for (var counter = 0; counter < m_SecondarySeries.Count; counter++)
      {
        m_SecondarySeries[counter].SeriesIndex = counter + 1;
      }
      UpdateSeries();
    }

    /// <summary>
    /// Clears and drops the series with the given device URN, or does nothing if none matches. The
    /// remaining ones are renumbered from 1, or from 2 when Series[1] is the reference series; for
    /// example main 0, reference 1, secondaries 2 and 3.
    /// </summary>
    private void RemoveSecondarySerie(string secondaryDeviceUrn)
    {
      var secondarySeriesToRemove = m_SecondarySeries.FirstOrDefault(s => s.DeviceUrn == secondaryDeviceUrn);

      if (secondarySeriesToRemove != null)
      {
        secondarySeriesToRemove.Clear();
        m_SecondarySeries.Remove(secondarySeriesToRemove);
        Series.Remove(secondarySeriesToRemove);

        for (var counter = 0; counter < m_SecondarySeries.Count; counter++)
        {
            var increment = 1;
            if (Series.Count>1 && Series[1].IsReferenceSeries)
            {
                increment = 2;
            }

            m_SecondarySeries[counter].SeriesIndex = counter + increment;
        }

        UpdateSeries();
      }
    }
    #endregion

    /// <summary>
    /// The refresh timer runs only while the indicator is active. Leaving the active state also
    /// stops the detail timer, and any change clears the selection before the base class handles
    /// it.
    /// </summary>
    protected override void OnIsActiveChanged(bool isActiveState)
    {
      //StartStop refresh timer.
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

      if (m_PeriodDetailsTimer != null && isActiveState == false)
      {
        m_PeriodDetailsTimer.Stop();
      }
      SelectedPeriodInterval = null;
      base.OnIsActiveChanged(isActiveState);
    }
  }
}
