/*
 * Reports an overall error code plus per-element ResultData entries, with named constants for the
 * codes.
 */
using System.Collections.Generic;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class Result
    {
        // Result codes: success is zero, errors negative, warnings (per element) positive.
        public const int RES_OK = 0;
        public const int RES_E_INTERNAL_ERROR = -1;
        public const int RES_E_NOT_ALLOWED = -2;
        public const int RES_E_FILENOTOPEN = -3;
        public const int WRN_INVALID_VALUE = 1;
        public const int WRN_NOT_EXIST = 2;

        public int ErrorCode { get; set; }

        public List<ResultData> ResultSet { get; set; }

        /// <summary>
        /// ErrorCode stays 0, which equals RES_OK, and ResultSet starts empty, so a fresh Result
        /// reads as success with no entries.
        /// </summary>
        public Result()
        {
            ResultSet = new List<ResultData>();
        }

        /// <summary>
        /// Keeps the given list as it is, which may be null.
        /// </summary>
        public Result(int errorCode, List<ResultData> resultSet)
        {
            ErrorCode = errorCode;
            ResultSet = resultSet;
        }
    }
}
