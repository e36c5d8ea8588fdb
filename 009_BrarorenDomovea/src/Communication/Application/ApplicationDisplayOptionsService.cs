using System.Windows.Input;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Communication.Application
{
    /// <summary>
    /// Display options of the application window.
    /// </summary>
    public class ApplicationDisplayOptionsService : IApplicationDisplayOptionsService
    {
        /// <summary>
        /// Shows or hides the mouse cursor over the whole application.
        /// </summary>
        public void SetCursorVisibility(bool isCursorVisible)
        {
            Mouse.OverrideCursor = isCursorVisible ? null : Cursors.None;
        }
    }
}
