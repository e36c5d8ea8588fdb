using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// GroupDataContract
    /// </summary>
    [DataContract]
    public class GroupDataContract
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
        /// Icon (Type: String)
        /// </summary>
        [DataMember]
        public string IconID;

        /// <summary>
        /// Background (Type: String)
        /// </summary>
        [DataMember]
        public string BackgroundID;

        /// <summary>
        /// ParentId (Type: int)
        /// </summary>
        [DataMember]
        public int ParentID;

        /// <summary>
        /// Description (Type: String)
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// PublicationScope (Type: int)
        /// </summary>
        [DataMember]
        public int PublicationScope;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public GroupDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public GroupDataContract(int ID, string Name, string IconID, string BackgroundID, int ParentID, string Description)
        {
            // PublicationScope has no parameter here and stays 0; Error stays null.
            this.ID = ID;
            this.Name = Name;
            this.IconID = IconID;
            this.BackgroundID = BackgroundID;
            // A ParentID of 0 is also what an unset value looks like, since the field is a plain
            // int.
            this.ParentID = ParentID;
            this.Description = Description;
        }
    }
}
