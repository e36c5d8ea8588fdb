using System;
using System.Windows;
using System.Windows.Data;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  /// <summary>
  /// Chooses a data template from a number of fronts; only the values 1 to 4 have their own
  /// template.
  /// </summary>
  public class NumberOfFrontsToTemplateConverter : IValueConverter
  {
    #region Public properties

    /// <summary>
    /// Gets or sets the empty template.
    /// </summary>
    /// <value>The empty template.</value>
    public DataTemplate EmptyTemplate { get; set; }

    /// <summary>
    /// Gets or sets the one front template.
    /// </summary>
    /// <value>The one front template.</value>
    public DataTemplate OneFrontTemplate { get; set; }

    /// <summary>
    /// Gets or sets the two fronts template.
    /// </summary>
    /// <value>The two fronts template.</value>
    public DataTemplate TwoFrontsTemplate { get; set; }

    /// <summary>
    /// Gets or sets the three fronts template.
    /// </summary>
    /// <value>The three fronts template.</value>
    public DataTemplate ThreeFrontsTemplate { get; set; }

    /// <summary>
    /// Gets or sets the four fronts template.
    /// </summary>
    /// <value>The four fronts template.</value>
    public DataTemplate FourFrontsTemplate { get; set; }
    #endregion

    #region Implementation of IValueConverter
    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      // Only a boxed Int32 is matched, so a long, a double or a numeric string falls through to
      // EmptyTemplate.
      if ( value is Int32 )
      {
        Int32 numberOfFronts = (Int32)value;

        switch ( numberOfFronts )
        {
          case 1:
            return OneFrontTemplate;

          case 2:
            return TwoFrontsTemplate;

          case 3:
            return ThreeFrontsTemplate;

          case 4:
            return FourFrontsTemplate;
        }
      }

      // Zero, negative numbers, counts above four, null and non-integer values all get
      // EmptyTemplate.
      return EmptyTemplate;
    }

    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      // The template choice cannot be mapped back to a count, so ConvertBack throws.
      throw new NotSupportedException();
    }
    #endregion
  }
}
