/*
 * Holds the descriptive metadata of one database archive and converts it to and from an XML
 * element. An instance is filled in one of two ways: directly through the setters or the
 * field-by-field constructor, or by parsing XML from a stream, a string or an XElement. All three
 * XML constructors pass the element to Read. SaveToXml writes the same elements and attributes
 * that Read looks for, so its output can be passed back into the XElement constructor. CopyInfo
 * moves only a descriptive subset (contacts, comment, label, flags and archive version) from
 * another instance.
 */
using Braroren.Open.Common.Enumerations;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Braroren.Open.Common.DataBaseArchive
{
  public class Content
  {
    private bool m_IsAutomatic;
    private ClientContact m_Client;
    private string m_Comment;
    private DateTime m_CreationDate;
    private Version m_DbVersion;
    private Version m_ExportServerVersion;
    private string m_FileName;
    private string m_SourcFileName;
    private InstallerContact m_Installer;
    private bool m_IsReference;
    private string m_Label;
    private DateTime m_LastServerChangeDate;
    private StoragePlace m_Location;
    private ArchiveContent m_ArchiveMode;
    /// <summary>
    /// ArchiveTargetSize, SourceFileName, both storage places and ArchiveVersion are neither
    /// written by SaveToXml nor read by Read, so they are lost in an XML round trip.
    /// </summary>
    private Int64 m_ArchiveTargetSize;
    private StoragePlace m_SourceLocation;
    private ArchiveVersion m_ArchiveVersion;

    /// <summary>
    /// Element and attribute names shared by Read and SaveToXml; renaming one means archives
    /// written with the old name no longer load that value. The root name is written but never
    /// checked when reading.
    /// </summary>
    private static string ROOT_ELEMENT = "domoveaBackup";
    private static string NAME_ELEMENT = "installationName";
    private static string COMMENT_ELEMENT = "userComment";
    private static string EXPORT_DATE_ELEMENT = "exportDate";
    private static string LAST_SERVER_CHANGE_DATE_ELEMENT = "lastServerChangeDate";
    private static string DBVERSION_ELEMENT = "dbVersion";
    private static string EXPORT_SERVER_VERSION = "exportServerVersion";
    private static string INSTALLER_CONTACT_ELEMENT = "installerContact";
    private static string CLIENT_CONTACT_ELEMENT = "clientContact";
    private static string ARCHIVE_MODE_ELEMENT = "archiveMode";
    private static string IS_REFERENCE_ATTRIBUTE = "isReference";
    private static string IS_AUTOMATIC_ATTRIBUTE = "isAutomatic";
    private static string FILE_NAME_ELEMENT = "FileName";


    public bool IsAutomatic
    {
      get { return m_IsAutomatic; }
      set { m_IsAutomatic = value; }
    }

    public ClientContact Client
    {
      get { return m_Client; }
      set { m_Client = value; }
    }

    public string Comment
    {
      get { return m_Comment; }
      set { m_Comment = value; }
    }

    public DateTime CreationDate
    {
      get { return this.m_CreationDate; }
      set { this.m_CreationDate = value; }
    }

    public Version DbVersion
    {
      get { return this.m_DbVersion; }
      set { this.m_DbVersion = value; }
    }

    public Version ExportServerVersion
    {
      get { return this.m_ExportServerVersion; }
      set { this.m_ExportServerVersion = value; }
    }

    public string FileName
    {
      get { return this.m_FileName; }
      set { this.m_FileName = value; }
    }

    public string SourceFileName
    {
      get { return this.m_SourcFileName; }
      set { this.m_SourcFileName = value; }
    }

    public InstallerContact Installer
    {
      get { return m_Installer; }
      set { m_Installer = value; }
    }

    /// <summary>
    /// Marks if content is a reference only, e.g. no real content.
    /// </summary>
    public bool IsReference
    {
      get { return m_IsReference; }
      set { this.m_IsReference = value; }
    }

    public string Label
    {
      get { return this.m_Label; }
      set { this.m_Label = value; }
    }

    public DateTime LastServerChangeDate
    {
      get { return this.m_LastServerChangeDate; }
      set { this.m_LastServerChangeDate = value; }
    }

    public StoragePlace Location
    {
      get { return this.m_Location; }
      set { this.m_Location = value; }
    }

    /// <summary>
    /// Gets/Sets the archive mode of the content
    /// </summary>
    public ArchiveContent ArchiveMode
    {
      get { return m_ArchiveMode; }
      set { m_ArchiveMode = value; }
    }

    public Int64 ArchiveTargetSize
    {
      get { return this.m_ArchiveTargetSize; }
      set { this.m_ArchiveTargetSize = value; }
    }

    public StoragePlace SourceLocation
    {
      get { return this.m_SourceLocation; }
      set { this.m_SourceLocation = value; }
    }

    /// <summary>
    /// Gets/Sets archive version
    /// </summary>
    public ArchiveVersion ArchiveVersion
    {
      get { return m_ArchiveVersion; }
      set { m_ArchiveVersion = value; }
    }

    #region Constructor

    /// <summary>
    ///     Creates a new content info instance.
    /// </summary>
    public Content()
    {
    }

    /// <summary>
    /// Sets every property that SaveToXml writes; SourceFileName, the storage places,
    /// ArchiveTargetSize and ArchiveVersion stay at their defaults.
    /// </summary>
    public Content(string name, String comment, DateTime exportDate, DateTime lastDate, Version dBVersion, Version exportVersion,
      InstallerContact installer, ClientContact client, ArchiveContent archiveMode, bool isReference, bool isAutomatic, String fileName)
    {
      Label = name;
      Comment = comment;
      CreationDate = exportDate;
      LastServerChangeDate = lastDate;
      DbVersion = dBVersion;
      ExportServerVersion = exportVersion;
      Installer = installer;
      Client = client;
      ArchiveMode = archiveMode;
      IsReference = isReference;
      IsAutomatic = isAutomatic;
      FileName = fileName;
    }

    public Content(Stream contentStream)
    {
      // A null stream leaves every property at its default instead of throwing.
      if (contentStream != null)
      {
        // Disposing the reader also closes contentStream, so the caller cannot reuse the stream
        // afterwards.
        using (StreamReader reader = new StreamReader(contentStream))
        {
          // Rewinds so the whole stream is parsed even if the caller has just written it; this
          // needs a seekable stream.
          contentStream.Position = 0;
          TextReader tr = new StringReader(reader.ReadToEnd());
          XElement xmlContent = XElement.Load(tr);
          Read(xmlContent);
        }
      }
    }

    public Content(string xmlContentString)
    {
      // Null or empty text yields a default instance.
      if (!string.IsNullOrEmpty(xmlContentString))
      {
        TextReader textWriter = new StringReader(xmlContentString);
        XmlTextReader reader = new XmlTextReader(textWriter);
        // With no resolver, external DTDs and entities referenced by the text are not fetched.
        reader.XmlResolver = null;
        XElement xmlContent = XElement.Load(reader);
        Read(xmlContent);
      }
    }

    public Content(XElement xmlContent)
    {
      if (xmlContent != null)
      {
        Read(xmlContent);
      }
    }
    #endregion

    #region Read and save from Stream or XML
    /// <summary>
    /// Looks only at the attributes and direct children of xmlContent, whatever its own name is. A
    /// missing item leaves its property unchanged, so a partial document keeps the defaults.
    /// Malformed values throw. bool.Parse accepts only true or false in any letter case.
    /// DateTime.Parse uses the current culture. new Version needs two to four numeric parts.
    /// </summary>
    private void Read(XElement xmlContent)
    {
      XAttribute att = xmlContent.Attribute(IS_REFERENCE_ATTRIBUTE);
      if (att != null)
      {
        IsReference = bool.Parse(att.Value);
      }
      att = xmlContent.Attribute(IS_AUTOMATIC_ATTRIBUTE);
      if (att != null)
      {
        IsAutomatic = bool.Parse(att.Value);
      }

      XElement element = xmlContent.Element(NAME_ELEMENT);
      if (element != null)
      {
        Label = element.Value;
      }

      element = xmlContent.Element(COMMENT_ELEMENT);
      if (element != null)
      {
        Comment = element.Value;
      }

      element = xmlContent.Element(EXPORT_DATE_ELEMENT);
      if (element != null)
      {
        CreationDate = DateTime.Parse(element.Value);
      }

      element = xmlContent.Element(LAST_SERVER_CHANGE_DATE_ELEMENT);
      if (element != null)
      {
        LastServerChangeDate = DateTime.Parse(element.Value);
      }

      element = xmlContent.Element(DBVERSION_ELEMENT);
      // An empty version element is skipped so the property stays null. SaveToXml writes one
      // whenever the version is null.
      if (element != null && !string.IsNullOrEmpty(element.Value))
      {
        DbVersion = new Version(element.Value);
      }

      element = xmlContent.Element(EXPORT_SERVER_VERSION);
      if (element != null && !string.IsNullOrEmpty(element.Value))
      {
        ExportServerVersion = new Version(element.Value);
      }

      element = xmlContent.Element(INSTALLER_CONTACT_ELEMENT);
      if (element != null)
      {
        Installer = new InstallerContact(element);
      }

      element = xmlContent.Element(CLIENT_CONTACT_ELEMENT);
      if (element != null)
      {
        Client = new ClientContact(element);
      }

      element = xmlContent.Element(ARCHIVE_MODE_ELEMENT);
      if (element != null)
      {
        // The integer is cast without a range check, so an unknown number gives an undefined
        // ArchiveContent value instead of an error; for example "7" becomes (ArchiveContent)7.
        ArchiveMode = (ArchiveContent)int.Parse(element.Value);
      }

      element = xmlContent.Element(FILE_NAME_ELEMENT);
      if (element != null)
      {
        FileName = element.Value;
      }
    }

    /// <summary>
    ///     Saves the <see cref = "Content" /> to an xml data structure.
    /// </summary>
    /// <returns>The xml equivalent of the <see cref = "Content" /> instance.</returns>
    public XElement SaveToXml()
    {
      XElement content = new XElement(ROOT_ELEMENT);
      // A null Label, Comment or FileName produces an empty element, which Read returns as an
      // empty string instead of null.
      XElement name = new XElement(NAME_ELEMENT, Label);
      XElement comment = new XElement(COMMENT_ELEMENT, Comment);
      // XElement formats values with XmlConvert, so dates come out in ISO 8601 form and bools as
      // lowercase true or false, both of which Read parses back.
      XElement expDate = new XElement(EXPORT_DATE_ELEMENT, CreationDate);
      XElement lastDate = new XElement(LAST_SERVER_CHANGE_DATE_ELEMENT, LastServerChangeDate);
      XElement dbVersion = new XElement(DBVERSION_ELEMENT, DbVersion);
      XElement exportServerVersion = new XElement(EXPORT_SERVER_VERSION, ExportServerVersion);

      // Unset contacts stay null; XContainer.Add skips null items, so no element is written and
      // Read later leaves the property null.
      XElement installer = null;
      if (Installer != null)
      {
        installer = Installer.SaveToXml();
      }

      XElement client = null;
      if (Client != null)
      {
        client = Client.SaveToXml();
      }

      XElement archiveMode = new XElement(ARCHIVE_MODE_ELEMENT, (int)ArchiveMode);
      XElement fileName = new XElement(FILE_NAME_ELEMENT, FileName);

      XAttribute reference = new XAttribute(IS_REFERENCE_ATTRIBUTE, IsReference);
      XAttribute automatic = new XAttribute(IS_AUTOMATIC_ATTRIBUTE, IsAutomatic);

      // Elements and attributes go through one Add call; the attributes are attached to the root
      // wherever they sit in the argument list.
      content.Add(name, comment, expDate, lastDate, dbVersion, exportServerVersion, archiveMode, installer, client, reference, automatic, fileName);

      return content;
    }

    #endregion

    /// <summary>
    /// Copies only descriptive information; this instance keeps its own dates, versions, file
    /// names, storage places, archive mode and target size. A null source changes nothing.
    /// </summary>
    public void CopyInfo(Content source)
    {
      if (source == null)
      {
        return;
      }
      if (source.m_Client == null)
      {
        m_Client = null;
      }
      else
      {
        // A new contact object is built from the source's, so this instance does not hold the same
        // contact object as source.
        m_Client = new ClientContact(source.m_Client);
      }

      if (source.m_Installer == null)
      {
        m_Installer = null;
      }
      else
      {
        m_Installer = new InstallerContact(source.m_Installer);
      }

      m_Comment = source.m_Comment;
      m_Label = source.m_Label;
      m_ArchiveVersion = source.m_ArchiveVersion;
      m_IsAutomatic = source.m_IsAutomatic;
      m_IsReference = source.m_IsReference;
    }
  }
}
