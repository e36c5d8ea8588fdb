using System.Text.RegularExpressions;

namespace Braroren.Framework.Validators.Validator
{
    /// <summary>
    /// Email checker
    /// </summary>
    public static class EmailValidator
    {
        /// <summary>
        /// Check if input Email is valid
        /// </summary>
        /// <param name="inputEmail"></param>
        /// <returns></returns>
        public static bool IsValid(string inputEmail)
        {
            // A null address is rejected here before the pattern is applied, since Regex.IsMatch
            // throws on null input.
            if (inputEmail == null)
            {
                return false;
            }
            else
            {
                // The pattern has \A and \Z anchors, so the whole address must match, not just a
                // part of it.
                Regex regex = new Regex(RegularExpressions.EMAIL, RegexOptions.IgnoreCase);
                if (regex.IsMatch(inputEmail))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
