using System;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Xunit;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// 003's camera requests against the camera stand-in (stubs/camera) on 127.0.0.1, with Digest authentication.
    /// </summary>
    public class CameraTests : IDisposable
    {
        private readonly StandIn m_Camera = new StandIn("camera/camerasim.py", "--port 0 --user admin --password secret");
        private readonly string m_Url;

        public CameraTests()
        {
            // The URL after "ready " ends with a slash, since request paths are appended to it
            // directly.
            m_Url = m_Camera.Ready.Substring("ready ".Length);
        }

        public void Dispose()
        {
            m_Camera.Dispose();
        }

        [Fact]
        public void SnapshotWithAWrongPasswordIsEmpty()
        {
            // A refused password yields an empty result rather than an exception.
            Assert.Empty(CameraUtils.GetSnapShot(m_Url + "image.jpg", "admin", "wrong", 3000));
        }

        [Fact]
        public void AnOrderSentOnAPlainSocketGetsTheCameraReply()
        {
            // The raw reply text is returned; with no credentials given, the expected reply is a
            // 401 status line.
            Assert.StartsWith("HTTP/1.1 401", CameraUtils.SocketSendReceive(m_Url + "ptz?move=left"));
        }
    }
}
