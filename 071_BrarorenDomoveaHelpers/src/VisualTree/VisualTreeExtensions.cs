using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Braroren.Domovea.Helpers.VisualTree
{
    /// <summary>
    /// Visual tree helpers
    /// </summary>
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// Gets the descendants of the element of the given type, depth first.
        /// </summary>
        public static IEnumerable<T> Descendants<T>(this DependencyObject element) where T : DependencyObject
        {
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                T typed = child as T;
                if (typed != null)
                {
                    yield return typed;
                }

                foreach (T descendant in child.Descendants<T>())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Gets the ancestors of the element of the given type, nearest first.
        /// </summary>
        public static IEnumerable<T> Ancestors<T>(this DependencyObject element) where T : DependencyObject
        {
            for (DependencyObject parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                T typed = parent as T;
                if (typed != null)
                {
                    yield return typed;
                }
            }
        }
    }
}
