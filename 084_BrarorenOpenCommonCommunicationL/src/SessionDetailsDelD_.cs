namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using Ice;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SessionDetailsDelD_ : Ice.ObjectDelD_, SessionDetailsDel_, Ice.ObjectDel_
    {
    }
}
