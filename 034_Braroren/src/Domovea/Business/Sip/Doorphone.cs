namespace Braroren.Domovea.Business.Sip
{
    /// <summary>
    /// Intercom endpoint identified by a fixed Id, with the SIP account line it sits on.
    /// </summary>
    public class Doorphone
    {
        /// <summary>
        /// Defines whether the doorphone is called.
        /// </summary>
        public bool IsOnDial { get; set; }

        /// <summary>
        /// Doorphone id. Doesn't change.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// SIP line or account number where the doorphone is connected on. Must be a SIP account and not a connection. Doesn't change.
        /// </summary>
        public int Line { get; set; }

        public Doorphone(string id)
        {
            this.Id = id;
            this.IsOnDial = false;
            // -1 means no SIP line has been assigned yet.
            this.Line = -1;
        }
    }
}
