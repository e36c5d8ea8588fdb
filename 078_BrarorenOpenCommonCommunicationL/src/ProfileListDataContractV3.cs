using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Liste de 'Libelle'
    /// </summary>
    [DataContract()]
    public class ProfileListDataContractV3
    {
        /// <summary>
        /// Les libelles
        /// </summary>
        [DataMember]
        public List<ProfileDataContractV3> Items;

        /// <summary>
        /// Donnes sur l'erreur
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Items is not created, so an empty message carries a null list rather than an empty one;
        /// readers must handle both.
        /// </summary>
        public ProfileListDataContractV3()
        {
        }
    }
}
