/*
 * Holds four string constants for camera period filter modes, with a check for membership.
 */
namespace Braroren.Domovea.Infrastructure.Names
{
    public static class CameraPeriodFilterMode
    {
        public const string Today = "Today";
        public const string Last10Days = "Last10Days";
        public const string LastMonth = "LastMonth";
        public const string All = "All";

        /// <summary>
        /// The comparison is exact and case-sensitive, so "today" or null returns false.
        /// </summary>
        public static bool IsValid(string val)
        {
            return (val == Today || val == Last10Days || val == LastMonth || val == All);
        }
    }
}
