/*
 * Code-behind for the full time setter view; it only builds its XAML tree on top of
 * ModuleViewBase.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Infrastructure.Views
{
    /// <summary>
    /// Interaction logic for FullTimeSetterView.xaml
    /// </summary>
    public partial class FullTimeSetterView : ModuleViewBase
    {
        public FullTimeSetterView()
        {
            InitializeComponent();
         
        }
    }
}
