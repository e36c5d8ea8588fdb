/*
 * Contract for an on-screen keyboard: register it with root, shell and popup containers, hide it,
 * and query whether it is enabled.
 */
using System.Windows;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IKeyboardService
    {
        bool IsKeyboardEnabled { get; }

        void RegisterKeyboard(FrameworkElement keyboard, FrameworkElement rootContainer, FrameworkElement shellContainer,
            FrameworkElement popUpContainer);

        void HideKeyboard();
    }
}
