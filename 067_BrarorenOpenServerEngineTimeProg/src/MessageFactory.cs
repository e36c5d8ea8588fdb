/*
 * Turns step actions into gateway messages: each action's pipe-separated parameter string becomes
 * a dictionary keyed by position, and its item type picks either a device-style or a sequence
 * message.
 */
namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    using EngineMessage.SchedulerEngine;
    using EngineMessage.SequenceEngine;
    using Framework.Messaging;
    using System.Collections.Generic;
    using Common.Enumerations;
    using BusinessObjects.TimeProgramEngineBusinessObjects;

    internal static class MessageFactory
    {
        private static IGatewayMessage CreateCallMethodMessage(string target, ItemType type, string method, string parameters)
        {
            IGatewayMessage message = null;

            // For example, "a|b" gives entries 0→"a" and 1→"b", while an empty string still yields
            // one entry, 0→"".
            string[] paramTab = parameters.Split('|');
            Dictionary<int, string> param = new Dictionary<int, string>();
            for (short i = 0; i < paramTab.Length; i++)
            {
                param.Add(i, paramTab[i]);
            }
                      
            switch (type)
            {
                case ItemType.Device:
                case ItemType.Scene:
                case ItemType.Group:
                    message = new DeviceCallMethodMessage(target, type, method, param);
                    break;
                case ItemType.Sequence:
                    // Sequence targets must be numeric text, since int.Parse throws otherwise.
                    message = new SequenceCallMethodMessage(int.Parse(target), method, param);
                    break;
                // Undefined or unlisted types leave the message null.
                case ItemType.Undefined:
                default:
                    break;
            }

            return message;
        }

        public static List<IGatewayMessage> CreateCallMethodMessages(List<StepActionBO> actions)
        {
            List<IGatewayMessage> messages = new List<IGatewayMessage>();
            actions.ForEach(
                (action) =>
                {
                    // Null results are still added, so the list keeps one entry per action, in the
                    // same order.
                    messages.Add(CreateCallMethodMessage(action.Target, action.Type, action.Method, action.Param));
                });
            return messages;
        }
    }
}
