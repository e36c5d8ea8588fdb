namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Success is the first member and so has the value 0. Each of the others names a failed check.
    /// </summary>
    public enum ActivationParametersState
    {
        ActivationParameters_OK,
        PasswordError,
        SerialNumberError,
        ActivationParametersError
    }
}
