using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.VisualTree;

namespace Braroren.Domovea.Helpers.ItemsControls
{
    /// <summary>
    /// Items control helpers
    /// </summary>
    public static class ItemsControlExtensions
    {
        /// <summary>
        /// Gets the item containers that lie, even partly, in the viewport of the control's scroll
        /// viewer (its own or the one around it), in item order.
        /// </summary>
        public static IEnumerable<FrameworkElement> GetItemsInView(this ItemsControl itemsControl)
        {
            var viewer = itemsControl.Descendants<ScrollViewer>().FirstOrDefault() ?? itemsControl.Ancestors<ScrollViewer>().FirstOrDefault();
            if (viewer == null)
            {
                yield break;
            }

            var viewport = new Rect(0, 0, viewer.ViewportWidth, viewer.ViewportHeight);
            for (int i = 0; i < itemsControl.Items.Count; i++)
            {
                var container = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as FrameworkElement;
                if (container != null && container.IsDescendantOf(viewer)
                    && viewport.IntersectsWith(container.TransformToAncestor(viewer).TransformBounds(new Rect(container.RenderSize))))
                {
                    yield return container;
                }
            }
        }
    }
}
