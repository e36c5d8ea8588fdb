namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for ChooseTariffFiltersPopUpView.xaml
  /// </summary>
  public partial class ChooseTariffFiltersPopUpView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ChooseTariffFiltersPopUpView"/> class.
    /// </summary>
    public ChooseTariffFiltersPopUpView()
    {
      // InitializeComponent loads the XAML tree; named elements and bindings exist only after this
      // call.
      this.InitializeComponent();
    }
  }
}
