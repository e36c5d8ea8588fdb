using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This entity holds information about addresses allowed to be connected.
    /// </summary>
    [DataContract(Name = "ws")]
    public class VpnWsBO
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets the domain name.
        /// </summary>
        [DataMember(Name = "domain", IsRequired = false)]
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        [DataMember(Name = "ip", IsRequired = false)]
        public string Ip { get; set; }
        #endregion
    }
}
