using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ShortcutDataContract
    /// </summary>
    [DataContract]
    public class ShortcutDataContract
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
        /// GroupShortcutID (Type: int)
        /// </summary>
        [DataMember]
        public int GroupShortcutID;

        /// <summary>
        /// Contains the error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ShortcutDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ShortcutDataContract(int ID, string Name, string IconID, int ParentID, string Description, int GroupShortcutID)
        {
            // Error is not set by this constructor and remains null.
            this.ID = ID;
            this.Name = Name;
            this.IconID = IconID;
            // ParentID and GroupShortcutID are plain ints; an unset value arrives as 0.
            this.ParentID = ParentID;
            this.Description = Description;
            this.GroupShortcutID = GroupShortcutID;
        }
    }
}
