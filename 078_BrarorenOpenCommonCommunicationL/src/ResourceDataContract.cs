using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Data contact to manage a resource.
    /// </summary>
    [DataContract]
    public class ResourceDataContract
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDataContract" /> class.
        /// </summary>
        public ResourceDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDataContract" /> class.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <param name="Type">The type.</param>
        /// <param name="Name">The name.</param>
        public ResourceDataContract(int ID, ResourceType Type, string Name)
        {
            // Error is not set by this constructor and stays null until assigned.
            this.ID = ID;
            this.Type = Type;
            this.Name = Name;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Gets or sets ID of the resource.
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [DataMember]
        public ResourceType Type;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
