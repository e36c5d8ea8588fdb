// Stand-in for M2Mqtt's MqttClient (uPLibrary.Networking.M2Mqtt): a small MQTT 3.1.1 client over TCP
// (connect, subscribe, publish, keep-alive, the received and disconnected events).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public class MqttClient
    {
        public const int MQTT_BROKER_DEFAULT_PORT = 1883;

        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void MqttMsgDisconnectEventHandler(object sender, EventArgs e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
        public event MqttMsgDisconnectEventHandler MqttMsgDisconnected;

        private readonly IPAddress m_BrokerAddress;
        private readonly int m_BrokerPort;
        private readonly object m_SendLock = new object();
        private readonly Dictionary<ushort, AutoResetEvent> m_Pending = new Dictionary<ushort, AutoResetEvent>();
        private TcpClient m_Tcp;
        private Stream m_Stream;
        private Thread m_Receiver;
        private Timer m_KeepAlive;
        private ushort m_MessageId;
        private volatile bool m_Closing;

        public MqttClient(IPAddress brokerIpAddress) : this(brokerIpAddress, MQTT_BROKER_DEFAULT_PORT) { }

        public MqttClient(IPAddress brokerIpAddress, int brokerPort)
        {
            m_BrokerAddress = brokerIpAddress;
            m_BrokerPort = brokerPort;
        }

        public bool IsConnected { get; private set; }
        public string ClientId { get; private set; }

        /// <summary>Connects with a clean session and a 60 s keep-alive; returns the CONNACK return code.</summary>
        public byte Connect(string clientId)
        {
            const ushort keepAlive = 60;
            m_Tcp = new TcpClient();
            m_Tcp.Connect(m_BrokerAddress, m_BrokerPort);
            m_Stream = m_Tcp.GetStream();
            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4);          // protocol level 3.1.1
            body.WriteByte(0x02);       // clean session
            body.WriteByte(keepAlive >> 8);
            body.WriteByte(keepAlive & 0xFF);
            WriteString(body, clientId);
            Send(0x10, body.ToArray());
            byte header;
            byte[] ack = ReadPacket(out header);
            // In this stub a refused connection closes the socket and throws
            // MqttConnectionException, so Connect only ever returns 0; M2Mqtt instead returns the
            // refusal code and leaves IsConnected false.
            if ((header >> 4) != 2 || ack.Length < 2 || ack[1] != 0)
            {
                m_Tcp.Close();
                throw new MqttConnectionException("Connection refused by the broker (code " + (ack.Length > 1 ? ack[1] : 255) + ")");
            }
            ClientId = clientId;
            IsConnected = true;
            m_Receiver = new Thread(ReceiveLoop) { IsBackground = true, Name = "MqttClient receiver" };
            m_Receiver.Start();
            // PINGREQ goes out on a fixed timer every 30 s (60 × 500 ms), whether or not other
            // packets were sent, and send errors are swallowed; M2Mqtt pings only once the link
            // has been idle for the keep-alive period.
            m_KeepAlive = new Timer(_ => { try { Send(0xC0, new byte[0]); } catch (Exception) { } }, null, keepAlive * 500, keepAlive * 500);
            return ack[1];
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            ushort id = NextId();
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            for (int i = 0; i < topics.Length; i++)
            {
                WriteString(body, topics[i]);
                body.WriteByte(qosLevels[i]);
            }
            // In this stub Subscribe blocks until the SUBACK arrives and throws
            // MqttCommunicationException after 30 s without one; M2Mqtt returns the message id at
            // once and reports the SUBACK through its MqttMsgSubscribed event.
            SendAndWait(0x82, body.ToArray(), id);
            return id;
        }

        public ushort Publish(string topic, byte[] message)
        {
            return Publish(topic, message, MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE, false);
        }

        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            ushort id = qosLevel > 0 ? NextId() : (ushort)0;
            var body = new MemoryStream();
            WriteString(body, topic);
            if (qosLevel > 0)
            {
                body.WriteByte((byte)(id >> 8));
                body.WriteByte((byte)id);
            }
            body.Write(message, 0, message.Length);
            byte header = (byte)(0x30 | (qosLevel << 1) | (retain ? 1 : 0));
            // In this stub QoS 1 and 2 publishes block until PUBACK or PUBCOMP, with the same 30 s
            // timeout and no resend; M2Mqtt queues them, returns at once and raises
            // MqttMsgPublished when the flow completes.
            if (qosLevel > 0)
                SendAndWait(header, body.ToArray(), id);
            else
                Send(header, body.ToArray());
            return id;
        }

        public void Disconnect()
        {
            m_Closing = true;
            try { Send(0xE0, new byte[0]); } catch (Exception) { }
            Close();
        }

        private void Close()
        {
            IsConnected = false;
            if (m_KeepAlive != null) m_KeepAlive.Dispose();
            if (m_Tcp != null) m_Tcp.Close();
        }

        private void ReceiveLoop()
        {
            try
            {
                while (true)
                {
                    byte header;
                    byte[] body = ReadPacket(out header);
                    switch (header >> 4)
                    {
                        case 3: OnPublish(header, body); break;
                        case 4: case 5: case 7: case 9: Acknowledge(header, body); break;
                        case 6: Send(0x70, new[] { body[0], body[1] }); break;   // PUBREL -> PUBCOMP
                    }
                }
            }
            catch (Exception)
            {
                Close();
                if (!m_Closing && MqttMsgDisconnected != null)
                    MqttMsgDisconnected(this, EventArgs.Empty);
            }
        }

        private void OnPublish(byte header, byte[] body)
        {
            int qos = (header >> 1) & 3;
            int topicLength = (body[0] << 8) | body[1];
            string topic = Encoding.UTF8.GetString(body, 2, topicLength);
            int offset = 2 + topicLength;
            if (qos > 0)
            {
                byte[] id = { body[offset], body[offset + 1] };
                offset += 2;
                Send((byte)(qos == 1 ? 0x40 : 0x50), id);   // PUBACK or PUBREC
            }
            byte[] message = new byte[body.Length - offset];
            Array.Copy(body, offset, message, 0, message.Length);
            if (MqttMsgPublishReceived != null)
                MqttMsgPublishReceived(this, new MqttMsgPublishEventArgs(topic, message, (header & 8) != 0, (byte)qos, (header & 1) != 0));
        }

        private void Acknowledge(byte header, byte[] body)
        {
            ushort id = (ushort)((body[0] << 8) | body[1]);
            if ((header >> 4) == 5)
            {
                Send(0x62, new[] { body[0], body[1] });   // PUBREC -> PUBREL, wait for PUBCOMP
                return;
            }
            AutoResetEvent done;
            lock (m_Pending)
                m_Pending.TryGetValue(id, out done);
            if (done != null)
                done.Set();
        }

        private void SendAndWait(byte header, byte[] body, ushort id)
        {
            var done = new AutoResetEvent(false);
            lock (m_Pending)
                m_Pending[id] = done;
            try
            {
                Send(header, body);
                if (!done.WaitOne(30000))
                    throw new MqttCommunicationException("No acknowledgement from the broker");
            }
            finally
            {
                lock (m_Pending)
                    m_Pending.Remove(id);
            }
        }

        private ushort NextId()
        {
            lock (m_SendLock)
                return m_MessageId = (ushort)(m_MessageId == ushort.MaxValue ? 1 : m_MessageId + 1);
        }

        private void Send(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte((byte)(length > 0 ? digit | 0x80 : digit));
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            lock (m_SendLock)
                m_Stream.Write(packet.GetBuffer(), 0, (int)packet.Length);
        }

        private byte[] ReadPacket(out byte header)
        {
            header = ReadByte();
            int length = 0, multiplier = 1;
            byte digit;
            do
            {
                digit = ReadByte();
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((digit & 0x80) != 0);
            var body = new byte[length];
            for (int read = 0; read < length; )
            {
                int n = m_Stream.Read(body, read, length - read);
                if (n <= 0) throw new IOException("Connection closed");
                read += n;
            }
            return body;
        }

        private byte ReadByte()
        {
            int b = m_Stream.ReadByte();
            if (b < 0) throw new IOException("Connection closed");
            return (byte)b;
        }

        private static void WriteString(Stream stream, string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            stream.WriteByte((byte)(bytes.Length >> 8));
            stream.WriteByte((byte)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    public class MqttConnectionException : Exception
    {
        public MqttConnectionException(string message) : base(message) { }
    }

    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string message) : base(message) { }
    }
}
