/*
 * Switches the control's template to the visual state named by the ThresholdState string, one of
 * the nine states declared below in ThresholdGroupState, starting at Dark. Before the control is
 * loaded, changes are only stored, and the Loaded handler applies the current value once.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Controls
{
    /// <summary>
    /// These attributes declare the expected state names for designers and tools. The code does not
    /// check ThresholdState against them.
    /// </summary>
    [TemplateVisualState(Name = "PartiallyCloudy", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "Rain", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "Cloudy", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "LightBulb", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "SunlightRoom", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "Dark", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "FullSun", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "ChandelierLighting", GroupName = "ThresholdGroupState")]
    [TemplateVisualState(Name = "NeonLighting", GroupName = "ThresholdGroupState")]
    public class LuminosityViewer : Control
    {
        // Using a DependencyProperty as the backing store for ThresholdState.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ThresholdStateProperty =
            DependencyProperty.Register("ThresholdState", typeof(string), typeof(LuminosityViewer), new PropertyMetadata("Dark", OnThresholdStateChanged));

        public LuminosityViewer()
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
                // Passing true plays the template's transitions. An unknown name makes GoToState
                // return false and leaves the current state.
                VisualStateManager.GoToState(this, this.ThresholdState, true);
            }
        }

        private static void OnThresholdStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var hvCmp = d as LuminosityViewer;
            if (hvCmp != null)
            {
                hvCmp.UpdateState();
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler is removed on first use, so a control that is unloaded and loaded again
            // does not reapply the state through this path.
            this.Loaded -= OnLoaded;
            UpdateState();
        }
    }
}
