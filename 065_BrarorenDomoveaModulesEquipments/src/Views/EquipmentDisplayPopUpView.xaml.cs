namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for EquipmentDisplayPopUpView.xaml
  /// </summary>
  public partial class EquipmentDisplayPopUpView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentDisplayPopUpView"/> class.
    /// </summary>
    public EquipmentDisplayPopUpView()
    {
      // Loads the XAML content; the DataContext is expected from outside this constructor.
      this.InitializeComponent();
    }
  }
}
