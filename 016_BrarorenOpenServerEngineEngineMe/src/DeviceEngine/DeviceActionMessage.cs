/*
 * Defines the device-targeted messages. An abstract base resolves one device identifier from XML,
 * preferring deviceID and falling back to cameraID. DeviceActionMessage adds a blocking flag, a
 * timeout and a list of identifiers gathered from Id elements; it runs the base load first so
 * DeviceId is set before the list is built. The other classes are thin variants: some only set a
 * correlation or device identifier, one copies identity and parameters from a subscription
 * message, and the read and subscribe types add nothing beyond their type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    #region ADeviceMessageBase
    public abstract class ADeviceMessageBase : AGatewayMessageBase
    {
        private const string URN_FORMAT = "urn:uuid:";
        private String m_deviceId = "";

        public ADeviceMessageBase()
        {
        }

        public String DeviceId
        {
            get { return m_deviceId; }
            set { m_deviceId = value; }
        }
        #region Message Serializaiton

        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            m_deviceId = GetDeviceId(xmlNode);
        }

        /// <summary>
        /// Example: deviceID="" with cameraID="urn:uuid:x" yields "urn:uuid:x". A non-empty
        /// deviceID wins and cameraID is never read. When both are empty the result is the empty
        /// string.
        /// </summary>
        private static String GetDeviceId(XElement xmlNode)
        {
            String result = GetStringAttributeValue(xmlNode, "deviceID", String.Empty);

            // Try to retrieve the IPCam urn value
            //
            if (String.IsNullOrEmpty(result))
            {
                result = GetStringAttributeValue(xmlNode, "cameraID", String.Empty);
            }
            return result;
        }

        #endregion Message Serializaiton
    } 
    #endregion ADeviceMessageBase

    /// <summary>
    /// Message containing method call with parameters
    /// </summary>
    public class DeviceActionMessage : ADeviceMessageBase, IDeviceMessage
    {
        private const string DEVICE_ID = "Id";
        private Boolean m_isBlocking;
        
        /// <summary>
        /// This stays null until LoadXmlContent runs. Messages built only through constructors,
        /// such as the not-found and unsubscribe messages, expose null from DevicesId.
        /// </summary>
        private List<string> m_DevicesId;


        public List<string> DevicesId
        {
            get { return m_DevicesId; }
        }
        
        internal DeviceActionMessage()
        {

        }

        public Boolean IsBlocking
        {
            get { return m_isBlocking; }
        }

        #region Message Serialization
        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            // A missing isBlocking attribute gives false. For timeOut, TimeSpan.MaxValue is passed
            // as the fallback; m_timeOut is the inherited field.
            m_isBlocking = GetBoolAttributeValue(xmlNode, "isBlocking", false);
            m_timeOut = GetTimeSpanAttributeValue(xmlNode, "timeOut", TimeSpan.MaxValue);
            // This runs after the base load, so DeviceId is already resolved when the list is
            // filled.
            GetDevicesId(xmlNode);
        }

        /// <summary>
        /// The list is replaced on every call, so loading twice does not accumulate entries. Empty
        /// Id values are skipped and duplicates are kept. Any exception is swallowed, leaving
        /// whatever entries were collected before it.
        /// </summary>
        private void GetDevicesId(XElement xElement)
        {
            m_DevicesId = new List<string>();
            try
            {
                if (xElement != null)
                {
                    // Descendants searches at every depth, so Id elements nested anywhere under
                    // the node count. The string name converts to an XName with no namespace.
                    IEnumerable<XElement> Elements = xElement.Descendants(DEVICE_ID);
                    if (Elements != null)
                    {
                        foreach (XElement item in Elements)
                        {
                            string urn = item.Value;
                            if (!string.IsNullOrEmpty(urn))
                            {
                                m_DevicesId.Add(urn);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Message Serialization
    }

    #region DeviceNotFoundMessage
    /// <summary>
    ///  This message is sent by the DeviceEngine in order to notify the EngineInfraAgent that the device is not found in the EngineDataBase
    /// </summary>
    public class DeviceNotFoundMessage : DeviceActionMessage
    { 
        /// <summary>
        /// The caller's correlation identifier links this reply to the request that named the
        /// missing device.
        /// </summary>
        public DeviceNotFoundMessage(Guid correlationId)
        {
            base.CorrelationId = correlationId;
        }
    }
    #endregion DeviceNotFoundMessage

    #region EndOfTimerMessage
    /// <summary>
    /// This message is sent by the scheduler {DeviceSessionManager} in order to call the DeviceDriver {of the targeted Device timer scheduler} in order  to periodically perform a read operation on the device
    /// </summary>
    public class EndOfTimerMessage : ADeviceMessageBase, IDeviceMessage
    {
        /// <summary>
        /// The urn given here becomes DeviceId. No XML load is needed for this scheduler-issued
        /// message.
        /// </summary>
        public EndOfTimerMessage(String urn)
        {
            DeviceId = urn;
        }
    }
    #endregion EndOfTimerMessage

    #region DeviceUnsubscribeMessage
    public class DeviceUnsubscribeMessage : DeviceActionMessage
    { 
        public DeviceUnsubscribeMessage()
        {

        }

        public DeviceUnsubscribeMessage(IGatewayMessage subscribtionMessage)
        {
            // Only a DeviceActionMessage, or one of its subclasses, is copied from. Any other
            // message type leaves the new message with its default values.
            if (subscribtionMessage is DeviceActionMessage)
            {
                this.DeviceId = ((DeviceActionMessage)subscribtionMessage).DeviceId;
                // The subscription's own Id becomes this message's correlation identifier, tying
                // the unsubscribe back to the original subscribe.
                this.CorrelationId = subscribtionMessage.Id;
               // The entries are copied into a new dictionary, so adding or removing keys on one
               // message does not change the other. The values themselves are shared.
               this.m_parameters = new Dictionary<string, object>(subscribtionMessage.Parameters);
            }
        }
    }
    #endregion DeviceUnsubscribeMessage

    #region DeviceReadMessage
    /// <summary>
    /// Performs a read action on the designated device
    /// </summary>
    public class DeviceReadMessage : DeviceActionMessage
    {
    } 
    #endregion DeviceReadMessage

    #region DeviceSubscribeMessage
    /// <summary>
    /// Because this derives from DeviceReadMessage, any "is DeviceReadMessage" check also matches a
    /// subscribe message.
    /// </summary>
    public class DeviceSubscribeMessage : DeviceReadMessage
    {    
    }
    #endregion DeviceSubscribeMessage
}
