namespace Braroren.Domovea.Modules.Equipments.Views.PopUps
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for ChooseTemperaturePopUpView.xaml
  /// </summary>
  public partial class ChooseTemperaturePopUpView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ChooseTemperaturePopUpView"/> class.
    /// </summary>
    public ChooseTemperaturePopUpView()
    {
      // InitializeComponent must run first so the XAML content and its bindings are built before
      // the view is shown.
      this.InitializeComponent();
    }
  }
}
