#region

using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Date.
    /// </summary>
    public partial class DateView
    {
        #region Constructors

        /// <summary>
        /// Creates <see cref="DateView"/>.
        /// </summary>
        public DateView()
        {
            // Builds the controls declared in the XAML half of this partial class.
            InitializeComponent();
        }

        #endregion
    }
}
