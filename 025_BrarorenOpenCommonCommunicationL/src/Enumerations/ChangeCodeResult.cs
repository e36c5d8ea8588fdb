namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the code validation results(when trying to changing it).
    /// </summary>
    public enum ChangeCodeResult
    {
        /// <summary>
        /// Operation to change code executed with success. 
        /// </summary>
        Success,

        /// <summary>
        /// The specified old code valid is not valid(the format is correct, but the code is not the same then the one HOME-SERVER has already).
        /// </summary>
        OldCodeInvalid,

        /// <summary>
        /// The specified new code is not valid.(the format is incorrect,the code doesn't respect the regular expression "[1-4]{4}").
        /// </summary>
        NewCodeInvalid
    }
}
