using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Infrastructure.UserControls
{
    /// <summary>
    /// Control for handling Date
    /// </summary>
    public partial class DateControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup, so named child elements are null until it has
        /// run.
        /// </summary>
        public DateControl()
        {
            InitializeComponent();
        }
    }
}
