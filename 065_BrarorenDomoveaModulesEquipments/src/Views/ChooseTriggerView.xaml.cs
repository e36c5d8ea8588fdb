#region

using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;

#endregion

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Vue de la popup des déclencheurs
    /// </summary>
    public partial class ChooseTriggerView
    {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ChooseTriggerView()
        {
            // InitializeComponent builds the controls declared in the XAML half of this partial
            // class, so it must run before any of them are touched.
            InitializeComponent();
        }

        #endregion
    }
}
