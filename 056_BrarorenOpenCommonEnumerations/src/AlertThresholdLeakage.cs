/*
 * Each timed member's value is its minute count, set explicitly except 2 and 3; AlertNotUsed is
 * -1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum AlertThresholdLeakage
    {
        AlertNotUsed = -1,
        Alert0001Minute = 1,
        Alert0002Minutes,
        Alert0003Minutes,
        Alert0005Minutes = 5,
        Alert0010Minutes = 10,
        Alert0015Minutes = 15,
        Alert0030Minutes = 30,
        Alert0045Minutes = 45,
        Alert0060Minutes = 60,
        Alert0120Minutes = 120,
        Alert0180Minutes = 180,
        Alert0300Minutes = 300,
        Alert0720Minutes = 720,
        Alert1440Minutes = 1440,
        /// <summary>
        /// These are implicit and follow 1440, so None is 1441 and Unknown is 1442.
        /// </summary>
        None,
        Unknown
    }
}
