/*
 * Describes an automation call by id, method name and positional parameters keyed by int index.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class AutomationAction
    {
        public int Id { get; set; }

        public string MethodName { get; set; }

        public Dictionary<int, string> Parameters { get; set; }

        /// <summary>
        /// Stores the given dictionary as is, possibly null. The parameterless constructor instead
        /// starts with an empty one.
        /// </summary>
        public AutomationAction(int id, string method, Dictionary<int, string> param)
        {
            Id = id;
            MethodName = method;
            Parameters = param;
        }

        public AutomationAction()
        {
            Parameters = new Dictionary<int, string>();
        }

    }
}
