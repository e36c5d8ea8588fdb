/*
 * Sends one HTTP request to the web server at BaseUrl and returns the answer's body, with the
 * status code in an out parameter. Error statuses are returned the same way as successes, so tests
 * can assert on 400 answers. Failures that carry no response still throw.
 */
using System.IO;
using System.Net;
using System.Text;

namespace HomeAutomation.Tests.Web
{
    /// <summary>
    /// Requests to the web server that Core starts (App.config: port 2899 on 127.0.0.1).
    /// </summary>
    public static class WebFixture
    {
        public const string BaseUrl = "http://127.0.0.1:2899/";

        /// <summary>Sends a request and returns the status code and the body.</summary>
        public static string Send(string method, string path, string body, string contentType, out int status)
        {
            // TrimStart drops leading slashes, so "/API/x" and "API/x" give the same URL after the
            // trailing slash of BaseUrl.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + path.TrimStart('/'));
            request.Method = method;
            // With no proxy, loopback requests go straight to the server.
            request.Proxy = null;
            if (contentType != null) request.ContentType = contentType;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                // The body has to be fully written and its stream closed before GetResponse is
                // called.
                using (Stream stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
                            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            // Disposing both the response and the reader releases the connection for the next
            // request.
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                status = (int)response.StatusCode;
                return reader.ReadToEnd();
            }
        }
    }
}
