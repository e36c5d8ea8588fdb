/*
 * Carries a request to call a named method on a device identified by urn and item type, with
 * string parameters keyed by integer. Every value is set once in the constructor, and the
 * parameter dictionary is stored by reference and may be null.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
   public class DeviceCallMethodMessage:AGatewayMessageBase
    {

       public String Urn { get; private set; }
       public ItemType Type { get; private set; }
       public String Method { get; private set; }

       public Dictionary<int,string> MethodParameters { get; private set; }

       public DeviceCallMethodMessage(String urn,ItemType type,String method,Dictionary<int,string> parameters)
       {
            this.Urn = urn;
            this.Type = type;
            this.Method = method;
            this.MethodParameters = parameters;
       }
    }
}
