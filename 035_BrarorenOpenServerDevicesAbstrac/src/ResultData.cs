/*
 * Describes the outcome for one element: its source name, ElementType, an inner source and an
 * integer error code.
 */
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ResultData
    {
        public string Source { get; set; }

        public ElementType SourceType { get; set; }

        public string InnerSource { get; set; }

        public int ErrorCode { get; set; }

        public ResultData()
        {
        }

        /// <summary>
        /// The argument order is src, srcType, innerSrc, errorCode. The parameterless constructor
        /// leaves the strings null and ErrorCode at 0.
        /// </summary>
        public ResultData(string src, ElementType srcType, string innerSrc, int errorCode)
        {
            Source = src;
            SourceType = srcType;
            InnerSource = innerSrc;
            ErrorCode = errorCode;
        }
    }
}
