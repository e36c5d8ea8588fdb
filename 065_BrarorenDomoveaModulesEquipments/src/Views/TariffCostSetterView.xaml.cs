namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for TariffCostSetterView.xaml
  /// </summary>
  public partial class TariffCostSetterView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TariffCostSetterView"/> class.
    /// </summary>
    public TariffCostSetterView()
    {
      // Loads the XAML content; this view holds no code-behind logic of its own.
      this.InitializeComponent();
    }
  }
}
