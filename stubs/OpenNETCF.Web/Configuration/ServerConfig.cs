// Stand-in for OpenNETCF.Web (Padarn): the WebServer configuration section of the .exe.config.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace OpenNETCF.Web.Configuration
{
    /// <summary>A Directory entry of VirtualDirectories.</summary>
    public class VirtualDirectory
    {
        public string VirtualPath { get; set; }
        public string PhysicalPath { get; set; }
        public bool RequireAuthentication { get; set; }
    }

    /// <summary>An add entry of httpHandlers: verbs ("*" or a comma list), path ("*" at its end matches a prefix) and handler type.</summary>
    public class HttpHandlerEntry
    {
        public string Verb { get; set; }
        public string Path { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// &lt;WebServer DefaultPort="80" LocalIP="0.0.0.0" DocumentRoot="www"&gt; with DefaultDocuments/Document,
    /// VirtualDirectories/Directory and httpHandlers/add children.
    /// </summary>
    public class ServerConfig
    {
        public int Port { get; set; }
        public string LocalIP { get; set; }
        public string DocumentRoot { get; set; }
        public List<string> DefaultDocuments { get; private set; }
        public List<VirtualDirectory> VirtualDirectories { get; private set; }
        public List<HttpHandlerEntry> HttpHandlers { get; private set; }

        public ServerConfig()
        {
            Port = 80;
            LocalIP = "0.0.0.0";
            DocumentRoot = string.Empty;
            DefaultDocuments = new List<string>();
            VirtualDirectories = new List<VirtualDirectory>();
            HttpHandlers = new List<HttpHandlerEntry>();
        }

        /// <summary>The WebServer section of the application's configuration file (read anew on each call).</summary>
        public static ServerConfig GetConfig()
        {
            ConfigurationManager.RefreshSection("WebServer");
            return ConfigurationManager.GetSection("WebServer") as ServerConfig ?? new ServerConfig();
        }

        internal static ServerConfig Parse(XmlNode section)
        {
            ServerConfig config = new ServerConfig();
            config.Port = int.Parse(Attribute(section, "DefaultPort") ?? "80");
            config.LocalIP = Attribute(section, "LocalIP") ?? config.LocalIP;
            config.DocumentRoot = Attribute(section, "DocumentRoot") ?? config.DocumentRoot;
            foreach (XmlNode node in section.SelectNodes("DefaultDocuments/Document"))
                config.DefaultDocuments.Add(node.InnerText.Trim());
            foreach (XmlNode node in section.SelectNodes("VirtualDirectories/Directory"))
                config.VirtualDirectories.Add(new VirtualDirectory
                {
                    VirtualPath = Attribute(node, "VirtualPath"),
                    PhysicalPath = Attribute(node, "PhysicalPath"),
                    RequireAuthentication = string.Equals(Attribute(node, "RequireAuthentication"), "true", StringComparison.OrdinalIgnoreCase)
                });
            foreach (XmlNode node in section.SelectNodes("httpHandlers/add"))
                config.HttpHandlers.Add(new HttpHandlerEntry { Verb = Attribute(node, "verb"), Path = Attribute(node, "path"), Type = Attribute(node, "type") });
            return config;
        }

        private static string Attribute(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }
    }

    /// <summary>Section handler named in configSections: type="OpenNETCF.Web.Configuration.ServerConfigurationHandler, OpenNETCF.Web".</summary>
    public class ServerConfigurationHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return ServerConfig.Parse(section);
        }
    }
}
