namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Text is 0 and Binary is 1. FullPort and EndOfMessageChar receive line by line on the
    /// serial port controller's reading thread.
    /// </summary>
    public enum SerialPortReceiveMode
    {
        Text,
        Binary,
        FullPort,
        EndOfMessageChar
    }
}
