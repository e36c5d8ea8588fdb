using System.IO;
using Ionic.Zip;

using ZippedEntry = global::Ionic.Zip.ZipEntry;

namespace Braroren.Framework.IO.Compression
{
    /// <summary>
    /// Thin wrapper over a DotNetZip entry; every member forwards to it, and a null entry fails on
    /// first use.
    /// </summary>
    public class Entry
    {
        private ZippedEntry m_Entry;

        public Entry(ZippedEntry entry)
        {
            m_Entry = entry;
        }

        public string FileName
        {
            get 
            {
                return m_Entry.FileName;
            }
            set
            {
                m_Entry.FileName = value;
            }
        }

        /// <summary>
        /// Any extraction error propagates to the caller; the stream may then be left empty or
        /// partly written.
        /// </summary>
        public void Extract(Stream stream)
        {
            try
            {
                m_Entry.Extract(stream);
            }
            catch
            { throw; }
        }

        /// <summary>
        /// As with the stream overload, errors here propagate to the caller.
        /// </summary>
        public void Extract(string baseDirectory)
        {
            m_Entry.Extract(baseDirectory);
        }

        public long UncompressedSize
        {
            get 
            {
                return m_Entry.UncompressedSize;
            }
        }
    }
}
