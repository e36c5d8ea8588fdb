namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the Sequence Client API from client to server.
    /// </summary>
    [DataContract]
    public class SequenceClientDataContract
    {
        /// <summary>
        /// ID Sequence
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Sequence Name
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Sequence Icon
        /// </summary>
        [DataMember]
        public string Icon;

        /// <summary>
        /// Sequence Description
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceClientDataContract"/> class.
        /// Constructor
        /// </summary>
        public SequenceClientDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceClientDataContract"/> class.
        /// Constructor from fields
        /// </summary>
        /// <param name="ID">Sequence ID</param>
        /// <param name="Name">Sequence Name</param>
        /// <param name="Icon">Sequence Icon</param>
        /// <param name="Description">Description of Sequence</param>
        public SequenceClientDataContract(int ID, string Name, string Icon, string Description)
        {
            // The parameters share the field names, so only the this. prefix sends each value to
            // the field. Without it the fields keep their defaults.
            this.ID = ID;
            this.Name = Name;
            this.Icon = Icon;
            // Strings are stored as given, with no null or empty check. A null Name, Icon or
            // Description is serialized as null.
            this.Description = Description;
        }
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract que will exchange a list of sequences client between client and server.
    /// </summary>
    [DataContract]
    public class SequenceClientListDataContract
    {
        /// <summary>
        /// List of sequences as items of the list
        /// </summary>
        [DataMember]
        public List<SequenceClientDataContract> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
