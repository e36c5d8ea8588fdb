using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This entity holds information about VPN configurations.
    /// </summary>
    [DataContract(Name = "vpn")]
    public class VpnConfigurationBO
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets the USA devices.
        /// </summary>
        [DataMember(Name = "vpnN", IsRequired = false)]
        public List<string> VpnN { get; set; }

        /// <summary>
        /// Gets or sets the non-USA devices.
        /// </summary>
        [DataMember(Name = "vpnR", IsRequired = false)]
        public List<string> VpnR { get; set; }

        /// <summary>
        /// Gets or sets the CSP address whitelist.
        /// </summary>
        [DataMember(Name = "ws", IsRequired = false)]
        public List<VpnWsBO> Ws { get; set; }
        #endregion
    }
}
