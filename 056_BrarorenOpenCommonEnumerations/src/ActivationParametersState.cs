namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Success is the first member and so has the value 0. Each of the others names a failed check.
    /// The members after ActivationParametersError are other names the callers use for them.
    /// </summary>
    public enum ActivationParametersState
    {
        ActivationParameters_OK,
        PasswordError,
        SerialNumberError,
        ActivationParametersError,
        OK = ActivationParameters_OK,
        WrongActivationCode = PasswordError,
        WrongSerialNumber = SerialNumberError,
        ActivationFailed = ActivationParametersError,
        Unknown = 4,
        ACTIVATED = ActivationParameters_OK,
        BADACTIVATIONCODE = PasswordError,
        BADSERIALNUMBER = SerialNumberError,
        BADMATCH = ActivationParametersError
    }
}
