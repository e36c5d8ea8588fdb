/*
 * Draws one plot band on a Telerik cartesian chart's horizontal axis for each bounds item in a
 * bindable collection. The bands are fully rebuilt when the behavior attaches, when the property
 * is assigned, and when the assigned collection raises CollectionChanged. Each rebuild also
 * subscribes to that collection, and detaching unsubscribes.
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

    public class RadCartesianChartAnnotationsBehavior : ChartBehavior
    {
        /// <summary>
        /// The callback also runs when the property is assigned before the behavior is attached; if
        /// Chart is not yet a RadCartesianChart, the rebuild returns early and OnAttached draws the
        /// bands later.
        /// </summary>
        public static readonly DependencyProperty HorizontalAnnotationsProperty = DependencyProperty.Register("HorizontalAnnotations", typeof(ObservableCollection<AnnotationData>), typeof(RadCartesianChartAnnotationsBehavior),
            new PropertyMetadata(HandleAnnotationsBindingChanged));

        public ObservableCollection<AnnotationData> HorizontalAnnotations
        {
            get { return (ObservableCollection<AnnotationData>)this.GetValue(HorizontalAnnotationsProperty); }
            set { this.SetValue(HorizontalAnnotationsProperty, value); }
        }

        /// <summary>
        /// Rebuilds rather than patches, so every change replaces all bands. For items (From "10",
        /// To "20") and (From "40", To "50"), the chart ends with exactly two bands.
        /// </summary>
        private void UpdateAnnotations()
        {
            RadCartesianChart cartesianChart = this.Chart as RadCartesianChart;

            if (cartesianChart != null)
            {
                if (cartesianChart.Annotations != null)
                {
                    // Clears the chart's whole annotation list, not just the bands made here. It
                    // runs even when HorizontalAnnotations is null, so setting the property to
                    // null removes all bands.
                    cartesianChart.Annotations.Clear();
                    if (this.HorizontalAnnotations != null)
                    {
                        // Removing before adding keeps exactly one handler however often this
                        // runs, so one change triggers one rebuild.
                        this.HorizontalAnnotations.CollectionChanged -= this.OnAnnotationsCollectionChanged;
                        this.HorizontalAnnotations.CollectionChanged += this.OnAnnotationsCollectionChanged;

                        foreach (AnnotationData item in this.HorizontalAnnotations)
                        {
                            PresenterCollection<CartesianChartAnnotation> annotations = cartesianChart.Annotations;
                            CartesianPlotBandAnnotation annotation = new CartesianPlotBandAnnotation()
                            {
                                Axis = cartesianChart.HorizontalAxis,
                                From = item.From,
                                To = item.To,
                            };
                            // A negative ZIndex puts the bands beneath chart elements that have a
                            // higher ZIndex.
                            annotation.ZIndex = -250;

                            annotations.Add(annotation);
                        }
                    }
                }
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
            if (this.HorizontalAnnotations != null)
            {
                this.HorizontalAnnotations.CollectionChanged -= this.OnAnnotationsCollectionChanged;
            }

            base.OnDetached();
        }

        private static void HandleAnnotationsBindingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            RadCartesianChartAnnotationsBehavior behavior = obj as RadCartesianChartAnnotationsBehavior;

            if (behavior != null)
            {
                behavior.UpdateAnnotations();
            }
        }

        private void OnAnnotationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateAnnotations();
        }
    }
}
#endregion
