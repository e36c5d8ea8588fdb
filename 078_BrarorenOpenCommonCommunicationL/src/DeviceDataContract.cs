using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// DeviceDataContract
    /// </summary>
    [DataContract]
    public class DeviceDataContract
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
        /// Type (Type: String)
        /// </summary>
        [DataMember]
        public string Type;

        /// <summary>
        /// GroupId (Type: List<int>)
        /// </summary> 
        [DataMember]
        public List<int> groupID;
        
        /// <summary>
        /// Description
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// PublicationScope
        /// </summary>
        [DataMember]
        public int PublicationScope;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DeviceDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public DeviceDataContract(string ID, string Name, string Icon, string Type, List<int> GroupID,string description, int publicationScope)
        {
            // The constructor stores the GroupID list reference itself rather than a copy, so
            // later changes to that list by the caller show up in this contract until it is
            // serialized.
            this.ID = ID;
            this.Name = Name;
            this.Icon = Icon;
            this.Type = Type;
            this.Description = description;
            // The field is named groupID in lower camel case; renaming it changes the data member
            // name on the wire and breaks clients built against the old contract.
            this.groupID = GroupID;
            this.PublicationScope = publicationScope;
        }
    }
}
