namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Text is 0 and Binary is 1.
    /// </summary>
    public enum SerialPortReceiveMode
    {
        Text,
        Binary
    }
}
