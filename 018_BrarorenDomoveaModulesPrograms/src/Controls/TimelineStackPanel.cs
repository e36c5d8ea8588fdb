/*
 * Lays its children out side by side at their desired widths and pads the measured width so the
 * last step can be shown in full at the end of scrolling. MeasureOverride sums the child widths
 * and, once it has found an ancestor ScrollViewer, adds extra width based on that viewer's width.
 * Size changes of that viewer and of StepColumnWidth re-measure the panel only after it has
 * loaded. ArrangeOverride reports the final size at once but places the children in deferred
 * Background-priority dispatcher calls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.VisualTree;

namespace Braroren.Domovea.Modules.Programs.Controls
{
    public class TimelineStackPanel : StackPanel
    {
        /// <summary>
        /// Column width used by the measure pass to check that the content spans at least one
        /// column; 350 by default.
        /// </summary>
        public static DependencyProperty StepColumnWidthProperty = DependencyProperty.Register(
            "StepColumnWidth",
            typeof (double),
            typeof (TimelineStackPanel),
          new FrameworkPropertyMetadata(350d, FrameworkPropertyMetadataOptions.AffectsMeasure,
                                                                                  OnStepColumnWidthChanged));

        /// <summary>
        /// Set on Loaded and never reset; before then the callbacks here request no re-measure.
        /// </summary>
        private bool m_IsLoaded;

        public TimelineStackPanel()
        {
            this.Loaded += (s, e) => m_IsLoaded = true;
        }

        public double StepColumnWidth
        {
            get { return (double) GetValue(StepColumnWidthProperty); }
            set { SetValue(StepColumnWidthProperty, value); }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The rectangle and running width are captured by the deferred loop, which walks the
            // children left to right: widths 350, 350 and 200 give X values of 0, 350 and 700.
            // Each child gets at least the panel's final height.
            Rect finalRect = new Rect(0, 0, finalSize.Width, finalSize.Height);
            double lastSize = 0d;
 
            // The arrange pass itself places nothing. The loop runs later at Background priority
            // and queues each child's Arrange again, so placement uses the DesiredSize values of
            // that later time.
            Dispatcher.BeginInvoke(() =>
                                                       {
                                                           foreach (UIElement child in Children)
                                                           {
                                                               finalRect.X += lastSize;
                                                               lastSize = child.DesiredSize.Width;
                                                               finalRect.Width = lastSize;
                                                               finalRect.Height = Math.Max(finalSize.Height, child.DesiredSize.Height);

                                                               UIElement element = child;
                                                               // Per-child copies are needed because each queued
                                                               // lambda must see this child's rectangle, not the
                                                               // shared one that later iterations change.
                                                               Rect rect = finalRect;

                                                               // On applique l'arrange de manière différé afin de prendre en compte les modification de taille de l'interface graphique
                                                               Dispatcher.BeginInvoke(
                                                                   () => element.Arrange(rect),
                                                                   System.Windows.Threading.DispatcherPriority.Background);
                                                           }
                                                       }, System.Windows.Threading.DispatcherPriority.Background);



            return finalSize;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var desiredSize = new Size();

            foreach (UIElement child in InternalChildren)
            {
                // Each child is measured with the full available size and the widths add up:
                // children of 350, 350 and 600 give a width of 1300, as tall as the tallest child.
                child.Measure(availableSize);
                desiredSize.Width += child.DesiredSize.Width;
                desiredSize.Height = Math.Max(desiredSize.Height, child.DesiredSize.Height);
            }

            // The first pass only locates the ancestor ScrollViewer and subscribes to its size
            // changes, so no padding is added until a later measure.
            if (ScrollOwner == null)
            {
                ScrollOwner = this.Ancestors<ScrollViewer>().FirstOrDefault();

                if (ScrollOwner != null)
                {
                    ScrollOwner.SizeChanged += OnScrollOwnerSizeChanged;
                }
            }
            else
            {
                // Padding applies only when the summed width reaches at least one StepColumnWidth.
                var numVisits = (int) Math.Floor(desiredSize.Width/StepColumnWidth);

                if (numVisits > 0)
                {
                    // Number of viewport-wide pages the content covers, rounded up: 2500 wide in a
                    // 1000 viewport gives 3.
                    var itemsPerPage = (int) Math.Ceiling(desiredSize.Width/ScrollOwner.ActualWidth);

                    // On vérifier que l'élément le plus à droite, soit visible en entier
                    if (InternalChildren.Count > 0)
                    {
                        // The summed width minus the last child's width is where the last child
                        // starts.
                        UIElement lastChild = InternalChildren[InternalChildren.Count - 1];

                        // Elément de end step
                        double lastStepWidth = desiredSize.Width - lastChild.DesiredSize.Width;

                        double lastStepMargin = 0;

                        // Si l'élément n'est pas visible en entier, on ajoute une marge temporaire pour le visualiser en entier
                        if (lastStepWidth > ScrollOwner.ActualWidth*(itemsPerPage - 1))
                        {
                            // Case where the last child starts beyond the start of the final page:
                            // a total of 2500, a last child of 300 and a viewport of 1000 give a
                            // start of 2200 > 2000, a margin of -200 and padding of 200 + 3000 -
                            // 2500 = 700, so the width becomes 3200.
                            var margin = ScrollOwner.ActualWidth*(itemsPerPage - 1) -
                                         lastStepWidth;

                            if (margin < 0)
                            {
                                // Conserve la même quantité d'élément chargé pour l'affichage
                                lastStepMargin = -margin + ScrollOwner.ActualWidth*itemsPerPage -
                                                 desiredSize.Width;
                            }
                        }
                        else
                        {
                            // Case where the last child starts within the earlier pages: a total
                            // of 2500 and a last child of 600 give a start of 1900, a margin of
                            // -100 and padding of -100 + 3000 - 2500 = 400, so the width becomes
                            // 2900.
                            var margin = lastStepWidth -
                                         ScrollOwner.ActualWidth*(itemsPerPage - 1);

                            lastStepMargin = margin + ScrollOwner.ActualWidth*itemsPerPage -
                                             desiredSize.Width;
                        }

                        // Zero or negative padding leaves the summed width unchanged.
                        if (lastStepMargin > 0)
                        {
                            desiredSize.Width += lastStepMargin;
                        }
                    }
                }
            }

            return desiredSize;
        }

        private static void OnStepColumnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Dans le cas de l'écran des programmes via la toucherie, on peut arriver à la création de la page sans que les items soient chargée
            var timelineStackPanel = d as TimelineStackPanel;

            if (timelineStackPanel != null && timelineStackPanel.m_IsLoaded)
            {
                timelineStackPanel.InvalidateMeasure();
            }
        }

        private void OnScrollOwnerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Dans le cas de l'écran des programmes via la toucherie, on peut arriver à la création de la page sans que les items soient chargée
            if (m_IsLoaded)
            {
                InvalidateMeasure();
            }
        }
    }
}
