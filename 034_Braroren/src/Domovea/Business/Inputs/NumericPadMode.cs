namespace Braroren.Domovea.Business.Inputs
{
    /// <summary>
    /// The numeric pad modes
    /// </summary>
    public enum NumericPadMode
    {
        /// <summary>
        /// Just an integer
        /// only [0,9]
        /// Double tapping the 0 will generate '00'
        /// '.' and '-' are disabled
        /// </summary>
        UnsignedInteger,
        /// <summary>
        /// Integer
        /// (-) and [0,9]
        /// Double tapping the 0 will generate '00'
        /// '.' is disabled
        /// </summary>
        SignedInteger,
        /// <summary>
        /// [-][0-9].[0-9]
        /// use of '.' is mandatory for rational
        /// 'Double tapping' the 0 will generate '00', therefore user will be able to enter '01.01' easily
        /// </summary>
        Float,

        /// <summary>
        /// Float positive only
        /// (-) is not available
        /// Double tapping the 0 will generate '00'
        /// '.' is mandatory for rational
        /// </summary>
        PositiveFloat,

        /// <summary>
        /// Only a network address can be used.
        /// Example: 255.255.255.255, 192.168.0.1 (etc...)
        /// </summary>
        NetworkAddress,
        Integer,
        IntegerWithSign,
        FloatWithSign,
        Default,
        Inactive,
        Relativ,
        None
    }
}
