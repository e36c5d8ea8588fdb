namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.IO;
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get the profile cameras dashboard file from the serveur
    /// </summary>
    [DataContract]
    public class ProfileCamerasDashboardStreamDataContract
    {
        ///<summary>
        /// System.IO.Stream used to cast the profile cameras dashboard file.
        ///</summary>
        [DataMember]
        public Stream Stream;
        ///<summary>
        /// DataContract used to send error.
        ///</summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
