/*
 * Defines the from/to pair for a band and a behavior that draws one plot band on a Telerik
 * cartesian chart's vertical axis for each pair in a bindable collection. Attaching, assigning the
 * collection and any change inside it each trigger a full rebuild of the chart's annotations. That
 * rebuild also subscribes to the collection, and detaching unsubscribes.
 */
#region namespace declaration
namespace Braroren.Evtarix.Behaviors.Telerik
{
    #region using declaration
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.Controls.ChartView;

    #endregion

    /// <summary>
    /// One band's bounds. Both values are passed unchanged to the band annotation, so they must be
    /// values the axis it is drawn on can place.
    /// </summary>
    public class AnnotationData
    {
        public string From { get; set; }

        public string To { get; set; }
    }

    public class RadCartesianChartVerticalAxisAnnotationsBehavior : ChartBehavior
    {
        public static readonly DependencyProperty AnnotationsProperty = DependencyProperty.Register("Annotations", typeof(ObservableCollection<AnnotationData>), typeof(RadCartesianChartVerticalAxisAnnotationsBehavior),
            new PropertyMetadata(HandleAnnotationsBindingChanged));

        public ObservableCollection<AnnotationData> Annotations
        {
            get { return (ObservableCollection<AnnotationData>)this.GetValue(AnnotationsProperty); }
            set { this.SetValue(AnnotationsProperty, value); }
        }

        private void UpdateAnnotations()
        {
            RadCartesianChart cartesianChart = this.Chart as RadCartesianChart;
            if (cartesianChart == null)
            {
                return;
            }

            if (cartesianChart.Annotations == null)
            {
                // Returning here also skips the subscription below.
                return;
            }

            // Everything on the chart is cleared, including bands added by other code. So if this
            // behavior and the horizontal one share a chart, only the bands of whichever rebuilt
            // last remain.
            cartesianChart.Annotations.Clear();

            // A null collection therefore leaves the chart with no annotations.
            if (this.Annotations == null)
            {
                return;
            }


            // Unsubscribing and then subscribing keeps a single handler, so repeated rebuilds do
            // not multiply the handlers.
            this.Annotations.CollectionChanged -= this.OnAnnotationsCollectionChanged;
            this.Annotations.CollectionChanged += this.OnAnnotationsCollectionChanged;

            // One band per item, in collection order; an empty collection yields none.
            foreach (AnnotationData item in this.Annotations)
            {
                PresenterCollection<CartesianChartAnnotation> annotations = cartesianChart.Annotations;
                CartesianPlotBandAnnotation annotation = new CartesianPlotBandAnnotation()
                {
                    Axis = cartesianChart.VerticalAxis,
                    From = item.From,
                    To = item.To,
                };
                // Same negative ZIndex as the horizontal bands, which places these bands under
                // chart elements with a higher ZIndex.
                annotation.ZIndex = -250;

                annotations.Add(annotation);
            }
        }

        /// <summary>
        /// Called when the behavior is attached to a RadChart instance.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.UpdateAnnotations();
        }

        /// <summary>
        /// Called when the behavior is detached from a RadChart instance.
        /// </summary>
        protected override void OnDetached()
        {
            // Only the collection held at detach time is unsubscribed.
            if (this.Annotations != null)
            {
                this.Annotations.CollectionChanged -= this.OnAnnotationsCollectionChanged;
            }

            base.OnDetached();
        }

        private static void HandleAnnotationsBindingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            RadCartesianChartVerticalAxisAnnotationsBehavior behavior = obj as RadCartesianChartVerticalAxisAnnotationsBehavior;

            if (behavior != null)
            {
                behavior.UpdateAnnotations();
            }
        }

        /// <summary>
        /// Any kind of change, even replacing a single item, rebuilds all bands.
        /// </summary>
        private void OnAnnotationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateAnnotations();
        }
    }
}
#endregion
