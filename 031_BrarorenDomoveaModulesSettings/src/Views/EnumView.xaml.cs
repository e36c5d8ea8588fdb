/*
 * Code-behind that loads its markup; both constructors reach InitializeComponent, the view-model
 * one by chaining to the parameterless constructor.
 */
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.Views;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Settings.Views
{
    public partial class EnumView : ModuleViewBase
    {
        public EnumView()
            : base()
        {
            this.InitializeComponent();
        }

        public EnumView(BrarorenViewModelBase viewModel)
            : this()
        {
        }
    }
}
