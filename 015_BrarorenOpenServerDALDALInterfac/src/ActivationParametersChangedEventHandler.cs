namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Handles a change of the activation parameters.
    /// </summary>
    public delegate void ActivationParametersChangedEventHandler(string serialNumber, string activationCode);

    /// <summary>
    /// Define all methods need from a store system to manage the activation parameters
    /// </summary>
    public interface IDALActivationParameters
    {
        /// <summary>
        /// Checks the activation parameters.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="activationCode">The activation code.</param>
        /// <returns>
        /// The activation parameters state.
        /// </returns>
        Common.Enumerations.ActivationParametersState CheckActivationParameters(string serialNumber, string activationCode);

        /// <summary>
        /// Determines whether [is activation code valid] [the specified activation code].
        /// </summary>
        /// <param name="activationCode">The activation code.</param>
        /// <returns>
        ///   <c>true</c> if [is activation code valid] [the specified activation code]; otherwise, <c>false</c>.
        /// </returns>
        bool IsActivationCodeValid(string activationCode);

        /// <summary>
        /// Determines whether [is serial number valid] [the specified serial number].
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>
        ///   <c>true</c> if [is serial number valid] [the specified serial number]; otherwise, <c>false</c>.
        /// </returns>
        bool IsSerialNumberValid(string serialNumber);

        /// <summary>
        /// Reads this instance.
        /// </summary>
        /// <returns>
        /// A ActivationParametersBO object.
        /// </returns>
        Common.BusinessLayer.BusinessObjects.ActivationParametersBO Read();

        /// <summary>
        /// Writes the specified serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="activationCode">The activation code.</param>
        /// <returns>
        /// ActivationParametersState enumeration.
        /// </returns>
        Common.Enumerations.ActivationParametersState Write(string serialNumber, string activationCode);

        /// <summary>
        /// Occurs when [activation parameters changed].
        /// </summary>
        event ActivationParametersChangedEventHandler ActivationParametersChanged;

        /// <summary>
        /// Shakes the password.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns>The obfuscated password.</returns>
        string ShakePassword(string password);

        /// <summary>
        /// Resets the activation parameters.
        /// </summary>
        void ResetActivationParameters();
    }
}
