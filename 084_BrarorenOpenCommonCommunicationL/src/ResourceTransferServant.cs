namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceTransferServantDel_ : Ice.ObjectDel_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult GetServerCapabilities(Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListResult GetResourceInfoList(Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer DeleteResources(Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer DeleteResource(Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourceRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult GetResource(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetResourcesMetadata(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourcesMetadataRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetResourceMetadata(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourceMetadataRequest request, Dictionary<string, string> context__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceTransferServantOperationsNC_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult GetServerCapabilities();
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListResult GetResourceInfoList(Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer DeleteResources(Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer DeleteResource(Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourceRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult GetResource(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetResourcesMetadata(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourcesMetadataRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetResourceMetadata(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourceMetadataRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceTransferServantOperations_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult GetServerCapabilities(Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListResult GetResourceInfoList(Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer DeleteResources(Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer DeleteResource(Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourceRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult GetResource(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetResourcesMetadata(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourcesMetadataRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetResourceMetadata(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourceMetadataRequest request, Ice.Current current__);
    }
}
