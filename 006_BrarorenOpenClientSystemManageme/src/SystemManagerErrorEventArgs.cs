using System;

namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Generic error event arguments
    /// </summary>
    public class SystemManagerErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Event source
        /// </summary>
        public AManagerErrorEventArgs EventSource { get; private set; }

        /// <summary>
        /// Constructor with warning details
        /// </summary>
        /// <param name="eventSource"></param>
        public SystemManagerErrorEventArgs(AManagerErrorEventArgs eventSource)
        {
            // Stored as given; a null source is not rejected.
            this.EventSource = eventSource;
        }
    }
}
