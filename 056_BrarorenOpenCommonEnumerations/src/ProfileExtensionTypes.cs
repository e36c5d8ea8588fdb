/*
 * All is 3, the sum of 1 and 2; Common, Display and Dashboard follow as 4 to 6.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ProfileExtensionTypes
    {
        None = 0,
        ClientPC = 1,
        Domotouch8 = 2,
        All = 3,
        Common = 4,
        Display,
        Dashboard,
        AllExtensions = All,
        NONE = None,
        petNone = None
    }
}
