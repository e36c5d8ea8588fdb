#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for EnergySynthesisGroupedPopUpView.xaml
    /// </summary>
    public partial class EnergySynthesisGroupedPopUpView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EnergySynthesisGroupedPopUpView()
        {
            // Builds the controls declared in the XAML for this partial class. Named elements stay
            // null until it runs.
            InitializeComponent();
        }

        #endregion
    }
}
