using System;

namespace Braroren.Domovea.Infrastructure.Common.Services
{
    /// <summary>
    /// Outcome of a background call. The defaults describe success, and BrarorenServiceBase sets
    /// Error together with IsFaulted.
    /// </summary>
    public class GenericAsyncServiceResponse
    {
        public GenericAsyncServiceResponse()
        {
            IsFaulted = false;
            IsCancelled = false;
            Error = null;
        }

        /// <summary>
        /// Gets or sets a boolean indicating if the execution was faulted.
        /// </summary>
        public bool IsFaulted { get; set; }

        /// <summary>
        /// Gets or sets a boolean indicating if the execution was canceled.
        /// </summary>
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Gets or sets the Exception occured during execution.
        /// </summary>
        public Exception Error { get; set; }
    }
}
