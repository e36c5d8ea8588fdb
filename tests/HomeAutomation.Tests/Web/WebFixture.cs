using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Braroren.Open.Common.CommunicationLayer.UPnPDiscoveryHost;
using Braroren.Open.Common.Http;
using Braroren.Open.Common.Http.Processors;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALSqlCE;
using Braroren.Open.Server.Engine.WebServerEngine;
using Xunit;

namespace HomeAutomation.Tests.Web
{
    /// <summary>
    /// Starts what the server's Core starts for the web (Web/App.config: port 2899 on 127.0.0.1): the data layer on a
    /// database built from the shipped scripts, the web server engine, the REST API's processors and the UPnP discovery host.
    /// </summary>
    public class WebFixture : IDisposable
    {
        public const string BaseUrl = "http://127.0.0.1:2899/";
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N"));
        private readonly DALSqlCE m_Dal;
        private readonly HttpManager m_HttpManager = new HttpManager();
        public readonly WebServerEngine Engine = new WebServerEngine();

        public WebFixture()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(bin, "www"));
            Directory.CreateDirectory(Path.Combine(bin, "data"));
            Directory.CreateDirectory(Path.Combine(m_Root, "Data"));
            foreach (string script in new[] { "DatabaseScripts.xml", "DatabaseScripts.xsd", "DatabaseCreationScripts.xml" })
                File.Copy(Path.Combine(bin, "Data", script), Path.Combine(m_Root, "Data", script));
            m_Dal = new DALSqlCE(m_Root);
            m_Dal.Configure(new Dictionary<string, string> { { "DataSource", m_Root + "\\Data\\DataBase.sdf" }, { "Password", "pw" } });
            // The home group (ID 1) that imports and groups hang under; the creation scripts do not insert it.
            using (var connection = new System.Data.SqlServerCe.SqlCeConnection("Data Source='" + m_Root + "\\Data\\DataBase.sdf'; Password='pw'"))
            using (var insert = new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO Groups (Name, ParentID, IconID, BackgroundID, Description) VALUES ('My home', 0, 'L0_A_A_0001', '', '')", connection))
            {
                connection.Open();
                insert.ExecuteNonQuery();
            }
            DALAccessor.Instance.DataLayer = m_Dal;

            Engine.Start();
            m_HttpManager.Start();
            // Engines in the order HttpProcessorFactory reads them: time programs, home server, devices, sequences, resources.
            // Of them only the sequence engine is in the build yet, so the other processors answer only where they stop before
            // their engine.
            List<object> engines = new List<object> { null, null, null, new Braroren.Open.Server.Engine.SequenceEngine.SequenceEngine(), null };
            m_HttpManager.AddProcessor(HttpVerb.Get | HttpVerb.Post | HttpVerb.Put | HttpVerb.Delete, typeof(TimeProgramProcessor), engines);
            m_HttpManager.AddProcessor(HttpVerb.Get | HttpVerb.Post | HttpVerb.Put | HttpVerb.Delete, typeof(Braroren.Open.Common.Http.Processors.SequenceProcessor), engines);
            DiscoveryHost.Start();
        }

        /// <summary>Sends a request and returns the status code and the body.</summary>
        public static string Send(string method, string path, string body, string contentType, out int status)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + path.TrimStart('/'));
            request.Method = method;
            request.Proxy = null;
            if (contentType != null) request.ContentType = contentType;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                status = (int)response.StatusCode;
                return reader.ReadToEnd();
            }
        }

        public void Dispose()
        {
            DiscoveryHost.Stop();
            m_HttpManager.Stop();
            Engine.Stop();
            m_Dal.CloseConnection();
            Directory.Delete(m_Root, true);
        }
    }

    /// <summary>Runs alone: the data layer is process-wide (DALAccessor) and the ports are fixed.</summary>
    [CollectionDefinition("Web", DisableParallelization = true)]
    public class WebCollection : ICollectionFixture<WebFixture> { }
}
