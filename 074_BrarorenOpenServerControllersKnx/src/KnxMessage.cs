/*
 * Builds KNX messages from typed values and renders them as the text command that the serial
 * driver writes. Each typed constructor converts its value to payload bytes through the shared KNX
 * converters, and the byte constructors take the payload as given. ToString then emits a 'tds'
 * frame from the group address and those bytes. The driver also builds instances from received
 * frames and cached values, and sets the message type on them afterwards.
 */
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.SerialPortController;


namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public class KnxMessage : IKnxMessage
    {
        private int m_DelayAfterSend;
        private string m_GroupAddress;
        private bool m_IsRead;
        private bool m_Less7bits;
        private byte[] m_MessageObjects;
        private string m_PhysicalAddress;
        private FieldBusMessageType m_MessageType;

        public int DelayAfterSend { get { return m_DelayAfterSend; } }

        /// <summary>
        /// Only the (groupAddress, byte[], delay, immediate) constructor sets this. Every other
        /// constructor leaves it false, so the driver sends those messages through the acknowledged
        /// path.
        /// </summary>
        public bool Immediate { get; protected set; }
        
        public string GroupAddress { get { return m_GroupAddress; } }
        public bool IsRead { get { return m_IsRead; } }
        public bool Less7Bits { get { return m_Less7bits; } }
        public byte[] MessageObjects { get { return m_MessageObjects; } }
        public string PhysicalAddress { get { return m_PhysicalAddress; } }
        public FieldBusMessageType MessageType
        {
            get { return m_MessageType; }
            set { m_MessageType = value; }
        }
        
        /// <summary>
        /// This is the form the driver uses for received frames and cache hits. physicalAddress is
        /// the frame's source, and this is the only constructor that stores isRead.
        /// </summary>
        public KnxMessage(string physicalAddress, string groupAddress, byte[] messageObjects, bool isRead, int delay)
        {
            m_PhysicalAddress = physicalAddress;
            m_GroupAddress = groupAddress;
            m_MessageObjects = messageObjects;
            m_Less7bits = false;         
            m_IsRead = isRead;
            m_DelayAfterSend = delay;
        }
        public KnxMessage(string physicalAddress, string groupAddress, byte[] messageObjects, int delay)
        {
            m_PhysicalAddress = physicalAddress;
            m_GroupAddress = groupAddress;
            m_MessageObjects = messageObjects;
            m_Less7bits = false;
            m_DelayAfterSend = delay;
        }
        /// <summary>
        /// Apart from the boolean constructor, this is the only one that can set Less7Bits. When
        /// the flag is true, ToString writes the single byte in the short form.
        /// </summary>
        public KnxMessage(string groupAddress, byte message, bool less7Bits, int delay)
        {
            m_GroupAddress = groupAddress;
            m_MessageObjects = new byte[1];
            m_MessageObjects[0] = message;
            m_Less7bits = less7Bits;
            m_DelayAfterSend = delay;
        }
        /// <summary>
        /// Chains to the (groupAddress, byte[], delay) constructor first, then records the
        /// immediate flag.
        /// </summary>
        public KnxMessage(string groupAddress, byte[] message, int delay, bool immediate) : this(groupAddress, message, delay)
        {
            Immediate = immediate;
        }
        public KnxMessage(string groupAddress, byte[] message, int delay)
        {
            m_GroupAddress = groupAddress;
            m_MessageObjects = message;
            m_Less7bits = false;
            m_DelayAfterSend = delay;
        }
        public KnxMessage(string groupAddress, bool message, int delay)
        {
            m_GroupAddress = groupAddress;
            byte dataByte = KnxConverters.BooleanToEIS1(message);
            m_MessageObjects = new byte[1];
            m_MessageObjects[0] = dataByte;
            // A one-bit boolean value is sent in the short form, with no length byte.
            m_Less7bits = true;
            m_DelayAfterSend = delay;
        }
        public KnxMessage(string groupAddress, string message, int delay)
        {
            m_GroupAddress = groupAddress;
            m_MessageObjects = KnxConverters.StringToEIS15(message);
            m_Less7bits = false;
            m_DelayAfterSend = delay;
        }
        public KnxMessage(string groupAddress, double message, int delay)
        {
            m_GroupAddress = groupAddress;
            byte dataByte = KnxConverters.PercentToEIS6(message);
            m_MessageObjects = new byte[1];
            m_MessageObjects[0] = dataByte;
            m_Less7bits = false;
            m_DelayAfterSend = delay;
        }
        public KnxMessage(string groupAddress, short message, int delay)
        {
            m_GroupAddress = groupAddress;
            m_MessageObjects = KnxConverters.SignedValueToEIS10(message);
            m_Less7bits = false;
            m_DelayAfterSend = delay;
        }
        public KnxMessage(string groupAddress, int message, int delay)
        {
            m_GroupAddress = groupAddress;
            m_MessageObjects = KnxConverters.SignedValueToEIS11(message);
            m_Less7bits = false;
            m_DelayAfterSend = delay;
        }

        /// <summary>
        /// In the short form, group '0A01' with byte 0x01 gives 'tds($0A01 $00) $01'. The long form
        /// writes the byte count and then each byte followed by a space, so {0x12, 0x34} gives
        /// 'tds($0A01 $02) $12 $34 '. The short branch reads only index 0, and every constructor
        /// that sets Less7Bits builds a one-byte array.
        /// </summary>
        public override string ToString()
        {
            string trameTransmise;
            
            if (m_Less7bits)
            {
                trameTransmise = "tds($" + m_GroupAddress + " $00) $" + m_MessageObjects[0].ToString("X2");
            }
            else
            {
                // An empty payload gives '$00' and no data bytes.
                trameTransmise = "tds($" + m_GroupAddress + " $" + m_MessageObjects.Length.ToString("X2") +") ";
                for (int i = 0; i < m_MessageObjects.Length; i++)
                {
                    trameTransmise += "$" + m_MessageObjects[i].ToString("X2") + " ";
                }
            }
            return trameTransmise;
        }

    }
}
