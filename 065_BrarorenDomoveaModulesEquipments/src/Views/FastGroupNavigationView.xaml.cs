namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;
  using Braroren.Domovea.Modules.Equipments.ViewModels;

  /// <summary>
  /// Interaction logic for FastGroupNavigationView.xaml
  /// </summary>
  public partial class FastGroupNavigationView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FastGroupNavigationView"/> class.
    /// </summary>
    public FastGroupNavigationView()
    {
      // Builds the XAML tree; the overload taking a view model chains here before assigning it.
      this.InitializeComponent();
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FastGroupNavigationView"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public FastGroupNavigationView(EquipmentsViewModel viewModel)
      : this()
    {
      // The same EquipmentsViewModel type is also handed to other equipment views, so a shared
      // instance drives them together.
      this.DataContext = viewModel;
    }
  }
}
