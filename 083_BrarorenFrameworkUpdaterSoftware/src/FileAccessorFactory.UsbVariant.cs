using System;


namespace Braroren.Framework.Updater.SoftwareUpdater
{
	/// <summary>
    /// Factory class to create the correct IFileAccessor depending on the type of media to use
    /// </summary>
    public class FileAccessorFactory
    {
        /// <summary>
        /// Creates an instance of a {@link #IFileAccessor} depending on the type of media to use.
        /// </summary>
        /// <param name="mediaType">The media type.</param>
        /// <param name="baseTargetPath">The base target path.</param>
        /// <returns>Returns a reference to an instance of {@link #IFileAccessor} representing the specified media type.
        /// <br />The base target path is used for derived classes {@link #HTTPFileAccessor} and {@link #UsbFileAccessor}.</returns>
        public static IFileAccessor CreateInstance(UpdateMediaType mediaType, String baseTargetPath)
        {
            // Every value other than FileSystem, including undefined enum values, gives the HTTP
            // accessor.
            return mediaType == UpdateMediaType.FileSystem ? (IFileAccessor)new UsbFileAccessor(baseTargetPath) : new HTTPFileAccessor(baseTargetPath);
        }
    }
}
