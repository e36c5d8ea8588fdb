/*
 * Immutable string key and value pair that the request classes collect in Criteria lists. The
 * private setters mean it can only be set through the constructor.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class Criterion
    {
        public String Key
        {
            get;
            private set;
        }

        public String Value
        {
            get;
            private set;
        }

        public Criterion(String key, String value)
        {
            Key = key;
            Value = value;
        }
    }
}
