using System.Linq;

namespace Braroren.Domovea.Helpers.Network
{
    /// <summary>
    /// Checks of dotted IPv4 addresses as typed by the user
    /// </summary>
    public static class NetworkValidatorHelper
    {
        #region Public Methods and Operators

        /// <summary>
        /// Determines whether the text is a complete IPv4 address (four numbers from 0 to 255).
        /// </summary>
        public static bool IsAddressValid(string address)
        {
            string[] parts = (address ?? string.Empty).Split('.');
            return parts.Length == 4 && parts.All(IsByte);
        }

        /// <summary>
        /// Determines whether the text can still become an IPv4 address: at most four numbers from 0
        /// to 255, the last one possibly not typed yet.
        /// </summary>
        public static bool IsPlausibleIncompleteAddress(string address)
        {
            string[] parts = (address ?? string.Empty).Split('.');
            return parts.Length <= 4 && parts.Take(parts.Length - 1).All(IsByte) && (parts.Last().Length == 0 || IsByte(parts.Last()));
        }

        #endregion

        private static bool IsByte(string part)
        {
            int value;
            return part.Length > 0 && part.Length <= 3 && part.All(char.IsDigit) && int.TryParse(part, out value) && value <= 255;
        }
    }
}
