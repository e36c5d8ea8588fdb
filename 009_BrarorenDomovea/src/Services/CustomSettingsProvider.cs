/*
 * Stores application settings for the .NET settings system in an XML file under the local
 * application data folder, in a path built from COMPANY_NAME, the product name and a Client
 * subfolder. The file is loaded lazily into one cached XmlDocument; if loading fails, a fresh
 * document with the configSections, sectionGroup and userSettings skeleton is built instead.
 * GetPropertyValues reads each setting from that document through GetSetting, which falls back to
 * the property default. SetPropertyValues writes every value through SetSetting and then saves the
 * whole document, creating the folder first. Most names and paths are computed once and cached in
 * fields.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Braroren.Domovea.Services
{
    public class CustomSettingsProvider : SettingsProvider
    {
        private const String COMPANY_NAME = "Braroren";
        private const String CLIENT = "Client";
        private const String XML_ROOT = "configuration";
        private const String CONFIG_NODE = "configSections";
        private const String GROUP_NODE = "sectionGroup";
        private const String USER_NODE = "userSettings";

        /// <summary>
        /// Cached element name for this application's settings section; an assembly named Foo gives
        /// Foo.Properties.Settings.
        /// </summary>
        private String m_AppNode;
        /// <summary>
        /// Single in-memory copy of the settings file, shared by reads and writes; it is created on
        /// first access to XmlConfiguration and written to disk only by SetPropertyValues.
        /// </summary>
        private XmlDocument m_XmlDoc;
        private String m_SettingsFilePath;
        private String m_ApplicationPath;
        private Version m_Version;
        private String m_ProductName;
        private String m_ApplicationName;

        public override String ApplicationName
        {
            get
            {
                // Taken from the assembly that contains this provider and cached; the setter
                // ignores assigned values, so the name cannot be changed from outside.
                return m_ApplicationName ?? (m_ApplicationName = Assembly.GetExecutingAssembly().GetName().Name);
            }

            set
            {
            }
        }
        public String CompanyName
        {
            get
            {
                return COMPANY_NAME;
            }
        }
        public String ProductName
        {
            get
            {
                if (m_ProductName == null)
                {
                    // Uses the calling assembly's product attribute and caches the result, so
                    // later reads return the first value found; an assembly without the attribute
                    // gives an empty string.
                    Object[] objArr = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    m_ProductName = (objArr.Length == 0) ? "" : ((AssemblyProductAttribute)objArr[0]).Product;
                }

                return m_ProductName;
            }
        }
        public String Title
        {
            get
            {
                // Not cached: each read checks the calling assembly's title attribute, and a
                // missing or empty title falls back to the executing assembly's file name without
                // extension, taken from its CodeBase.
                Object[] objArr = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (objArr.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)objArr[0];

                    if (titleAttribute.Title.Length > 0)
                    {
                        return titleAttribute.Title;
                    }
                }

                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }
        public Version Version
        {
            get
            {
                // Cached on first read from the calling assembly's version.
                return m_Version ?? (m_Version = Assembly.GetCallingAssembly().GetName().Version);
            }
        }
        public String AppNode
        {
            get
            {
                var appNode = m_AppNode;
                if (appNode != null)
                {
                    return appNode;
                }

                return m_AppNode = String.Format(CultureInfo.InvariantCulture, "{0}{1}", ApplicationName, ".Properties.Settings");
            }
        }
        public String SettingsFilePath
        {
            get
            {
                var settingsFilePath = m_SettingsFilePath;
                if (settingsFilePath != null)
                {
                    return settingsFilePath;
                }

                // With ApplicationName Foo the path is the app path, then Client, then Foo.config.
                // GetAppPath and GetSettingsFilename are virtual, so a subclass can move the file,
                // but only before this value is first cached.
                return m_SettingsFilePath = String.Format(CultureInfo.InvariantCulture, @"{0}\{1}\{2}", GetAppPath(), CLIENT, GetSettingsFilename());
            }
        }
        public override String Name
        {
            get
            {
                return "CustomSettingsProvider";
            }
        }

        private XmlDocument XmlConfiguration
        {
            get
            {
                if (m_XmlDoc == null)
                {
                    m_XmlDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external resources such as DTDs
                    // referenced by the file.
                    m_XmlDoc.XmlResolver = null;

                    try
                    {
                        // Any failure here, whether a missing file on first run or malformed XML,
                        // goes to the catch block, which builds a new default document instead of
                        // raising the error.
                        m_XmlDoc.Load(SettingsFilePath);
                    }
                    catch (Exception)
                    {
                        // Builds the layout that GetSetting and SetSetting expect: an XML
                        // declaration, then a configuration root holding configSections with a
                        // userSettings sectionGroup that declares a section named AppNode, and a
                        // userSettings element holding an empty AppNode element, to which
                        // SetSetting appends new setting elements.
                        m_XmlDoc = new XmlDocument();
                        XmlDeclaration xmldecl = m_XmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                        m_XmlDoc.AppendChild(xmldecl);
                        XmlElement xmlroot = m_XmlDoc.CreateElement(XML_ROOT);
                        m_XmlDoc.AppendChild(xmlroot);

                        XmlElement configSections = m_XmlDoc.CreateElement(CONFIG_NODE);
                        m_XmlDoc.DocumentElement.PrependChild(configSections);

                        XmlElement sectionGroups = m_XmlDoc.CreateElement(GROUP_NODE);
                        sectionGroups.SetAttribute("name", USER_NODE);
                        sectionGroups.SetAttribute("type", "System.Configuration.UserSettingsGroup");
                        configSections.AppendChild(sectionGroups);

                        XmlElement clientSettings = m_XmlDoc.CreateElement("section");
                        clientSettings.SetAttribute("name", AppNode);
                        clientSettings.SetAttribute("type", "System.Configuration.ClientSettingsSection");
                        sectionGroups.AppendChild(clientSettings);

                        XmlElement settinGroups = m_XmlDoc.CreateElement(USER_NODE);
                        m_XmlDoc.DocumentElement.AppendChild(settinGroups);

                        XmlElement applicationNode = m_XmlDoc.CreateElement(AppNode);
                        settinGroups.AppendChild(applicationNode);
                    }
                }

                return m_XmlDoc;
            }
        }

        public override void Initialize(String name, NameValueCollection config)
        {
            // The name passed in is ignored; the provider is always initialized under
            // ApplicationName.
            base.Initialize(ApplicationName, config);
        }

        public virtual String GetSettingsFilename()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}{1}", ApplicationName, ".config");
        }

        public virtual String GetAppPath()
        {
            // Cached after the first call; the result is LocalApplicationData, then CompanyName,
            // then ProductName, joined with backslashes.
            return m_ApplicationPath ?? (m_ApplicationPath = String.Format(@"{0}\{1}\{2}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CompanyName, ProductName));
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection settings)
        {
            var values = new SettingsPropertyValueCollection();

            foreach (SettingsProperty prop in settings)
            {
                // Each value is marked clean and handed over in serialized form; the settings base
                // deserializes it into the property's type when the value is first read.
                values.Add(new SettingsPropertyValue(prop) { IsDirty = false, SerializedValue = GetSetting(prop) });
            }

            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection settings)
        {
            foreach (SettingsPropertyValue value in settings)
            {
                // All values are written into the cached document first, then the document is
                // saved in one step.
                SetSetting(value);
            }

            try
            {
                // Creates the settings folder on first save. Any I/O or permission failure in this
                // block is swallowed, so the caller gets no error and the in-memory document still
                // holds the new values.
                if (!Directory.Exists(Path.GetDirectoryName(SettingsFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
                }

                XmlConfiguration.Save(SettingsFilePath);
            }
            catch (Exception)
            {
            }
        }

        private Object GetSetting(SettingsProperty setProp)
        {
            try
            {
                // String-serialized settings return the text of the first child of the matching
                // setting element, which is its value element.
                if (setProp.SerializeAs.ToString() == "String")
                {
                    // SelectSingleNode returns null when no setting has this name, so the member
                    // access throws and control moves to the catch block, which serves the
                    // default.
                    return XmlConfiguration.SelectSingleNode("//setting[@name='" + setProp.Name + "']").FirstChild.InnerText;
                }

                String type = setProp.PropertyType.ToString();
                // Non-string settings must hold an XML-serialized string array; only
                // StringCollection is rebuilt from it, and any other type yields an empty string.
                String valueString = XmlConfiguration.SelectSingleNode("//setting[@name='" + setProp.Name + "']").FirstChild.InnerXml;

                XmlSerializer serializer = new XmlSerializer(typeof(String[]));
                // The reader is opened in element-fragment mode, so the stored XML is parsed
                // straight from the string without a surrounding document.
                String[] valueArr = (String[])serializer.Deserialize(new XmlTextReader(valueString, XmlNodeType.Element, null));
                switch (type)
                {
                    case "System.Collections.Specialized.StringCollection":
                        var sc = new StringCollection();
                        sc.AddRange(valueArr);
                        return sc;

                    default:
                        return "";
                }
            }
            catch (Exception)
            {
                // A string default is returned as text; any other default is parsed as a
                // serialized string array, just like stored data, and a null default gives an
                // empty string. An exception on this path is not caught and reaches the caller.
                if (setProp.DefaultValue != null)
                {
                    if (setProp.SerializeAs.ToString() == "String")
                    {
                        return setProp.DefaultValue.ToString();
                    }

                    String type = setProp.PropertyType.ToString();
                    String valueString = setProp.DefaultValue.ToString();

                    XmlSerializer serializer = new XmlSerializer(typeof(String[]));
                    String[] valueArr = (String[])serializer.Deserialize(new XmlTextReader(valueString, XmlNodeType.Element, null));
                    switch (type)
                    {
                        case "System.Collections.Specialized.StringCollection":
                            var sc = new StringCollection();
                            sc.AddRange(valueArr);
                            return sc;

                        default:
                            return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        private void SetSetting(SettingsPropertyValue setProp)
        {
            XmlNode node = null;
            try
            {
                // Looks up the value element of an existing setting; when the setting is missing
                // the lookup throws, which is treated as not found.
                node = XmlConfiguration.SelectSingleNode("//setting[@name='" + setProp.Name + "']").FirstChild;
            }
            catch (Exception)
            {
                node = null;
            }

            if (node != null)
            {
                if (setProp.Property.SerializeAs.ToString() == "String")
                {
                    node.InnerText = setProp.SerializedValue.ToString();
                }
                else
                {
                    // A UTF-16 XML declaration in the serialized value is removed, since a
                    // declaration cannot appear inside element content.
                    node.InnerXml = setProp.SerializedValue.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
                }
            }

            else
            {
                // New settings go under the AppNode element, whether it came from the loaded file
                // or the default skeleton. m_XmlDoc is used directly below, which works because
                // the XmlConfiguration access above has already created it.
                XmlNode settingNode = XmlConfiguration.SelectSingleNode("//" + AppNode);
                XmlElement valueEle = m_XmlDoc.CreateElement("setting");
                valueEle.SetAttribute("name", setProp.Name);
                // The serializeAs attribute records String or Xml, the same choice that decides
                // below whether the value is stored as text or as inner XML.
                valueEle.SetAttribute("serializeAs", setProp.Property.SerializeAs.ToString() == "String" ? "String" : "Xml");

                settingNode.AppendChild(valueEle);

                XmlElement valueNode = m_XmlDoc.CreateElement("value");
                if (setProp.Property.SerializeAs.ToString() == "String")
                {
                    valueNode.InnerText = setProp.SerializedValue.ToString();
                }
                else
                {
                    valueNode.InnerXml = setProp.SerializedValue.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
                }

                valueEle.AppendChild(valueNode);
            }
        }
    }
}
