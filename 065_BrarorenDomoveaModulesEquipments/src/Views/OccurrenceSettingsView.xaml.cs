namespace Braroren.Domovea.Modules.Equipments.Views
{
  using System.Windows;
  using System.Windows.Controls;
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for OccurrenceSettingsView.xaml
  /// </summary>
  public partial class OccurrenceSettingsView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OccurrenceSettingsView"/> class.
    /// </summary>
    public OccurrenceSettingsView()
    {
      // Loads the XAML content; no DataContext is set here, so it must come from the hosting
      // element or the framework.
      this.InitializeComponent();
    }
  }
}
