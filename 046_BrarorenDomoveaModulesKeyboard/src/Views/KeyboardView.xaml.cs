/*
 * Code-behind that binds the view to its view model and loads the virtual keyboard's default
 * layout from an XML resource embedded in this assembly. It also routes Esc key presses to the
 * view model's hide command.
 */
using System;
using FPS.VirtualKeyboard;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Modules.Keyboard.ViewModels;

namespace Braroren.Domovea.Modules.Keyboard.Views
{
    /// <summary>
    /// Interaction logic for KeyboardView.xaml
    /// </summary>
    public partial class KeyboardView
    {
        private readonly KeyboardViewModel m_ViewModel;

        public KeyboardView(KeyboardViewModel viewModel)
        {
            InitializeComponent();
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            m_ViewModel = viewModel;
            DataContext = viewModel;
            // The layout stream is looked up by its manifest resource name, so renaming or moving
            // the XML file changes the name this call needs.
            VirtualKeyboard.DefaultLayout = 
                KeyboardLayout.Create(GetType().Assembly.GetManifestResourceStream("Braroren.Domovea.Modules.Keyboard.KeyboardLayouts.TextKeyboard.xml"));
            VirtualKeyboard.KeyPressed += OnKeyboardKeyPressed;
        }

        private void OnKeyboardKeyPressed(object sender, FpsKeyEventArgs e)
        {
            // Keys are matched by their content as strings, not by identity; content that is not a
            // string becomes null under the as cast.
            if ((e.Key.Content as String) == (Key.Esc.Content as String))
            {
                m_ViewModel.HideKeyboardCommand.Execute();
            }
        }
    }
}
