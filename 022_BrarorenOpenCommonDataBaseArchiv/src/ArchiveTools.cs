using System.IO;

namespace Braroren.Open.Common.DataBaseArchive
{
    /// <summary>
    /// Helpers on archive files.
    /// </summary>
    public static class ArchiveTools
    {
        /// <summary>
        /// True when the file is a V3 archive: a zip (it starts with the local file header
        /// signature "PK\x03\x04"); V2 archives are the older flat format.
        /// </summary>
        public static bool IsFileFormatV3(string fileName)
        {
            using (FileStream file = File.OpenRead(fileName))
            {
                byte[] signature = new byte[4];
                return file.Read(signature, 0, 4) == 4 && signature[0] == 0x50 && signature[1] == 0x4B && signature[2] == 3 && signature[3] == 4;
            }
        }
    }
}
