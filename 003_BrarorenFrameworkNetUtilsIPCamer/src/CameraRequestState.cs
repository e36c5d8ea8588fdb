/*
 * Pairs an outgoing camera request with its parameters so the asynchronous response callback can
 * end the request or retry it.
 */
using System.Net;

namespace Braroren.Framework.NetUtils.IPCameraUtils
{
    public class CameraRequestState
    {
        public SendOrderParameters RequestParameters { get;set; }
        public HttpWebRequest Request { get; set; }
    }
}
