/*
 * Builds the HTTP messages a UPnP device host sends: XML description and HTML presentation
 * responses that carry a body, and bodyless SSDP NOTIFY announcements and M-SEARCH replies. Each
 * method fills a fresh message and returns it with no shared state, so calls can come in any
 * order. UPnPVersion pairs a major and a minor number.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Framework.UPnP.UPnPDeviceHost
{
    internal static class UPnPUtils
    {
        internal static HTTPMessage GenerateHTTPDescResponse(string server, string desc)
        {
            HTTPMessage msg = new HTTPMessage();
            msg.Version = "HTTP/1.1";
            msg.Status = "200";
            msg.Reason = "OK";
            // A new dictionary replaces whatever Headers held. Add throws on a repeated key, so
            // each header name can appear only once here.
            msg.Headers = new Dictionary<string, string>();
            msg.Headers.Add("Content-Type", "text/xml");
            // The value comes from the string's Length, so a 120-character desc gives "120". A
            // null desc throws here.
            msg.Headers.Add("Content-Length", desc.Length.ToString());
            msg.Headers.Add("Server", server);
            msg.Body = desc;
            return msg;
        }

        internal static HTTPMessage GeneratePresentationPage(string content)
        {
            HTTPMessage msg = new HTTPMessage();
            msg.Version = "HTTP/1.1";
            msg.Status = "200";
            msg.Reason = "OK";
            msg.Headers = new Dictionary<string, string>();
            msg.Headers.Add("Content-Type", "text/html");
            msg.Headers.Add("Content-Length", content.Length.ToString());
            msg.Body = content;
            return msg;
        }
        
        internal static HTTPMessage GenerateNotifyMessage(string server, int cacheControl, string nt, string nts, string usn, string hostAddr, int hostPort, string location)
        {
            return new HTTPMessage
            {
                Action = "NOTIFY",
                Version = "HTTP/1.1",
                RequestUri = "*",
                Headers =
                {
                    { "Host", string.Format("{0}:{1}", hostAddr, hostPort) },
                    { "NT", nt },
                    { "NTS", nts },
                    { "Location", location },
                    { "USN", usn },
                    { "Server", server },
                    { "Cache-Control", "max-age=" + cacheControl }
                }
            };
        }

        internal static HTTPMessage GenerateMsearchResponse(string server, int cacheControl, string st, string usn, string location)
        {
            // This is a response, so Status and Reason are set and Action and RequestUri are not.
            // EXT holds a single space, and Content-Length is fixed at "0" because no Body is set.
            return new HTTPMessage
            {
                Version = "HTTP/1.1",
                Status = "200",
                Reason = "OK",
                Headers =
                {
                    { "ST", st  },
                    { "USN", usn },
                    { "Location", location },
                    { "Server", server },
                    { "EXT", " " },
                    { "Cache-Control", "max-age=" + cacheControl },
                    { "Content-Length", "0" }
                }
            };            
        }
        
    }

    /// <summary>
    /// A mutable value type, so each assignment copies both numbers.
    /// </summary>
    public struct UPnPVersion
    {
        public int Major;
        public int Minor;
        public UPnPVersion(int maj, int min)
        {
            Major = maj;
            Minor = min;
        }
    }
}
