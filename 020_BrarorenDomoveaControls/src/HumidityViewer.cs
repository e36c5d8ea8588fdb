/*
 * A control whose template visual state follows the ThresholdState string, starting at NoHumidity.
 * Changes made before the control is loaded are held until the Loaded event, which applies the
 * current value once.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Controls
{
    public class HumidityViewer : Control
    {
        // Using a DependencyProperty as the backing store for ThresholdState.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ThresholdStateProperty =
            DependencyProperty.Register("ThresholdState", typeof(string), typeof(HumidityViewer), new PropertyMetadata("NoHumidity", OnThresholdStateChanged));

        public HumidityViewer()
        {
            this.Loaded += OnLoaded;
        }

        public string ThresholdState
        {
            get { return (string)this.GetValue(ThresholdStateProperty); }
            set { this.SetValue(ThresholdStateProperty, value); }
        }

        private void UpdateState()
        {
            if (this.IsLoaded)
            {
                // The string is used as the state name as it stands. A name with no matching state
                // in the template leaves the visual state unchanged.
                VisualStateManager.GoToState(this, this.ThresholdState, true);
            }
        }

        private static void OnThresholdStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var hvCmp = d as HumidityViewer;
            if (hvCmp != null)
            {
                hvCmp.UpdateState();
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing makes this a one-time catch-up; later changes go through the property
            // callback.
            this.Loaded -= OnLoaded;
            UpdateState();
        }
    }
}
