/*
 * Carries a list of AutomationAction items, which the constructor creates empty so actions can be
 * added without a null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendAutomationActionsRequest
    {
        #region constructor

        public SendAutomationActionsRequest()
        {
            Actions = new List<AutomationAction>();
        }

        #endregion

        public List<AutomationAction> Actions { get; set; }
    }
}
