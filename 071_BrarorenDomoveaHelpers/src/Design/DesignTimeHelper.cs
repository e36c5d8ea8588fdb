using System.ComponentModel;
using System.Windows;

namespace Braroren.Domovea.Helpers.Design
{
    /// <summary>
    /// Tells whether the code runs inside a XAML designer rather than the application.
    /// </summary>
    public static class DesignTimeHelper
    {
        /// <summary>
        /// True when the code runs in the designer.
        /// </summary>
        public static bool IsInDesignModeStatic
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }
    }
}
