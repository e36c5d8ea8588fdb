#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for TriggerEndDateSetterView.xaml
    /// </summary>
    public partial class TriggerEndDateSetterView
    {
        #region Constructors

        /// <summary>
        /// Creates <see cref="TriggerEndDateSetterView"/>.
        /// </summary>
        public TriggerEndDateSetterView()
        {
            // Builds the XAML-declared controls for the end date setter before it is displayed.
            InitializeComponent();
        }

        #endregion
    }
}
