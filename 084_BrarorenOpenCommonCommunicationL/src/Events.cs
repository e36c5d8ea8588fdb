/*
 * Gives each of four server event types a marshaling delegate, the Ice.ObjectDelM_ subclass a
 * proxy uses to send calls over a connection. The classes hold no state and no code, so every
 * member their Del_ interfaces require has to be provided by Ice.ObjectDelM_.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AutomationPropertiesChangedServerEventDelM_ : Ice.ObjectDelM_, AutomationPropertiesChangedServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerNotificationRaisedServerEventDelM_ : Ice.ObjectDelM_, ServerNotificationRaisedServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ExtendedNotificationDoneServerEventDelM_ : Ice.ObjectDelM_, ExtendedNotificationDoneServerEventDel_
    {
    }

    /// <summary>
    /// Like its siblings, this is marked ComVisible(false), so COM clients cannot see it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ScheduledInstanceChangedServerEventDelM_ : Ice.ObjectDelM_, ScheduledInstanceChangedServerEventDel_
    {
    }
}
