/*
 * Extends the Telerik cartesian chart with a bindable SeriesCollection property whose changes are
 * forwarded to a collection-change listener. When SeriesCollection is set, the static callback
 * passes the old and new values to the virtual OnDataPointsSourceChanged. That method points
 * m_SourceChanged at the new collection, and the constructor already routed that object's
 * CollectionChanged event to OnSourceCollectionChanged.
 */
namespace Braroren.Domovea.Controls.Charting
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Windows;

    using Telerik.Windows.Controls;

    public class LineSeriesRadCartesianChart : RadCartesianChart
    {
        public static readonly DependencyProperty SeriesCollectionProperty = DependencyProperty.Register ("SeriesCollection", typeof (IEnumerable), typeof (LineSeriesRadCartesianChart), new PropertyMetadata (default (object), OnSeriesCollectionChanged));

        /// <summary>
        /// Shares the SeriesCollection callback, but that callback acts only when the changed
        /// property is SeriesCollection, so setting this template triggers nothing there.
        /// </summary>
        public static readonly DependencyProperty SerieItemTemplateProperty = DependencyProperty.Register ("SerieItemTemplate", typeof (DataTemplate), typeof (LineSeriesRadCartesianChart), new PropertyMetadata (default (object), OnSeriesCollectionChanged));
        private readonly CollectionChangedWeakEventSource m_SourceChanged;

        public LineSeriesRadCartesianChart ()
        {
            // Created and subscribed once per instance, before any SeriesCollection value can
            // arrive, so the first assignment already has a listener to hand the collection to.
            m_SourceChanged = new CollectionChangedWeakEventSource ();
            m_SourceChanged.CollectionChanged += OnSourceCollectionChanged;
        }

        public IEnumerable SeriesCollection
        {
            get { return GetValue (SeriesCollectionProperty) as IEnumerable; }
            set { SetValue (SeriesCollectionProperty, value); }
        }

        private static void OnSeriesCollectionChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LineSeriesRadCartesianChart chart && e.Property == SeriesCollectionProperty)
            {
                // Direct casts match the registered IEnumerable type, and a cleared value passes
                // through as null.
                var oldSeries = (IEnumerable)e.OldValue;
                var newSeries = (IEnumerable)e.NewValue;
                chart.OnDataPointsSourceChanged (oldSeries, newSeries);
            }
        }

        /// <summary>
        /// Overridable hook that receives both values; the base version ignores oldValue and only
        /// retargets m_SourceChanged to the new collection, which may be null.
        /// </summary>
        protected virtual void OnDataPointsSourceChanged (IEnumerable oldValue, IEnumerable newValue)
        {
            m_SourceChanged.SetEventSource (newValue);
        }
        
        private void OnSourceCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
                default:
                    break;
            }
        }
    }
}
