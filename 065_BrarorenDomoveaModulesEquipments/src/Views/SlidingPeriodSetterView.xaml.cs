namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for SlidingPeriodSetterView.xaml
  /// </summary>
  public partial class SlidingPeriodSetterView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SlidingPeriodSetterView"/> class.
    /// </summary>
    public SlidingPeriodSetterView()
    {
      // Loads the XAML content; the DataContext is expected from outside this constructor.
      this.InitializeComponent();
    }
  }
}
