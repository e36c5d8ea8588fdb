namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for ChoosePeriodViewModePopUpView.xaml
  /// </summary>
  public partial class ChoosePeriodViewModePopUpView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ChoosePeriodViewModePopUpView"/> class.
    /// </summary>
    public ChoosePeriodViewModePopUpView()
    {
      // Loads the XAML content; the DataContext is expected from outside this constructor.
      this.InitializeComponent();
    }
  }
}
