// Stand-in for the vendor portal (a WCF BasicHttpBinding server that cannot be had): an HttpListener on
// 127.0.0.1 that serves vpnConfig.ashx (every portal host name resolves to this listener) and answers
// the SOAP operations the server's proxies call: publication, keep-alive, archives (kept in memory)
// and certificate state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PortalStandIn
{
    public class PortalServer : IDisposable
    {
        private const string TEMPURI = "http://tempuri.org/";
        private const string PORTAL_CONTRACT = "http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Portal.Contract";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Archive { public string Label, Description; public bool Automatic, IsReference; public string TimeStamp, Data; }

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly Dictionary<string, Archive> m_Archives = new Dictionary<string, Archive>();

        /// <summary>host:port of the listener, given as the portal address.</summary>
        public string Address { get; private set; }
        /// <summary>The publications received, in order.</summary>
        public List<string> Publications = new List<string>();
        /// <summary>The heartbeats received: serial number and version.</summary>
        public List<string> HeartBeats = new List<string>();
        /// <summary>Serial numbers whose certificate the portal asks to remove.</summary>
        public HashSet<string> CertificatesToRemove = new HashSet<string>();
        /// <summary>Serial numbers whose certificate state was asked.</summary>
        public List<string> CertificateStateQueries = new List<string>();

        public PortalServer(int port)
        {
            Address = "127.0.0.1:" + port;
            m_Listener.Prefixes.Add("http://" + Address + "/");
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "Portal stand-in" }.Start();
        }

        private void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_Listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e) { Console.Error.WriteLine("Portal stand-in: " + e); context.Response.StatusCode = 500; }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            if (context.Request.Url.AbsolutePath.EndsWith("/vpnConfig.ashx", StringComparison.OrdinalIgnoreCase))
            {
                body = "<VpnConfigurationBO><Ws>" + string.Join("", new[] { "ws.homeportal.example", "ws.braroren.domovea", "wsr.braroren.domovea" }
                    .Select(name => "<VpnWsBO><DomainName>" + name + "</DomainName><Ip>" + Address + "</Ip></VpnWsBO>").ToArray()) + "</Ws></VpnConfigurationBO>";
                Write(context, "text/xml", body);
                return;
            }
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            XElement request;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
                request = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            lock (m_Archives) body = Reply(operation, request);
            // An unmatched operation gets a bare 404 here, whereas a WCF service answers a
            // SOAPAction it has no operation for with an ActionNotSupported SOAP fault.
            if (body == null) { context.Response.StatusCode = 404; return; }
            Write(context, "text/xml; charset=utf-8",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + "Response xmlns=\"" + TEMPURI + "\">"
                + body + "</" + operation + "Response></s:Body></s:Envelope>");
        }

        private static string Value(XElement element, string name)
        {
            XElement found = element.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
            return found == null ? null : found.Value;
        }

        private static string Result(string operation, string members)
        {
            return "<" + operation + "Result xmlns:a=\"" + PORTAL_CONTRACT + "\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" + members + "</" + operation + "Result>";
        }

        private string Reply(string operation, XElement request)
        {
            string label = Value(request, "Label");
            Archive archive;
            switch (operation)
            {
                case "Publish":
                    Publications.Add(Value(request, "content"));
                    return "<PublishResult>true</PublishResult><errorCode>NoError</errorCode>";
                case "HeartBeat":
                    HeartBeats.Add(Value(request, "serialNumber") + " " + Value(request, "serverVersion"));
                    return "<HeartBeatResult>true</HeartBeatResult>";
                case "Backup":
                    bool known = m_Archives.ContainsKey(label);
                    if (!known)
                        m_Archives[label] = new Archive { Label = label, Description = Value(request, "Description"), Automatic = Value(request, "Automatic") == "true", TimeStamp = Value(request, "TimeStamp"), Data = Value(request, "Data") };
                    return Result(operation, known ? Error("ArchiveNameAlreadyUsed") + "<a:Success>false</a:Success>" : "<a:Success>true</a:Success>");
                case "Export":
                    return Result(operation, m_Archives.TryGetValue(label, out archive) ? "<a:Data>" + archive.Data + "</a:Data><a:Success>true</a:Success>" : Error("FileNotFoundException") + "<a:Success>false</a:Success>");
                case "GetArchives":
                    return Result(operation, "<a:Backups>" + string.Join("", m_Archives.Values.Select(a => "<a:BackupData><a:Automatic>" + (a.Automatic ? "true" : "false") + "</a:Automatic><a:Description>"
                        + SecurityElement(a.Description) + "</a:Description><a:IsReference>" + (a.IsReference ? "true" : "false") + "</a:IsReference><a:Label>" + SecurityElement(a.Label)
                        + "</a:Label><a:TimeStamp>" + a.TimeStamp + "</a:TimeStamp></a:BackupData>").ToArray()) + "</a:Backups>");
                case "DeleteArchive":
                    return Result(operation, "<a:Success>" + (m_Archives.Remove(label) ? "true" : "false") + "</a:Success>");
                case "SetReferenceArchive":
                    foreach (Archive a in m_Archives.Values) a.IsReference = a.Label == label;
                    return Result(operation, "<a:Success>" + (m_Archives.ContainsKey(label) ? "true" : "false") + "</a:Success>");
                case "SetComment":
                    if (m_Archives.TryGetValue(label, out archive)) archive.Description = Value(request, "Comment");
                    return Result(operation, "<a:Success>" + (archive != null ? "true" : "false") + "</a:Success>");
                case "GetCertificateState":
                    CertificateStateQueries.Add(Value(request, "serialNumber"));
                    return Result(operation, "<a:CertificateToRemove>" + (CertificatesToRemove.Contains(Value(request, "serialNumber")) ? "true" : "false")
                        + "</a:CertificateToRemove><a:DeleteCause>None</a:DeleteCause>");
            }
            return null;
        }

        private static string Error(string code)
        {
            return "<Error xmlns=\"http://schemas.datacontract.org/2004/07/Braroren.Open.Portal.Services.Common.Contract\"><ErrorCode>" + code + "</ErrorCode><ErrorMessage>" + code + "</ErrorMessage></Error>";
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "");
        }

        private static void Write(HttpListenerContext context, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}
