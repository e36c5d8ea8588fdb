namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using Ice;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class PingResultDelD_ : Ice.ObjectDelD_, PingResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantVersionsResultDelD_ : Ice.ObjectDelD_, GetServantVersionsResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SessionProxyRequestDelD_ : Ice.ObjectDelD_, SessionProxyRequestDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetAllServantResultDelD_ : Ice.ObjectDelD_, GetAllServantResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServerServantResultDelD_ : Ice.ObjectDelD_, GetServerServantResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetResourceTransferServantResultDelD_ : Ice.ObjectDelD_, GetResourceTransferServantResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetDataAccessServantResultDelD_ : Ice.ObjectDelD_, GetDataAccessServantResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetAutomationServantResultDelD_ : Ice.ObjectDelD_, GetAutomationServantResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetDeviceServantResultDelD_ : Ice.ObjectDelD_, GetDeviceServantResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SessionDataDelD_ : Ice.ObjectDelD_, SessionDataDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetSessionDataResultDelD_ : Ice.ObjectDelD_, GetSessionDataResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetSessionsDataResultDelD_ : Ice.ObjectDelD_, GetSessionsDataResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetPendingEventsResultDelD_ : Ice.ObjectDelD_, GetPendingEventsResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxyRequestDelD_ : Ice.ObjectDelD_, GetServantProxyRequestDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxyResultDelD_ : Ice.ObjectDelD_, GetServantProxyResultDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxiesRequestDelD_ : Ice.ObjectDelD_, GetServantProxiesRequestDel_, Ice.ObjectDel_
    {
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxiesResultDelD_ : Ice.ObjectDelD_, GetServantProxiesResultDel_, Ice.ObjectDel_
    {
    }
}
