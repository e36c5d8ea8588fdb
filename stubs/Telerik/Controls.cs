// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls): the chart control and the weak collection watcher the client calls.
namespace Telerik.Windows.Controls
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Windows.Controls;
    using Telerik.Windows.Controls.ChartView;

    /// <summary>Cartesian chart: holds its horizontal and vertical axes and its annotations.</summary>
    public class RadCartesianChart : Control
    {
        private readonly PresenterCollection<CartesianChartAnnotation> m_Annotations = new PresenterCollection<CartesianChartAnnotation>();

        public CartesianAxis HorizontalAxis { get; set; }

        public CartesianAxis VerticalAxis { get; set; }

        public PresenterCollection<CartesianChartAnnotation> Annotations
        {
            get { return m_Annotations; }
        }
    }

    /// <summary>Forwards the CollectionChanged events of the current source collection.</summary>
    public class CollectionChangedWeakEventSource
    {
        private INotifyCollectionChanged m_Source;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public void SetEventSource(IEnumerable source)
        {
            if (m_Source != null)
            {
                m_Source.CollectionChanged -= OnSourceChanged;
            }
            m_Source = source as INotifyCollectionChanged;
            if (m_Source != null)
            {
                m_Source.CollectionChanged += OnSourceChanged;
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}

namespace Telerik.Windows.Controls.ChartView
{
    using System.Collections.ObjectModel;
    using System.Windows;

    /// <summary>Chart axis.</summary>
    public class CartesianAxis : FrameworkElement
    {
    }

    /// <summary>Collection of chart presenters.</summary>
    public class PresenterCollection<T> : Collection<T>
    {
    }

    /// <summary>Annotation of a cartesian chart.</summary>
    public class CartesianChartAnnotation : FrameworkElement
    {
        public int ZIndex { get; set; }
    }

    /// <summary>Band between two values of an axis.</summary>
    public class CartesianPlotBandAnnotation : CartesianChartAnnotation
    {
        public CartesianAxis Axis { get; set; }

        public object From { get; set; }

        public object To { get; set; }
    }

    /// <summary>Behaviour attached to a chart.</summary>
    public abstract class ChartBehavior : DependencyObject
    {
        public System.Windows.Controls.Control Chart { get; set; }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetached()
        {
        }
    }
}
