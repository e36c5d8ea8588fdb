namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ErrorContract;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get the list of the MeasureHistorys.
    /// </summary>
    [DataContract]
    public class MeasuresHistoryDataContract
    {
        /// <summary>
        /// List of MeasureHistory.
        /// </summary>
        [DataMember]
        public List<MeasureHistoryBO> MeasuresHistory;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
