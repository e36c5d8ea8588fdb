#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for RecursivityStepView.xaml
    /// </summary>
    public partial class RecursivityStepView
    {
        #region Constructors

        /// <summary>
        /// Creates <see cref="RecursivityStepView"/>.
        /// </summary>
        public RecursivityStepView()
        {
            // Builds the XAML-declared controls for the recurrence step pop-up before it is
            // displayed.
            InitializeComponent();
        }

        #endregion
    }
}
