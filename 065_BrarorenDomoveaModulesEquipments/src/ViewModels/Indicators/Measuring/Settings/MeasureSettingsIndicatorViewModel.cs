/*
 * Backs the settings view for one device's measure of a fixed type: it loads the stored measure
 * configuration (display mode, comparison devices, reference period), exposes it for binding, and
 * writes user changes back through the history service. The constructor fetches the measure and
 * calls InitMeasureConfiguration, which fills the fields and the picker list; a
 * MeasureChangedEvent subscription reruns that load when the same device's measure of the same
 * type changes, and Cleanup drops the subscription. Comparison runs SetValueComparison (build
 * Items, open popup), then SelectMeasureDevice per click, then ApplyValueComparison (copy
 * selections, close popup, save). Reference periods are edited through SetReferencePeriodDate
 * dialogs, and subclasses supply comparison candidates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.ViewModels.Dialog;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical.Parameters;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Infrastructure.Events.History;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Settings
{
    public abstract class MeasureSettingsIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        /// <summary>
        /// Upper bound on picker items that can be selected at once in SelectMeasureDevice.
        /// </summary>
        private const int MaxComparisonValues = 2;

        private ReferencePeriodMode m_SelectedReferencePeriodType;
        private XmlSlidingReference m_SlidingDate;
        private XmlFixedReference m_FixedDate;
        private DisplayMode m_SelectedDisplayMode;
        /// <summary>
        /// Id returned by ShowDialog for the comparison popup; ApplyValueComparison needs it to
        /// close that popup.
        /// </summary>
        private Guid m_OtherMeasureDevicesSelectionPopup;
        /// <summary>
        /// Devices currently compared against; InitMeasureConfiguration and ApplyValueComparison
        /// both clear and refill it, and BuildTemperatureDeviceList uses it to preselect picker
        /// items.
        /// </summary>
        private readonly List<DeviceItem> m_ComparisonDevices = new List<DeviceItem>();
        private readonly MeasureType m_MeasureType;
        private DelegateCommand m_SetReferencePeriodDateCommand;
        private DelegateCommand m_SetValueComparisonCommand;
        private DelegateCommand m_ApplyValueComparisonCommand;
        private DelegateCommand<ListPickerItem<DeviceItem>> m_SelectMeasureDevicesCommand;

        protected MeasureSettingsIndicatorViewModel(
            string urn,
            MeasureType measureType,
            IndicatorType indicatorType,
            IHistoryWrapperService historyService,
            IDeviceWrapperService deviceService) : base(urn, indicatorType)
        {
            m_MeasureType = measureType;
            HistoryWrapper = historyService;
            DeviceWrapper = deviceService;
            Items = new List<ListPickerItem<DeviceItem>>();
            DisplayModes = new List<DisplayMode>()
            {
                DisplayMode.Default,
                DisplayMode.ValueComparison,
                DisplayMode.TimeComparison
            };

            ReferencePeriodTypes = new List<ReferencePeriodMode>();
            foreach (var value in Enum.GetValues(typeof(ReferencePeriodMode)))
                ReferencePeriodTypes.Add((ReferencePeriodMode)value);

            // A null result means this device has no measure of this type; HasMeasure reports
            // false and InitMeasureConfiguration returns early in that case.
            m_DeviceMeasure = HistoryWrapper.GetMeasure(Urn, m_MeasureType);

            // InitMeasureConfiguration reaches the abstract GetAllowedComparisonDevices, so a
            // subclass's override runs here before the subclass constructor body has run.
            InitMeasureConfiguration();

            // Paired with the Unsubscribe in Cleanup; without it, changed measures from the event
            // would never reload this configuration.
            EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureDataChanged);
        }

        protected IDeviceWrapperService DeviceWrapper{ get; set; }

        private Measure m_DeviceMeasure;
        /// <summary>
        /// True only when a measure was found and it is enabled.
        /// </summary>
        public bool HasMeasure => m_DeviceMeasure != null && m_DeviceMeasure.IsEnabled;

        public Visibility ReferencePeriodVisibility =>
            SelectedReferencePeriodType != ReferencePeriodMode.Manual ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// The setter reads m_DeviceMeasure without a null check, so it needs a loaded measure.
        /// </summary>
        public ReferencePeriodMode SelectedReferencePeriodType
        {
            get { return m_SelectedReferencePeriodType; }
            set
            {
                m_SelectedReferencePeriodType = value;
                // Writes the mode into the measure's configuration object, then loads the stored
                // fixed or sliding reference so PeriodString shows it; Manual leaves both
                // properties as they were.
                m_DeviceMeasure.MeasureConfiguration.References.Mode = m_SelectedReferencePeriodType;
                if (m_SelectedReferencePeriodType == ReferencePeriodMode.Fixed)
                    FixedDate = m_DeviceMeasure.MeasureConfiguration.References.Fixed;
                else if (m_SelectedReferencePeriodType == ReferencePeriodMode.Sliding)
                    SlidingDate = m_DeviceMeasure.MeasureConfiguration.References.Sliding;
                RaisePropertyChanged(() => PeriodString);
                RaisePropertyChanged(() => ReferencePeriodVisibility);

                // Saves the whole configuration; the returned task is not awaited, so the setter
                // returns before the save completes.
                HistoryWrapper.SetMeasureConfigurationAsync(m_DeviceMeasure.Id, m_DeviceMeasure.MeasureConfiguration);
            }
        }

        protected IHistoryWrapperService HistoryWrapper { get; set; }

        public string CurvesAmountString
        {
            get
            {
                // Example: with 1 device this yields "1 " followed by the Curve text, with 3
                // devices "3 " plus Curves; with 0 the count is discarded and only the Select text
                // is shown.
                var value = m_ComparisonDevices.Count + " ";
                switch (m_ComparisonDevices.Count)
                {
                    case 0:
                        value = MeasuringResources.Select;
                        break;
                    case 1:
                        value += MeasuringResources.Curve;
                        break;
                    default:
                        value += MeasuringResources.Curves;
                        break;
                }
                return value;
            }
        }

        public List<ListPickerItem<DeviceItem>> Items { get; set; }

        public DisplayMode SelectedDisplayMode
        {
            get { return m_SelectedDisplayMode; }
            set
            {
                // Both visibilities depend on this value, so they are raised after it changes;
                // then the mode is stored and saved like the reference period.
                m_SelectedDisplayMode = value;
                RaisePropertyChanged(() => ValueComparisonVisibility);
                RaisePropertyChanged(() => TimeComparisonVisibility);
                m_DeviceMeasure.MeasureConfiguration.DisplayMode = m_SelectedDisplayMode;
                HistoryWrapper.SetMeasureConfigurationAsync(m_DeviceMeasure.Id, m_DeviceMeasure.MeasureConfiguration);
            }
        }

        public List<DisplayMode> DisplayModes { get; set; }
        public List<ReferencePeriodMode> ReferencePeriodTypes { get; set; }

        public Visibility ValueComparisonVisibility => 
            SelectedDisplayMode != DisplayMode.ValueComparison ? Visibility.Collapsed : Visibility.Visible;
        public Visibility TimeComparisonVisibility => 
            SelectedDisplayMode != DisplayMode.TimeComparison ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Text summary of the reference period for display; Manual yields an empty string.
        /// </summary>
        public string PeriodString
        {
            get
            {
                string value = string.Empty;
                switch (SelectedReferencePeriodType)
                {
                    case ReferencePeriodMode.Manual:
                        value = string.Empty;
                        break;
                    case ReferencePeriodMode.Fixed:
                        DateTime date = FixedDate.Date;
                        // Formatted as two-digit day, abbreviated month name and four-digit year
                        // in the current UI culture.
                        value = date.ToString("dd MMM yyyy", CultureInfo.CurrentUICulture);
                        break;
                    case ReferencePeriodMode.Sliding:
                        // Example: a slide of 7 gives "7 " followed by the Days text.
                        value = SlidingDate.Slide + " " + MeasuringResources.Days;
                        break;
                }
                return value;
            }
        }

        public XmlSlidingReference SlidingDate
        {
            // Created lazily, and recreated if null was assigned, so PeriodString and the sliding
            // dialog always have an object to read.
            get { return m_SlidingDate ?? (m_SlidingDate = new XmlSlidingReference()); }
            set
            {
                m_SlidingDate = value;
                RaisePropertyChanged(() => PeriodString);
            }
        }

        public XmlFixedReference FixedDate
        {
            get { return m_FixedDate ?? (m_FixedDate = new XmlFixedReference()); }
            set
            {
                m_FixedDate = value;
                RaisePropertyChanged(() => PeriodString);
            }
        }

        public DelegateCommand SetReferencePeriodDateCommand
        {
            get
            {
                return m_SetReferencePeriodDateCommand ??
                   (m_SetReferencePeriodDateCommand = new DelegateCommand(SetReferencePeriodDate, CanSetReferencePeriodDate));
            }
        }

        public DelegateCommand SetValueComparisonCommand
        {
            get
            {
                return m_SetValueComparisonCommand ??
                   (m_SetValueComparisonCommand = new DelegateCommand(SetValueComparison, CanSetValueComparison));
            }
        }

        public DelegateCommand ApplyValueComparisonCommand
        {
            get
            {
                return m_ApplyValueComparisonCommand ??
                   (m_ApplyValueComparisonCommand = new DelegateCommand(ApplyValueComparison, CanApplyValueComparison));
            }
        }

        public DelegateCommand<ListPickerItem<DeviceItem>> SelectMeasureDevicesCommand
        {
            get
            {
                return m_SelectMeasureDevicesCommand ??
                   (m_SelectMeasureDevicesCommand = new DelegateCommand<ListPickerItem<DeviceItem>>(SelectMeasureDevice, CanSelectMeasureDevices));
            }
        }

        /// <summary>
        /// Toggles one picker item; deselecting always succeeds, while selecting is refused with a
        /// warning once MaxComparisonValues items are already selected.
        /// </summary>
        private void SelectMeasureDevice(ListPickerItem<DeviceItem> parameter)
        {
            if (parameter.IsSelected)
            {
                parameter.IsSelected = false;
            }
            else
            {
                // The clicked item is unselected at this point, so it is not part of this count;
                // e.g. with two others already selected a third click is rejected.
                var countSelected = Items.Count(item => item.IsSelected);
                if (countSelected >= MaxComparisonValues)
                {
                    DialogBoxService.ShowWarning(MeasuringResources.DisplayMode_Comparison,
                        MeasuringResources.MaximumReached);
                    parameter.IsSelected = false;
                }
                else
                {
                    parameter.IsSelected = true;
                }   
            }
        }

        private bool CanSelectMeasureDevices(ListPickerItem<DeviceItem> parameter)
        {
            return true;
        }

        private void SetValueComparison()
        {
            // Rebuilds the picker list so it reflects the current comparison devices before the
            // popup binds to this view model.
            BuildTemperatureDeviceList();

            m_OtherMeasureDevicesSelectionPopup = DialogBoxService.ShowDialog("ChooseTemperaturePopUpView",
                DialogType.Setter, MeasuringResources.DisplayMode_Comparison, this);
        }

        /// <summary>
        /// Produces the picker list: candidate devices from the subclass, minus this device and
        /// devices without an enabled measure of the same type, with current comparison devices
        /// preselected, sorted by title.
        /// </summary>
        private void BuildTemperatureDeviceList()
        {
            var devices = GetAllowedComparisonDevices();
            // Replaces Items with a new list rather than updating the old one.
            Items = devices.Select(c => new ListPickerItem<DeviceItem>(c) { Title = c.Name }).ToList();

            //Remove the current one
            Items.RemoveAll(item => item.Payload.Urn == Urn);

            // Drops candidates whose history holds no measure of this type or whose measure is
            // disabled, since they could not be compared.
            Items.RemoveAll(item =>
            {
                var measure = HistoryWrapper.GetMeasure(item.Payload.Urn, m_MeasureType);
                return measure == null || !measure.IsEnabled;
            });

            // Matches picker items to comparison devices by URN; an item matched more than once is
            // only set selected again, which has no further effect.
            var alreadySelectedDevices = Items.SelectMany(item => m_ComparisonDevices.Where(device => item.Payload.Urn == device.Urn),
                    (item, device) => item);

            alreadySelectedDevices.ToList().ForEach(item => item.IsSelected = true);

            Items.Sort(CompareListPickerItemByTitle);
        }

        /// <summary>
        /// Orders null items before non-null ones, and otherwise compares titles ordinally, so case
        /// and culture do not affect the order.
        /// </summary>
        private static int CompareListPickerItemByTitle(ListPickerItem<DeviceItem> x, ListPickerItem<DeviceItem> y)
        {
            if (x == null)
            {
                return y == null ? 0 : -1;
            }
            if (y == null)
                return 1;

            // x != null && y != null
            return string.Compare(x.Title, y.Title, StringComparison.Ordinal);
        }

        protected abstract List<DeviceItem> GetAllowedComparisonDevices();

        private bool CanSetValueComparison()
        {
            return true;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);
        }

        /// <summary>
        /// Loads the stored configuration into the fields, assigning backing fields directly
        /// instead of using the setters, which would call SetMeasureConfigurationAsync and save the
        /// data just read.
        /// </summary>
        public void InitMeasureConfiguration()
        {
	        if (m_DeviceMeasure == null)
		        return;

            m_SelectedDisplayMode = m_DeviceMeasure.MeasureConfiguration.DisplayMode;

            RaisePropertyChanged(() => SelectedDisplayMode);
            RaisePropertyChanged(() => TimeComparisonVisibility);
            RaisePropertyChanged(() => ValueComparisonVisibility);

            m_ComparisonDevices.Clear();

            // The configuration stores measure ids, not devices; each is resolved back to its
            // device.
            foreach (var deviceId in m_DeviceMeasure.MeasureConfiguration.Comparisons.DeviceProperties)
            {
                var measure = HistoryWrapper.GetMeasure(deviceId);
                // Keeps only ids that still resolve to a measure of this type whose device URN is
                // present in EquipmentsViewModel.ItemsMap; other ids are skipped, and the stored
                // list is left as it was.
                if (measure != null
                    && measure.Type == m_MeasureType
                    && EquipmentsViewModel.ItemsMap.ContainsKey(measure.DeviceUrn))
                {
                    m_ComparisonDevices.Add(DeviceWrapper.GetDeviceByUrn(measure.DeviceUrn));
                }
            }

            RaisePropertyChanged(() => CurvesAmountString);

            // Refreshes Items so its selection matches the comparison devices just loaded.
            BuildTemperatureDeviceList();

            m_SelectedReferencePeriodType = m_DeviceMeasure.MeasureConfiguration.References.Mode;

            RaisePropertyChanged(() => SelectedReferencePeriodType);
            RaisePropertyChanged(() => ReferencePeriodVisibility);

            // FixedDate and SlidingDate setters only raise PeriodString and do not save, so they
            // are used here; Manual loads neither reference.
            switch (SelectedReferencePeriodType)
            {
                case ReferencePeriodMode.Fixed:
                    FixedDate = m_DeviceMeasure.MeasureConfiguration.References.Fixed;
                    break;

                case ReferencePeriodMode.Sliding:
                    SlidingDate = m_DeviceMeasure.MeasureConfiguration.References.Sliding;
                    break;
            }
        }

        public bool CanApplyValueComparison()
        {
            return true;
        }

        /// <summary>
        /// Commits the popup selection: copies selected items into m_ComparisonDevices, empties the
        /// picker, closes the popup and rewrites the stored comparison list.
        /// </summary>
        public void ApplyValueComparison()
        {
            m_ComparisonDevices.Clear();

            var selectedDevices = Items.Where(item => item.IsSelected).ToList();
            foreach (var listPickerItem in selectedDevices)
            {
                m_ComparisonDevices.Add(listPickerItem.Payload);
            }

            Items.Clear();
            // Uses the id kept by SetValueComparison to close the same popup that was opened.
            DialogBoxService.CloseDialogById(m_OtherMeasureDevicesSelectionPopup, false);

            RaisePropertyChanged(() => CurvesAmountString);
            // The stored list is rebuilt from scratch, so devices deselected in the popup are
            // removed from the configuration.
            m_DeviceMeasure.MeasureConfiguration.Comparisons.DeviceProperties.Clear();

            // Maps each chosen device back to its measure of this type; devices whose measure is
            // no longer found are left out of the saved ids, though they stay in
            // m_ComparisonDevices until the next load.
            var counters = m_ComparisonDevices
                        .Select(device =>
                            HistoryWrapper.GetMeasure(device.Urn, m_MeasureType))
                        .Where(measure => measure != null)
                        .Where(measure => measure.Type == m_MeasureType)
                        .ToList();

            foreach (var measure in counters)
            {
                m_DeviceMeasure.MeasureConfiguration.Comparisons.DeviceProperties.Add(measure.Id);
            }

            HistoryWrapper.SetMeasureConfigurationAsync(m_DeviceMeasure.Id, m_DeviceMeasure.MeasureConfiguration);
        }

        public bool CanSetReferencePeriodDate()
        {
            return true;
        }

        /// <summary>
        /// Opens the setter dialog for the current reference mode, titled by a resource looked up
        /// with the mode's name; Manual opens nothing.
        /// </summary>
        public void SetReferencePeriodDate()
        {
            switch (SelectedReferencePeriodType)
            {
                case ReferencePeriodMode.Fixed:
                    var newFixedDate = new DateSetterViewModel(FixedDate.Date, DateSelectionMode.DateOnly);
                    DialogBoxService.ShowDialog("DateSetterView", DialogType.Setter,
                    MeasuringResources.ResourceManager.GetString(SelectedReferencePeriodType.ToString()),
                    newFixedDate, () =>
                    {
                        // Runs when the dialog closes; a canceled dialog leaves the date and the
                        // stored configuration unchanged.
                        if (newFixedDate.IsCanceled) return;
                        // Edits FixedDate in place and then assigns it to the configuration, so
                        // both refer to the same reference object before the save.
                        FixedDate.Date = newFixedDate.TemporaryDate;
                        m_DeviceMeasure.MeasureConfiguration.References.Fixed = FixedDate;
                        RaisePropertyChanged(() => PeriodString);

                        HistoryWrapper.SetMeasureConfigurationAsync(m_DeviceMeasure.Id,
                            m_DeviceMeasure.MeasureConfiguration);
                    });
                    break;
                case ReferencePeriodMode.Sliding:
                    // Seeds the dialog with the current slide length, alignment and sliding type
                    // so it opens on the existing values.
                    var newSlidingPeriod = new SlidingPeriodSetterViewModel(SlidingDate.Slide, SlidingDate.AlignDays, SlidingDate.SlidingDaysType);
                    DialogBoxService.ShowDialog("SlidingPeriodSetterView", DialogType.Setter,
                    MeasuringResources.ResourceManager.GetString(SelectedReferencePeriodType.ToString()),
                    newSlidingPeriod, () =>
                    {
                        // On cancel nothing is copied or saved; otherwise all three sliding fields
                        // are copied before the configuration is updated and saved.
                        if (newSlidingPeriod.IsCanceled) return;
                        SlidingDate.Slide = newSlidingPeriod.Slide;
                        SlidingDate.AlignDays = newSlidingPeriod.AlignDays;
                        SlidingDate.SlidingDaysType = newSlidingPeriod.SelectedSlidingType;
                        m_DeviceMeasure.MeasureConfiguration.References.Sliding = SlidingDate;
                        RaisePropertyChanged(() => PeriodString);

                        HistoryWrapper.SetMeasureConfigurationAsync(m_DeviceMeasure.Id,
                            m_DeviceMeasure.MeasureConfiguration);
                    });
                    break;
            }
        }

        /// <summary>
        /// Reloads only for this device's measure of this type, replacing the held measure with the
        /// event's instance.
        /// </summary>
        private void OnMeasureDataChanged(Measure measure)
        {
            if (Urn == measure.DeviceUrn && measure.Type == m_MeasureType)
            {
                m_DeviceMeasure = measure;
                InitMeasureConfiguration();
            }

            // Raised for every event, even ones for other devices, so HasMeasure is always
            // re-read.
            RaisePropertyChanged(() => HasMeasure);
        }
    }
}
