using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// FavoritesDataContract
    /// </summary>
    [DataContract]
    public class FavoritesDataContract
    {
        /// <summary>
        /// Favorite ID (Type: string)
        /// </summary>
        [DataMember]
        public string ID;

        /// <summary>
        /// Favorite Type (Type: ObjectType)
        /// </summary>
        [DataMember]
        public ObjectType Type;

        /// <summary>
        /// Default constructor
        /// </summary>
        public FavoritesDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public FavoritesDataContract(string ID, ObjectType Type)
        {
            // The ID is a string and Type tells the receiver which kind of object that ID refers
            // to.
            this.ID = ID;
            this.Type = Type;
        }
    }
}
