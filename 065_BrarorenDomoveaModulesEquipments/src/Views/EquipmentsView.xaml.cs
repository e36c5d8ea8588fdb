namespace Braroren.Domovea.Modules.Equipments.Views
{
  using System.Windows;
  using Braroren.Domovea.Controls.ListBoxes;
  using Braroren.Domovea.Infrastructure.Views;
  using Braroren.Domovea.Modules.Equipments.ViewModels;
  using Braroren.Evtarix.Controls.ListBoxes;

  /// <summary>
  /// Interaction logic for EquipmentsView.xaml
  /// </summary>
  public partial class EquipmentsView : ModuleViewBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentsView"/> class.
    /// </summary>
    public EquipmentsView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentsView"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public EquipmentsView(EquipmentsViewModel viewModel)
      : this()
    {
      this.DataContext = viewModel;
    }

    /// <summary>
    /// Each load refreshes the list page and the background; OnUnloaded clears the background
    /// again.
    /// </summary>
    public override void OnLoaded(object sender, RoutedEventArgs e)
    {
      base.OnLoaded(sender, e);

      // The refresh is skipped when the named list is absent from the markup.
      if (this.FindName("EquipmentList") is TouchListBox lb)
      {
        lb.RefreshPage();
      }
      
      // The background is refreshed only when the markup holds a BackImage element and the view
      // model has the expected type.
      if (this.FindName("BackImage") is System.Windows.Controls.ContentControl backImage)
      {
        if (this.DataContext is EquipmentsViewModel vm)
        {
          vm.RefreshBackground();
        }
      }
    }

    /// <summary>
    /// Mirrors OnLoaded: the background is cleared under the same conditions under which it was
    /// refreshed.
    /// </summary>
    public override void OnUnloaded(object sender, RoutedEventArgs e)
    {
      if (this.FindName("BackImage") is System.Windows.Controls.ContentControl backImage)
      {
        if (this.DataContext is EquipmentsViewModel vm)
        {
          vm.ClearBackground();
        }
      }
    }
  }
}
