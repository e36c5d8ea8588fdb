/*
 * Holds a UDP client, its endpoint, a receive buffer and a remote-endpoint slot together so they
 * travel as one object.
 */
using System;
using System.Net;
using System.Net.Sockets;
using log4net;

namespace Braroren.Framework.UPnP.UPnPDeviceHost
{
	internal class SocketSyncCallbackArgs
	{
		public static Int32 BUFFER_SIZE = 4096;
		public UdpClient Client { get; set; }
		public IPEndPoint EndPoint { get; set; }
		/// <summary>
		/// Sized from BUFFER_SIZE when each instance is built, so later changes to BUFFER_SIZE
		/// affect only new instances.
		/// </summary>
		public Byte[] Buffer = new Byte[BUFFER_SIZE];
		public EndPoint RemoteEndPoint;
		
		public SocketSyncCallbackArgs(UdpClient client, IPEndPoint ep)
		{
			Client = client;
			EndPoint = ep;
			// Starts as IPAddress.Any with port 0, not null.
			RemoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
		}
	}
}
