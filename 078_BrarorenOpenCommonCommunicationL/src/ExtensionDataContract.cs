/*
 * Serializes one extension of a profile: its identifier, the owning profile identifier, its type,
 * a configuration string, a version and an error contract. The parameterless constructor leaves
 * every member at its default, Error included, while the five-argument constructor fills them all.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract()]
    public class ExtensionDataContract
    {
        [DataMember]
        public int ID;

        [DataMember]
        public int ProfileID;

        [DataMember]
        public ProfileExtensionTypes ExtensionType;

        [DataMember]
        public string Configuration;

        [DataMember]
        public long Version;

        /// <summary>
        /// Donnes sur l'erreur
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        public ExtensionDataContract()
        {
        }

        public ExtensionDataContract(int id, int profileId, ProfileExtensionTypes extensionType, string configuration, long version)
        {
            this.ID = id;
            this.ProfileID = profileId;
            this.ExtensionType = extensionType;
            this.Configuration = configuration;
            this.Version = version;
            
            // Because of this line, Error is never null after this constructor, unlike after the
            // parameterless one.
            this.Error = new ErrorDataContract();
        }
    }
}
