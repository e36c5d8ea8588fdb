namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for DurationSetterView.xaml
  /// </summary>
  public partial class DurationSetterView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DurationSetterView"/> class.
    /// </summary>
    public DurationSetterView()
    {
      // Loads the XAML content; the DataContext is expected from outside this constructor.
      this.InitializeComponent();
    }
  }
}
