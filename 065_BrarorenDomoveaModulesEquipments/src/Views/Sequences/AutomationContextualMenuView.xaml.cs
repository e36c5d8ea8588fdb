namespace Braroren.Domovea.Modules.Equipments.Views.Sequences
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for AutomationContextualMenuView.xaml
  /// </summary>
  public partial class AutomationContextualMenuView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AutomationContextualMenuView"/> class.
    /// </summary>
    public AutomationContextualMenuView()
    {
      // Loads the XAML content; this view holds no code-behind logic of its own.
      this.InitializeComponent();
    }
  }
}
