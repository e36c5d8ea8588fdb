/*
 * Builds the sequence navigation context from XAML and binds it to a HouseStatusViewModel rather
 * than a sequence view model, so its markup's bindings must target HouseStatusViewModel members.
 */
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.ViewModels.HomeStatus;

namespace Braroren.Domovea.Modules.Equipments.Views
{
	/// <summary>
	/// Interaction logic for SequenceNavigationContextView.xaml
	/// </summary>
    public partial class SequenceNavigationContextView
	{
        public SequenceNavigationContextView()
		{
			this.InitializeComponent();
		}

        public SequenceNavigationContextView(HouseStatusViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
	}
}
