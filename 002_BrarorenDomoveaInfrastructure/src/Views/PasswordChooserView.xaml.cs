/*
 * Code-behind for the password chooser view; its constructor only loads the XAML-defined element
 * tree through InitializeComponent.
 */
using System.Windows;
using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Infrastructure.Views
{
    /// <summary>
    /// Interaction logic for PasswordChooserView.xaml
    /// </summary>
    public partial class PasswordChooserView : ModuleViewBase
    {
        public PasswordChooserView()
        {
            InitializeComponent();
        }
    }
}
