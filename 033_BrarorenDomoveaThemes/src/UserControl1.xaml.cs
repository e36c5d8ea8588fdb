/*
 * Code-behind for a user control that only loads its XAML markup and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Themes
{
    /// <summary>
    /// Logique d'interaction pour UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            this.InitializeComponent();
        }
    }
}
