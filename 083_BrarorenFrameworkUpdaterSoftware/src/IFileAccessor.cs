using System;
using System.Collections.Generic;
using System.IO;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// An interface to be used by a file accessor object to get file contents from it
    /// </summary>
    public interface IFileAccessor
    {
        /// <summary>
        /// Opens and returns a stream to a given file.
        /// The FileAccessor takes as parameters LocalPath, Username and Password.
        /// </summary>
        /// <returns>The opened file reader</returns>
        Stream Get(Dictionary<string, string> parameters);

        ///<summary>
        /// Returns the full path to a which is relative to the file accesor base path.
        ///</summary>
        string GetFullPath(String relativePath);

        /// <summary>
        /// Returns true if the file exists
        /// The FileAccessor takes as parameters LocalPath, Username and Password.
        /// </summary>
        /// <returns>true if the file exists</returns>
        Boolean Exists(Dictionary<string, string> parameters);

        /// <summary>
        /// Cancels the current task
        /// </summary>
        void Cancel();
    }
}
