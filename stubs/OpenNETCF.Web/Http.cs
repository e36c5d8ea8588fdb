// Stand-in for OpenNETCF.Web (Padarn): the request/response types handlers see, over HttpListener.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace OpenNETCF.Web
{
    /// <summary>A handler of the requests mapped to it in the WebServer section's httpHandlers.</summary>
    public interface IHttpHandler
    {
        void ProcessRequest(HttpContext context);
        bool IsReusable { get; }
    }

    public enum HttpCacheability { NoCache = 1 }

    public enum HttpErrorCode { BadRequest = 400, NotFound = 404 }

    /// <summary>One request and its response.</summary>
    public class HttpContext
    {
        internal HttpContext(HttpListenerContext context)
        {
            Request = new HttpRequest(context.Request);
            Response = new HttpResponse(context.Response);
        }

        public HttpRequest Request { get; private set; }
        public HttpResponse Response { get; private set; }
    }

    public class HttpRequest
    {
        private readonly HttpListenerRequest m_Request;

        internal HttpRequest(HttpListenerRequest request) { m_Request = request; }

        public Uri Url { get { return m_Request.Url; } }
        public string Path { get { return m_Request.Url.AbsolutePath; } }
        public string HttpMethod { get { return m_Request.HttpMethod; } }
        public string ContentType { get { return m_Request.ContentType; } }
        public Stream InputStream { get { return m_Request.InputStream; } }
        public NameValueCollection QueryString { get { return m_Request.QueryString; } }
    }

    /// <summary>Sets the Cache-Control header of the response.</summary>
    public class HttpCachePolicy
    {
        private readonly HttpListenerResponse m_Response;

        internal HttpCachePolicy(HttpListenerResponse response) { m_Response = response; }

        public void SetCacheability(HttpCacheability cacheability)
        {
            m_Response.Headers[HttpResponseHeader.CacheControl] = cacheability == HttpCacheability.NoCache ? "no-cache" : cacheability.ToString().ToLower();
        }
    }

    /// <summary>Output is buffered until Flush (or the end of the request) sends it.</summary>
    public class HttpResponse
    {
        private readonly HttpListenerResponse m_Response;
        private readonly MemoryStream m_Buffer = new MemoryStream();
        private bool m_Sent;

        internal HttpResponse(HttpListenerResponse response)
        {
            m_Response = response;
            Cache = new HttpCachePolicy(response);
        }

        public int StatusCode { get { return m_Response.StatusCode; } set { m_Response.StatusCode = value; } }
        public string ContentType { get { return m_Response.ContentType; } set { m_Response.ContentType = value; } }
        public HttpCachePolicy Cache { get; private set; }

        public void Write(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s ?? string.Empty);
            m_Buffer.Write(bytes, 0, bytes.Length);
        }

        public void WriteLine(string s) { Write(s + "\r\n"); }

        internal void WriteBytes(byte[] bytes) { m_Buffer.Write(bytes, 0, bytes.Length); }

        public void Flush()
        {
            if (m_Buffer.Length == 0) return;
            if (!m_Sent) m_Response.SendChunked = m_Sent = true;
            m_Buffer.WriteTo(m_Response.OutputStream);
            m_Buffer.SetLength(0);
        }

        internal void End()
        {
            Flush();
            m_Response.Close();
        }
    }
}
