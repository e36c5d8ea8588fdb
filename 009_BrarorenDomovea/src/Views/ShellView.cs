/*
 * Code-behind for a view that takes keyboard focus whenever it is clicked with the left mouse
 * button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Braroren.Domovea.Views
{
    /// <summary>
    /// Interaction logic for ShellView.xaml
    /// </summary>
    public partial class ShellView
    {
        public ShellView()
        {
            InitializeComponent();
            // Without this, Focus() in the click handler would fail, since a non-focusable element
            // cannot take keyboard focus.
            Focusable = true;
            MouseLeftButtonDown += OnMouseLeftButtonDown;
        }

        void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
        }
    }
}
