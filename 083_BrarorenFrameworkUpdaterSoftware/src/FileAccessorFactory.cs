namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Factory class used to create an instance fo <see cref="IFileAccessor"/>. 
    /// </summary>
    public static class FileAccessorFactory
    {
        /// <summary>
        /// Factory method. Used to create an instance of <see cref="IFileAccessor"/>.
        /// </summary>
        /// <param name="type">File access media type.</param>
        /// <param name="basePath">File access base path. Base path for which all other subpath will be appended.</param>
        /// <returns>An instance of the request IFileAccessor</returns>
        public static IFileAccessor CreateInstance(UpdateMediaType type, string basePath)
        {
            // Stays null for any UpdateMediaType other than FileSystem and HTTP, so callers must
            // check the result before using it.
            IFileAccessor res = null;

        switch (type)
        {
            case UpdateMediaType.FileSystem:
                // basePath is passed unchanged; each accessor decides how to join relative paths
                // onto it.
                res = new FileSystemAccessor(basePath);
                break;
            case UpdateMediaType.HTTP:
                res = new HTTPFileAccessor(basePath);
                break;
        }

        return res;
        }
    }

}
