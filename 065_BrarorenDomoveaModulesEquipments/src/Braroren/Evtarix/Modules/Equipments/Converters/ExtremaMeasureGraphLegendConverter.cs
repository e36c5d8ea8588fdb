using System;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  /// <summary>
  /// Turns a chart legend label into a display value; for Lux the label is read as a step id and
  /// replaced by that step's measure value.
  /// </summary>
  public class ExtremaMeasureGraphLegendConverter : Freezable, IValueConverter
  {
    #region Properties

    /// <summary>
    /// It is stored but not read by Convert.
    /// </summary>
    public double MaximumValue
    {
      get { return (double)GetValue( MaximumValueProperty ); }
      set { SetValue( MaximumValueProperty, value ); }
    }

    public MeasureType MeasureType
    {
      get { return (MeasureType) GetValue( MeasureTypeProperty ); }
      set { SetValue( MeasureTypeProperty, value ); }
    }
    #endregion

    #region Implementation of IValueConverter

    public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      return null;
    }

    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      double val;

      // Test value type
      if( Double.TryParse( value as String, out val ) )
      {
        switch( MeasureType )
        {
          case MeasureType.Lux:
            // A cast to int truncates toward zero, so "3.7" looks up step 3.
            var luxProjectionStep = LuxMeasureProjectionHelper.GetStepById( (int) val );
            if( luxProjectionStep != null )
              return luxProjectionStep.MeasureValue;
            break;
        }
      }

      // If no step matches the id, the original label is returned unchanged.
      return value;
    }

    #endregion

    #region Dependency properties

    public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
      "MaximumValue",
      typeof(double),
      typeof(ExtremaMeasureGraphLegendConverter),
      new PropertyMetadata(1.0, OnMaximumValueChanged ) );

    /// <summary>
    /// The default is None, so the label passes through unchanged until a measure type is set.
    /// </summary>
    public static readonly DependencyProperty MeasureTypeProperty = DependencyProperty.Register(
      "MeasureType",
      typeof(MeasureType),
      typeof(ExtremaMeasureGraphLegendConverter),
      new PropertyMetadata(MeasureType.None, OnMeasureTypeChanged ) );
    #endregion

    #region Private callbacks

    private static void OnMaximumValueChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
    }

    private static void OnMeasureTypeChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
    }

    #endregion

    #region Freezable Overrides

    /// <summary>
    /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class.
    /// </summary>
    /// <returns>
    /// The new instance.
    /// </returns>
    protected override Freezable CreateInstanceCore()
    {
      // Needed for Freezable cloning and freezing; it copies no state of its own.
      return new ExtremaMeasureGraphLegendConverter();
    }

    #endregion
  }
}
