using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{

    /// <summary>
    /// One entry in a batch outcome: which element and property it concerns, and an error code.
    /// </summary>
    public class ResultData
    {

        /// <summary>
        /// Parameterless constructor for the serializer.
        /// </summary>
        public ResultData(){}

        /// <summary>
        /// The arguments are stored without any validation.
        /// </summary>
        public ResultData(string source, ElementType sourceType, string innerSource, int errorCode)
        {
            this.Source = source;
            this.SourceType = sourceType;
            this.InnerSource = innerSource;
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Property of interest
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Element que  PropOfInterest hace referencia
        /// </summary>
        public ElementType SourceType { get; set; }

        /// <summary>
        /// ExtraInformation
        /// </summary>
        public string InnerSource { get; set; }

        /// <summary>
        /// Error Code
        /// </summary>
        public int ErrorCode { get; set; }
    }
}
