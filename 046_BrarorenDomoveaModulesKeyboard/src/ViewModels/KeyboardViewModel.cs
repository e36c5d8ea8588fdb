/*
 * View model that holds the injected keyboard service and exposes a command that asks that service
 * to hide the keyboard. The keyboard view runs this command when Esc is pressed.
 */
using FPS.VirtualKeyboard;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Keyboard.ViewModels
{
    public class KeyboardViewModel : BrarorenViewModelBase
    {
        private DelegateCommand _hideKeyboardCommand;
        private IKeyboardService m_KeyboardService;

        public KeyboardViewModel(IKeyboardService keyboardService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(keyboardService, "keyboardService");
            m_KeyboardService = keyboardService;
        }

        public IKeyboardService KeyboardService
        {
            get { return m_KeyboardService; }
        }

        public DelegateCommand HideKeyboardCommand
        {
            // The command is built on first access and then cached, so bindings and the view's key
            // handler share one instance.
            get { return _hideKeyboardCommand ?? (_hideKeyboardCommand = new DelegateCommand(HideKeyboard, CanHideKeyboard)); }
        }

        private bool CanHideKeyboard()
        {
            // The command is always enabled.
            return true;
        }

        private void HideKeyboard()
        {
            m_KeyboardService.HideKeyboard();
        }
    }
}
