/*
 * Converts between .NET time values and ISO 8601 text, using XmlConvert for durations and fixed
 * format strings in the invariant culture for dates. Each method logs a failure together with its
 * input and then rethrows, so callers still receive the original exception.
 */
using log4net;
using System;
using System.Globalization;
using System.Xml;


namespace Braroren.Open.Common.CommunicationLayer.Clients.Utils
{
    public static class ISO8601Parser
    {
        private static readonly ILog LOGGER = LogManager.GetLogger("ISO8601Parser");

        public static string GetIsoInterval(TimeSpan timeSpan)
        {
            try
            {
                // XmlConvert writes durations in the P form, so 1 hour 30 minutes becomes PT1H30M.
                return XmlConvert.ToString(timeSpan);
            }
            catch (Exception ex)
            {
                LOGGER.Error(String.Format("Cannot GetIsoInterval of {0}", timeSpan), ex);
                throw;
            }
        }

        public static string GetIsoDate(DateTime dateTime)
        {
            try
            {
                // Writes the clock fields as they are and appends a literal +00:00 without
                // converting to UTC, so a local 14:30 comes out as 14:30:00+00:00.
                return dateTime.ToString("yyyy-MM-ddTHH:mm:ss+00:00", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                LOGGER.Error(String.Format("Cannot GetIsoDate of {0}", dateTime), ex);
                throw;
            }
        }

        public static TimeSpan ParseTimeSpan(string isoInterval)
        {
            try
            {
                // Reads the P form back, so PT1H30M yields 01:30:00.
                return XmlConvert.ToTimeSpan(isoInterval);
            }
            catch (Exception ex)
            {
                LOGGER.Error(String.Format("Cannot ParseTimeSpan of {0}", isoInterval), ex);
                throw;
            }
        }

        public static DateTime ParseDateTime(string isoDate)
        {
            DateTimeOffset result;
            try
            {
                // The exact match needs seconds and a numeric offset such as +02:00.
                result = DateTimeOffset.ParseExact(isoDate, "yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                LOGGER.Error(String.Format("Cannot ParseDateTime of {0}", isoDate), ex);
                throw;
            }
            // Keeps the clock time and drops the offset, so 10:00:00+02:00 yields 10:00 with Kind
            // Unspecified, not 08:00 UTC.
            return result.DateTime;
        }

    }
}
