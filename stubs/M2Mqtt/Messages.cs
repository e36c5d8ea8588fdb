// Stand-in for M2Mqtt's message types (uPLibrary.Networking.M2Mqtt.Messages): QoS levels and the publish event data.
using System;

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public abstract class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
        public const byte QOS_LEVEL_AT_LEAST_ONCE = 0x01;
        public const byte QOS_LEVEL_EXACTLY_ONCE = 0x02;
    }

    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(string topic, byte[] message, bool dupFlag, byte qosLevel, bool retain)
        {
            Topic = topic;
            Message = message;
            DupFlag = dupFlag;
            QosLevel = qosLevel;
            Retain = retain;
        }

        public string Topic { get; private set; }
        public byte[] Message { get; private set; }
        public bool DupFlag { get; private set; }
        public byte QosLevel { get; private set; }
        public bool Retain { get; private set; }
    }
}
