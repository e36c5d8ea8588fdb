namespace Braroren.Domovea.Modules.Equipments.Views
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for UserControl1.xaml
  /// </summary>
  public partial class UserControl1 : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UserControl1"/> class.
    /// </summary>
    public UserControl1()
    {
      // Derives from UserControl, not ModuleViewBase, so it has none of the module view loading
      // hooks.
      this.InitializeComponent();
    }
  }
}
