/*
 * Builds the next sequence occurrences view from XAML, bound to a NextSequenceOccurencesViewModel;
 * its ViewSortHint of "300" is compared as text, so a hint of "1000" would sort before it.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Modules.Equipments.Views
{
    /// <summary>
    /// Interaction logic for NextSequenceOccurencesView.xaml
    /// </summary>
    [ViewSortHint("300")]
    public partial class NextSequenceOccurencesView : ModuleViewBase
	{
        public NextSequenceOccurencesView()
		{
			this.InitializeComponent();
		}

        public NextSequenceOccurencesView(NextSequenceOccurencesViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }

	}
}
