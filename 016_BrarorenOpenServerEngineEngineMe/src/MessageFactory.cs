/*
 * Turns an XML element into a gateway message: the element's local name, with any namespace
 * ignored, picks a concrete message type. The new instance then reads its own content through
 * LoadXml. A null element or an unrecognized name yields null without throwing, so callers must
 * check the result.
 */
using Braroren.Framework.Messaging;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine;

namespace Braroren.Open.Server.Engine.EngineMessage
{
    public static class MessageFactory
    {
        /// <summary>
        /// Returns a fresh, empty device action message on each call; no XML is loaded, so the
        /// caller fills it.
        /// </summary>
        public static IGatewayMessage CreateDeviceActionMessage()
        {
            return new DeviceActionMessage();
        }       

        public static IGatewayMessage CreateMessage(XElement xmlState)
        {
            IGatewayMessage stateMessage = null;
            if (xmlState != null)
            {
                // Matching is an exact, case-sensitive string comparison; for example
                // "deviceaction" falls through to default and the method returns null.
                switch (xmlState.Name.LocalName)
                {
                    case "DeviceAction":
                        stateMessage = new DeviceActionMessage();
                        break;
                    case "DeviceRead":
                        stateMessage = new DeviceReadMessage();
                        break;
                    // Camera reads share the device read type, so the class of the result does not
                    // tell a camera read from a device read.
                    case "CameraRead":
                        stateMessage = new DeviceReadMessage();
                        break;
                    case "FieldBusAction":
                        stateMessage = new FieldBusActionMessage();
                        break;
                    //Field Bus Read Message
                    case "FieldBusRead":
                        stateMessage = new FieldBusReadMessage();
                        break;
                    // The element name HomeStatusRead maps to HouseStatusReadMessage, while the
                    // action case below is spelled HouseStatusAction.
                    case "HomeStatusRead":
                        stateMessage = new HouseStatusReadMessage();
                        break;
                    // Event elements become subscribe messages; DeviceEvent and CameraEvent below
                    // both produce DeviceSubscribeMessage.
                    case "FieldBusEvent":
                        stateMessage = new FieldBusSubscribeMessage();
                        break;
                    case "SequenceStatus":
                        stateMessage = new SequenceStatusMessage();
                        break;
                    case "DeviceEvent":
                        stateMessage = new DeviceSubscribeMessage();
                        break;
                    case "CameraEvent":
                        stateMessage = new DeviceSubscribeMessage();
                        break;
                    case "CameraAction":
                        stateMessage = new CameraActionMessage();
                        break;
                    case "SequenceAction":
                        stateMessage = new SequenceActionMessage();
                        break;
                    case "Notification":
                        stateMessage = new NotificationEngine.NotificationActionMessage();
                        break;
                    case "ExtendedNotification":
                        stateMessage = new NotificationEngine.ExtendedNotificationMessage();
                        break;
                    case "HouseStatusAction":
                        stateMessage = new HouseStatusActionMessage();
                        break;
                    case "VariableEvent":
                        stateMessage = new VariableSubscribeMessage();
                        break;
                    case "TariffAction":
                        stateMessage = new MeasuringEngine.TariffActionMessage();
                        break;

                    default:
                        break;

                }
                // Loading runs only once a type has been chosen, so the unrecognized-name path
                // never reads the element's content.
                if (stateMessage != null)
                {
                    stateMessage.LoadXml(xmlState);
                }
            }
            return stateMessage;
        }
    }
}
