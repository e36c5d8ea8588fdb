using System.Linq;
using System.Windows;

namespace Braroren.Domovea.Helpers.VisualTree
{
    /// <summary>
    /// Visual tree look-ups
    /// </summary>
    public static class VisualTreeHelperExtensions
    {
        /// <summary>
        /// Gets the first descendant of the given type, depth first, or null when there is none.
        /// </summary>
        public static T TryFindChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            return parent.Descendants<T>().FirstOrDefault();
        }
    }
}
