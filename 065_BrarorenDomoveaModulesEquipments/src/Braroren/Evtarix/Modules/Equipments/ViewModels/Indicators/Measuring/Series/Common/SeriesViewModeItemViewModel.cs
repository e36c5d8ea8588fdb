/*
 * Wraps one SeriesViewMode as a selectable item whose label is looked up in the localized
 * resources by the enum member's name.
 */
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using System.Globalization;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common
{
    /// <summary>
    /// Viewmodel for a item of the mode selector
    /// </summary>
    public class SeriesViewModeItemViewModel : BrarorenViewModelBase
    {
        #region Fields

        private readonly SeriesViewMode m_ViewMode;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="SeriesViewModeItemViewModel"/> class.
        /// </summary>
        /// <param name="viewMode"></param>
        public SeriesViewModeItemViewModel(SeriesViewMode viewMode)
        {
            m_ViewMode = viewMode;
        }

        #endregion

        #region Properties

        public SeriesViewMode ViewMode
        {
            get { return m_ViewMode; }
        }

        public string ViewModeString
        {
            // The resource key is the enum name, for example LineSeries, and the lookup uses the
            // resource manager's current UI culture.
            get { return DevicesResources.ResourceManager.GetString(m_ViewMode.ToString()); }
        }

        #endregion

        #region Methods

        public void UpdateCulture(CultureInfo culture)
        {
            // The culture argument is not read; raising the change makes bindings re-run the
            // lookup above under the current UI culture.
            RaisePropertyChanged(() => ViewModeString);
        }

        #endregion
    }
}
