/*
 * Offers two chart display modes, line series and range bar series, as a fixed list of items and
 * tracks which one is selected. Picking a different item raises the change and then closes the
 * dialog registered under this view model's UniqueId. UpdateCulture refreshes every item's label.
 */
using System.Collections.ObjectModel;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using System.Globalization;
using Microsoft.Practices.ObjectBuilder2;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common
{
    /// <summary>
    /// Viewmodel for mode selector
    /// </summary>
    public class SeriesViewModeSelectorViewModel : BrarorenViewModelBase
    {
        #region Fields

        private readonly bool m_CloseAssociatedPopUpOnSelection;
        private readonly ObservableCollection<SeriesViewModeItemViewModel> m_ViewModes;
        private SeriesViewModeItemViewModel m_SelectedViewMode;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="SeriesViewModeSelectorViewModel"/> class.
        /// </summary>
        /// <param name="closeAssociatedPopUpOnSelection"></param>
        /// <param name="defaultViewMode"> </param>
        public SeriesViewModeSelectorViewModel(bool closeAssociatedPopUpOnSelection, SeriesViewMode defaultViewMode)
        {
            m_CloseAssociatedPopUpOnSelection = closeAssociatedPopUpOnSelection;
            // The list order is fixed: index 0 is LineSeries and index 1 is RangeBarSeries, and
            // the next line relies on that order.
            m_ViewModes = new ObservableCollection<SeriesViewModeItemViewModel>
                {
                    new SeriesViewModeItemViewModel(SeriesViewMode.LineSeries),
                    new SeriesViewModeItemViewModel(SeriesViewMode.RangeBarSeries)
                };
            // Any default other than LineSeries selects the range bar item. The field is set
            // directly, so no change notification or dialog close occurs during construction.
            m_SelectedViewMode = defaultViewMode == SeriesViewMode.LineSeries ? m_ViewModes[0] : m_ViewModes[1];
        }

        #endregion

        #region Properties

        public SeriesViewModeItemViewModel SelectedViewMode
        {
            get { return m_SelectedViewMode; }
            set
            {
                if (m_SelectedViewMode == value)
                    return;
                m_SelectedViewMode = value;
                RaisePropertyChanged(() => SelectedViewMode);

                // Runs only when the selection actually changes; re-selecting the current item
                // returns early and leaves the dialog open.
                DialogBoxService.CloseDialogByModuleViewModelId(UniqueId);
            }
        }

        public ObservableCollection<SeriesViewModeItemViewModel> ViewModes
        {
            get { return m_ViewModes; }
        }

        #endregion

        #region Methods

        public void UpdateCulture(CultureInfo culture)
        {
            ViewModes.ForEach(vm => vm.UpdateCulture(culture));
        }

        #endregion
    }
}
