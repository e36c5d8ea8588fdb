using System.Collections.Generic;

namespace Microsoft.Shell
{
    /// <summary>
    /// Interface that singe instance applications should implement in order
    /// to be informed about new application invocations. This interface
    /// must be implemented by the App class.
    /// </summary>
    public interface ISingleInstanceApp
    {
        /// <summary>
        /// The method is called when a second application is launched and will
        /// get its command line args as parameter
        /// </summary>
        /// <param name="args">The command line arguments of the secondary application invocation</param>
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}
