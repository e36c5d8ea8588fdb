/*
 * Describes a server content change by its action, the ObjectType affected, a string value and a
 * currency symbol.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ServerContentChangeData
    {
        public ChangeActionEvent ChangeAction;
        public ObjectType ChangeObjectType;
        public String ChangeValue;
        public String CurrencySymbol;
    }
}
