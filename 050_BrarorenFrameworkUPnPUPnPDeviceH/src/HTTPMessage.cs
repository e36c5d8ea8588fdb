using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Braroren.Framework.UPnP.UPnPDeviceHost
{
    /// <summary>
    /// Represents a HTTP message (request or response).
    /// </summary>
    public class HTTPMessage
    {
        /// <summary>
        /// Empty means the content is not built yet. While this stays null or empty, FullContent
        /// rebuilds it from the properties.
        /// </summary>
        private string m_FullContent = string.Empty;

        #region Properties

        /// <summary>
        /// Gets or sets the message body.
        /// </summary>
        /// <value>The message body.</value>
        public string Body { get; set; }

        /// <summary>
        /// Gets or sets the message headers.
        /// </summary>
        /// <value>The message headers.</value>
        public Dictionary<string, string> Headers { get; set; }

        /// <summary>
        /// Gets or sets the HTTP action (only used for request messages).
        /// </summary>
        /// <value>The HTTP action.</value>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the request URI (only used for request messages).
        /// </summary>
        /// <value>The request URI.</value>
        public string RequestUri { get; set; }

        /// <summary>
        /// Gets or sets the HTTP version.
        /// </summary>
        /// <value>The HTTP version.</value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the status (only used for response messages).
        /// </summary>
        /// <value>The status.</value>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the reason (only used for response messages).
        /// </summary>
        /// <value>The reason.</value>
        public string Reason { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HTTPMessage"/> is parsed.
        /// When set to <code>true</code>, the properties <see cref="Body"/>, <see cref="Headers"/>,
        /// <see cref="Action"/>, <see cref="RequestUri"/>, <see cref="Version"/>, <see cref="Status"/>
        /// and <see cref="Reason"/> are set during the call of <see cref="ParseMessage"/>.
        /// </summary>
        /// <value><c>true</c> if parsed; otherwise, <c>false</c>.</value>
        public bool IsParsed { get; set; }

        /// <summary>
        /// Gets or sets the full content of the HTTP message, after a call to ParseMessage() it is rebuilt from
        /// the object properties.
        /// </summary>
        /// <value>The full content of the HTTP message, egt.: GET /index.html HTTP/1.1 \r\n \r\n </value>
        public string FullContent
        {
            get
            {
                // The content is built once from the properties and then cached. Later property
                // changes are not reflected until FullContent is set to null or empty again.
                if (string.IsNullOrEmpty(this.m_FullContent))
                    this.m_FullContent = GenerateContent();
                return this.m_FullContent;
            }
            set { this.m_FullContent = value; }
        }

        /// <summary>
        /// Gets a value that indicates if the messages represent a response or a request.
        /// </summary>
        /// <value><c>true</c> if this instance is response; otherwise, <c>false</c>.</value>
        public bool IsResponse
        {
            // Any message with a null or empty Action counts as a response. A request must set
            // Action before its content is generated, or it gets the status-line layout.
            get { return string.IsNullOrEmpty(Action); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HTTPMessage"/> class.
        /// </summary>
        public HTTPMessage()
        {
            this.Headers = new Dictionary<string, string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HTTPMessage"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public HTTPMessage(string content)
        {
            // The text is stored as given. The properties stay unset until ParseMessage runs.
            FullContent = content;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Builds the start line, the headers, a blank line, then the body. AppendLine uses
        /// Environment.NewLine, which is CRLF on Windows. Example request line: "M-SEARCH *
        /// HTTP/1.1".
        /// </summary>
        private string GenerateContent()
        {
            StringBuilder packet = new StringBuilder();
            if (IsResponse)
                packet.AppendLine(string.Format("{0} {1} {2}", Version, Status, Reason));
            else
                packet.AppendLine(string.Format("{0} {1} {2}", Action, RequestUri, Version));

            foreach (KeyValuePair<string, string> header in Headers)
            {
                // EXT is written as a bare "EXT:" and any value stored for it is ignored.
                if (header.Key == "EXT")
                    packet.AppendLine(string.Format("{0}:", header.Key));
                else
                    packet.AppendLine(string.Format("{0}: {1}", header.Key, header.Value));
            }

            packet.AppendLine(); // Append an empty line that separates Body from Headers.
            packet.Append(Body);

            return packet.ToString();
        }

        /// <summary>
        /// Returns false on empty content, a start line with fewer than three parts, or a header
        /// line without ':'. IsParsed is set only on success. A repeated header name makes
        /// Dictionary.Add throw ArgumentException. Header keys are case-sensitive.
        /// </summary>
        internal bool ParseMessage()
        {
            if (string.IsNullOrEmpty(FullContent))
                return false;

            using (StringReader sr = new StringReader(FullContent))
            {
                // 1. Parsing the first line
                string firstLine = sr.ReadLine();
                // Splits on single spaces. "M-SEARCH * HTTP/1.1" gives three parts. With fewer
                // parts, whatever is present is stored and parsing fails.
                string[] split1stLine = firstLine.Split(' ');
                if (split1stLine.Length < 3)
                {
                    if (split1stLine.Length > 0 && !string.IsNullOrEmpty(split1stLine[0]))
                        this.Action = split1stLine[0];
                    if (split1stLine.Length > 1 && !string.IsNullOrEmpty(split1stLine[1]))
                        this.RequestUri = split1stLine[1];
                    if (split1stLine.Length > 2 && !string.IsNullOrEmpty(split1stLine[2]))
                        this.Version = split1stLine[2];

                    // There is a problem with this network stream.
                    return false;
                }
                // A first token starting with "HTTP" marks a status line. Reason keeps only the
                // third and fourth tokens, so "HTTP/1.1 404 Not Found Here" gives "Not Found".
                if (split1stLine[0].StartsWith("HTTP"))
                {
                    this.Version = split1stLine[0];
                    this.Status = split1stLine[1];
                    this.Reason = split1stLine[2] + (split1stLine.Length > 3 ? " " + split1stLine[3] : string.Empty);
                }
                else
                {
                    this.Action = split1stLine[0];
                    this.RequestUri = split1stLine[1];
                    this.Version = split1stLine[2];
                }

                // Replaces any headers set before parsing.
                this.Headers = new Dictionary<string, string>();

                // 2. Parsing headers
                firstLine = sr.ReadLine();
                // A blank line, or the end of the content, ends the header block.
                while (!string.IsNullOrEmpty(firstLine))
                {
                    string[] splitHeader = firstLine.Split(':');
                    if (splitHeader.Length < 2)
                    {
                        // Incorrect header.
                        return false;
                    }

                    // In the case where the value contains the character ':' we regenerate the full value.
                    if (splitHeader.Length > 2)
                    {
                        StringBuilder sbVal = new StringBuilder();
                        for (int i = 1; i < splitHeader.Length; i++)
                        {
                            if (i != 1) sbVal.Append(":");
                            sbVal.Append(splitHeader[i]);
                        }
                        this.Headers.Add(splitHeader[0].Trim(), sbVal.ToString().Trim());
                    }
                    else
                        this.Headers.Add(splitHeader[0].Trim(), splitHeader[1].Trim());

                    firstLine = sr.ReadLine();
                }

                // 3. Parsing the synchronous body.
                this.Body = sr.ReadToEnd();
            }

            IsParsed = true;

            return true; // no error
        }

        internal void Send(NetworkStream stream)
        {
            // ASCII encoding turns any non-ASCII character into '?'.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(FullContent);
            stream.Write(buffer, 0, buffer.Length);
        }

        internal void Send(Socket socket)
        {
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(FullContent);
            socket.Send(buffer, buffer.Length, SocketFlags.None);
        }

        #endregion Methods

    }
}
