#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Month day setter.
    /// </summary>
    public partial class MonthDateSetterView 
    {
        #region Constructors

        /// <summary>
        /// Creates <see cref="MonthDateSetterView"/>.
        /// </summary>
        public MonthDateSetterView()
        {
            // Builds the controls declared in the XAML for this month day setter.
            InitializeComponent();
        }

        #endregion
    }
}
