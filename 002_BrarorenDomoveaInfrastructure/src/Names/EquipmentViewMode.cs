/*
 * Holds six string constants naming equipment view modes, plus a check that a string matches one
 * of them.
 */
namespace Braroren.Domovea.Infrastructure.Names
{
    public static class EquipmentViewMode
    {
        public const string Default = "Default";
        public const string Favorites = "Favorites";
        public const string Energy = "Energy";
        public const string Sequences = "Sequences";
        public const string Cameras = "Cameras";
        public const string Security = "Security";

        /// <summary>
        /// Matching is exact ordinal equality, so "default", an empty string or null all return
        /// false.
        /// </summary>
        public static bool IsValid(string val)
        {
            return (val == Default || val == Favorites || val == Energy || val == Sequences || val == Cameras || val == Security);
        }
    }
}
