namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a MeasureHistory.
    /// </summary>
    [DataContract]
    public class MeasureHistoryDataContract
    {

        /// <summary>
        /// MeasureHistory.
        /// </summary>
        [DataMember]
        public MeasureHistoryBO MeasureHistory;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
