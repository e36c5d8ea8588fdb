/*
 * Carries one AutomationAction. The only constructor requires it, but the property can still be
 * replaced later.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendAutomationActionRequest
    {
        #region constructor

        public SendAutomationActionRequest(AutomationAction action)
        {
            Action = action;
        }

        #endregion

        public AutomationAction Action { get; set; }
    }
}
