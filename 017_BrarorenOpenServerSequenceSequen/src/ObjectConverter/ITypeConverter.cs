namespace Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter
{
    /// <summary>
    /// Defines if the implemented type converter can convert the given string or variable.
    /// </summary>
    public interface ITypeConverter
    {
        /// <summary>
        /// Converts the specified <paramref name="valueToConvert"/> to the specified Type.
        /// </summary>
        /// <param name="valueToConvert">Value to convert.</param>
        /// <returns>Returns the converted object if the given object could be converted. Otherwise null</returns>
        object ConvertFromString(string valueToConvert);

        /// <summary>
        /// Converts the specified <paramref name="objectToConvert"/> to a string.
        /// </summary>
        /// <param name="objectToConvert">The object to convert.</param>
        /// <returns>Returns the string representation of the converted <paramref name="objectToConvert"/> if the object could be converted. Otherwise null.</returns>
        string ConvertToString(object objectToConvert);

        /// <summary>
        /// Determines whether this instance can convert the type specified with <paramref name="typeName"/>.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <returns><c>true</c> if this instance can convert the given type; otherwise, <c>false</c>.</returns>
        bool CanConvert(string typeName);
    }
}
