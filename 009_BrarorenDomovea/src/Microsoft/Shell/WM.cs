namespace Microsoft.Shell
{
    /// <summary>
    /// Window message identifiers handed to NativeMethods.MessageHandler.
    /// </summary>
    internal enum WM
    {
    }
}
