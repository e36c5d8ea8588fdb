using System.Text.RegularExpressions;

namespace Braroren.Framework.Validators.Validator
{
    /// <summary>
    /// Class devoted to perom data validation  
    /// </summary>
    public static class SerialNumberValidator
    {

        /// <summary>
        /// Return if the serial number in parameter matches the Regular expression
        /// </summary>
        /// <param name="serialNumber">serial number to validate</param>
        /// <returns>true if the serial number matches the Regular expression</returns>
        public static bool IsValid(string serialNumber)
        {
            // A null serial number is rejected here, since Regex.IsMatch throws on null input.
            if (serialNumber == null)
            {
                return false;
            }
            else
            {
                // The pattern is anchored at both ends, so any surrounding whitespace or extra
                // characters make the match fail.
                Regex regex = new Regex(RegularExpressions.SERIALNUMBER);
                if (regex.IsMatch(serialNumber))
                {
                    return true;
                }
                return false;
            }
        }

       
    }
}
