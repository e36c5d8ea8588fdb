namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;
  using Braroren.Domovea.Modules.Equipments.ViewModels;

  /// <summary>
  /// Interaction logic for GroupNavigationContextView.xaml
  /// </summary>
  public partial class GroupNavigationContextView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupNavigationContextView"/> class.
    /// </summary>
    public GroupNavigationContextView()
    {
      // Builds the XAML tree; the overload taking a view model chains here before assigning it.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GroupNavigationContextView"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public GroupNavigationContextView(EquipmentsViewModel viewModel)
      : this()
    {
      // Assigned after InitializeComponent, so bindings in the markup pick up this view model.
      this.DataContext = viewModel;
    }
  }
}
