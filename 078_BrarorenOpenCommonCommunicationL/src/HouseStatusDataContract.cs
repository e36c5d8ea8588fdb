using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// HouseStatusDataContract
    /// </summary>
    [DataContract]
    public class HouseStatusDataContract
    {
        /// <summary>
        /// Id (Type: int)
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Name (Type: String)
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Description (Type: String)
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// PublicationScope (Type: PublicationScope)
        /// </summary>
        [DataMember]
        public int PublicationScope;

        /// <summary>
        /// Icon (Type: PictureID)
        /// </summary>
        [DataMember]
        public string Icon;

        /// <summary>
        /// error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Default constructor
        /// </summary>
        public HouseStatusDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public HouseStatusDataContract(int ID, string Name, string description, int publicationScope, string icon)
        {
            // PublicationScope is carried as a plain int here, not as an enumeration, so any
            // integer passes through unchecked.
            this.ID = ID;
            this.Name = Name;
            this.Description = description;
            // The Error member is left null by this constructor; callers that report a failure
            // must set it separately.
            this.PublicationScope = publicationScope;
            this.Icon = icon;
        }
    }
}
