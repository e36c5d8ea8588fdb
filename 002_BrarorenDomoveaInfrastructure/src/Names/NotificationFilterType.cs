/*
 * Holds four string constants naming notification filter types, plus a check that a string matches
 * one of them.
 */
namespace Braroren.Domovea.Infrastructure.Names
{
    public static class NotificationFilterType
    {
        public const string All = "All";
        public const string SimpleNotifications = "SimpleNotifications";
        public const string DoorphoneNotification = "DoorphoneNotification";
        public const string SecurityNotification = "SecurityNotification";

        /// <summary>
        /// Matching is exact and case-sensitive, so "all", an empty string or null all return
        /// false.
        /// </summary>
        public static bool IsValid(string val)
        {
            return (val == SimpleNotifications || val == DoorphoneNotification || val == SecurityNotification ||
                    val == All);
        }
    }
}
