using System;
using System.Diagnostics;
using System.Globalization;
using Ice;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Logger
{
  /// <summary>Implements a Ice Logger.</summary>
  public class GenericLogger : Ice.Logger
  {
    #region Fields

    /// <summary>Defined Module Name</summary>
    private const string MODULE_NAME = "Braroren.Open.Common.CommunicationLayer.Clients";

    /// <summary>Informational log level</summary>
    public const int INFO_LEVEL = 1;

    /// <summary>Warning log level</summary>
    public const int WARNING_LEVEL = 2;

    /// <summary>Error only log level</summary>
    public const int ERROR_LEVEL = 3;


    /// <summary>Holds the current log level for entries</summary>
    private int m_CurrentLogLevel = ERROR_LEVEL;

    #endregion

    /// <summary>
    /// Gets or sets the log level.
    /// </summary>
    /// <value>The log level.</value>
    public int LogLevel
    {
      // Always within INFO_LEVEL..ERROR_LEVEL because the setter clamps every assignment.
      get
      {
        return m_CurrentLogLevel;
      }
      set
      {
        // Out-of-range values are clamped rather than rejected, for example 0 becomes 1 (INFO) and
        // 7 becomes 3 (ERROR).
        if ( value < INFO_LEVEL )
        {
          this.m_CurrentLogLevel = INFO_LEVEL;
        }
        else 
          if ( value > ERROR_LEVEL )
        {
          this.m_CurrentLogLevel = ERROR_LEVEL;
        }
            else
        {
          this.m_CurrentLogLevel = value;
        }
      }
    }

    /// <summary>
    /// Writes a log entry to the trace listeners.
    /// </summary>
    /// <param name="entryType">The log entry type.</param>
    /// <param name="entryMessage">The log entry message.</param>
    private static void WriteLogEntry(string entryType, string entryMessage)
    {
      // The local time and the invariant culture give a fixed layout, for example "2000-01-31
      // 13:05:09 Braroren.Open.Common.CommunicationLayer.Clients WARN text", whatever the thread
      // culture is.
      string line=string.Format( System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2} {3}", DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture ),
        MODULE_NAME, entryType, entryMessage );

      // Output goes only to the configured trace listeners; with none attached the entry is
      // dropped.
      Trace.WriteLine( line );
    }

    /// <summary>
    /// Called to make a logger that targets a child of the service's designated logging category.
    /// </summary>
    /// <param name="prefix">The logger prefix.</param>
    /// <returns>
    /// A Ice Logger.
    /// </returns>
    public Ice.Logger cloneWithPrefix( string prefix )
    {
      // The returned logger starts at ERROR_LEVEL and does not take this instance's level.
      return new GenericLogger();
    }

    /// <summary>
    /// Errors the specified error entry message.
    /// </summary>
    /// <param name="message">The error message.</param>
    public void error( string message )
    {
      // The level never exceeds ERROR_LEVEL, so errors are written at every level.
      if ( m_CurrentLogLevel <= ERROR_LEVEL )
      {
        WriteLogEntry( "ERROR", message );
      }
    }

    /// <summary>
    /// Prints the specified message.
    /// </summary>
    /// <param name="message">The message.</param>
    public void print( string message )
    {
      // Plain messages are written only at INFO_LEVEL.
      if ( m_CurrentLogLevel <= INFO_LEVEL )
      {
        WriteLogEntry( "INFO", message );
      }
    }

    /// <summary>
    /// Traces the specified category.
    /// </summary>
    /// <param name="category">The category.</param>
    /// <param name="message">The trace message.</param>
    public void trace( string category, string message )
    {
      // Trace output shares the INFO tag and level with print; the category goes in brackets ahead
      // of the message.
      if ( m_CurrentLogLevel <= INFO_LEVEL )
      {
        WriteLogEntry( "INFO", string.Format( CultureInfo.InvariantCulture, "[{0}] - {1}", category, message ) );
      }
    }

    /// <summary>
    /// Warnings the specified warning message.
    /// </summary>
    /// <param name="message">The warning message.</param>
    public void warning( string message )
    {
      // Warnings are written at INFO_LEVEL and WARNING_LEVEL and suppressed at ERROR_LEVEL.
      if ( m_CurrentLogLevel <= WARNING_LEVEL )
      {
        WriteLogEntry( "WARN", message );
      }
    }
  }
}
