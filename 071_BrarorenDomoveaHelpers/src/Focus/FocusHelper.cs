using System.Windows;

namespace Braroren.Domovea.Helpers.Focus
{
    /// <summary>
    /// Window focus helpers
    /// </summary>
    public static class FocusHelper
    {
        /// <summary>
        /// Brings the main window of the application to the front.
        /// </summary>
        public static void SetAppToFront()
        {
            Window window = Application.Current != null ? Application.Current.MainWindow : null;
            if (window == null)
            {
                return;
            }

            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }

            window.Activate();
        }
    }
}
