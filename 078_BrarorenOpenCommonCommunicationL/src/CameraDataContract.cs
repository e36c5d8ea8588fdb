using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Data contact to manage a camera.
    /// </summary>
    [DataContract]
    public class CameraDataContract
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraDataContract" /> class.
        /// </summary>
        public CameraDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraDataContract" /> class.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <param name="Name">The name.</param>
        /// <param name="Icon">The icon ID</param>
        /// <param name="Urn">The urn.</param>
        /// <param name="CameraModelID">Id of the camera model</param>
        /// <param name="AddressIP">The adress IP.</param>
        /// <param name="Port">The port.</param>
        /// <param name="Login">The login.</param>
        /// <param name="Password">The password.</param>
        /// <param name="Authenticate">IF true, authentication will not be required to access stream url</param>
        /// <param name="FrameRate">The frame rate.</param>
        /// <param name="ListGroupID">List of group id</param>
        public CameraDataContract(int ID, string Name, string Icon, string Urn, string CameraModelID, string AddressIP, int Port, string Login, string Password, bool Authenticate, string FrameRate,
                                    List<int> ListGroupID)
        {
            // The list is stored by reference, so later changes by the caller show up in this
            // contract. Error is left null here.
            this.ID = ID;
            this.Name = Name;
            this.Icon = Icon;
            this.Urn = Urn;
            this.CameraModelID = CameraModelID;
            this.AddressIP = AddressIP;
            // Port is an int with no range check; any value, including zero or negative, is kept
            // as given.
            this.Port = Port;
            this.Login = Login;
            this.Password = Password;
            // Per the member's own comment, true means the stream URL is reachable without
            // authentication, the reverse of what the name suggests.
            this.Authenticate = Authenticate;
            // Frame rate travels as a string, so no numeric parsing or validation happens here.
            this.FrameRate = FrameRate;
            this.ListGroupID = ListGroupID;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Gets or sets ID of the camera (unsed for creation).
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Gets or sets ID of the icon.
        /// </summary>
        [DataMember]
        public string Icon;

        /// <summary>
        /// Gets or sets URN of the camera (unused for creation).
        /// </summary>
        [DataMember]
        public string Urn;

        /// <summary>
        /// Gets or sets ID of the camera model.
        /// </summary>
        [DataMember]
        public string CameraModelID;

        /// <summary>
        /// Gets or sets adress IP.
        /// </summary>
        [DataMember]
        public string AddressIP;

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        [DataMember]
        public int Port;

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        [DataMember]
        public string Login;

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataMember]
        public string Password;

        /// <summary>
        /// Gets or sets the authentication flag. IF true, authentication will not be required to access stream url
        /// </summary>
        [DataMember]
        public bool Authenticate;

        /// <summary>
        /// Gets or sets frame rate.
        /// </summary>
        [DataMember]
        public string FrameRate;

        /// <summary>
        /// Gets or sets list of group ID.
        /// </summary>
        [DataMember]
        public List<int> ListGroupID;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
