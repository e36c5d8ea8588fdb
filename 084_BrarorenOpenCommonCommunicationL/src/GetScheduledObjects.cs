/*
 * Defines marshaling delegates for GetScheduledObject and GetScheduledObjectsRequest, both empty
 * sealed classes whose remote calls are handled entirely by Ice.ObjectDelM_.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetScheduledObjectDelM_ : Ice.ObjectDelM_, GetScheduledObjectDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetScheduledObjectsRequestDelM_ : Ice.ObjectDelM_, GetScheduledObjectsRequestDel_
    {
    }
}
