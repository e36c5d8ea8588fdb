using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// FavoritesContainerDataContract
    /// </summary>
    [DataContract]
    public class FavoritesContainerDataContract
    {
        /// <summary>
        /// Favorite ID (Type: string)
        /// </summary>
        [DataMember]
        public string ID;

        /// <summary>
        /// Favorite Name (Type: string)
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Default constructor
        /// </summary>
        public FavoritesContainerDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public FavoritesContainerDataContract(string ID, string Name)
        {
            // Both values are stored as given, with no check; the ID is a string here, not an int.
            this.ID = ID;
            this.Name = Name;
        }
    }
}
