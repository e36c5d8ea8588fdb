using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Defines methods to access files.
    /// </summary>
    public class AFileAccessor : IFileAccessor
    {
        /// <summary>
        /// Root path for which all other sub paths will be appended.
        /// </summary>
        protected string m_BasePath;

        /// <summary>
        /// Default constructor
        /// </summary>
        public AFileAccessor()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="basePath">Root path for which all other sub paths will be appended.</param>
        public AFileAccessor(string basePath)
        {
            // Stored unchanged. The default constructor leaves it null, and the shown subclasses
            // treat null or empty as having no base path, so they return the relative path as
            // given.
            m_BasePath = basePath;
        }

        /// <summary>
        /// Gets the file content.
        /// </summary>
        /// <param name="parameters">Parameters needed to retrieve the file content, depends on the implementation.</param>
        /// <returns>The file content.</returns>
        /// <remarks>Caller must close/dispose the stream.</remarks>
        public virtual Stream Get(Dictionary<string, string> parameters)
        {
            // The class is not abstract. Called on an instance of this class, or on a subclass
            // that does not override it, this throws NotImplementedException. The same holds for
            // GetFullPath and Exists; only Cancel defaults to doing nothing.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the complete file path from a relative path.
        /// </summary>
        /// <param name="relativePath">The relative file.</param>
        /// <returns>The complete file path.</returns>
        public virtual string GetFullPath(string relativePath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="parameters">Parameters needed to check for file existence, depends on the implementation.</param>
        /// <returns>true if the file exists, false otherwise.</returns>
        public virtual bool Exists(Dictionary<string, string> parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Cancels current request, if there is any.
        /// </summary>
        public virtual void Cancel()
		{
		}
    }
}
