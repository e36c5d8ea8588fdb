#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views.PopUps
{
    /// <summary>
    /// Interaction logic for CustomRecursivityPopUpView.xaml
    /// </summary>
    public partial class CustomRecursivityPopUpView
    {
        #region Constructors

        /// <summary>
        /// Creates <see cref="CustomRecursivityPopUpView"/>.
        /// </summary>
        public CustomRecursivityPopUpView()
        {
            // Builds the XAML-declared controls for the custom recurrence pop-up. Named elements
            // stay null until it runs.
            InitializeComponent();
        }

        #endregion
    }
}
