namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get a serialized Biring format for history measure in byte array
    /// </summary>
    [DataContract]
    public class MeasureDataHistoryDataContract
    {

        /// <summary>
        /// Byte formated content of measure history.
        /// </summary>
        [DataMember]
        public byte[] MeasureHistory;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
