// Proxy and delegate types of the Slice classes (classes without operations), in the slice2cs 3.4.2
// pattern of their siblings: the typed proxy and delegate interfaces and the empty remote (DelM_) and
// collocated (DelD_) delegates the PrxHelpers create.
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Typed proxy for the AResourceInfo class. It declares no members, and the ...InfoPrx
    /// interfaces such as CameraArchiveInfoPrx, DatabaseInfoPrx and ServerLogInfoPrx derive from
    /// it, so any of them can be held as an AResourceInfoPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AResourceInfoPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate counterpart of AResourceInfoPrx. The ...InfoDel_ interfaces extend it in the same
    /// way their proxies extend AResourceInfoPrx, so the two hierarchies stay parallel.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AResourceInfoDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Sealed remote delegate for AResourceInfo. With no operations declared, the only calls it
    /// carries are the ice_ operations implemented by Ice.ObjectDelM_, which marshals them over a
    /// connection.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AResourceInfoDelM_ : Ice.ObjectDelM_, AResourceInfoDel_
    {
    }

    /// <summary>
    /// Sealed collocated delegate for AResourceInfo. Ice.ObjectDelD_ dispatches directly to a
    /// servant in the same communicator, so the calls it carries are not marshaled.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AResourceInfoDelD_ : Ice.ObjectDelD_, AResourceInfoDel_
    {
    }

    /// <summary>
    /// Typed proxy for AResourceMetadata with no members of its own; CustomResourceMetadataPrx
    /// derives from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AResourceMetadataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface paired with AResourceMetadataPrx; CustomResourceMetadataDel_ extends it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AResourceMetadataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for AResourceMetadata that adds nothing to the marshaling behaviour of
    /// Ice.ObjectDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AResourceMetadataDelM_ : Ice.ObjectDelM_, AResourceMetadataDel_
    {
    }

    /// <summary>
    /// Proxy interface for AuthenticationCredentials. Holders of it can call only the operations
    /// inherited from Ice.ObjectPrx, such as ice_ping and ice_isA.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AuthenticationCredentialsPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for AuthenticationCredentials, extending Ice.ObjectDel_ directly because
    /// the proxy has no Slice base class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AuthenticationCredentialsDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for AutomationAction; with no declared members it is used only as a typed
    /// handle.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationActionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for AutomationAction, parallel to AutomationActionPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationActionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for AutomationProperties, rooted directly at Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationPropertiesPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for AutomationProperties, rooted directly at Ice.ObjectDel_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationPropertiesDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Event proxy type that derives from ServerEventPrx, so an instance can be handled through the
    /// common event proxy type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationPropertiesChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface extending ServerEventDel_, in step with
    /// AutomationPropertiesChangedServerEventPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationPropertiesChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for AutomationPropertiesResult with no members beyond Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationPropertiesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for AutomationPropertiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationPropertiesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for AutomationsPropertiesResult. It is a separate type from
    /// AutomationPropertiesResultPrx, and neither derives from the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationsPropertiesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for AutomationsPropertiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationsPropertiesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for CalendarDefinition, rooted at Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CalendarDefinitionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for CalendarDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CalendarDefinitionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Derives from AResourceInfoPrx, so a CameraArchiveInfo proxy can be passed wherever an
    /// AResourceInfoPrx is expected.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CameraArchiveInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Extends AResourceInfoDel_, matching the proxy's base.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CameraArchiveInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for CameraArchiveInfo. It derives from Ice.ObjectDelM_ rather than from
    /// AResourceInfoDelM_, which is sealed; the Slice inheritance is expressed only through
    /// CameraArchiveInfoDel_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CameraArchiveInfoDelM_ : Ice.ObjectDelM_, CameraArchiveInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for CameraArchiveInfo on Ice.ObjectDelD_, which likewise cannot derive
    /// from the sealed AResourceInfoDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CameraArchiveInfoDelD_ : Ice.ObjectDelD_, CameraArchiveInfoDel_
    {
    }

    /// <summary>
    /// Another AResourceInfoPrx subtype, for CameraPresetInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CameraPresetInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for CameraPresetInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CameraPresetInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for CameraPresetInfo; as with the other DelM_ classes here, its base class
    /// is Ice.ObjectDelM_ and it adds no members.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CameraPresetInfoDelM_ : Ice.ObjectDelM_, CameraPresetInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for CameraPresetInfo on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CameraPresetInfoDelD_ : Ice.ObjectDelD_, CameraPresetInfoDel_
    {
    }

    /// <summary>
    /// Proxy interface for CameraPresetProperties. It sits directly under Ice.ObjectPrx, not under
    /// AResourceInfoPrx like CameraPresetInfoPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CameraPresetPropertiesPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for CameraPresetProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CameraPresetPropertiesDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Derives from MethodResultPrx, so it can be treated as a generic method result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ChangeCodeMethodResultPrx : MethodResultPrx
    {
    }

    /// <summary>
    /// Extends MethodResultDel_ in step with ChangeCodeMethodResultPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ChangeCodeMethodResultDel_ : MethodResultDel_
    {
    }

    /// <summary>
    /// A second MethodResultPrx subtype, for CheckCodeMethodResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CheckCodeMethodResultPrx : MethodResultPrx
    {
    }

    /// <summary>
    /// Delegate interface under MethodResultDel_ for CheckCodeMethodResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CheckCodeMethodResultDel_ : MethodResultDel_
    {
    }

    /// <summary>
    /// MethodResultPrx subtype for CheckPasswordResultMethod; the name puts Method last, but the
    /// base is the same as for the other ...MethodResult proxies.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CheckPasswordResultMethodPrx : MethodResultPrx
    {
    }

    /// <summary>
    /// Delegate interface under MethodResultDel_ for CheckPasswordResultMethod.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CheckPasswordResultMethodDel_ : MethodResultDel_
    {
    }

    /// <summary>
    /// Proxy interface for Color with no members of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ColorPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for Color.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ColorDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ControllerStatusData, rooted at Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ControllerStatusDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ControllerStatusData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ControllerStatusDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ControllerStatusResult. It is unrelated by inheritance to
    /// ControllerStatusDataPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ControllerStatusResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ControllerStatusResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ControllerStatusResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for CreateResourceRequest, rooted at Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CreateResourceRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for CreateResourceRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CreateResourceRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for CreateResourceRequest; only the ice_ operations of Ice.ObjectDelM_ pass
    /// through it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CreateResourceRequestDelM_ : Ice.ObjectDelM_, CreateResourceRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for CreateSessionProxyResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CreateSessionProxyResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for CreateSessionProxyResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CreateSessionProxyResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for Criteria with no members.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CriteriaPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for Criteria.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CriteriaDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// AResourceInfoPrx subtype for CustomResourceInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CustomResourceInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for CustomResourceInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CustomResourceInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for CustomResourceInfo on Ice.ObjectDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CustomResourceInfoDelM_ : Ice.ObjectDelM_, CustomResourceInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for CustomResourceInfo on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CustomResourceInfoDelD_ : Ice.ObjectDelD_, CustomResourceInfoDel_
    {
    }

    /// <summary>
    /// Derives from AResourceMetadataPrx, the metadata counterpart of the AResourceInfoPrx family.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CustomResourceMetadataPrx : AResourceMetadataPrx
    {
    }

    /// <summary>
    /// Extends AResourceMetadataDel_ in step with the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface CustomResourceMetadataDel_ : AResourceMetadataDel_
    {
    }

    /// <summary>
    /// Remote delegate for CustomResourceMetadata. Its base is Ice.ObjectDelM_ because
    /// AResourceMetadataDelM_ is sealed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CustomResourceMetadataDelM_ : Ice.ObjectDelM_, CustomResourceMetadataDel_
    {
    }

    /// <summary>
    /// AResourceInfoPrx subtype for DatabaseInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DatabaseInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for DatabaseInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DatabaseInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for DatabaseInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DatabaseInfoDelM_ : Ice.ObjectDelM_, DatabaseInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for DatabaseInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DatabaseInfoDelD_ : Ice.ObjectDelD_, DatabaseInfoDel_
    {
    }

    /// <summary>
    /// Proxy interface for DeleteResourceRequest, a single-item request type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeleteResourceRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DeleteResourceRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeleteResourceRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for DeleteResourceRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeleteResourceRequestDelM_ : Ice.ObjectDelM_, DeleteResourceRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for DeleteResourcesRequest. It is unrelated by inheritance to the singular
    /// DeleteResourceRequestPrx, so neither can stand in for the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeleteResourcesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DeleteResourcesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeleteResourcesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for DeleteResourcesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeleteResourcesRequestDelM_ : Ice.ObjectDelM_, DeleteResourcesRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for DeviceAction. SetAlarmGroupTargetDeviceActionPrx and
    /// SetMetadatasDeviceActionPrx derive from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceActionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DeviceAction, the base of the two ...DeviceActionDel_ subtypes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceActionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for DeviceProperties. ElectricalEnergyPropertiesPrx and
    /// PTZCameraPropertiesPrx derive from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DeviceProperties, extended by the matching delegate subtypes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for DevicePropertiesChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for DevicePropertiesChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for DevicePropertiesResponse, rooted at Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DevicePropertiesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for DevicePropertiesResult. It is separate from DevicePropertiesResponsePrx,
    /// and neither derives from the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DevicePropertiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertiesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Derives from HistoryItemPrx, so a DeviceProperty proxy can be held as a HistoryItemPrx;
    /// DevicePropertyV2Prx extends it further.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertyPrx : HistoryItemPrx
    {
    }

    /// <summary>
    /// Extends HistoryItemDel_ in step with DevicePropertyPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertyDel_ : HistoryItemDel_
    {
    }

    /// <summary>
    /// Remote delegate for DeviceProperty, built on Ice.ObjectDelM_ because HistoryItemDelM_ is
    /// sealed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertyDelM_ : Ice.ObjectDelM_, DevicePropertyDel_
    {
    }

    /// <summary>
    /// Collocated delegate for DeviceProperty on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertyDelD_ : Ice.ObjectDelD_, DevicePropertyDel_
    {
    }

    /// <summary>
    /// Second level under HistoryItemPrx: a DevicePropertyV2 proxy is usable as both a
    /// DevicePropertyPrx and a HistoryItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertyV2Prx : DevicePropertyPrx
    {
    }

    /// <summary>
    /// Extends DevicePropertyDel_, keeping the delegate chain at the same depth as the proxy chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicePropertyV2Del_ : DevicePropertyDel_
    {
    }

    /// <summary>
    /// Remote delegate for DevicePropertyV2; it cannot derive from the sealed DevicePropertyDelM_,
    /// so it also starts from Ice.ObjectDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertyV2DelM_ : Ice.ObjectDelM_, DevicePropertyV2Del_
    {
    }

    /// <summary>
    /// Collocated delegate for DevicePropertyV2 on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertyV2DelD_ : Ice.ObjectDelD_, DevicePropertyV2Del_
    {
    }

    /// <summary>
    /// Proxy interface for DevicesPropertiesResponse, the plural counterpart of
    /// DevicePropertiesResponsePrx with no type relation to it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicesPropertiesResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DevicesPropertiesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicesPropertiesResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for DevicesPropertiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicesPropertiesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for DevicesPropertiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DevicesPropertiesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ElectricalDeviceTariff. It is rooted at Ice.ObjectPrx and is not related
    /// to TariffPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ElectricalDeviceTariffPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ElectricalDeviceTariff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ElectricalDeviceTariffDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// DevicePropertiesPrx subtype for ElectricalEnergyProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ElectricalEnergyPropertiesPrx : DevicePropertiesPrx
    {
    }

    /// <summary>
    /// Delegate interface under DevicePropertiesDel_ for ElectricalEnergyProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ElectricalEnergyPropertiesDel_ : DevicePropertiesDel_
    {
    }

    /// <summary>
    /// HistoryItemPrx subtype for EnergyGathering.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EnergyGatheringPrx : HistoryItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under HistoryItemDel_ for EnergyGathering.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EnergyGatheringDel_ : HistoryItemDel_
    {
    }

    /// <summary>
    /// Remote delegate for EnergyGathering on Ice.ObjectDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EnergyGatheringDelM_ : Ice.ObjectDelM_, EnergyGatheringDel_
    {
    }

    /// <summary>
    /// Collocated delegate for EnergyGathering on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EnergyGatheringDelD_ : Ice.ObjectDelD_, EnergyGatheringDel_
    {
    }

    /// <summary>
    /// Proxy interface for EnergyHistoryData. It is rooted at Ice.ObjectPrx, not at HistoryItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EnergyHistoryDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for EnergyHistoryData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EnergyHistoryDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for EphemerideChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EphemerideChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for EphemerideChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EphemerideChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for EphemerideInfoData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EphemerideInfoDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for EphemerideInfoData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EphemerideInfoDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for EphemerideInfoResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EphemerideInfoResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for EphemerideInfoResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface EphemerideInfoResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ExtendedNotificationData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ExtendedNotificationDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ExtendedNotificationData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ExtendedNotificationDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for ExtendedNotificationDone events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ExtendedNotificationDoneServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for ExtendedNotificationDone events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ExtendedNotificationDoneServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for ExtendedNotificationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ExtendedNotificationResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ExtendedNotificationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ExtendedNotificationResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Derives from ProfileItemPrx, which is declared later in the file; C# resolves the base
    /// regardless of declaration order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface FavoritePrx : ProfileItemPrx
    {
    }

    /// <summary>
    /// Extends ProfileItemDel_ in step with FavoritePrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface FavoriteDel_ : ProfileItemDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetAllServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAllServantResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetAllServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAllServantResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetAutomationPropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAutomationPropertiesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetAutomationPropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAutomationPropertiesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetAutomationServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAutomationServantResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetAutomationServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAutomationServantResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetAutomationsPropertiesRequest, the plural request, which is unrelated
    /// by inheritance to the singular one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAutomationsPropertiesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetAutomationsPropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetAutomationsPropertiesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetCalendarDefinitionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetCalendarDefinitionResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetCalendarDefinitionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetCalendarDefinitionResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetDataAccessServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDataAccessServantResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetDataAccessServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDataAccessServantResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetDevicePropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDevicePropertiesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetDevicePropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDevicePropertiesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetDeviceServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDeviceServantResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetDeviceServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDeviceServantResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetDevicesPropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDevicesPropertiesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetDevicesPropertiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetDevicesPropertiesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetEphemeridesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetEphemeridesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetEphemeridesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetEphemeridesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetEphemeridesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetEphemeridesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetEphemeridesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetEphemeridesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetHistoryItemDataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemDataRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetHistoryItemDataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemDataRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetHistoryItemDataRequest; with no operations it relies wholly on
    /// Ice.ObjectDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemDataRequestDelM_ : Ice.ObjectDelM_, GetHistoryItemDataRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for GetHistoryItemDataRequest on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemDataRequestDelD_ : Ice.ObjectDelD_, GetHistoryItemDataRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetHistoryItemDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemDataResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetHistoryItemDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemDataResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetHistoryItemDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemDataResultDelM_ : Ice.ObjectDelM_, GetHistoryItemDataResultDel_
    {
    }

    /// <summary>
    /// Collocated delegate for GetHistoryItemDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemDataResultDelD_ : Ice.ObjectDelD_, GetHistoryItemDataResultDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemRequestDelM_ : Ice.ObjectDelM_, GetHistoryItemRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for GetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemRequestDelD_ : Ice.ObjectDelD_, GetHistoryItemRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetHistoryItemsRequest, separate from the singular
    /// GetHistoryItemRequestPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetHistoryItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetHistoryItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemsRequestDelM_ : Ice.ObjectDelM_, GetHistoryItemsRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for GetHistoryItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemsRequestDelD_ : Ice.ObjectDelD_, GetHistoryItemsRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetHistoryItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetHistoryItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHistoryItemsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetHistoryItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemsResultDelM_ : Ice.ObjectDelM_, GetHistoryItemsResultDel_
    {
    }

    /// <summary>
    /// Collocated delegate for GetHistoryItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHistoryItemsResultDelD_ : Ice.ObjectDelD_, GetHistoryItemsResultDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetHouseConfigurationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHouseConfigurationRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetHouseConfigurationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetHouseConfigurationRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetHouseConfigurationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHouseConfigurationRequestDelM_ : Ice.ObjectDelM_, GetHouseConfigurationRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for GetHouseConfigurationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHouseConfigurationRequestDelD_ : Ice.ObjectDelD_, GetHouseConfigurationRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetJournalResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetJournalResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetJournalResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetJournalResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetPendingEventsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetPendingEventsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetPendingEventsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetPendingEventsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetProfileItem. It is rooted at Ice.ObjectPrx, not at ProfileItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetProfileItemPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetProfileItem.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetProfileItemDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetProfileItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetProfileItemsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetProfileItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetProfileItemsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetProfileItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetProfileItemsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetProfileItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetProfileItemsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetResourceInfoRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetResourceInfoRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetResourceInfoRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetResourceInfoRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetResourceInfoRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetResourceInfoRequestDelM_ : Ice.ObjectDelM_, GetResourceInfoRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetResourceRequest; GetClientResourceRequestPrx at the end of the file
    /// derives from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetResourceRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetResourceRequest, extended by GetClientResourceRequestDel_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetResourceRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetResourceRequest. Being sealed, it cannot serve as the base of
    /// GetClientResourceRequestDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetResourceRequestDelM_ : Ice.ObjectDelM_, GetResourceRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetResourceTransferServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetResourceTransferServantResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetResourceTransferServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetResourceTransferServantResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetSchedulationDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSchedulationDefinitionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetSchedulationDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSchedulationDefinitionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetSchedulationDefinitionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSchedulationDefinitionsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetSchedulationDefinitionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSchedulationDefinitionsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetSchedulationDefinitionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSchedulationDefinitionsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetSchedulationDefinitionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSchedulationDefinitionsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetScheduledObject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetScheduledObjectPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetScheduledObject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetScheduledObjectDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetScheduledObjectsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetScheduledObjectsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetScheduledObjectsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetScheduledObjectsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetSequenceNotificationsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSequenceNotificationsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetSequenceNotificationsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSequenceNotificationsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetServantProxiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxiesRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetServantProxiesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxiesRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetServantProxiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxiesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetServantProxiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxiesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetServantProxyRequest, the single-item form, with no type relation to
    /// GetServantProxiesRequestPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxyRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetServantProxyRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxyRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetServantProxyResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxyResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetServantProxyResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantProxyResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetServantVersionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantVersionsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetServantVersionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServantVersionsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetServerServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServerServantResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetServerServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetServerServantResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetSessionDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSessionDataResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetSessionDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSessionDataResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetSessionsDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSessionsDataResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetSessionsDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetSessionsDataResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetTimeProgramItems. It is rooted at Ice.ObjectPrx, not at
    /// TimeProgramItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetTimeProgramItemsPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetTimeProgramItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetTimeProgramItemsDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetTimeProgramItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetTimeProgramItemsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetTimeProgramItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetTimeProgramItemsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for GetTimeProgramItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetTimeProgramItemsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for GetTimeProgramItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetTimeProgramItemsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Root proxy interface of the history item family. DevicePropertyPrx, EnergyGatheringPrx,
    /// MeasureHistoryPrx, SubscriptionPrx, TariffPrx and UsagePrx derive from it directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Root delegate interface of the history item family; each ...Del_ of those subtypes extends
    /// it, directly or through DevicePropertyDel_ or SubscriptionDel_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HistoryItem. It is sealed, so the subtype delegates repeat its
    /// Ice.ObjectDelM_ base instead of inheriting from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDelM_ : Ice.ObjectDelM_, HistoryItemDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HistoryItem on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDelD_ : Ice.ObjectDelD_, HistoryItemDel_
    {
    }

    /// <summary>
    /// Proxy interface for HistoryItemData. It is rooted at Ice.ObjectPrx and is not part of the
    /// HistoryItemPrx family.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for HistoryItemData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HistoryItemData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDataDelM_ : Ice.ObjectDelM_, HistoryItemDataDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HistoryItemData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDataDelD_ : Ice.ObjectDelD_, HistoryItemDataDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for HistoryItemDataChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemDataChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for HistoryItemDataChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemDataChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for HistoryItemDataChangedServerEvent, built on Ice.ObjectDelM_ like every
    /// DelM_ class here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDataChangedServerEventDelM_ : Ice.ObjectDelM_, HistoryItemDataChangedServerEventDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HistoryItemDataChangedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDataChangedServerEventDelD_ : Ice.ObjectDelD_, HistoryItemDataChangedServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for HistoryItemOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemOperationPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for HistoryItemOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemOperationDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HistoryItemOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemOperationDelM_ : Ice.ObjectDelM_, HistoryItemOperationDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HistoryItemOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemOperationDelD_ : Ice.ObjectDelD_, HistoryItemOperationDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for HistoryItemsChanged events. It is a sibling of
    /// HistoryItemDataChangedServerEventPrx, not a subtype of it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemsChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for HistoryItemsChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryItemsChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for HistoryItemsChangedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemsChangedServerEventDelM_ : Ice.ObjectDelM_, HistoryItemsChangedServerEventDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HistoryItemsChangedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemsChangedServerEventDelD_ : Ice.ObjectDelD_, HistoryItemsChangedServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for HouseConfigurationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for HouseConfigurationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HouseConfigurationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResponseDelM_ : Ice.ObjectDelM_, HouseConfigurationResponseDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HouseConfigurationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResponseDelD_ : Ice.ObjectDelD_, HouseConfigurationResponseDel_
    {
    }

    /// <summary>
    /// Proxy interface for HouseConfigurationResult, unrelated by inheritance to
    /// HouseConfigurationResponsePrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for HouseConfigurationResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HouseConfigurationResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResultDelM_ : Ice.ObjectDelM_, HouseConfigurationResultDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HouseConfigurationResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResultDelD_ : Ice.ObjectDelD_, HouseConfigurationResultDel_
    {
    }

    /// <summary>
    /// Base of the HouseConfigurationVersions chain: V2 extends this interface and V3 extends V2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Base delegate interface of the HouseConfigurationVersions chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HouseConfigurationVersions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsDelM_ : Ice.ObjectDelM_, HouseConfigurationVersionsDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HouseConfigurationVersions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsDelD_ : Ice.ObjectDelD_, HouseConfigurationVersionsDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for HouseConfigurationVersionsChanged events. It is an event type,
    /// not a member of the HouseConfigurationVersions chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for HouseConfigurationVersionsChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for HouseConfigurationVersionsChangedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsChangedServerEventDelM_ : Ice.ObjectDelM_, HouseConfigurationVersionsChangedServerEventDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HouseConfigurationVersionsChangedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsChangedServerEventDelD_ : Ice.ObjectDelD_, HouseConfigurationVersionsChangedServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for HouseConfigurationVersionsResult, rooted at Ice.ObjectPrx rather than at
    /// HouseConfigurationVersionsPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for HouseConfigurationVersionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for HouseConfigurationVersionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsResultDelM_ : Ice.ObjectDelM_, HouseConfigurationVersionsResultDel_
    {
    }

    /// <summary>
    /// Collocated delegate for HouseConfigurationVersionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsResultDelD_ : Ice.ObjectDelD_, HouseConfigurationVersionsResultDel_
    {
    }

    /// <summary>
    /// Derives from HouseConfigurationVersionsPrx, so a V2 proxy is accepted wherever the base
    /// versions proxy is expected.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsV2Prx : HouseConfigurationVersionsPrx
    {
    }

    /// <summary>
    /// Extends HouseConfigurationVersionsDel_ in step with the V2 proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsV2Del_ : HouseConfigurationVersionsDel_
    {
    }

    /// <summary>
    /// Remote delegate for V2, on Ice.ObjectDelM_ because the base DelM_ is sealed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV2DelM_ : Ice.ObjectDelM_, HouseConfigurationVersionsV2Del_
    {
    }

    /// <summary>
    /// Collocated delegate for V2 on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV2DelD_ : Ice.ObjectDelD_, HouseConfigurationVersionsV2Del_
    {
    }

    /// <summary>
    /// Third link of the chain: a V3 proxy is also a V2 and a base HouseConfigurationVersionsPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsV3Prx : HouseConfigurationVersionsV2Prx
    {
    }

    /// <summary>
    /// Extends HouseConfigurationVersionsV2Del_, one level deeper than V2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseConfigurationVersionsV3Del_ : HouseConfigurationVersionsV2Del_
    {
    }

    /// <summary>
    /// Remote delegate for V3; it adds nothing to Ice.ObjectDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV3DelM_ : Ice.ObjectDelM_, HouseConfigurationVersionsV3Del_
    {
    }

    /// <summary>
    /// Collocated delegate for V3 on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV3DelD_ : Ice.ObjectDelD_, HouseConfigurationVersionsV3Del_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for HouseStatusPrograms; HouseStatusProgramsWithDataPrx extends
    /// it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseStatusProgramsPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for HouseStatusPrograms.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseStatusProgramsDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// Two levels under TimeProgramItemPrx, through HouseStatusProgramsPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseStatusProgramsWithDataPrx : HouseStatusProgramsPrx
    {
    }

    /// <summary>
    /// Extends HouseStatusProgramsDel_, matching the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HouseStatusProgramsWithDataDel_ : HouseStatusProgramsDel_
    {
    }

    /// <summary>
    /// Proxy interface for Instance; TriggerExceptionPrx derives from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface InstancePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for Instance, extended by TriggerExceptionDel_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface InstanceDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for JournalFiltersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface JournalFiltersRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for JournalFiltersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface JournalFiltersRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for JournalItem.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface JournalItemPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for JournalItem.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface JournalItemDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// HistoryItemPrx subtype for MeasureHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MeasureHistoryPrx : HistoryItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under HistoryItemDel_ for MeasureHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MeasureHistoryDel_ : HistoryItemDel_
    {
    }

    /// <summary>
    /// Remote delegate for MeasureHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MeasureHistoryDelM_ : Ice.ObjectDelM_, MeasureHistoryDel_
    {
    }

    /// <summary>
    /// Collocated delegate for MeasureHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MeasureHistoryDelD_ : Ice.ObjectDelD_, MeasureHistoryDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for MediaCouplerStateChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MediaCouplerStateChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for MediaCouplerStateChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MediaCouplerStateChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Base proxy interface for method results; the three ...MethodResult / ...ResultMethod proxies
    /// earlier in the file derive from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MethodResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Base delegate interface for method results.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MethodResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// AResourceInfoPrx subtype for MultipleArchiveCameraInfo. It is a sibling of
    /// CameraArchiveInfoPrx, not a subtype of it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MultipleArchiveCameraInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for MultipleArchiveCameraInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MultipleArchiveCameraInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for MultipleArchiveCameraInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MultipleArchiveCameraInfoDelM_ : Ice.ObjectDelM_, MultipleArchiveCameraInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for MultipleArchiveCameraInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MultipleArchiveCameraInfoDelD_ : Ice.ObjectDelD_, MultipleArchiveCameraInfoDel_
    {
    }

    /// <summary>
    /// AResourceInfoPrx subtype for MultipleArchivePresetInfo, a sibling of CameraPresetInfoPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MultipleArchivePresetInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for MultipleArchivePresetInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MultipleArchivePresetInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for MultipleArchivePresetInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MultipleArchivePresetInfoDelM_ : Ice.ObjectDelM_, MultipleArchivePresetInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for MultipleArchivePresetInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MultipleArchivePresetInfoDelD_ : Ice.ObjectDelD_, MultipleArchivePresetInfoDel_
    {
    }

    /// <summary>
    /// AResourceInfoPrx subtype for MultipleCustomResourceInfo, a sibling of CustomResourceInfoPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MultipleCustomResourceInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for MultipleCustomResourceInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface MultipleCustomResourceInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for MultipleCustomResourceInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MultipleCustomResourceInfoDelM_ : Ice.ObjectDelM_, MultipleCustomResourceInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for MultipleCustomResourceInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MultipleCustomResourceInfoDelD_ : Ice.ObjectDelD_, MultipleCustomResourceInfoDel_
    {
    }

    /// <summary>
    /// DevicePropertiesPrx subtype for PTZCameraProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface PTZCameraPropertiesPrx : DevicePropertiesPrx
    {
    }

    /// <summary>
    /// Delegate interface under DevicePropertiesDel_ for PTZCameraProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface PTZCameraPropertiesDel_ : DevicePropertiesDel_
    {
    }

    /// <summary>
    /// Proxy interface for PingResult. The SessionServant Ping operation decodes a SessionResult,
    /// not this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface PingResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for PingResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface PingResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ProfileItemPrx subtype for Profile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfilePrx : ProfileItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under ProfileItemDel_ for Profile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileDel_ : ProfileItemDel_
    {
    }

    /// <summary>
    /// Proxy interface for ProfileAction, rooted at Ice.ObjectPrx rather than at ProfileItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileActionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ProfileAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileActionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ProfileItemPrx subtype for ProfileExtension.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileExtensionPrx : ProfileItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under ProfileItemDel_ for ProfileExtension.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileExtensionDel_ : ProfileItemDel_
    {
    }

    /// <summary>
    /// Base proxy interface of the profile family; FavoritePrx, ProfilePrx and ProfileExtensionPrx
    /// derive from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileItemPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Base delegate interface of the profile family.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileItemDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ProfileItemOperation. It is not a ProfileItemPrx subtype.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileItemOperationPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ProfileItemOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileItemOperationDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for ProfileItemsChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileItemsChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for ProfileItemsChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileItemsChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for ProgramCalendar.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramCalendarPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for ProgramCalendar.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramCalendarDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for ProgramException; ProgramExceptionWithDataPrx extends it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramExceptionPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for ProgramException.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramExceptionDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// Two levels under TimeProgramItemPrx, through ProgramExceptionPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramExceptionWithDataPrx : ProgramExceptionPrx
    {
    }

    /// <summary>
    /// Extends ProgramExceptionDel_ in step with the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramExceptionWithDataDel_ : ProgramExceptionDel_
    {
    }

    /// <summary>
    /// Proxy interface for ProgramIdsByDay.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramIdsByDayPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ProgramIdsByDay.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramIdsByDayDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ProgramIdsByState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramIdsByStatePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ProgramIdsByState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramIdsByStateDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ProgramsByDay, unrelated by inheritance to ProgramIdsByDayPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramsByDayPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ProgramsByDay.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramsByDayDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ProgramsByState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramsByStatePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ProgramsByState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProgramsByStateDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResourceCapabilities.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceCapabilitiesPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResourceCapabilities.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceCapabilitiesDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourceCapabilities.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceCapabilitiesDelM_ : Ice.ObjectDelM_, ResourceCapabilitiesDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResourceData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResourceData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourceData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceDataDelM_ : Ice.ObjectDelM_, ResourceDataDel_
    {
    }

    /// <summary>
    /// Collocated delegate for ResourceData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceDataDelD_ : Ice.ObjectDelD_, ResourceDataDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResourceInfoListRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceInfoListRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResourceInfoListRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceInfoListRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourceInfoListRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceInfoListRequestDelM_ : Ice.ObjectDelM_, ResourceInfoListRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResourceInfoListResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceInfoListResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResourceInfoListResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceInfoListResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourceInfoListResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceInfoListResultDelM_ : Ice.ObjectDelM_, ResourceInfoListResultDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResourceResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResourceResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourceResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourceResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceResultDelM_ : Ice.ObjectDelM_, ResourceResultDel_
    {
    }

    /// <summary>
    /// Derives from ResourcesServerEventPrx, so a resources-added event is also a ServerEventPrx,
    /// two levels deep.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesAddedServerEventPrx : ResourcesServerEventPrx
    {
    }

    /// <summary>
    /// Extends ResourcesServerEventDel_, matching the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesAddedServerEventDel_ : ResourcesServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourcesAddedServerEvent, on Ice.ObjectDelM_ because
    /// ResourcesServerEventDelM_ is sealed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourcesAddedServerEventDelM_ : Ice.ObjectDelM_, ResourcesAddedServerEventDel_
    {
    }

    /// <summary>
    /// ResourcesServerEventPrx subtype for deleted resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesDeletedServerEventPrx : ResourcesServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ResourcesServerEventDel_ for deleted resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesDeletedServerEventDel_ : ResourcesServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourcesDeletedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourcesDeletedServerEventDelM_ : Ice.ObjectDelM_, ResourcesDeletedServerEventDel_
    {
    }

    /// <summary>
    /// Intermediate event type between ServerEventPrx and the added, deleted and updated resource
    /// events, so those three can be handled through one type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Intermediate delegate interface between ServerEventDel_ and the three resource event
    /// delegates.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourcesServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourcesServerEventDelM_ : Ice.ObjectDelM_, ResourcesServerEventDel_
    {
    }

    /// <summary>
    /// ResourcesServerEventPrx subtype for updated resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesUpdatedServerEventPrx : ResourcesServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ResourcesServerEventDel_ for updated resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResourcesUpdatedServerEventDel_ : ResourcesServerEventDel_
    {
    }

    /// <summary>
    /// Remote delegate for ResourcesUpdatedServerEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourcesUpdatedServerEventDelM_ : Ice.ObjectDelM_, ResourcesUpdatedServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResultContainer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResultContainerPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResultContainer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResultContainerDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ResultContent, unrelated by inheritance to ResultContainerPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResultContentPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ResultContent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ResultContentDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SchedulationDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SchedulationDefinitionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SchedulationDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SchedulationDefinitionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for SchedulationDefinitionChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SchedulationDefinitionChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for SchedulationDefinitionChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SchedulationDefinitionChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for SchedulationDefinitionOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SchedulationDefinitionOperationPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SchedulationDefinitionOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SchedulationDefinitionOperationDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for ScheduledInstanceChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledInstanceChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for ScheduledInstanceChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledInstanceChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for ScheduledObject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledObjectPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ScheduledObject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledObjectDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ScheduledObjectsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledObjectsResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ScheduledObjectsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledObjectsResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ScheduledObjectsResult, separate from ScheduledObjectsResponsePrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledObjectsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ScheduledObjectsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ScheduledObjectsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for SecurityStatusChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SecurityStatusChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for SecurityStatusChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SecurityStatusChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for SecurityStatusData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SecurityStatusDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SecurityStatusData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SecurityStatusDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SecurityStatusResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SecurityStatusResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SecurityStatusResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SecurityStatusResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendActionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendActionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendActionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendActionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendActionsResponse, the plural form, with no type relation to
    /// SendActionResponsePrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionsResponsePrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendActionsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionsResponseDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendActionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendActionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendActionsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendAutomationActionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendAutomationActionRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendAutomationActionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendAutomationActionRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendAutomationActionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendAutomationActionsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendAutomationActionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendAutomationActionsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendDeviceActionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendDeviceActionRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendDeviceActionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendDeviceActionRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendDeviceActionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendDeviceActionsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendDeviceActionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendDeviceActionsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendExtendedNotificationResponseRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendExtendedNotificationResponseRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendExtendedNotificationResponseRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendExtendedNotificationResponseRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendExtendedNotificationsResponseRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendExtendedNotificationsResponseRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendExtendedNotificationsResponseRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendExtendedNotificationsResponseRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendProfileActionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendProfileActionRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendProfileActionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendProfileActionRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendProfileActionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendProfileActionsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendProfileActionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendProfileActionsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendTimeProgramAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendTimeProgramActionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendTimeProgramAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendTimeProgramActionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Collocated delegate for SendTimeProgramAction; calls go straight to a local servant through
    /// Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SendTimeProgramActionDelD_ : Ice.ObjectDelD_, SendTimeProgramActionDel_
    {
    }

    /// <summary>
    /// Proxy interface for SendTimeProgramActions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendTimeProgramActionsPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SendTimeProgramActions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SendTimeProgramActionsDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Collocated delegate for SendTimeProgramActions on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SendTimeProgramActionsDelD_ : Ice.ObjectDelD_, SendTimeProgramActionsDel_
    {
    }

    /// <summary>
    /// Proxy interface for SequenceNotifications.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SequenceNotificationsPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SequenceNotifications.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SequenceNotificationsDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for ServerCapabilities.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerCapabilitiesPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ServerCapabilities.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerCapabilitiesDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ServerCapabilities.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerCapabilitiesDelM_ : Ice.ObjectDelM_, ServerCapabilitiesDel_
    {
    }

    /// <summary>
    /// Proxy interface for ServerCapabilitiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerCapabilitiesResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ServerCapabilitiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerCapabilitiesResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for ServerCapabilitiesResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerCapabilitiesResultDelM_ : Ice.ObjectDelM_, ServerCapabilitiesResultDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for ServerClosing events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerClosingServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for ServerClosing events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerClosingServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Common base of every ...ServerEventPrx interface in this file, directly or through
    /// ResourcesServerEventPrx, so any server event proxy can be held as a ServerEventPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerEventPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Common base delegate interface of the server event types, mirroring ServerEventPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerEventDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Base of the ServerInfoData chain, which runs V2, V3, V4 and V5, each extending the one
    /// before.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Base delegate interface of the ServerInfoData chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for ServerInfoDataChanged events. It is not a member of the
    /// ServerInfoData chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for ServerInfoDataChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for ServerInfoDataResult, rooted at Ice.ObjectPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for ServerInfoDataResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// First link of the chain: a V2 proxy is also a ServerInfoDataPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV2Prx : ServerInfoDataPrx
    {
    }

    /// <summary>
    /// Extends ServerInfoDataDel_ in step with the V2 proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV2Del_ : ServerInfoDataDel_
    {
    }

    /// <summary>
    /// A V3 proxy is usable as V2 or as the base ServerInfoDataPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV3Prx : ServerInfoDataV2Prx
    {
    }

    /// <summary>
    /// Extends ServerInfoDataV2Del_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV3Del_ : ServerInfoDataV2Del_
    {
    }

    /// <summary>
    /// A V4 proxy is usable as any earlier link: V3, V2 or the base.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV4Prx : ServerInfoDataV3Prx
    {
    }

    /// <summary>
    /// Extends ServerInfoDataV3Del_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV4Del_ : ServerInfoDataV3Del_
    {
    }

    /// <summary>
    /// The deepest link: a V5 proxy can be passed as V4, V3, V2 or ServerInfoDataPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV5Prx : ServerInfoDataV4Prx
    {
    }

    /// <summary>
    /// Extends ServerInfoDataV4Del_, closing the parallel delegate chain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerInfoDataV5Del_ : ServerInfoDataV4Del_
    {
    }

    /// <summary>
    /// AResourceInfoPrx subtype for ServerLogInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerLogInfoPrx : AResourceInfoPrx
    {
    }

    /// <summary>
    /// Delegate interface under AResourceInfoDel_ for ServerLogInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerLogInfoDel_ : AResourceInfoDel_
    {
    }

    /// <summary>
    /// Remote delegate for ServerLogInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerLogInfoDelM_ : Ice.ObjectDelM_, ServerLogInfoDel_
    {
    }

    /// <summary>
    /// Collocated delegate for ServerLogInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerLogInfoDelD_ : Ice.ObjectDelD_, ServerLogInfoDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for ServerNotificationRaised events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerNotificationRaisedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for ServerNotificationRaised events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ServerNotificationRaisedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for SessionData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionDataPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SessionData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionDataDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SessionDetails, unrelated by inheritance to SessionDataPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionDetailsPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SessionDetails.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionDetailsDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for SessionExpired events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionExpiredServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for SessionExpired events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionExpiredServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for SessionProxyRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionProxyRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SessionProxyRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionProxyRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// DeviceActionPrx subtype for SetAlarmGroupTargetDeviceAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetAlarmGroupTargetDeviceActionPrx : DeviceActionPrx
    {
    }

    /// <summary>
    /// Delegate interface under DeviceActionDel_ for SetAlarmGroupTargetDeviceAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetAlarmGroupTargetDeviceActionDel_ : DeviceActionDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetHistoryItemDataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetHistoryItemDataRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetHistoryItemDataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetHistoryItemDataRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for SetHistoryItemDataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemDataRequestDelM_ : Ice.ObjectDelM_, SetHistoryItemDataRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for SetHistoryItemDataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemDataRequestDelD_ : Ice.ObjectDelD_, SetHistoryItemDataRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetHistoryItemRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetHistoryItemRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for SetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemRequestDelM_ : Ice.ObjectDelM_, SetHistoryItemRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for SetHistoryItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemRequestDelD_ : Ice.ObjectDelD_, SetHistoryItemRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetHistoryItemsRequest, the plural form, which is not a subtype of
    /// SetHistoryItemRequestPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetHistoryItemsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetHistoryItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetHistoryItemsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for SetHistoryItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemsRequestDelM_ : Ice.ObjectDelM_, SetHistoryItemsRequestDel_
    {
    }

    /// <summary>
    /// Collocated delegate for SetHistoryItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemsRequestDelD_ : Ice.ObjectDelD_, SetHistoryItemsRequestDel_
    {
    }

    /// <summary>
    /// DeviceActionPrx subtype for SetMetadatasDeviceAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetMetadatasDeviceActionPrx : DeviceActionPrx
    {
    }

    /// <summary>
    /// Delegate interface under DeviceActionDel_ for SetMetadatasDeviceAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetMetadatasDeviceActionDel_ : DeviceActionDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetResourceMetadataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetResourceMetadataRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetResourceMetadataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetResourceMetadataRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for SetResourceMetadataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetResourceMetadataRequestDelM_ : Ice.ObjectDelM_, SetResourceMetadataRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetResourcesMetadataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetResourcesMetadataRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetResourcesMetadataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetResourcesMetadataRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Remote delegate for SetResourcesMetadataRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetResourcesMetadataRequestDelM_ : Ice.ObjectDelM_, SetResourcesMetadataRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetScheduledInstanceStateRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetScheduledInstanceStateRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetScheduledInstanceStateRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetScheduledInstanceStateRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for SetScheduledInstancesStateRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetScheduledInstancesStateRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for SetScheduledInstancesStateRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SetScheduledInstancesStateRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for Step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface StepPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for Step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface StepDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for StepAction. It is a sibling of StepPrx, not derived from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface StepActionPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for StepAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface StepActionDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// HistoryItemPrx subtype for Subscription; SubscriptionV2Prx extends it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SubscriptionPrx : HistoryItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under HistoryItemDel_ for Subscription.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SubscriptionDel_ : HistoryItemDel_
    {
    }

    /// <summary>
    /// Remote delegate for Subscription.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscriptionDelM_ : Ice.ObjectDelM_, SubscriptionDel_
    {
    }

    /// <summary>
    /// Collocated delegate for Subscription.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscriptionDelD_ : Ice.ObjectDelD_, SubscriptionDel_
    {
    }

    /// <summary>
    /// A V2 subscription proxy is also a SubscriptionPrx and a HistoryItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SubscriptionV2Prx : SubscriptionPrx
    {
    }

    /// <summary>
    /// Extends SubscriptionDel_ in step with the V2 proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SubscriptionV2Del_ : SubscriptionDel_
    {
    }

    /// <summary>
    /// Remote delegate for SubscriptionV2, on Ice.ObjectDelM_ since SubscriptionDelM_ is sealed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscriptionV2DelM_ : Ice.ObjectDelM_, SubscriptionV2Del_
    {
    }

    /// <summary>
    /// Collocated delegate for SubscriptionV2 on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscriptionV2DelD_ : Ice.ObjectDelD_, SubscriptionV2Del_
    {
    }

    /// <summary>
    /// HistoryItemPrx subtype for Tariff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TariffPrx : HistoryItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under HistoryItemDel_ for Tariff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TariffDel_ : HistoryItemDel_
    {
    }

    /// <summary>
    /// Remote delegate for Tariff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TariffDelM_ : Ice.ObjectDelM_, TariffDel_
    {
    }

    /// <summary>
    /// Collocated delegate for Tariff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TariffDelD_ : Ice.ObjectDelD_, TariffDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for TimeProgram; TimeProgramWithDataPrx extends it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for TimeProgram.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// Proxy interface for TimeProgramAction, rooted at Ice.ObjectPrx rather than at
    /// TimeProgramItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramActionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for TimeProgramAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramActionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Collocated delegate for TimeProgramAction on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramActionDelD_ : Ice.ObjectDelD_, TimeProgramActionDel_
    {
    }

    /// <summary>
    /// Base proxy interface of the time program family. HouseStatusPrograms, ProgramCalendar,
    /// ProgramException, Step, StepAction, TimeProgram, WeekHistory and WeekModel proxies derive
    /// from it directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramItemPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Base delegate interface of the time program family, mirroring TimeProgramItemPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramItemDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// ServerEventPrx subtype for TimeProgramItemChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramItemChangedServerEventPrx : ServerEventPrx
    {
    }

    /// <summary>
    /// Delegate interface under ServerEventDel_ for TimeProgramItemChanged events.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramItemChangedServerEventDel_ : ServerEventDel_
    {
    }

    /// <summary>
    /// Collocated delegate for TimeProgramItemChangedServerEvent on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramItemChangedServerEventDelD_ : Ice.ObjectDelD_, TimeProgramItemChangedServerEventDel_
    {
    }

    /// <summary>
    /// Proxy interface for TimeProgramOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramOperationPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for TimeProgramOperation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramOperationDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Two levels under TimeProgramItemPrx, through TimeProgramPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramWithDataPrx : TimeProgramPrx
    {
    }

    /// <summary>
    /// Extends TimeProgramDel_ in step with the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramWithDataDel_ : TimeProgramDel_
    {
    }

    /// <summary>
    /// Proxy interface for TriggerDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TriggerDefinitionPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for TriggerDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TriggerDefinitionDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Derives from InstancePrx, so a TriggerException proxy can be held as an InstancePrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TriggerExceptionPrx : InstancePrx
    {
    }

    /// <summary>
    /// Extends InstanceDel_, matching the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TriggerExceptionDel_ : InstanceDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateProfileItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateProfileItemRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateProfileItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateProfileItemRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateProfileItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateProfileItemsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateProfileItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateProfileItemsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateSchedulationDefinitionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateSchedulationDefinitionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateSchedulationDefinitionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateSchedulationDefinitionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateSchedulationDefinitionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateSchedulationDefinitionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateSchedulationDefinitionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateSchedulationDefinitionsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateSchedulationDefinitionsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateTimeProgramItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateTimeProgramItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateTimeProgramItemResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateTimeProgramItemResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateTimeProgramItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemsRequestPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateTimeProgramItemsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemsRequestDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Collocated delegate for UpdateTimeProgramItemsRequest on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UpdateTimeProgramItemsRequestDelD_ : Ice.ObjectDelD_, UpdateTimeProgramItemsRequestDel_
    {
    }

    /// <summary>
    /// Proxy interface for UpdateTimeProgramItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemsResultPrx : Ice.ObjectPrx
    {
    }

    /// <summary>
    /// Delegate interface for UpdateTimeProgramItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UpdateTimeProgramItemsResultDel_ : Ice.ObjectDel_
    {
    }

    /// <summary>
    /// Collocated delegate for UpdateTimeProgramItemsResult on Ice.ObjectDelD_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UpdateTimeProgramItemsResultDelD_ : Ice.ObjectDelD_, UpdateTimeProgramItemsResultDel_
    {
    }

    /// <summary>
    /// HistoryItemPrx subtype for Usage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UsagePrx : HistoryItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under HistoryItemDel_ for Usage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface UsageDel_ : HistoryItemDel_
    {
    }

    /// <summary>
    /// Remote delegate for Usage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UsageDelM_ : Ice.ObjectDelM_, UsageDel_
    {
    }

    /// <summary>
    /// Collocated delegate for Usage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UsageDelD_ : Ice.ObjectDelD_, UsageDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for WeekHistory. It is not part of the HistoryItemPrx family
    /// despite its name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface WeekHistoryPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for WeekHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface WeekHistoryDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// TimeProgramItemPrx subtype for WeekModel; WeekModelWithDataPrx extends it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface WeekModelPrx : TimeProgramItemPrx
    {
    }

    /// <summary>
    /// Delegate interface under TimeProgramItemDel_ for WeekModel.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface WeekModelDel_ : TimeProgramItemDel_
    {
    }

    /// <summary>
    /// Two levels under TimeProgramItemPrx, through WeekModelPrx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface WeekModelWithDataPrx : WeekModelPrx
    {
    }

    /// <summary>
    /// Extends WeekModelDel_ in step with the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface WeekModelWithDataDel_ : WeekModelDel_
    {
    }

    /// <summary>
    /// Derives from GetResourceRequestPrx, so a GetClientResourceRequest proxy is accepted wherever
    /// a GetResourceRequestPrx is.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetClientResourceRequestPrx : GetResourceRequestPrx
    {
    }

    /// <summary>
    /// Extends GetResourceRequestDel_, matching the proxy.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface GetClientResourceRequestDel_ : GetResourceRequestDel_
    {
    }

    /// <summary>
    /// Remote delegate for GetClientResourceRequest. It starts from Ice.ObjectDelM_ because
    /// GetResourceRequestDelM_ is sealed, and it has no operations of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetClientResourceRequestDelM_ : Ice.ObjectDelM_, GetClientResourceRequestDel_
    {
    }
}
