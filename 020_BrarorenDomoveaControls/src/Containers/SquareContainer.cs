using System;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Controls.Containers
{
    public class SquareContainer : ContentPresenter
    {
        /// <summary>
        /// The side is the smaller of the two dimensions. An infinite width and height gives an
        /// infinite square.
        /// </summary>
        private Size CalculateMaxSize(Size availableSize)
        {
            // On prend le plus petit côtés pour que la région soit carrée
            var size = Math.Min(availableSize.Height, availableSize.Width);
            Size maxSize = new Size(size, size);

            // On renvoie le plus grand carré possible
            return maxSize;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size maxSize = this.CalculateMaxSize(availableSize);

            // on calcule la taille nécessaire à l'enfant pour être affiché
            // dans la zone carrée
            var childElement = this.Content as FrameworkElement;
            if (childElement != null)
            {
                // calcul de la taille de l'enfant
                childElement.Measure(maxSize);
            }

            // Reports the square even when there is no child, so the container reserves its full
            // square. When both dimensions are unbounded, the child's desired size sets the square.
            if (double.IsInfinity(maxSize.Width))
            {
                var side = childElement != null ? Math.Max(childElement.DesiredSize.Width, childElement.DesiredSize.Height) : 0;
                return new Size(side, side);
            }

            return maxSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size maxSize = this.CalculateMaxSize(finalSize);

            // on positionne l'élément enfant pour qu'il aie la taille calculée
            // et qu'il soit positionné correctement dans la zone carrée.
            var childElement = this.Content as FrameworkElement;
            if (childElement != null)
            {
                // on ajuste la position de l'enfant puissent qu'il occupe
                // tout l'espace alloué.
                childElement.Arrange(new Rect(new Point(0, 0), maxSize));
            }

            return maxSize;
        }
    }
}
