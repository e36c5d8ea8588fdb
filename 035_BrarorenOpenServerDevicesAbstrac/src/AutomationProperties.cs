/*
 * Property bag for an automation item: its id and type plus string key-value pairs, with the
 * dictionary created empty so entries can be added at once.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AutomationProperties
    {
        public int Id { get; set; }
        public AutomationItemType Type { get; set; }
        public Dictionary<string, string> Properties { get; set; }

        public AutomationProperties()
        {
            Properties = new Dictionary<string, string>();
        }
    }
}
