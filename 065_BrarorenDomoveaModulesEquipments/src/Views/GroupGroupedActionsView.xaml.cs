namespace Braroren.Domovea.Modules.Equipments.Views
{
  using System.Windows;
  using System.Windows.Controls;
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for GroupGroupedActionsView.xaml
  /// </summary>
  public partial class GroupGroupedActionsView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupGroupedActionsView"/> class.
    /// </summary>
    public GroupGroupedActionsView()
    {
      // Loads the XAML content; this view holds no code-behind logic of its own.
      this.InitializeComponent();
    }
  }
}
