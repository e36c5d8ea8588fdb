namespace Braroren.Domovea.Modules.Equipments.Views
{
  using Braroren.Domovea.Infrastructure.Views;

  /// <summary>
  /// Interaction logic for ShiftOccurrenceView.xaml
  /// </summary>
  public partial class ShiftOccurrenceView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ShiftOccurrenceView"/> class.
    /// </summary>
    public ShiftOccurrenceView()
    {
      // Loads the XAML content; this view has no setup beyond its markup.
      this.InitializeComponent();
    }
  }
}
