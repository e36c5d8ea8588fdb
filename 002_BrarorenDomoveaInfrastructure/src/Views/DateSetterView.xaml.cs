/*
 * Code-behind for the date setter view; it only builds its XAML tree, and inherits its title and
 * loaded-state reporting from the module and control view bases.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Events;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.Views
{
    /// <summary>
    /// Interaction logic for DateSetterView.xaml
    /// </summary>
    public partial class DateSetterView : ModuleViewBase
    {
        public DateSetterView()
        {
            InitializeComponent();
        }
    }
}
