/*
 * Code-behind for a XAML time control whose constructor only loads its markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Infrastructure.UserControls
{
    /// <summary>
    /// Time Control
    /// </summary>
    public partial class TimeControl
    {
        public TimeControl()
        {
            InitializeComponent();
        }
    }
}
