namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;
  using Braroren.Domovea.Modules.Equipments.ViewModels.HomeStatus;

  /// <summary>
  /// Interaction logic for HouseStatusSelectorView.xaml
  /// </summary>
  public partial class HouseStatusSelectorView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HouseStatusSelectorView"/> class.
    /// </summary>
    public HouseStatusSelectorView()
    {
      // Builds the XAML tree; the overload taking a view model chains here so both paths share one
      // setup.
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HouseStatusSelectorView"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public HouseStatusSelectorView(HouseStatusViewModel viewModel)
      : this()
    {
      // Set after InitializeComponent through the chained constructor, so bindings resolve against
      // this view model as soon as it is assigned.
      this.DataContext = viewModel;
    }
  }
}
