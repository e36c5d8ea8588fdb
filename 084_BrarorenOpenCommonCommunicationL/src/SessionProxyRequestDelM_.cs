namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using _Microsoft = global::Microsoft;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SessionProxyRequestDelM_ : Ice.ObjectDelM_, SessionProxyRequestDel_
    {
    }
}
