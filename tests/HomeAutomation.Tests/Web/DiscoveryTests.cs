/*
 * Sends SSDP M-SEARCH datagrams over loopback to port 1900 and reads the unicast reply. One test
 * checks the reply's status, search target and Location headers. It then fetches the description
 * that Location points to through WebFixture and checks its device type and URL base. The other
 * test sends a search without an ST header before a valid one, and expects a 200 reply to still
 * arrive.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace HomeAutomation.Tests.Web
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another, so these searches share the
    /// running server with the other Server tests without overlapping them.
    /// </summary>
    [Collection("Server")]
    public class DiscoveryTests
    {
        [Fact]
        public void MSearchOnLoopbackIsAnsweredWithTheDescriptionServedOverHttp()
        {
            string answer;
            // Port 0 lets the operating system pick a free local port, and the reply comes back to
            // that port.
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // Receive throws a SocketException after 5000 ms of silence, so a missing reply
                // fails the test instead of hanging it.
                client.Client.ReceiveTimeout = 5000;
                byte[] search = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: 127.0.0.1:1900\r\nMAN: \"ssdp:discover\"\r\nMX: 1\r\nST: upnp:rootdevice\r\n\r\n");
                client.Send(search, search.Length, new IPEndPoint(IPAddress.Loopback, 1900));
                IPEndPoint from = null;
                answer = Encoding.ASCII.GetString(client.Receive(ref from));
            }
            Assert.StartsWith("HTTP/1.1 200 OK", answer);
            Assert.Contains("ST: upnp:rootdevice", answer);
            Assert.Contains("Location: http://127.0.0.1:2899/rootDesc.xml", answer);

            int status;
            // The description is requested at the same relative path that the Location header
            // names. The path is not parsed from the answer.
            string description = WebFixture.Send("GET", "rootDesc.xml", null, null, out status);
            Assert.Equal(200, status);
            Assert.Contains("<deviceType>urn:schemas-domovea-com:device:DomoveaServer:1</deviceType>", description);
            Assert.Contains("<URLBase>http://127.0.0.1:2899/</URLBase>", description);
        }

        [Fact]
        public void ASearchWithoutSearchTargetDoesNotStopTheAnswersToLaterSearches()
        {
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                client.Client.ReceiveTimeout = 5000;
                byte[] noTarget = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: 127.0.0.1:1900\r\nMAN: \"ssdp:discover\"\r\nMX: 1\r\n\r\n");
                client.Send(noTarget, noTarget.Length, new IPEndPoint(IPAddress.Loopback, 1900));
                byte[] search = Encoding.ASCII.GetBytes("M-SEARCH * HTTP/1.1\r\nHOST: 127.0.0.1:1900\r\nMAN: \"ssdp:discover\"\r\nMX: 1\r\nST: upnp:rootdevice\r\n\r\n");
                client.Send(search, search.Length, new IPEndPoint(IPAddress.Loopback, 1900));
                IPEndPoint from = null;
                // The single Receive passes on any 200 reply. This only shows that the server
                // still answers after the search without ST.
                Assert.StartsWith("HTTP/1.1 200 OK", Encoding.ASCII.GetString(client.Receive(ref from)));
            }
        }
    }
}
