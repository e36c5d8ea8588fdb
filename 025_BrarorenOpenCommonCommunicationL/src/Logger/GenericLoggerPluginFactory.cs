using Ice;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Logger
{
  /// <summary>Defines the factory to create the generic logger plugin.</summary>
  public class GenericLoggerPluginFactory : PluginFactory
  {
    #region PluginFactory Members

    /// <summary>
    /// Create the logger plug-in. This method is called by Ice when loading a plug-in.
    /// </summary>
    /// <param name="communicator">The Ice communicator.</param>
    /// <param name="name">The plug-in name.</param>
    /// <param name="args">The plug-in arguments.</param>
    /// <returns>A new logger plug-in instance.</returns>
    public Plugin create( Communicator communicator, string name, string[] args )
    {
      // Each plug-in load gets its own logger at the default ERROR_LEVEL; the name and args are
      // not read.
      Ice.Logger _logger = new GenericLogger();
      // LoggerPlugin installs this logger as the communicator's logger, so the Ice runtime writes
      // through GenericLogger.
      return new LoggerPlugin( communicator, _logger );
    }

    #endregion
  }
}
