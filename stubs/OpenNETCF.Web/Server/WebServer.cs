// Stand-in for OpenNETCF.Web (Padarn): the web server, over HttpListener, configured by the WebServer section.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using OpenNETCF.Web.Configuration;

namespace OpenNETCF.Web.Server
{
    /// <summary>
    /// Serves the httpHandlers first, then files of the virtual directories and of the document root.
    /// </summary>
    public class WebServer
    {
        private HttpListener m_Listener;

        public ServerConfig Configuration { get; private set; }

        public WebServer()
        {
            Configuration = ServerConfig.GetConfig();
        }

        public void Start()
        {
            Configuration = ServerConfig.GetConfig();
            string host = Configuration.LocalIP == "0.0.0.0" ? "*" : Configuration.LocalIP;
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add(string.Format("http://{0}:{1}/", host, Configuration.Port));
            m_Listener.Start();
            m_Listener.BeginGetContext(OnContext, m_Listener);
        }

        public void Stop()
        {
            if (m_Listener == null) return;
            m_Listener.Close();
            m_Listener = null;
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListener listener = (HttpListener)result.AsyncState;
            HttpListenerContext listenerContext;
            try
            {
                listenerContext = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, listener);
            }
            catch (Exception)
            {
                return; // stopped
            }
            HttpContext context = new HttpContext(listenerContext);
            try
            {
                Process(context);
            }
            catch (Exception)
            {
                context.Response.StatusCode = 500;
            }
            try { context.Response.End(); } catch (Exception) { }
        }

        private void Process(HttpContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Path);
            foreach (HttpHandlerEntry entry in Configuration.HttpHandlers)
            {
                bool verb = entry.Verb == "*" || entry.Verb.Split(',').Any(v => string.Equals(v.Trim(), context.Request.HttpMethod, StringComparison.OrdinalIgnoreCase));
                bool match = entry.Path.EndsWith("*")
                    ? path.StartsWith(entry.Path.TrimEnd('*'), StringComparison.OrdinalIgnoreCase)
                    : string.Equals(path, entry.Path, StringComparison.OrdinalIgnoreCase);
                if (verb && match)
                {
                    IHttpHandler handler = (IHttpHandler)Activator.CreateInstance(Type.GetType(entry.Type, true), true);
                    handler.ProcessRequest(context);
                    return;
                }
            }
            string file = FindFile(path);
            if (file == null)
            {
                context.Response.StatusCode = (int)HttpErrorCode.NotFound;
                return;
            }
            context.Response.ContentType = ContentType(file);
            context.Response.WriteBytes(File.ReadAllBytes(file));
        }

        /// <summary>The file a path names, its letters' case ignored as on the box's file system.</summary>
        private string FindFile(string path)
        {
            string root = Configuration.DocumentRoot;
            string relative = path.TrimStart('/');
            foreach (VirtualDirectory directory in Configuration.VirtualDirectories)
            {
                string prefix = directory.VirtualPath.Trim('/') + "/";
                if (relative.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    root = directory.PhysicalPath;
                    relative = relative.Substring(prefix.Length);
                    break;
                }
            }
            string current = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root.Replace('\\', Path.DirectorySeparatorChar));
            foreach (string part in relative.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Directory.Exists(current) || part == "..") return null;
                current = Directory.GetFileSystemEntries(current).FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                if (current == null) return null;
            }
            if (Directory.Exists(current))
            {
                string directory = current;
                current = Configuration.DefaultDocuments.Select(d => Path.Combine(directory, d)).FirstOrDefault(File.Exists);
            }
            return current != null && File.Exists(current) ? current : null;
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml": return "text/xml";
                case ".htm":
                case ".html": return "text/html";
                case ".txt": return "text/plain";
                case ".jpg": return "image/jpeg";
                case ".png": return "image/png";
                default: return "application/octet-stream";
            }
        }
    }
}
