/*
 * Wraps a list of extension contracts and an error contract into one serialized message; the
 * constructor sets neither, so Extensions and Error both stay null until a caller assigns them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract()]
    public class ExtensionListDataContract
    {
        /// <summary>
        /// Les ExtensionDataContract
        /// </summary>
        [DataMember]
        public List<ExtensionDataContract> Extensions;

        /// <summary>
        /// Donnes sur l'erreur
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        public ExtensionListDataContract()
        {
        }
    }
}
