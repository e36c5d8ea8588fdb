namespace Braroren.Domovea.Communication.Sip
{

    /// <summary>
    /// A SIP caller definition
    /// </summary>
    public class Caller
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Caller"/> class.
        /// </summary>
        public Caller()
        {
            // Every field starts empty, not null, so callers can read them without null checks.
            CallerID = string.Empty;
            DisplayName = string.Empty;
            UserName = string.Empty;
            FromURI = string.Empty;
            ToURI = string.Empty;
        }

        /// <summary>
        /// Gets or sets the caller id.
        /// </summary>
        /// <value>
        /// The caller id.
        /// </value>
        internal string CallerID { get; set; }

        /// <summary>
        /// Gets or sets the SIP session display name
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        internal string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the SIP session user name
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        internal string UserName { get; set; }

        /// <summary>
        /// Gets or sets the SIP session from URI
        /// </summary>
        /// <value>
        /// From URI.
        /// </value>
        internal string FromURI { get; set; }

        /// <summary>
        /// Gets or sets the SIP session to URI
        /// </summary>
        /// <value>
        /// To URI.
        /// </value>
        internal string ToURI { get; set; }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        internal void Clear()
        {
            // Resets to the same state as a new instance, so one Caller can be reused from one
            // call to the next.
            CallerID = string.Empty;
            DisplayName = string.Empty;
            UserName = string.Empty;
            FromURI = string.Empty;
            ToURI = string.Empty;
        }
    }
}
