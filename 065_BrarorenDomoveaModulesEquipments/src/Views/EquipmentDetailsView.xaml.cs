namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;
  using Braroren.Domovea.Modules.Equipments.ViewModels;
  using System.Windows;
  using Braroren.Domovea.Controls.ListBoxes;
  using Braroren.Evtarix.Controls.ListBoxes;

  /// <summary>
  /// Interaction logic for EquipmentDetailsView.xaml
  /// </summary>
  public partial class EquipmentDetailsView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentDetailsView"/> class.
    /// </summary>
    public EquipmentDetailsView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentDetailsView"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public EquipmentDetailsView(EquipmentsViewModel viewModel)
      : this()
    {
      this.DataContext = viewModel;
    }

    /// <summary>
    /// Runs the base loading logic first, then refreshes the list once the visual tree is in place.
    /// </summary>
    public override void OnLoaded(object sender, RoutedEventArgs e)
    {
      base.OnLoaded(sender, e);

      // FindName returns null when no element has this name, so the pattern match skips the
      // refresh instead of throwing.
      if (this.FindName("EquipmentDetailsList") is TouchListBox lb)
      {
        // Paging depends on the laid-out list, so it is recomputed each time the view is loaded.
        lb.RefreshPage();
      }
    }
  }
}
