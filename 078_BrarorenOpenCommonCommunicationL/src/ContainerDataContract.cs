using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ContainerDataContract
    /// </summary>
    [DataContract]
    public class ContainerDataContract
    {
        /// <summary>
        /// Id (Type: String)
        /// </summary>
        [DataMember]
        public string ID;

        /// <summary>
        /// Name (Type: String)
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Icon (Type: PictureID)
        /// </summary>
        [DataMember]
        public string Icon;

        /// <summary>
        /// ContainerType (Type: ContainerType)
        /// </summary>
        [DataMember]
        public ContainerType ContainerType;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ContainerDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ContainerDataContract(string ID, string Name, string Icon, ContainerType type)
        {
            // The constructor copies the four arguments as given, with no check; null strings stay
            // null and travel over the wire as null members.
            this.ID = ID;
            this.Name = Name;
            this.Icon = Icon;
            this.ContainerType = type;
        }
    }
}
