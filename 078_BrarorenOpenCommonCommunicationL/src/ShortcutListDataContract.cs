using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ShortcutListDataContract
    /// </summary>
    [DataContract]
    public class ShortcutListDataContract
    {
        /// <summary>
        /// Items (Type: List<ShortcutDataContract>)
        /// </summary>
        [DataMember]
        public List<ShortcutDataContract> Items;

        /// <summary>
        /// error report
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
