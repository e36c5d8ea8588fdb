using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Braroren.Framework.IO.Compression;

namespace Braroren.Open.Common.DataBaseArchive
{
    /// <summary>
    /// A database archive (.ddb): a zip holding the archive description (Content.xml), the database
    /// as DataSet XML with its schema and creation scripts, one folder per archived content with its
    /// own Content.xml, and plain files.
    /// </summary>
    public class Archive : IDisposable
    {
        public const string CONTENT_XML_FILE = "Content.xml";
        public const string DATABASE_FILE = "Database.xml";
        public const string DATABASE_SCHEMA_FILE = "DatabaseSchema.xml";
        public const string DATABASE_SCRIPT_FILE = "DatabaseCreationScripts.xml";

        private readonly DataZipper m_Zip;
        private readonly string m_FileName;

        /// <summary>
        /// A new, empty archive.
        /// </summary>
        public Archive()
        {
            m_Zip = new DataZipper(Encoding.UTF8);
        }

        /// <summary>
        /// The archive stored in the given file.
        /// </summary>
        public Archive(string fileName)
        {
            m_FileName = fileName;
            using (FileStream file = File.OpenRead(fileName))
            {
                var copy = new MemoryStream();
                file.CopyTo(copy);
                copy.Position = 0;
                m_Zip = DataZipper.Read(copy);
            }
        }

        /// <summary>
        /// The archive held in the given stream (read at once).
        /// </summary>
        public Archive(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            m_Zip = DataZipper.Read(copy);
        }

        /// <summary>
        /// Writes the archive back to the file it was read from.
        /// </summary>
        public void Save()
        {
            Save(m_FileName);
        }

        public void Save(string fileName)
        {
            using (FileStream file = File.Create(fileName))
            {
                m_Zip.Save(file);
            }
        }

        public void SetDatabase(string database, string schema, string creationScript)
        {
            m_Zip.UpdateEntry(DATABASE_FILE, database, Encoding.UTF8);
            m_Zip.UpdateEntry(DATABASE_SCHEMA_FILE, schema, Encoding.UTF8);
            m_Zip.UpdateEntry(DATABASE_SCRIPT_FILE, creationScript, Encoding.UTF8);
        }

        public void SetContentFile(Content content)
        {
            m_Zip.UpdateEntry(CONTENT_XML_FILE, content.SaveToXml().ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Adds a folder described by its Content.xml.
        /// </summary>
        public void AddFolder(string folderName, string content)
        {
            m_Zip.UpdateEntry(EntryName(folderName, CONTENT_XML_FILE), content, Encoding.UTF8);
        }

        /// <summary>
        /// The stream is read at once, so the caller may close it afterwards.
        /// </summary>
        public void AddFileToArchive(string folderName, string fileName, Stream content)
        {
            var bytes = new MemoryStream();
            content.CopyTo(bytes);
            AddFileToArchive(folderName, fileName, bytes.ToArray());
        }

        public void AddFileToArchive(string folderName, string fileName, byte[] content)
        {
            m_Zip.UpdateEntry(EntryName(folderName, fileName), content);
        }

        /// <summary>
        /// The whole archive as a zip, positioned at its start.
        /// </summary>
        public Stream Write()
        {
            var stream = new MemoryStream();
            m_Zip.Save(stream);
            stream.Position = 0;
            return stream;
        }

        public Content GetContentFile()
        {
            return new Content(GetXml(CONTENT_XML_FILE));
        }

        public XElement GetCreationScriptXml()
        {
            return GetXml(DATABASE_SCRIPT_FILE);
        }

        public XElement GetDataBaseXml()
        {
            return GetXml(DATABASE_FILE);
        }

        public XElement GetSchemaXml()
        {
            return GetXml(DATABASE_SCHEMA_FILE);
        }

        /// <summary>
        /// The Content.xml of a folder, or null when the archive has no such folder.
        /// </summary>
        public XElement GetFolderContentFileXml(string folderName)
        {
            return GetXml(EntryName(folderName, CONTENT_XML_FILE));
        }

        /// <summary>
        /// The names of the files directly inside a folder ("" for the root).
        /// </summary>
        public List<string> GetFolderFiles(string folderName)
        {
            string prefix = string.IsNullOrEmpty(folderName) ? string.Empty : folderName + "/";
            return m_Zip.Entries.Select(entry => entry.FileName)
                .Where(name => name.StartsWith(prefix) && !name.EndsWith("/") && name.IndexOf('/', prefix.Length) < 0)
                .Select(name => name.Substring(prefix.Length)).ToList();
        }

        /// <summary>
        /// Writes one file of a folder into the destination directory, under its own name.
        /// </summary>
        public void ExtractFile(string folderName, string fileName, string destinationDirectory)
        {
            Directory.CreateDirectory(destinationDirectory);
            using (FileStream file = File.Create(Path.Combine(destinationDirectory, fileName)))
            {
                m_Zip[EntryName(folderName, fileName)].Extract(file);
            }
        }

        public void Dispose()
        {
            m_Zip.Dispose();
        }

        private static string EntryName(string folderName, string fileName)
        {
            return string.IsNullOrEmpty(folderName) ? fileName : folderName + "/" + fileName;
        }

        private XElement GetXml(string entryName)
        {
            Entry entry = m_Zip[entryName];
            if (entry == null)
            {
                return null;
            }
            var bytes = new MemoryStream();
            entry.Extract(bytes);
            bytes.Position = 0;
            // Read as text: a DataSet schema declares utf-16 while the entry holds UTF-8.
            using (var reader = new StreamReader(bytes))
            {
                return XElement.Parse(reader.ReadToEnd());
            }
        }
    }
}
