/*
 * Wraps a DotNetZip archive so callers work with the namespace's own Entry type instead of
 * ZipEntry. Two static helpers turn a byte array into a single-entry zip image and back entirely
 * in memory, logging failures and returning null instead of throwing. An instance holds one
 * ZipFile, chosen by the constructor or Read; the add, update, select and remove methods change it
 * in memory, and a Save overload writes the result. Every Entry handed out wraps a live ZipEntry
 * of that archive rather than a copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using log4net;
using Ionic.Zip;
using Ionic.Zlib;

namespace Braroren.Framework.IO.Compression
{
    public class DataZipper
    {
        /// <summary>
        /// Used only by the static helpers, which log errors here instead of rethrowing.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Braroren.Framework.Measuring");

        /// <summary>
        /// The single archive that every instance member reads and changes; each constructor and
        /// Read set it once.
        /// </summary>
        private ZipFile m_Archive;
        /// <summary>
        /// Shared by both static helpers, so changing it affects every later ZipData call.
        /// </summary>
        private static CompressionLevel COMPRESSION_LEVEL = CompressionLevel.BestCompression;

        /// <summary>
        /// Returns the content only when the archive holds exactly one entry, which matches the
        /// output of ZipData. It returns null for null input, for zero or several entries, and for
        /// any read failure, which is logged, so callers cannot tell these cases apart by the
        /// result.
        /// </summary>
        public static byte[] UnzipData(byte[] dataToUnzip)
        {
            byte[] unzippedData = null;

            try
            {
                if (dataToUnzip != null)
                {
                    using (var zippedDataStream = new MemoryStream(dataToUnzip))
                    {
                        using (ZipFile archive = ZipFile.Read(zippedDataStream))
                        {
                            if (archive.Entries != null && archive.Entries.Count == 1)
                            {
                                using (var unzippedDataStream = new MemoryStream())
                                {
                                    archive.CompressionLevel = COMPRESSION_LEVEL;
                                    // The lone entry is taken by position, so its name does not
                                    // matter.
                                    archive[0].Extract(unzippedDataStream);

                                    unzippedData = unzippedDataStream.ToArray();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("An error occured during unzip action (DataZipper.UnzipData)", ex);
            }

            return unzippedData;
        }

        /// <summary>
        /// Packs the bytes as one entry named "0" and returns the whole zip image. Null input gives
        /// null without logging; any failure while building or saving is logged and also gives
        /// null.
        /// </summary>
        public static byte[] ZipData(byte[] dataToZip)
        {
            byte[] zippedData = null;

            if (dataToZip != null)
            {
                try
                {
                    using (ZipFile archive = new ZipFile())
                    {
                        // Set before AddEntry so the entry added next takes this level.
                        archive.CompressionLevel = COMPRESSION_LEVEL;
                        archive.AddEntry("0", dataToZip);
                        using (var zippedDataStream = new MemoryStream())
                        {
                            archive.Save(zippedDataStream);
                            zippedData = zippedDataStream.ToArray();
                        }
                    }
                }
                
                catch (Exception ex)
                {
                    logger.Error("An error occured during zip action (DataZipper.ZipData)", ex);
                }
            }

            return zippedData;
        }

        public DataZipper()
        {
            m_Archive = new ZipFile();
        }

        /// <summary>
        /// The given archive is used as is, not copied, so changes made here are visible to anyone
        /// else holding it.
        /// </summary>
        public DataZipper(ZipFile zipFile)
        {
            m_Archive = zipFile;
        }

        public DataZipper(Encoding encoding)
        {
            m_Archive = new ZipFile(encoding);
        }

        public DataZipper(string fileName)
        {
            m_Archive = new ZipFile(fileName);
        }

        public DataZipper(string fileName, Encoding encoding)
        {
            m_Archive = new ZipFile(fileName, encoding);
        }

        public DataZipper(string fileName, TextWriter statusMessageWriter)
        {
            m_Archive = new ZipFile(fileName, statusMessageWriter);
        }

        public DataZipper(string fileName, TextWriter statusMessageWriter, Encoding encoding)
        {
            m_Archive = new ZipFile(fileName, statusMessageWriter, encoding);
        }

        public static bool IsZipFile(string fileName)
        {
            return ZipFile.IsZipFile(fileName);
        }

        /// <summary>
        /// The parsed archive is owned by the returned wrapper, and its Dispose releases it.
        /// </summary>
        public static DataZipper Read(Stream stream)
        {
            ZipFile zipFile = ZipFile.Read(stream);

            return new DataZipper(zipFile);
        }

        public void UpdateEntry(string entryName, String content, Encoding encoding)
        {
            Entry entry = new Entry(m_Archive.UpdateEntry(entryName, content, encoding));
        }

        /// <summary>
        /// Builds a new list on each get, so removing archive entries while looping over the result
        /// does not change the list being looped over.
        /// </summary>
        public ICollection<Entry> Entries
        {
            get
            {
                ICollection<Entry> entries = new List<Entry>();
                foreach (ZipEntry entry in m_Archive.Entries)
                {
                    entries.Add(new Entry(entry));
                }
                return entries;
            }
        }

        /// <summary>
        /// Adds the entry, or replaces one with the same name, and returns a wrapper over the
        /// archive's entry.
        /// </summary>
        public Entry UpdateEntry(string entryName, byte[] byteContent)
        {
            return new Entry(m_Archive.UpdateEntry(entryName, byteContent));
        }

        /// <summary>
        /// Returns null when no entry has that name, rather than throwing.
        /// </summary>
        public Entry this[string fileName]
        {
            get
            {
                ZipEntry entry = m_Archive[fileName];
                if (entry == null)
                    return null;
                else
                    return new Entry(entry);
            }
        }

        public Entry AddEntry(string entryName, Stream stream)
        {
            return new Entry(m_Archive.AddEntry(entryName, stream));
        }

        public Entry AddEntry(string entryName, String content)
        {
            return new Entry(m_Archive.AddEntry(entryName, content));
        }

        public Entry AddEntry(string entryName, string content, Encoding encoding)
        {
            return new Entry(m_Archive.AddEntry(entryName, content, encoding));
        }

        /// <summary>
        /// Like Entries, this copies the matches into a new list of wrappers.
        /// </summary>
        public ICollection<Entry> SelectEntries(string selectionCriteria, string directoryPathInArchive)
        {
            ICollection < Entry > entries = new List<Entry>();
            foreach (ZipEntry entry in m_Archive.SelectEntries(selectionCriteria, directoryPathInArchive))
            {
                entries.Add(new Entry(entry));
            }
            return entries;
        }

        public void RemoveEntry(string fileName)
        {
            m_Archive.RemoveEntry(fileName);
        }

        /// <summary>
        /// Returns how many entries were removed, which is zero when nothing matches.
        /// </summary>
        public int RemoveSelectedEntries(string selectionCriteria, string directoryPathInArchive)
        {
            return m_Archive.RemoveSelectedEntries(selectionCriteria, directoryPathInArchive);
        }

        /// <summary>
        /// Without an argument the archive is written back to the file name it was opened or
        /// created with.
        /// </summary>
        public void Save()
        {
            m_Archive.Save();
        }

        public void Save(string fileName)
        {
            m_Archive.Save(fileName);
        }

        public void Save(Stream outputStream)
        {
            m_Archive.Save(outputStream);
        }

        public void Dispose()
        {
            m_Archive.Dispose();
        }

        /// <summary>
        /// Removal goes by each wrapper's current FileName, so renaming an entry first changes
        /// which archive entry is removed; passing the list from Entries is safe because it is a
        /// copy.
        /// </summary>
        public void RemoveEntries(ICollection<Entry> entriesToRemove)
        {
            foreach (Entry entry in entriesToRemove)
            {
                m_Archive.RemoveEntry(entry.FileName);
            }
        }
    }
}
