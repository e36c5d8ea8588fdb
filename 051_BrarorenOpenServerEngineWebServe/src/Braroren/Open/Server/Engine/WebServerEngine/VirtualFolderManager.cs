using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using log4net;
using System.Reflection;
using System.Security;

namespace Braroren.Open.Server.Engine.WebServerEngine
{
    /// <summary>
    /// Edits the Directory entries under VirtualDirectories in the executable's .config file.
    /// </summary>
    public class VirtualFolderManager
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine");
        
        private static readonly string VIRTUAL_FOLDERS_NODE = "VirtualDirectories";
        private static readonly string WEB_SERVER_NODE = "WebServer";
        private static readonly string DIRECTORY_NODE = "Directory";
        private static readonly string VIRTUAL_PATH_ATTR = "VirtualPath";
        private static readonly string PHYSICAL_PATH_ATTR = "PhysicalPath";
        private static readonly string VIRTUAL_FOLDER_DEFINITION="<Directory VirtualPath=\"{0}\" PhysicalPath=\"{1}\" RequireAuthentication=\"{2}\"/>";
        private static readonly string CONFIG_EXTENSION = ".config";

        private string m_ConfigurationPath = String.Empty;

        public VirtualFolderManager()
        {
            try
            {
                // retrieve the name of the config file
                m_ConfigurationPath  = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), "*.exe.config").FirstOrDefault() ?? String.Empty;
                if (logger.IsInfoEnabled)
                {
                    logger.Info("configuration file path: " + m_ConfigurationPath);
                }
            }
            catch (FileNotFoundException e)
            {
                logger.Error("Error while getting the path to configuration file", e);
            }
        }

        public void AddVirtualFolder(string virtualPath, string physicalPath, bool authentication)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("add virtual folder virtual path: " + virtualPath + " physical path: " + physicalPath);
            }
            // With an empty configuration path, or an empty argument, nothing is changed.
            if (!String.IsNullOrEmpty(virtualPath) && !String.IsNullOrEmpty(physicalPath) && !String.IsNullOrEmpty(m_ConfigurationPath))
            {
                // get the configuration file
                XElement document = XElement.Load(m_ConfigurationPath);
                if (document != null)
                {
                    // search for virtual folder node
                    XElement virtualFoldersNode = document.Descendants(VIRTUAL_FOLDERS_NODE).FirstOrDefault();
                    // If there is no WebServer element either, the new node is never attached, and
                    // the folder added below is not saved.
                    if (virtualFoldersNode == null)
                    {
                        // the virtual folders node does not exist, creates it
                        virtualFoldersNode = new XElement(VIRTUAL_FOLDERS_NODE);

                        // get the web server node
                        XElement webServerNode = document.Descendants(WEB_SERVER_NODE).FirstOrDefault();
                        if (webServerNode != null)
                        {
                            // add the virtual folders node to the web server node
                            webServerNode.Add(virtualFoldersNode);
                        }
                    }
                    // the virtual folder node exist, check that the virtual folder we want to add do not exist
                    else
                    {
                        // retrieve all the folders in the document
                        XElement sameFolder = document.Descendants(DIRECTORY_NODE).Where(n => n.Attribute(VIRTUAL_PATH_ATTR).Value == virtualPath && n.Attribute(PHYSICAL_PATH_ATTR).Value == physicalPath).FirstOrDefault();
                        if (sameFolder != null)
                        {
                            // delete the old folder
                            sameFolder.Remove();
                        }
                    }
                    // create the definition of the new virtual folder
                    string node = string.Format(VIRTUAL_FOLDER_DEFINITION, SecurityElement.Escape(virtualPath), SecurityElement.Escape(physicalPath), authentication);

                    XElement newNode = XElement.Parse(node);
                    virtualFoldersNode.Add(newNode);

                    // The whole file is rewritten on every add.
                    document.Save(m_ConfigurationPath);
                }
            }
        }

        public void RemoveVirtualFolder(string physicalPath)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("remove virtual folder physical path: " + physicalPath);
            }
            if (!String.IsNullOrEmpty(physicalPath) && !String.IsNullOrEmpty(m_ConfigurationPath))
            {
                // get the configuration file
                XElement document = XElement.Load(m_ConfigurationPath);
                if (document != null)
                {

                    // get the virtual folder for the given path
                    // retrieve all the folder in the virtual folders node
                    XElement sameFolder = document.Descendants(DIRECTORY_NODE).Where(n => n.Attribute(PHYSICAL_PATH_ATTR).Value == physicalPath).FirstOrDefault();
                    if (sameFolder != null)
                    {
                        // delete the old folder
                        sameFolder.Remove();
                    }
                }

                // save the new document
                document.Save(m_ConfigurationPath);
            }
        }
    }
}
