using System.Collections.Generic;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    /// <summary>
    /// Overall error code plus the error detail for each element.
    /// </summary>
    public class Result
    {
        public int ErrorCode { get; set; }

        public List<ResultData> ResultSet { get; set; }

        /// <summary>
        /// Starts with an empty result set.
        /// </summary>
        public Result()
        {
            ResultSet = new List<ResultData>();
        }

        /// <summary>
        /// The list is stored as passed and may be null.
        /// </summary>
        public Result(int errorCode, List<ResultData> resultSet)
        {
            ErrorCode = errorCode;
            ResultSet = resultSet;
        }
    }
}
