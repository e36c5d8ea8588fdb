namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using log4net;
    using Braroren.Open.Server.DAL.DALExceptions;

    /// <summary>
    /// Shared conversions and parameter helpers used by all SQL CE CRUD classes.
    /// </summary>
    internal static class DalSqlCEHelper
    {
        #region Constants

        /// <summary>
        /// The date and time reference 2000-1-1 0:0:0 from which dates are encoded as a number of seconds.
        /// </summary>
        private static DateTime REFERENCE_DATETIME = new DateTime(2000, 1, 1, 0, 0, 0);

        #endregion

        #region Methods

        /// <summary>
        /// Converts a date into its integer representation.
        /// </summary>
        /// <param name="date">The date to convert</param>
        public static int ConvertFromDate(DateTime date)
        {
            TimeSpan elapsedTime = date.Subtract(REFERENCE_DATETIME);

            // Fractions of a second are dropped by the cast. For 2000-01-01 00:01:30.7 the result
            // is 90.
            return (int)elapsedTime.TotalSeconds;
        }

        /// <summary>
        /// Converts an integer representation of a date into a date.
        /// </summary>
        /// <param name="seconds">The integer representation of a date to convert</param>
        public static DateTime ConvertToDate(int seconds)
        {
            TimeSpan elapsedTime = TimeSpan.FromSeconds(seconds);
            // This is the inverse of ConvertFromDate for whole seconds. For 90 the result is
            // 2000-01-01 00:01:30.
            return REFERENCE_DATETIME.Add(elapsedTime);
        }

        /// <summary>
        /// Test if a date is supported by this implementation.
        /// </summary>
        /// <param name="date"></param>
        public static bool IsDateValid(DateTime date)
        {
            // Dates before the reference would encode as negative seconds, so they are reported as
            // unsupported.
            return (date >= REFERENCE_DATETIME);
        }

        /// <summary>
        /// Fire an DAL exception.
        /// </summary>
        /// <remarks>
        /// This method converts an SQL CE exception to DAL exception by analyzing the native error code.
        /// </remarks>
        /// <exception cref="DALExceptionDatabaseConnection"/>
        /// <exception cref="DALExceptionRequestFailed"/>
        /// <exception cref="DALExceptionAccess"/>
        /// <exception cref="DALExceptionDuplicateValue"/>
        /// <exception cref="DALException"/>
        public static void FireException(ILog logger, Exception ex, string message)
        {
            // The error is logged before being converted, so the original exception is recorded
            // even if callers discard the DAL exception.
            logger.Error(message, ex);

            // This method never returns normally; every branch throws, which is why callers can
            // read their default result after calling it.
            if (ex is SqlCeException)
            {
                switch ((ex as SqlCeException).NativeError)
                {
                    case 25016:
                        {
                            throw new DALExceptionDuplicateValue(message, ex);
                        }
                    case 25010:
                    case 25009:
                    case 25046:
                        {
                            throw new DALExceptionAccess(message, ex);
                        }
                    case 25920:
                        {
                            throw new DALExceptionTooLongParameter(message, ex);
                        }
                    // Any unmapped native error code becomes a generic failed request that keeps
                    // the original as its inner exception.
                    default:
                        throw new DALExceptionRequestFailed(message, ex);
                }
            }
            else
            {
                // Exceptions that do not come from the database become the base DAL exception.
                throw new DALException(message, ex);
            }
        }

        public static string ToParameter(string propertyName)
        {
            // Parameter names are the property name with an "@" prefix, so query text and
            // parameter lookups must both use this method to match.
            return string.Format("@{0}", propertyName);
        }

        public static void AddCommandParameter(SqlCeCommand command, string propertyName, SqlDbType propertyType)
        {
            command.Parameters.Add(ToParameter(propertyName), propertyType);
        }

        public static void SetCommandParameterValue<T>(SqlCeCommand command, string propertyName, T value)
        {
            // The parameter must already have been added with AddCommandParameter; otherwise the
            // indexer lookup fails.
            command.Parameters[ToParameter(propertyName)].Value = value;
        }

        public static void SetCommandParameterValue(SqlCeCommand command, string propertyName, string value, bool isNullable)
        {
            if (isNullable && value == null)
            {
                // For nullable columns a null string is stored as DBNull; for non-nullable ones
                // the null is passed through unchanged.
                SetCommandParameterValue(command, propertyName, DBNull.Value);
            }
            else
            {
                SetCommandParameterValue(command, propertyName, value);
            }
        }

        #endregion
    }
}
