/*
 * Code-behind for a text entry view that holds a keyboard service and hides the on-screen keyboard
 * when the view is unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Infrastructure.Views
{
	/// <summary>
	/// Interaction logic for TextInputView.xaml
	/// </summary>
	public partial class TextInputView : ModuleViewBase
	{
	    private readonly IKeyboardService m_KeyboardService;

		public TextInputView(IKeyboardService keyboardService)
		{
		    m_KeyboardService = keyboardService;
		    InitializeComponent();

		    // This binds the private handler below, so on unloading both the base handler, which
		    // clears IsViewLoaded, and the keyboard hiding run.
		    Unloaded += OnUnloaded;
		}

	    private void OnUnloaded(object sender, RoutedEventArgs e)
	    {
	        m_KeyboardService.HideKeyboard();
	    }


        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            EnteredValueText.Focus();
        }
	}
}
