using System;

namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Generic event arguments
    /// </summary>
    public class SystemManagerEventArgs : EventArgs
    {
        /// <summary>
        /// Event source
        /// </summary>
        public AManagerEventArgs EventSource { get; private set; }

        /// <summary>
        /// Constructor with event details
        /// </summary>
        /// <param name="eventSource"></param>
        public SystemManagerEventArgs(AManagerEventArgs eventSource)
        {
            // Stored as given; a null source is not rejected.
            this.EventSource = eventSource;
        }
    }
}
