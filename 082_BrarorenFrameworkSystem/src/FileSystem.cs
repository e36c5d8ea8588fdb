using System.IO;
using log4net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// This class contains operations related to file system
    /// </summary>
    public static class FileSystem
    {
        private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");
        
        /// <summary>
        /// Recursive copy of a directory from one place to another.
        /// </summary>
        /// <param name="srcDir"></param>
        /// <param name="destDir"></param>
        public static void CopyDirectory(string srcDir, string destDir)
        {
            if (m_logger.IsInfoEnabled) m_logger.Info("Copy directory from: " + srcDir + " to: " + destDir);
            // The destination must exist before the file copies below. The call does nothing when
            // it already exists.
            if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
            foreach (string file in Directory.GetFiles(srcDir))
            {
                // File.Copy without the overwrite flag throws if a file of the same name already
                // exists in destDir.
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)));
            }
            foreach (string subDir in Directory.GetDirectories(srcDir))
            {
                // Recursion depth follows the depth of the source tree.
                CopyDirectory(subDir, Path.Combine(destDir, Path.GetFileName(subDir)));
            }
        }
    }
}
