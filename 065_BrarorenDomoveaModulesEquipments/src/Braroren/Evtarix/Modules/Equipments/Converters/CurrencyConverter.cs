using System;
using System.Globalization;
using System.Windows.Data;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Localization;
using CommonServiceLocator;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
	/// <summary>
	/// Formats a cost with a currency symbol, with precision that depends on the size: 0 shows as a
	/// whole number, below 50 it keeps two decimals, from 50 to 100 it rounds to the nearest half,
	/// and from 100 up it rounds to a whole number.
	/// </summary>
	public class CurrencyConverter : IValueConverter
	{
	  #region Private members

    /// <summary>
    /// Shared instance for bindings; it is created lazily without locking, so it is meant for use
    /// from the UI thread.
    /// </summary>
    private static CurrencyConverter m_Instance = null;
	  private static IServerWrapperService m_ServerWrapperService = null;
	  /// <summary>
	  /// The symbol is cached after the first read; call ResetCurrencySymbol after the server
	  /// connection changes so the next read fetches it again.
	  /// </summary>
	  private string m_CurrencySymbol = null;

	  #endregion

    #region Private properties

	  private string CurrencySymbol
	  {
	    get
	    {
	      if(m_CurrencySymbol == null)
	      {
	        // Try to get it from connection server informations
          if( ServerWrapperService != null && ServerWrapperService.ServerProperties != null )
          {
            // With a connection, the symbol comes from the server properties; it may be null, and
            // then it is looked up again on the next read.
            m_CurrencySymbol = ServerWrapperService.ServerProperties.CurrencySymbol;
          }
          // No connection, take from resources
          else
          {
            // Without server properties, the symbol falls back to the localized resource.
            m_CurrencySymbol = MeasuringResources.Currency;
          }
	      }

        return m_CurrencySymbol;
	    }
	  }

    private static IServerWrapperService ServerWrapperService
    {
      // The service is resolved once from the service locator and kept for all instances.
      get { return m_ServerWrapperService ?? ( m_ServerWrapperService = ServiceLocator.Current.GetInstance<IServerWrapperService>() ); }
    }

    /// <summary>
    /// Get unique instance of converter.
    /// </summary>
    public static CurrencyConverter Instance
    {
      get
      {
        if( m_Instance == null )
        {
          m_Instance = new CurrencyConverter();
        }

        return m_Instance;
      }
    }
    #endregion
		
		#region Implementation of IValueConverter

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		/// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
      // A null value or an unsupported type keeps NaN and ends on the default cost text.
      double val = double.NaN;

			// Test value type
      if( value is double )
        val = (double) value;
      else if( value is int )
        val = (int) value;
      else if( value is string && !double.TryParse( value as string, out val ) )
        val = double.NaN;

      if(!double.IsNaN(val))
      {
        // The rule is chosen from the absolute value, so -30 is formatted like 30 while keeping
        // its sign.
        switch(GetRuleToApply(Math.Abs(val)))
        {
          case 1:
            return ApplyRule1(val);
          case 2:
            return ApplyRule2(val);
          case 3:
            return ApplyRule3(val);
          case 4:
            return ApplyRule4(val);
        }
      }
      // The default cost text is shown for NaN, for an unsupported type, and for a string that
      // parses to NaN or is not a number.
      return string.Format("{0} {1}", DevicesResources.DefaultCost, CurrencySymbol);
		}

    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      // One-way only; ConvertBack returns null.
      return null;
    }
    #endregion

    #region Data conversion implementations

    private string ApplyRule1(double val)
    {
      // Only zero reaches this rule.
      return string.Format("{0:N0} {1}", val, CurrencySymbol);
    }

    private string ApplyRule2(double val)
    {
      // Truncates, not rounds, to cents: 12.349 becomes 12.34, and 12.00 is then shown with no
      // decimals.
      double tmp = (Math.Truncate((double)val * 100)/100);

      if ((tmp % 1) == 0)
        return string.Format("{0:N0} {1}", tmp, CurrencySymbol);
      
      return string.Format("{0:N2} {1}", tmp, CurrencySymbol);
    }

    private string ApplyRule3(double val)
    {
      // For example, 72.3 becomes 72.5 and shows as "72.5"; 72.8 becomes 73 and shows as "73".
      var semiVal = RoundToSemi(val);
      if ((semiVal % 1) == 0)
        return string.Format("{0:N0} {1}", semiVal, CurrencySymbol);
      return string.Format("{0:N1} {1}", semiVal, CurrencySymbol);
    }

    private string ApplyRule4(double val)
    {
      // Values with a midpoint round away from zero, so 150.5 becomes 151.
      return string.Format("{0:N0} {1}", Math.Round(val, 0, MidpointRounding.AwayFromZero), CurrencySymbol);
    }
    
    private int GetRuleToApply(double val)
    {
      // The input is already an absolute value, so the only path left after these checks is NaN,
      // which gives 4.
      if ( val == 0 ) return 1;
      if ( val > 0 && val < 50 ) return 2;
      if( val >= 50 && val < 100) return 3;
      if ( val >= 100 ) return 4;
      return 4;
    }

    /// <summary>
    /// The fraction is first rounded to one decimal and then snapped: below .25 goes to the floor,
    /// below .75 goes to .5, otherwise up to the ceiling. For example, 50.74 rounds to 50.7 and
    /// becomes 50.5.
    /// </summary>
    private static double RoundToSemi(double val)
    {
      double decimalPart = Math.Round(val, 1, MidpointRounding.AwayFromZero) - Math.Floor(val);
      if(decimalPart < 0.25)
        return Math.Floor(val);
      if(decimalPart < 0.75)
        return Math.Floor(val)+0.5;

      return Math.Ceiling(val);
    }

    #endregion

	  #region Currency management

    /// <summary>
    /// Reset currency symbol
    /// </summary>
    public void ResetCurrencySymbol()
    {
      m_CurrencySymbol = null;
    }

    #endregion
	}
}
