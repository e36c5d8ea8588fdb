/*
 * Code-behind for a view bound to a GlobalWeatherStationIndicatorViewModel, which it marks active
 * when the view loads and inactive when it unloads. Each handler removes itself on its first run,
 * so the flag is switched at most once in each direction per view instance. Unloading also drops
 * the data context.
 */
using System.Windows;

using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Weather;


namespace Braroren.Domovea.Modules.Equipments.Views
{

    /// <summary>
    /// Interaction logic for GlobalWeatherStationIndicatorView.xaml
    /// </summary>
    public partial class GlobalWeatherStationIndicatorView : ModuleViewBase
    {

        #region Attributes

        /// <summary>
        /// Held separately because DataContext is cleared on unload, and left null by the
        /// parameterless constructor, in which case the handlers change no model.
        /// </summary>
        private GlobalWeatherStationIndicatorViewModel m_WeatherViewModel;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalWeatherStationIndicatorView"/> class.
        /// </summary>
        public GlobalWeatherStationIndicatorView()
        {
            InitializeComponent();

            // Subscribed in the shared constructor so both constructors get the activation
            // behaviour.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalWeatherStationIndicatorView"/> class.
        /// </summary>
        public GlobalWeatherStationIndicatorView(GlobalWeatherStationIndicatorViewModel viewModel) : this()
        {
            m_WeatherViewModel = viewModel;
            DataContext = viewModel;
        }

        #endregion


        #region Event Handlers

        // View loaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first keeps a second Loaded on this instance from turning the model
            // back on.
            Loaded -= OnLoaded;

            if (m_WeatherViewModel != null)
            {
                m_WeatherViewModel.IsActive = true;
            }
        }

        // View unloaded
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnUnloaded;

            if (m_WeatherViewModel != null)
            {
                m_WeatherViewModel.IsActive = false;
            }

            // Cleared after deactivation so the bindings detach from the now inactive model.
            DataContext = null;
        }

        #endregion

    }
}
