/*
 * Converts objects in both directions between the ICE wire contracts in ContractsV2 and the
 * server's data contracts and business objects, and serializes ICE objects to bytes. ConvertFrom
 * (ICE to server) and ConvertTo (server to ICE) are the two entry points. Each looks up a per-type
 * converter in one of two static dictionaries keyed by the object's exact runtime type, or sends a
 * plain list to a generic list converter. Converters for nested members call back into the same
 * entry points, so deep object graphs are translated recursively. Dates cross the boundary as
 * strings through one shared serializer, and an unregistered type raises UnknownTypeException.
 * MarshallIceObjects calls an object's own write method on a stream obtained from the communicator
 * and returns the finished byte array.
 */
#region Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Framework.Serialization.GenericSerialization;
using Ice;
using log4net;
using Braroren.Open.Common.Enumerations;
#endregion

using ContractsV2 = Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Server.Engine.EngineInterface;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    /// <summary>
    /// Stateless apart from read-only static fields: the logger, the date serializer and two
    /// converter tables. The tables are filled once by their initializers and afterwards only read
    /// through TryGetValue, so every call shares the same lookup data. Static field initializers
    /// run in textual order, so LOGGER and SERIALIZER already exist before any converter delegate
    /// can run.
    /// </summary>
    internal static class ObjectConverter
    {
        #region Constants
        /// <summary>
        /// Name of the public method that MarshallIceObjects looks up by reflection on the object
        /// to be written. An object whose type exposes no public method with this name is not
        /// marshalled, and the call then returns null instead of throwing.
        /// </summary>
        private const string ICE_MARSHALL_METHOD = "ice_write";
        #endregion

        #region Fields
        /// <summary>
        /// Shared logger for the ICE host. The conversion entry points write input and output type
        /// names at Info level only when Info is enabled, and MarshallIceObjects uses it to log
        /// Error entries when it cannot look up the write method.
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.ICE");
        /// <summary>
        /// Single serializer used for every DateTime crossing the boundary. Incoming string dates
        /// are parsed with Deserialize&lt;DateTime&gt;. Outgoing dates are first marked Local with
        /// DateTime.SpecifyKind and then written with Serialize, so both directions use the same
        /// text form.
        /// </summary>
        private static readonly InvariantCultureStringSerializer SERIALIZER = new InvariantCultureStringSerializer();

        /// <summary>
        /// ICE-to-server table used by ConvertFrom and as a presence check in ConvertFromIceList.
        /// Lookups use GetType(), so only the exact runtime type is matched: an instance of a
        /// subclass is not found through its base type's key. The three List&lt;...&gt; keys belong
        /// to the list types that ConvertFrom deliberately keeps out of the generic list path, so
        /// their converters can handle mixed subtypes element by element.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, object>> IceFromObjectConverts = new Dictionary<Type, Func<object, object>>()
        {
            {typeof(ContractsV2.ResultContainer), ConvertFromResult},
            {typeof(ContractsV2.ResultContent), ConvertFromResultData},
            {typeof(ContractsV2.GetDevicesPropertiesRequest), ConvertFromGetDevicesPropertiesRequest},
            {typeof(ContractsV2.GetDevicePropertiesRequest), ConvertFromGetDevicePropertiesRequest},
            {typeof(ContractsV2.GetHouseConfigurationRequest), ConvertFromGetHouseConfigurationRequest},
            {typeof(ContractsV2.SendAutomationActionsRequest), ConvertFromSendAutomationActionsRequest},
            {typeof(ContractsV2.SendAutomationActionRequest), ConvertFromSendAutomationActionRequest},
            {typeof(ContractsV2.GetAutomationPropertiesRequest), ConvertFromGetAutomationPropertiesRequest},
            {typeof(ContractsV2.GetAutomationsPropertiesRequest), ConvertFromGetAutomationsPropertiesRequest},
            {typeof(ContractsV2.DeviceAction), ConvertFromDeviceAction},
            {typeof(ContractsV2.GetResourceInfoRequest), ConvertFromGetResourceInfoRequest},
            {typeof(ContractsV2.Criteria), ConvertFromResourceTransferCriteria},
            {typeof(ContractsV2.CameraArchiveInfo), ConvertFromCameraArchiveInfo},
            {typeof(ContractsV2.CameraPresetInfo), ConvertFromCameraPresetInfo},
            {typeof(ContractsV2.CustomResourceInfo), ConvertFromCustomResourceInfo},
            {typeof(ContractsV2.DeleteResourcesRequest), ConvertFromDeleteResourcesRequest},
            {typeof(List<ContractsV2.AResourceInfo>), ConvertFromAResourcesInfo},
            {typeof(List<ContractsV2.DeviceAction>), ConvertFromDeviceActions},
            {typeof(List<ContractsV2.AResourceMetadata>), ConvertFromAResourcesMetadata},
            {typeof(ContractsV2.AResourceInfo), ConvertFromAResourceInfo},
            {typeof(ContractsV2.AResourceMetadata), ConvertFromAResourceMetadata},
            {typeof(ContractsV2.SetResourceMetadataRequest), ConvertFromSetResourceMetadataRequest},
            {typeof(ContractsV2.SetResourcesMetadataRequest), ConvertFromSetResourcesMetadataRequest},
            {typeof(ContractsV2.GetScheduledObject), ConvertFromGetScheduledObject},
            {typeof(ContractsV2.Instance), ConvertFromInstance},
            {typeof(ContractsV2.AutomationAction), ConvertFromAutomationAction}
        };
        /// <summary>
        /// Server-to-ICE table used by ConvertTo and ConvertToIceList, matched by exact runtime
        /// type as well. Four method-result types share ConvertToMethodResult, which branches on
        /// the concrete type itself. The List&lt;AResourceInfo&gt;, List&lt;IDeviceProperties&gt;
        /// and List&lt;ExtendedNotificationData&gt; keys match the list types that ConvertTo
        /// excludes from its generic list path.
        /// </summary>
        private static readonly Dictionary<Type, Func<object, object>> IceToObjectConverts = new Dictionary<Type, Func<object, object>>()
        {
            {typeof(GetDevicePropertiesDataContract), ConvertToGetDevicePropertiesDataContract},
            {typeof(GetDevicesPropertiesDataContract), ConvertToGetDevicesPropertiesDataContract},
            {typeof(Server.Devices.AbstractDevices.ADataContract.Result), ConvertToResult},
            {typeof(AutomationPropertiesResult), ConvertToAutomationPropertiesResult},
            {typeof(AutomationsPropertiesResult), ConvertToAutomationsPropertiesResult},
            {typeof(Server.Devices.AbstractDevices.ADataContract.AutomationProperties), ConvertToAutomationProperties},
            {typeof(Server.Devices.AbstractDevices.ADataContract.ResultData), ConvertToResultData},
            {typeof(HouseConfigurationResult), ConvertToHouseConfigurationResult},
            {typeof(HouseConfigurationResponse), ConvertToHouseConfigurationResponse},
            {typeof(ConfigurationVersions), ConvertToHouseConfigurationVersions},
            {typeof(List<AResourceInfo>), ConvertToAResourcesInfo},
            {typeof(List<IDeviceProperties>), ConvertToIDevicesProperties},
            {typeof(IDeviceProperties), ConvertToDeviceProperties},
            {typeof(Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo), ConvertToCustomResourceInfo},
            {typeof(ResourceInfoResult), ConvertToResourceInfoListResult},
            {typeof(GetClientResourceRequest), ConvertToGetClientResourceRequest},
            {typeof(ServerCapabilities), ConvertToServerCapabilities},
            {typeof(ResourceCapabilities), ConvertToResourceCapabilities},
            {typeof(ScheduledObjectsResult), ConvertToScheduledObjectsResult},
            {typeof(ControllerStatusData), ConvertToControllerStatusData},
            {typeof(ServerInfoData), ConvertToServerInfoData},
            {typeof(EphemerideInfoData), ConvertToEphemerideInfoData},
            {typeof(Server.Devices.AbstractDevices.ADataContract.Instance), ConvertToInstance},
            {typeof(ExtendedNotificationData), ConvertToExtendedNotificationData},
            {typeof(List<ExtendedNotificationData>), ConvertToExtendedNotificationDatas},
            {typeof(SendActionResult), ConvertToSendActionResult},
            {typeof(SendActionsResult), ConvertToSendActionsResult},
            {typeof(SendActionsResponse), ConvertToSendActionsResponse},
            {typeof(DevicesPropertiesResult), ConvertToDevicesPropertiesResult},
            {typeof(DevicesPropertiesResponse), ConvertToDevicesPropertiesResponse},
            {typeof(SendActionResponse), ConvertToSendActionResponse},
            {typeof(ChangeCodeMethodResult), ConvertToMethodResult},
            {typeof(CheckCodeMethodResult), ConvertToMethodResult},
            {typeof(CheckPasswordMethodResult), ConvertToMethodResult},
            {typeof(Server.Devices.AbstractDevices.ADataContract.MethodResult), ConvertToMethodResult},
            {typeof(EnergyHistoryData), ConvertToEnergyHistoryData},
            {typeof(ElectricalDeviceTariff), ConvertToElectricalDeviceTariff},
            {typeof(CameraPresetProperties), ConvertToCameraPresetProperties}
        };
        #endregion

        #region From ICE Object Converts
        /// <summary>
        /// Builds a server Result from an ICE ResultContainer, converting ResultSet through
        /// ConvertFromIceList. That helper returns null for a null or empty list, so a container
        /// with no entries yields a Result whose ResultSet is null rather than empty. Input of any
        /// other type yields null.
        /// </summary>
        private static object ConvertFromResult(object iceResult)
        {
            object retVal = null;
            var result = iceResult as ContractsV2.ResultContainer;
            if (result != null)
            {
                // The cast holds because ConvertFromIceList creates a List<T> whose T is the
                // runtime type of the first converted element, and ConvertFromResultData always
                // produces exactly ResultData. If an element of another type were produced first,
                // the cast would throw InvalidCastException.
                retVal = new Server.Devices.AbstractDevices.ADataContract.Result { ErrorCode = result.ErrorCode, ResultSet = (List<ResultData>)ConvertFromIceList(result.ResultSet) };
            }
            return retVal;
        }

        private static object ConvertFromResultData(object iceResultData)
        {
            object retVal = null;
            var result = iceResultData as ContractsV2.ResultContent;
            if (result != null)
            {
                // SourceType arrives as an integer and is cast to ElementType without a range
                // check. A number with no matching member stays in the enum as an undefined value
                // instead of failing.
                retVal = new Server.Devices.AbstractDevices.ADataContract.ResultData
                {
                    ErrorCode = result.ErrorCode,
                    Source = result.Source,
                    InnerSource = result.InnerSource,
                    SourceType = (ElementType)result.SourceType
                };
            }
            return retVal;
        }

        /// <summary>
        /// Maps the multi-device properties request one to one. The id list is copied into a new
        /// List&lt;string&gt;, so the data contract does not share the ICE object's list. A null
        /// DeviceIds makes the List constructor throw ArgumentNullException.
        /// </summary>
        private static object ConvertFromGetDevicesPropertiesRequest(object iceGetDevicePropertiesRequest)
        {
            object retVal = null;
            var getDevicesPropertiesRequest = iceGetDevicePropertiesRequest as ContractsV2.GetDevicesPropertiesRequest;
            if (getDevicesPropertiesRequest != null)
            {
                retVal = new GetDevicesPropertiesDataContract
                {
                    DeviceIds = new List<string>(getDevicesPropertiesRequest.DeviceIds),
                    IncludeMetadata = getDevicesPropertiesRequest.IncludeMetadata
                };
            }
            return retVal;
        }

        /// <summary>
        /// Single-device variant, built through the data contract's constructor from the device id
        /// and the metadata flag.
        /// </summary>
        private static object ConvertFromGetDevicePropertiesRequest(object iceGetDevicePropertiesRequest)
        {
            object retVal = null;

            var getDevicePropertiesRequest = iceGetDevicePropertiesRequest as ContractsV2.GetDevicePropertiesRequest;
            if (getDevicePropertiesRequest != null)
            {
                retVal = new GetDevicePropertiesDataContract(getDevicePropertiesRequest.DeviceId, getDevicePropertiesRequest.IncludeMetadata);
            }
            return retVal;
        }

        private static object ConvertFromGetHouseConfigurationRequest(object iceGetHouseConfigurationRequest)
        {
            object retVal = null;
            // A direct cast is used here instead of as. ConvertFrom only dispatches this exact
            // type here, so the cast only matters on a direct call: null still passes through and
            // gives null, while a different type throws InvalidCastException.
            var getHouseConfigurationRequest = (ContractsV2.GetHouseConfigurationRequest)iceGetHouseConfigurationRequest;
            if (getHouseConfigurationRequest != null)
            {
                // Only ElementTypes, which is reinterpreted as ElementTypeFlags, and Compressed
                // come from the client. The serializer type is always Native and the publication
                // scope is always ForConfiguration.
                retVal = new GetHouseConfigurationRequest((ElementTypeFlags)getHouseConfigurationRequest.ElementTypes, SerializerType.Native, PublicationScope.ForConfiguration, getHouseConfigurationRequest.Compressed);
            }
            return retVal;
        }

        /// <summary>
        /// Converts the list of automation actions through ConvertFromIceList. An empty incoming
        /// list therefore leaves Actions null, and each element is mapped by
        /// ConvertFromAutomationAction through the table lookup for its type.
        /// </summary>
        private static object ConvertFromSendAutomationActionsRequest(object iceSendAutomationActionsRequest)
        {
            object retVal = null;

            var sendAutomationActionsRequest = iceSendAutomationActionsRequest as ContractsV2.SendAutomationActionsRequest;
            if (sendAutomationActionsRequest != null)
            {
                retVal = new SendAutomationActionsRequest { Actions = (List<AutomationAction>)ConvertFromIceList(sendAutomationActionsRequest.Actions) };
            }
            return retVal;
        }

        private static object ConvertFromSendAutomationActionRequest(object iceSendAutomationActionsRequest)
        {
            object retVal = null;

            var sendAutomationActionRequest = iceSendAutomationActionsRequest as ContractsV2.SendAutomationActionRequest;
            if (sendAutomationActionRequest != null)
            {
                // The single action goes through ConvertFrom, so its exact type must be
                // registered. A null Action reaches the constructor as null without being looked
                // up.
                retVal = new SendAutomationActionRequest((AutomationAction)ConvertFrom(sendAutomationActionRequest.Action));
            }
            return retVal;
        }

        /// <summary>
        /// Copies sequence ids and the two flags. The ids are appended with AddRange into the list
        /// the new request already holds, and nothing is appended when the incoming list is null.
        /// </summary>
        private static object ConvertFromGetAutomationsPropertiesRequest(object iceGetAutomationPropertiesRequest)
        {
            object retVal = null;

            var getAutomationPropertiesRequest = iceGetAutomationPropertiesRequest as ContractsV2.GetAutomationsPropertiesRequest;
            if (getAutomationPropertiesRequest != null)
            {
                var convertedGetAutomationPropertiesRequest = new GetAutomationsPropertiesRequest();
                if (getAutomationPropertiesRequest.SequenceIds != null)
                {
                    convertedGetAutomationPropertiesRequest.SequenceIds.AddRange(getAutomationPropertiesRequest.SequenceIds);
                }
                convertedGetAutomationPropertiesRequest.WithServerProperties = getAutomationPropertiesRequest.WithServerProperties;
                convertedGetAutomationPropertiesRequest.WithSequenceProperties = getAutomationPropertiesRequest.WithSequenceProperties;
                retVal = convertedGetAutomationPropertiesRequest;
            }
            return retVal;
        }

        private static object ConvertFromGetAutomationPropertiesRequest(object iceGetAutomationPropertiesRequest)
        {
            object retVal = null;

            var getAutomationPropertiesRequest = iceGetAutomationPropertiesRequest as ContractsV2.GetAutomationPropertiesRequest;
            if (getAutomationPropertiesRequest != null)
            {
                // The client's WithServerProperties flag is carried over as IsHouseStatusRequest.
                // No other flag from the ICE request is read.
                retVal = new GetAutomationPropertiesRequest { Id = getAutomationPropertiesRequest.Id, IsHouseStatusRequest = getAutomationPropertiesRequest.WithServerProperties };
            }
            return retVal;
        }

        /// <summary>
        /// Maps a device action by testing the ICE subtypes in order. The first matching is test
        /// wins, and anything else is read as a plain ContractsV2.DeviceAction. The Parameters,
        /// GroupStates and Metadata values are handed to the server constructors without conversion
        /// here.
        /// </summary>
        private static object ConvertFromDeviceAction(object iceDeviceAction)
        {
            object retVal = null;

            if (iceDeviceAction != null)
            {
                if (iceDeviceAction is ContractsV2.SetAlarmGroupTargetDeviceAction)
                {
                    var setAlarmGroupTargetDeviceAction = iceDeviceAction as ContractsV2.SetAlarmGroupTargetDeviceAction;
                    retVal = new SetAlarmGroupTargetDeviceAction(setAlarmGroupTargetDeviceAction.DeviceId, setAlarmGroupTargetDeviceAction.MethodName, setAlarmGroupTargetDeviceAction.Code, setAlarmGroupTargetDeviceAction.Parameters, setAlarmGroupTargetDeviceAction.GroupStates);
                }
                else if (iceDeviceAction is ContractsV2.SetMetadatasDeviceAction)
                {
                    var setMetadatasDeviceAction = iceDeviceAction as ContractsV2.SetMetadatasDeviceAction;
                    retVal = new SetMetadatasDeviceAction(setMetadatasDeviceAction.DeviceId, setMetadatasDeviceAction.MethodName, setMetadatasDeviceAction.Parameters, setMetadatasDeviceAction.Metadata);
                }
                else
                {
                    // Fallback branch: if the object is not a ContractsV2.DeviceAction at all, the
                    // as-cast yields null and reading DeviceId throws NullReferenceException.
                    var deviceAction = iceDeviceAction as ContractsV2.DeviceAction;
                    retVal = new DeviceAction(deviceAction.DeviceId, deviceAction.MethodName, deviceAction.Parameters);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Generic list converter for the ICE-to-server direction. It returns null, not an empty
        /// list, when the input is null, not an IList, or has no items. Only the first element's
        /// type is checked against the table; each element is then converted through ConvertFrom,
        /// which performs its own lookup. Example: a list of two ContractsV2.ResultContent gives a
        /// List&lt;ResultData&gt; holding two items.
        /// </summary>
        private static object ConvertFromIceList(object iceListToConvert)
        {
            IList retVal = null;
            var objList = iceListToConvert as IList;
            if (objList != null && objList.Count > 0)
            {
                Func<object, object> convertFrom;
                // The first element decides both whether conversion can start and, through its
                // converted type, the element type of the result list. A null first element makes
                // GetType() throw NullReferenceException.
                IceFromObjectConverts.TryGetValue(objList[0].GetType(), out convertFrom);
                if (convertFrom != null)
                {
                    foreach (var obj in objList)
                    {
                        var objFrom = ConvertFrom(obj);
                        if (retVal == null)
                        {
                            // The result list is created by reflection as List<T>, with T taken
                            // from the first converted object. Later elements are added through
                            // the non-generic IList.Add, which throws ArgumentException if one
                            // converts to a type not assignable to T. A first element that
                            // converts to null makes GetType() throw here.
                            var objType = objFrom.GetType();
                            var genericTypeList = typeof(List<>);
                            var objGenericTypeList = genericTypeList.MakeGenericType(new[] { objType });
                            retVal = (IList)Activator.CreateInstance(objGenericTypeList);
                        }
                        retVal.Add(objFrom);
                    }
                }
                else
                {
                    // The thrown message names the first element's type, so the error points at
                    // the element type that has no converter.
                    throw new UnknownTypeException(String.Format("Unknown type: cannot convert object of type '{0}'.", objList[0].GetType()));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds the server ResourceCriteria from the criteria list and the resource type. As with
        /// other list members, an empty Criterias list yields a null Criterias, and the integer
        /// ResourceType is cast to ServerResourceType without a range check.
        /// </summary>
        private static object ConvertFromGetResourceInfoRequest(object iceGetResourceInfoRequest)
        {
            object retVal = null;
            var getResourceInfoRequest = iceGetResourceInfoRequest as ContractsV2.GetResourceInfoRequest;
            if (getResourceInfoRequest != null)
            {
                var criterias = (List<Criteria>)ConvertFromIceList(getResourceInfoRequest.Criterias);
                retVal = new ResourceCriteria
                {
                    Criterias = criterias,
                    ResourceType = (ServerResourceType)getResourceInfoRequest.ResourceType
                };
            }
            return retVal;
        }

        private static object ConvertFromResourceTransferCriteria(object iceCriteria)
        {
            object retVal = null;
            var criteria = iceCriteria as ContractsV2.Criteria;
            if (criteria != null)
            {
                retVal = new Criteria
                {
                    Name = criteria.Name,
                    Value = criteria.Value
                };
            }
            return retVal;
        }

        /// <summary>
        /// Parses CreationDate with the shared serializer. An empty or null NotificationId becomes
        /// Guid.Empty, while any other text goes through new Guid(string), which throws
        /// FormatException when it is not a valid Guid.
        /// </summary>
        private static object ConvertFromCameraArchiveInfo(object iceArchiveCameraInfo)
        {
            object retVal = null;
            var cameraArchiveInfo = iceArchiveCameraInfo as ContractsV2.CameraArchiveInfo;
            if (cameraArchiveInfo != null)
            {
                retVal = new CameraArchiveInfo(cameraArchiveInfo.Id,
                                            SERIALIZER.Deserialize<DateTime>(cameraArchiveInfo.CreationDate),
                                            cameraArchiveInfo.ResourceName,
                                            cameraArchiveInfo.ResourceSize,
                                            cameraArchiveInfo.CameraURN,
                                            String.IsNullOrEmpty(cameraArchiveInfo.NotificationId) ? Guid.Empty : new Guid(cameraArchiveInfo.NotificationId),
                                            cameraArchiveInfo.ResourceUrl);
            }
            return retVal;
        }

        private static object ConvertFromCameraPresetInfo(object iceCameraPresetInfo)
        {
            object retVal = null;
            var cameraPreset = iceCameraPresetInfo as ContractsV2.CameraPresetInfo;
            if (cameraPreset != null)
            {
                // This single-item path does not read CreationDate and passes DateTime.MinValue.
                // The list path in ConvertFromAResourcesInfo parses the date for presets.
                retVal = new CameraPresetInfo(cameraPreset.Id, DateTime.MinValue, cameraPreset.ResourceName, cameraPreset.ResourceSize, cameraPreset.CameraURN, cameraPreset.ResourceUrl);
            }
            return retVal;
        }

        private static object ConvertFromCustomResourceInfo(object iceCustomResourceInfo)
        {
            object retVal = null;
            var customInfo = iceCustomResourceInfo as ContractsV2.CustomResourceInfo;
            if (customInfo != null)
            {
                // The server constructor takes its arguments in a different order from the ICE
                // fields: id, parsed date, size, friendly name, guid, resource name, resource type
                // cast from int, url. Reordering these positional arguments would silently swap
                // values of the same type.
                retVal = new Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo(customInfo.Id,
                                                    SERIALIZER.Deserialize<DateTime>(customInfo.CreationDate),
                                                    customInfo.ResourceSize,
                                                    customInfo.FriendlyName,
                                                    customInfo.Guid,
                                                    customInfo.ResourceName,
                                                    (ResourceType)customInfo.ResourceType,
                                                    customInfo.ResourceUrl);
            }
            return retVal;
        }

        private static object ConvertFromDeleteResourcesRequest(object iceDeleteResourcesRequest)
        {
            object retVal = null;
            var deleteInfo = iceDeleteResourcesRequest as ContractsV2.DeleteResourcesRequest;
            if (deleteInfo != null)
            {
                // ResourcesInfo is a list type that ConvertFrom excludes from the generic list
                // path, so it reaches ConvertFromAResourcesInfo through the table. That converter
                // returns a List<AResourceInfo>, which this cast needs. The generic path would
                // build a list typed by the first element instead, and the cast would fail. A null
                // ResourcesInfo stays null.
                retVal = new DeleteResourcesRequest { ResourcesInfo = (List<AResourceInfo>)ConvertFrom(deleteInfo.ResourcesInfo) };
            }
            return retVal;
        }

        /// <summary>
        /// Creates the request even when the metadata list is null. In that case AResourcesMetadata
        /// is left as the new object sets it.
        /// </summary>
        private static object ConvertFromSetResourcesMetadataRequest(object iceSetResourceMetadataRequest)
        {
            object retVal = null;
            var metadataRequest = iceSetResourceMetadataRequest as ContractsV2.SetResourcesMetadataRequest;
            if (metadataRequest != null)
            {
                retVal = new SetResourcesMetadataRequest();
                if (metadataRequest.ResourcesMetadata != null)
                {
                    ((SetResourcesMetadataRequest)retVal).AResourcesMetadata = (List<AResourceMetadata>)ConvertFrom(metadataRequest.ResourcesMetadata);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern for a single metadata item. The is test and the earlier as-cast agree, so
        /// metadataRequest is non-null inside the block. A null ResourceMetadata leaves the
        /// property unset.
        /// </summary>
        private static object ConvertFromSetResourceMetadataRequest(object iceSetResourceMetadataRequest)
        {
            object retVal = null;

            var metadataRequest = iceSetResourceMetadataRequest as ContractsV2.SetResourceMetadataRequest;
            if (iceSetResourceMetadataRequest is ContractsV2.SetResourceMetadataRequest)
            {
                retVal = new SetResourceMetadataRequest();
                if (metadataRequest.ResourceMetadata != null)
                {
                    ((SetResourceMetadataRequest)retVal).AResourceMetadata = (AResourceMetadata)ConvertFrom(metadataRequest.ResourceMetadata);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Converts each element with ConvertFromDeviceAction directly instead of ConvertFrom, so
        /// subtype instances are mapped even though only the base ContractsV2.DeviceAction is a
        /// table key. Null elements become null entries, and an empty list gives an empty list.
        /// Anything that is not a List&lt;ContractsV2.DeviceAction&gt; gives null.
        /// </summary>
        private static object ConvertFromDeviceActions(object iceDeviceActions)
        {
            List<DeviceAction> devices = null;
            var deviceActionList = iceDeviceActions as List<ContractsV2.DeviceAction>;
            if (deviceActionList != null)
            {
                devices = deviceActionList.ConvertAll<DeviceAction>(action => (DeviceAction)ConvertFromDeviceAction(action));
            }
            return devices;
        }

        /// <summary>
        /// Always returns a list, never null, and keeps the input order. Each element is mapped by
        /// its own subtype, including presets, which here get their CreationDate parsed. Null
        /// elements and subtypes other than the three tested are skipped, so the output can be
        /// shorter than the input.
        /// </summary>
        private static object ConvertFromAResourcesInfo(object iceAResourcesInfo)
        {
            var resourceInfos = new List<AResourceInfo>();
            var resourceInfoList = iceAResourcesInfo as List<ContractsV2.AResourceInfo>;
            if (resourceInfoList != null)
            {
                resourceInfoList.ForEach(resourceInfo =>
                {
                    if (resourceInfo is ContractsV2.CameraArchiveInfo)
                    {
                        var archiveInfo = (ContractsV2.CameraArchiveInfo)resourceInfo;
                        var item = new CameraArchiveInfo(archiveInfo.Id, SERIALIZER.Deserialize<DateTime>(archiveInfo.CreationDate), archiveInfo.ResourceName, archiveInfo.ResourceSize, archiveInfo.CameraURN, String.IsNullOrEmpty(archiveInfo.NotificationId) ? Guid.Empty : new Guid(archiveInfo.NotificationId), archiveInfo.ResourceUrl);
                        resourceInfos.Add(item);
                    }
                    else if (resourceInfo is ContractsV2.CustomResourceInfo)
                    {
                        var customInfo = (ContractsV2.CustomResourceInfo)resourceInfo;
                        resourceInfos.Add(new Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo(customInfo.Id, SERIALIZER.Deserialize<DateTime>(customInfo.CreationDate), customInfo.ResourceSize, customInfo.FriendlyName, customInfo.Guid, customInfo.ResourceName, (ResourceType)customInfo.ResourceType, customInfo.ResourceUrl));
                    }
                    else if (resourceInfo is ContractsV2.CameraPresetInfo)
                    {
                        var cameraPresentInfo = (ContractsV2.CameraPresetInfo)resourceInfo;
                        resourceInfos.Add(new CameraPresetInfo(cameraPresentInfo.Id, SERIALIZER.Deserialize<DateTime>(cameraPresentInfo.CreationDate), cameraPresentInfo.ResourceName, cameraPresentInfo.ResourceSize, cameraPresentInfo.CameraURN, cameraPresentInfo.ResourceUrl));
                    }
                });
            }
            return resourceInfos;
        }

        /// <summary>
        /// Keeps only CustomResourceMetadata entries, each turned into a server
        /// CustomResourceMetadata from its id and friendly name. Every other metadata subtype, and
        /// any null entry, is dropped, and the result is never null.
        /// </summary>
        private static object ConvertFromAResourcesMetadata(object iceAResourcesMetadata)
        {
            var resourceMetadatas = new List<AResourceMetadata>();
            var resourceMetadataList = iceAResourcesMetadata as List<ContractsV2.AResourceMetadata>;
            if (resourceMetadataList != null)
            {
                resourceMetadataList.ForEach(resourceMetadata =>
                {
                    var customMetadata = resourceMetadata as ContractsV2.CustomResourceMetadata;
                    if (customMetadata != null)
                    {
                        var customResourceMetadata = customMetadata;
                        var itemMetadata = new CustomResourceMetadata(customResourceMetadata.Id, customResourceMetadata.FriendlyName);
                        resourceMetadatas.Add(itemMetadata);
                    }
                });
            }
            return resourceMetadatas;
        }

        /// <summary>
        /// Single-item resource info converter that recognises only camera archives and custom
        /// resources. Any other subtype, CameraPresetInfo included, yields null.
        /// </summary>
        private static object ConvertFromAResourceInfo(object iceAResourceInfo)
        {
            object retVal = null;
            if (iceAResourceInfo != null)
            {
                if (iceAResourceInfo is ContractsV2.CameraArchiveInfo)
                {
                    var archiveInfo = (ContractsV2.CameraArchiveInfo)iceAResourceInfo;
                    retVal = new CameraArchiveInfo(archiveInfo.Id, SERIALIZER.Deserialize<DateTime>(archiveInfo.CreationDate), archiveInfo.ResourceName, archiveInfo.ResourceSize, archiveInfo.CameraURN, String.IsNullOrEmpty(archiveInfo.NotificationId) ? Guid.Empty : new Guid(archiveInfo.NotificationId), archiveInfo.ResourceUrl);
                }
                else if (iceAResourceInfo is ContractsV2.CustomResourceInfo)
                {
                    var customInfo = (ContractsV2.CustomResourceInfo)iceAResourceInfo;
                    retVal = new Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo(customInfo.Id, SERIALIZER.Deserialize<DateTime>(customInfo.CreationDate), customInfo.ResourceSize, customInfo.FriendlyName, customInfo.Guid, customInfo.ResourceName, (ResourceType)customInfo.ResourceType, customInfo.ResourceUrl);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Single-item metadata converter: a CustomResourceMetadata becomes its server counterpart,
        /// and any other input yields null.
        /// </summary>
        private static object ConvertFromAResourceMetadata(object iceAResourceMetadata)
        {
            object retVal = null;

            var customMetadata = iceAResourceMetadata as ContractsV2.CustomResourceMetadata;
            if (customMetadata != null)
            {
                ContractsV2.CustomResourceMetadata customResourceMetadata = customMetadata;
                retVal = new CustomResourceMetadata(customResourceMetadata.Id, customResourceMetadata.FriendlyName);
            }

            return retVal;
        }

        /// <summary>
        /// Starts the request with an empty criterion list and replaces it when the ICE request
        /// carries criteria. Each criterion is rebuilt from its name and value, so a null entry in
        /// that list throws NullReferenceException. The integer ObjectType is cast to
        /// AutomationItemType.
        /// </summary>
        private static object ConvertFromGetScheduledObject(object iceGetScheduledObject)
        {
            object retVal = null;
            var getObject = iceGetScheduledObject as ContractsV2.GetScheduledObject;
            if (getObject != null)
            {
                retVal = new GetScheduledObjectRequest((AutomationItemType)getObject.ObjectType, new List<Criterion>());
                if (getObject.Criterias != null)
                {
                    ((GetScheduledObjectRequest)retVal).Criterias = getObject.Criterias.ConvertAll<Criterion>(criteria => new Criterion(criteria.Name, criteria.Value));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Rebuilds an automation action from its id, method name and parameters. This is the
        /// converter the action list conversions reach for each element.
        /// </summary>
        private static object ConvertFromAutomationAction(object iceAutomationAction)
        {
            object retVal = null;

            var automationAction = iceAutomationAction as ContractsV2.AutomationAction;
            if (automationAction != null)
            {
                retVal = new AutomationAction(automationAction.Id, automationAction.MethodName, automationAction.Parameters);
            }

            return retVal;
        }

        private static object ConvertFromInstance(object iceInstance)
        {
            object retVal = null;
            var instance = iceInstance as ContractsV2.Instance;
            if (instance != null)
            {
                // PatternId is parsed with new Guid without the empty check used for
                // NotificationId, so null throws ArgumentNullException and malformed text throws
                // FormatException. Both dates are parsed by the shared serializer, and State is
                // cast to TriggerExceptionType.
                retVal = new Server.Devices.AbstractDevices.ADataContract.Instance(new Guid(instance.PatternId), SERIALIZER.Deserialize<DateTime>(instance.OriginalDate), SERIALIZER.Deserialize<DateTime> (instance.ScheduledDate), (TriggerExceptionType)instance.State);
            }
            return retVal;
        }
        #endregion

        #region ICE Object Converter
        /// <summary>
        /// Entry point for the ICE-to-server direction. A null input returns null without logging.
        /// Plain lists go to ConvertFromIceList, and everything else is dispatched by exact type
        /// through IceFromObjectConverts. Converters call back here for nested members, so a
        /// request's inner objects and lists take the same route.
        /// </summary>
        internal static object ConvertFrom(object iceObject)
        {
            object retVal = null;
            if (iceObject != null)
            {
                if (LOGGER.IsInfoEnabled)
                {
                    LOGGER.Info("Convert From input type " + iceObject.GetType());
                }
                var currentType = iceObject.GetType();
                // The three excluded list types hold mixed subtypes of one base type, and their
                // table converters return a list typed by that base. Example: a
                // List<ContractsV2.AResourceInfo> starting with a CameraArchiveInfo would
                // otherwise produce List<CameraArchiveInfo>, and callers casting to
                // List<AResourceInfo> would fail. IList<T> is invariant, so a list declared with a
                // concrete subtype still takes the generic path.
                if (iceObject is IList && !(iceObject is IList<ContractsV2.AResourceInfo>) && !(iceObject is IList<ContractsV2.AResourceMetadata>) && !(iceObject is IList<ContractsV2.DeviceAction>))
                {
                    retVal = ConvertFromIceList(iceObject);
                }
                else
                {
                    Func<object, object> convertFrom;
                    IceFromObjectConverts.TryGetValue(currentType, out convertFrom);
                    if (convertFrom != null)
                    {
                        retVal = convertFrom(iceObject);
                    }
                    else
                    {
                        // Any type without a table entry is rejected here. This also covers
                        // subclasses of registered types, because the lookup uses the exact
                        // runtime type.
                        throw new UnknownTypeException(String.Format("Unknown type: cannot convert object of type '{0}'.", currentType));
                    }
                }
                // The output type is logged only when something was produced. A converter that
                // returns null for an input it does not recognise leaves no output entry.
                if (LOGGER.IsInfoEnabled)
                {
                    if (retVal != null)
                    {
                        LOGGER.Info("Convert From output type " + retVal.GetType());
                    }
                }
            }
            return retVal;
        }

        #region To ICE Object Convert

        /// <summary>
        /// Reverse of ConvertFromGetDevicesPropertiesRequest: copies the id list into a new
        /// List&lt;string&gt; and copies the metadata flag. A null DeviceIds makes the List
        /// constructor throw ArgumentNullException.
        /// </summary>
        private static object ConvertToGetDevicesPropertiesDataContract(object getPropertiesDataContract)
        {
            object retVal = null;
            var getPropertiesDC = getPropertiesDataContract as GetDevicesPropertiesDataContract;
            if (getPropertiesDC != null)
            {
                retVal = new ContractsV2.GetDevicesPropertiesRequest
                {
                    DeviceIds = new List<string>(getPropertiesDC.DeviceIds),
                    IncludeMetadata = getPropertiesDC.IncludeMetadata
                };
            }
            return retVal;
        }

        private static object ConvertToGetDevicePropertiesDataContract(object getPropertiesDataContract)
        {
            object retVal = null;
            var getPropertiesDC = getPropertiesDataContract as GetDevicePropertiesDataContract;
            if (getPropertiesDC != null)
            {
                retVal = new ContractsV2.GetDevicePropertiesRequest
                {
                    DeviceId = getPropertiesDC.DeviceId,
                    IncludeMetadata = getPropertiesDC.IncludeMetadata
                };
            }
            return retVal;
        }

        /// <summary>
        /// Wraps a server Result in an ICE ResultContainer. The ResultSet goes through
        /// ConvertToIceList, so an empty set is sent as null. Input of another type yields null.
        /// </summary>
        private static object ConvertToResult(object result)
        {
            object retVal = null;
            var converterResult = result as Server.Devices.AbstractDevices.ADataContract.Result;
            if (converterResult != null)
            {
                retVal = new ContractsV2.ResultContainer
                {
                    ErrorCode = converterResult.ErrorCode,
                    ResultSet = (List<ContractsV2.ResultContent>)ConvertToIceList(converterResult.ResultSet)
                };
            }
            return retVal;
        }
        /// <summary>
        /// Builds a ResultContainer from the ActionResult inside a SendActionsResult. ActionResult
        /// must be non-null, because its ErrorCode and ResultSet are read directly.
        /// </summary>
        private static object ConvertSendActionsToResult(object result)
        {
            object retVal = null;
            var converterResult = result as Server.Devices.AbstractDevices.ADataContract.SendActionsResult;
            if (converterResult != null)
            {
                retVal = new ContractsV2.ResultContainer
                {
                    ErrorCode = converterResult.ActionResult.ErrorCode,
                    ResultSet = (List<ContractsV2.ResultContent>)ConvertToIceList(converterResult.ActionResult.ResultSet)
                };
            }
            return retVal;
        }

        /// <summary>
        /// Both members go through ConvertTo, so each nested object is looked up by its exact type,
        /// and a null member gives a null field.
        /// </summary>
        private static object ConvertToAutomationPropertiesResult(object automationPropertiesResult)
        {
            object retVal = null;

            var automationPropDC = automationPropertiesResult as Server.Devices.AbstractDevices.ADataContract.AutomationPropertiesResult;
            if (automationPropDC != null)
            {
                retVal = new ContractsV2.AutomationPropertiesResult
                {
                    RequestResult = (ContractsV2.ResultContainer)ConvertTo(automationPropDC.Result),
                    AutomationPropertiesResponse = (ContractsV2.AutomationProperties)ConvertTo(automationPropDC.AutomationPropertiesReponse)
                };
            }
            return retVal;
        }

        private static object ConvertToAutomationsPropertiesResult(object automationsPropertiesResult)
        {
            object retVal = null;

            var automationsPropDC = automationsPropertiesResult as Server.Devices.AbstractDevices.ADataContract.AutomationsPropertiesResult;
            if (automationsPropDC != null)
            {
                // ConvertAll is called directly on AutomationPropertiesReponse, so that list must
                // be non-null. Each element is mapped by ConvertTo, preserving order and count.
                retVal = new ContractsV2.AutomationsPropertiesResult
                {
                    RequestResult = (ContractsV2.ResultContainer)ConvertTo(automationsPropDC.Result),
                    AutomationPropertiesResponse = automationsPropDC.AutomationPropertiesReponse.ConvertAll<ContractsV2.AutomationProperties>(prop => (ContractsV2.AutomationProperties)ConvertTo(prop))
                };
            }
            return retVal;
        }

        /// <summary>
        /// Properties is assigned by reference only when present. Otherwise the new ICE object
        /// keeps its default. The automation type enum is sent as its Int32 value.
        /// </summary>
        private static object ConvertToAutomationProperties(object automationProperties)
        {
            object retVal = null;

            var automationPropDC = automationProperties as Server.Devices.AbstractDevices.ADataContract.AutomationProperties;
            if (automationPropDC != null)
            {
                var convertedAutomationPropDC = new ContractsV2.AutomationProperties();
                if (automationPropDC.Properties != null)
                {
                    convertedAutomationPropDC.Properties = automationPropDC.Properties;
                }
                convertedAutomationPropDC.Id = automationPropDC.Id;
                convertedAutomationPropDC.Type = (Int32)automationPropDC.Type;
                retVal = convertedAutomationPropDC;
            }
            return retVal;
        }

        /// <summary>
        /// Mirror of ConvertFromResultData: copies error code and source strings and sends
        /// SourceType as an integer.
        /// </summary>
        private static object ConvertToResultData(object resultData)
        {
            object retVal = null;
            var result = resultData as Server.Devices.AbstractDevices.ADataContract.ResultData;
            if (result != null)
            {
                retVal = new ContractsV2.ResultContent
                {
                    ErrorCode = result.ErrorCode,
                    Source = result.Source,
                    InnerSource = result.InnerSource,
                    SourceType = (Int32)result.SourceType
                };
            }
            return retVal;
        }

        /// <summary>
        /// Converts both parts of the house configuration result through ConvertTo. A null part
        /// becomes a null field, because ConvertTo returns null for null input.
        /// </summary>
        private static object ConvertToHouseConfigurationResult(object houseConfigurationResult)
        {
            object retVal = null;
            var houseConfResult = houseConfigurationResult as HouseConfigurationResult;
            if (houseConfResult != null)
            {
                retVal = new ContractsV2.HouseConfigurationResult
                {
                    RequestResult = (ContractsV2.ResultContainer)ConvertTo(houseConfResult.RequestResult),
                    HouseConfiguration = (ContractsV2.HouseConfigurationResponse)ConvertTo(houseConfResult.HouseConfiguration)
                };
            }
            return retVal;
        }

        private static object ConvertToHouseConfigurationResponse(object houseConfigurationResponse)
        {
            object retVal = null;
            var houseConfResponse = houseConfigurationResponse as HouseConfigurationResponse;
            if (houseConfResponse != null)
            {
                // Passes the configuration payload, compression flag and version straight to the
                // ICE constructor. The payload is not inspected or changed here.
                retVal = new ContractsV2.HouseConfigurationResponse(houseConfResponse.Data, houseConfResponse.Compressed, houseConfResponse.Version);
            }
            return retVal;
        }

        private static object ConvertToHouseConfigurationVersions(object configurationVersions)
        {
            object retVal = null;
            var confVersions = configurationVersions as ConfigurationVersions;
            if (confVersions != null)
            {
                // All ten version values are positional constructor arguments. Their order must
                // match the HouseConfigurationVersionsV3 constructor, or values would land in the
                // wrong fields without any error.
                retVal = new ContractsV2.HouseConfigurationVersionsV3(
                    confVersions.AllVersion,
                    confVersions.GroupsVersion,
                    confVersions.DevicesVersion,
                    confVersions.CamerasVersion,
                    confVersions.SequencesVersion,
                    confVersions.ServerSettingsVersion,
                    confVersions.HouseStatusesVersion,
                    confVersions.TariffsVersion,
                    confVersions.TimeProgramsVersion,
                    confVersions.ProfilesVersion);
            }
            return retVal;
        }

        /// <summary>
        /// Always returns a list. It maps each element with ConvertToDeviceProperties directly, so
        /// each entry's concrete subtype decides the ICE type. A null element becomes a null entry,
        /// and input that is not a List&lt;IDeviceProperties&gt; gives an empty list.
        /// </summary>
        private static object ConvertToIDevicesProperties(object devicesProperties)
        {
            var iceDevicesProperties = new List<ContractsV2.DeviceProperties>();
            var deviceProperties = devicesProperties as List<IDeviceProperties>;
            if (deviceProperties != null)
            {
                deviceProperties.ForEach(dp => iceDevicesProperties.Add((ContractsV2.DeviceProperties)ConvertToDeviceProperties(dp)));
            }
            return iceDevicesProperties;
        }

        /// <summary>
        /// Always returns a list of the ICE base type and keeps the input order. Unlike the
        /// ICE-to-server direction, elements of an unrecognised subtype are not skipped:
        /// ConvertToAResourceInfo returns null for them, so they appear as null entries.
        /// </summary>
        private static object ConvertToAResourcesInfo(object resourcesInfo)
        {
            var iceResourceInfos = new List<ContractsV2.AResourceInfo>();
            var resouceInfoList = resourcesInfo as List<AResourceInfo>;
            if (resouceInfoList != null)
            {
                resouceInfoList.ForEach(resourceInfo => iceResourceInfos.Add((ContractsV2.AResourceInfo)ConvertToAResourceInfo(resourceInfo)));
            }
            return iceResourceInfos;
        }

        /// <summary>
        /// Chooses the ICE properties type from the server object's subtype. Energy and PTZ camera
        /// properties are tested before the general case. Any other value must be a
        /// DeviceProperties, otherwise prop is null and reading Id throws NullReferenceException.
        /// </summary>
        private static object ConvertToDeviceProperties(object deviceProp)
        {
            ContractsV2.DeviceProperties retVal = null;
            if (deviceProp != null)
            {
                if (deviceProp is ElectricalEnergyProperties)
                {
                    ElectricalEnergyProperties eep = (ElectricalEnergyProperties)deviceProp;
                    // The tariff and history collections go through ConvertTo. For non-empty lists
                    // the generic list path builds List<ContractsV2.ElectricalDeviceTariff> and
                    // List<ContractsV2.EnergyHistoryData>, which is what these casts expect. An
                    // empty collection arrives as null.
                    retVal = new ContractsV2.ElectricalEnergyProperties(eep.Id, (int)eep.Type, eep.Properties, eep.Metadata, (List<ContractsV2.ElectricalDeviceTariff>)ConvertTo(eep.TariffEnergyList), (List<ContractsV2.EnergyHistoryData>)ConvertTo(eep.EnergyHistories));
                }
                else if (deviceProp is PTZCameraProperties)
                {
                    PTZCameraProperties cam = (PTZCameraProperties)deviceProp;
                    retVal = new ContractsV2.PTZCameraProperties(cam.Id, (int)cam.Type, cam.Properties, cam.Metadata, (List<ContractsV2.CameraPresetProperties>)ConvertTo(cam.CameraPresets));
                }
                else
                {
                    var prop = deviceProp as DeviceProperties;
                    retVal = new ContractsV2.DeviceProperties(prop.Id, (int)prop.Type, prop.Properties, prop.Metadata);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Maps each server resource info subtype to its ICE counterpart. The ICE constructors take
        /// name, size and date before url, a different order from the server objects. CreationDate
        /// is re-tagged as Local before serializing: SpecifyKind keeps the ticks, so 10:00 with
        /// Unspecified kind is written as 10:00 Local and not shifted. Unrecognised subtypes yield
        /// null.
        /// </summary>
        private static object ConvertToAResourceInfo(object resourceInfo)
        {
            ContractsV2.AResourceInfo retVal = null;
            if (resourceInfo != null)
            {
                if (resourceInfo is CameraArchiveInfo)
                {
                    var cameraArchiveInfo = (CameraArchiveInfo)resourceInfo;
                    retVal = new ContractsV2.CameraArchiveInfo(cameraArchiveInfo.Id,
                                                            cameraArchiveInfo.ResourceName,
                                                            cameraArchiveInfo.Size,
                                                            SERIALIZER.Serialize(DateTime.SpecifyKind(cameraArchiveInfo.CreationDate, DateTimeKind.Local)),
                                                            cameraArchiveInfo.ResourceUrl,
                                                            cameraArchiveInfo.CameraUrn,
                                                            cameraArchiveInfo.NotificationId.ToString());
                }
                else if (resourceInfo is Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo)
                {
                    var customResourceInfo = (Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo)resourceInfo;
                    retVal = new ContractsV2.CustomResourceInfo(customResourceInfo.Id,
                                                             customResourceInfo.ResourceName,
                                                             customResourceInfo.Size,
                                                             SERIALIZER.Serialize(DateTime.SpecifyKind(customResourceInfo.CreationDate, DateTimeKind.Local)),
                                                             customResourceInfo.ResourceUrl,
                                                             (Int32)customResourceInfo.ResourceType,
                                                             customResourceInfo.FriendlyName,
                                                             customResourceInfo.Guid);
                }
                else if (resourceInfo is CameraPresetInfo)
                {
                    var customResourceInfo = (CameraPresetInfo)resourceInfo;
                    retVal = new ContractsV2.CameraPresetInfo(customResourceInfo.Id,
                                                            customResourceInfo.ResourceName,
                                                            customResourceInfo.Size,
                                                            SERIALIZER.Serialize(DateTime.SpecifyKind(customResourceInfo.CreationDate, DateTimeKind.Local)),
                                                            customResourceInfo.ResourceUrl,
                                                            customResourceInfo.CameraUrn);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Single custom resource converter with the same field order and date handling as the
        /// custom branch of ConvertToAResourceInfo. Any other input yields null.
        /// </summary>
        private static object ConvertToCustomResourceInfo(object resourceInfo)
        {
            ContractsV2.CustomResourceInfo retVal = null;
            var customResourceInfo = resourceInfo as Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo;
            if (customResourceInfo != null)
            {
                retVal = new ContractsV2.CustomResourceInfo(customResourceInfo.Id,
                                                          customResourceInfo.ResourceName,
                                                          customResourceInfo.Size,
                                                          SERIALIZER.Serialize(DateTime.SpecifyKind(customResourceInfo.CreationDate, DateTimeKind.Local)),
                                                          customResourceInfo.ResourceUrl,
                                                          (Int32)customResourceInfo.ResourceType,
                                                          customResourceInfo.FriendlyName,
                                                          customResourceInfo.Guid);
            }
            return retVal;
        }

        /// <summary>
        /// Always returns a new ICE request. When the input is not a GetClientResourceRequest, that
        /// request keeps its default values. ResourceInfo goes through ConvertTo, so its exact
        /// runtime type must have an entry in IceToObjectConverts.
        /// </summary>
        private static object ConvertToGetClientResourceRequest(object getClientResourceRequest)
        {
            var retVal = new ContractsV2.GetClientResourceRequest();
            var getResource = getClientResourceRequest as GetClientResourceRequest;
            if (getResource != null)
            {
                retVal.Compressed = getResource.Compressed;
                retVal.Index = getResource.Index;
                retVal.PacketSize = getResource.PacketSize;
                retVal.RequestId = getResource.RequestId;
                retVal.ResourceInfo = (ContractsV2.AResourceInfo)ConvertTo(getResource.ResourceInfo);
            }
            return retVal;
        }

        /// <summary>
        /// Always returns a result object. ResourcesInfo is a List&lt;AResourceInfo&gt;, which
        /// ConvertTo excludes from the generic path and maps to a
        /// List&lt;ContractsV2.AResourceInfo&gt;, matching the cast. When ResourcesInfo is null,
        /// ResourceInfos keeps its default.
        /// </summary>
        private static object ConvertToResourceInfoListResult(object resourceInfoResult)
        {
            var retVal = new ContractsV2.ResourceInfoListResult();
            var resourceInfoResponse = resourceInfoResult as ResourceInfoResult;
            if (resourceInfoResponse != null)
            {
                retVal.RequestResult = (ContractsV2.ResultContainer)ConvertTo(resourceInfoResponse.Result);
                if (resourceInfoResponse.ResourcesInfo != null)
                {
                    retVal.ResourceInfos = (List<ContractsV2.AResourceInfo>)ConvertTo(resourceInfoResponse.ResourcesInfo);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns a default SendActionResult for input of another type. Otherwise both nested
        /// members are converted through ConvertTo, and the response's method result is dispatched
        /// by its concrete type.
        /// </summary>
        private static object ConvertToSendActionResult(object sendActionResult)
        {
            var retVal = new ContractsV2.SendActionResult();
            var result = sendActionResult as SendActionResult;
            if (result != null)
            {
                retVal.ActionResult = (ContractsV2.ResultContainer)ConvertTo(result.ActionResult);
                retVal.ActionResponse = (ContractsV2.SendActionResponse)ConvertTo(result.ActionResponse);
            }
            return retVal;
        }

        private static object ConvertToSendActionResponse(object sendActionResponse)
        {
            var retVal = new ContractsV2.SendActionResponse();
            var result = sendActionResponse as SendActionResponse;
            if (result != null)
            {
                retVal.Result = (ContractsV2.MethodResult)ConvertTo(result.Result);
            }
            return retVal;
        }

        /// <summary>
        /// Plural variant of the action result: the action result container and the response
        /// holding the per-action method results are converted through ConvertTo.
        /// </summary>
        private static object ConvertToSendActionsResult(object sendActionsResult)
        {
            var retVal = new ContractsV2.SendActionsResult();
            var result = sendActionsResult as SendActionsResult;
            if (result != null)
            {
                retVal.ActionResult = (ContractsV2.ResultContainer)ConvertTo(result.ActionResult);
                retVal.ActionResponse = (ContractsV2.SendActionsResponse)ConvertTo(result.ActionResponse);
            }
            return retVal;
        }

        /// <summary>
        /// Calls the two converters directly instead of going through ConvertTo, so no table lookup
        /// or logging happens. A null RequestResult gives a null container, while a null response
        /// still gives an empty DevicesPropertiesResponse.
        /// </summary>
        private static object ConvertToDevicesPropertiesResult(object devicesPropertiesResult)
        {
            var retVal = new ContractsV2.DevicesPropertiesResult();
            var result = devicesPropertiesResult as DevicesPropertiesResult;
            if (result != null)
            {
                retVal.RequestResult = (ContractsV2.ResultContainer)ConvertToResult(result.RequestResult);
                retVal.DevicePropertiesResponse = (ContractsV2.DevicesPropertiesResponse)ConvertToDevicesPropertiesResponse(result.DevicePropertiesResponse);
            }
            return retVal;
        }

        /// <summary>
        /// Creates Results only when the server list exists, so a null list stays unset and an
        /// empty list gives an empty one. Each method result is dispatched through ConvertTo, and a
        /// null entry becomes a null entry.
        /// </summary>
        private static object ConvertToSendActionsResponse(object sendActionsResponse)
        {
            var retVal = new ContractsV2.SendActionsResponse();
            var result = sendActionsResponse as SendActionsResponse;
            if (result != null)
            {
                if (result.Results != null)
                {
                    retVal.Results = new List<ContractsV2.MethodResult>();
                    result.Results.ForEach(r => retVal.Results.Add((ContractsV2.MethodResult)ConvertTo(r)));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern for device properties. Each element is mapped with
        /// ConvertToDeviceProperties directly, so the subtype branches apply per element.
        /// </summary>
        private static object ConvertToDevicesPropertiesResponse(object devicesPropertiesResponse)
        {
            var retVal = new ContractsV2.DevicesPropertiesResponse();
            var result = devicesPropertiesResponse as DevicesPropertiesResponse;
            if (result != null)
            {
                if (result.Properties != null)
                {
                    retVal.Properties = new List<ContractsV2.DeviceProperties>();
                    result.Properties.ForEach(p => retVal.Properties.Add((ContractsV2.DeviceProperties)ConvertToDeviceProperties(p)));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns an empty ContractsV2.MethodResult for null or unmatched input. The specific
        /// result types are tested before the general MethodResult, so each gets its own ICE shape,
        /// and the general case carries no data.
        /// </summary>
        private static object ConvertToMethodResult(object methodResult)
        {
            var retVal = new ContractsV2.MethodResult();
            if (methodResult != null)
            {
                if (methodResult is CheckCodeMethodResult)
                {
                    var res = new ContractsV2.CheckCodeMethodResult();
                    var checkResult = methodResult as CheckCodeMethodResult;
                    res.IsValid = checkResult.IsValid;
                    // Rebuilds the security status from its blocked flag and attempt count.
                    // SecurityStatus must be non-null here.
                    res.SecurityStatus = new Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusData(checkResult.SecurityStatus.IsBlocked, checkResult.SecurityStatus.NumberOfAttempts);
                    retVal = res;
                }
                else if (methodResult is ChangeCodeMethodResult)
                {
                    var res = new ContractsV2.ChangeCodeMethodResult();
                    var codeResult = methodResult as ChangeCodeMethodResult;
                    // The change-code outcome enum is sent as its integer value.
                    res.ChangeCodeResult = (int)codeResult.Result;
                    retVal = res;
                }
                else if (methodResult is CheckPasswordMethodResult)
                {
                    var res = new ContractsV2.CheckPasswordResultMethod();
                    var codeResult = methodResult as CheckPasswordMethodResult;
                    res.Result = codeResult.IsValid;
                    retVal = res;
                }
                else if (methodResult is Server.Devices.AbstractDevices.ADataContract.MethodResult)
                {
                    retVal = new ContractsV2.MethodResult();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns a default instance for unexpected input. Otherwise the date is marked Local and
        /// serialized, and cost and energy are copied.
        /// </summary>
        private static object ConvertToEnergyHistoryData(object historyData)
        {
            var retVal = new ContractsV2.EnergyHistoryData();
            var history = historyData as EnergyHistoryData;
            if (history != null)
            {
                retVal = new ContractsV2.EnergyHistoryData(SERIALIZER.Serialize(DateTime.SpecifyKind(history.Date, DateTimeKind.Local)), history.Cost, history.Energy);
            }
            return retVal;
        }

        private static object ConvertToElectricalDeviceTariff(object deviceTariff)
        {
            var retVal = new ContractsV2.ElectricalDeviceTariff();
            var tariff = deviceTariff as ElectricalDeviceTariff;
            if (tariff != null)
            {
                // The four tariff values are passed positionally in the order the ICE constructor
                // expects.
                retVal = new ContractsV2.ElectricalDeviceTariff(tariff.IsDomoveaTariff, tariff.DomoveaTariffId, tariff.TariffId, tariff.Energy);
            }
            return retVal;
        }

        /// <summary>
        /// Preset id, order and friendly name are passed positionally; unexpected input yields a
        /// default ICE preset.
        /// </summary>
        private static object ConvertToCameraPresetProperties(object cameraPreset)
        {
            var retVal = new ContractsV2.CameraPresetProperties();
            var preset = cameraPreset as CameraPresetProperties;
            if (preset != null)
            {
                retVal = new ContractsV2.CameraPresetProperties(preset.Id, preset.Order, preset.FriendlyName);
            }
            return retVal;
        }

        private static object ConvertToServerCapabilities(object serverCapabilities)
        {
            // Capabilities starts as an empty list, so the client receives an empty list rather
            // than null when the server reports none or the input has another type.
            var retVal = new ContractsV2.ServerCapabilities { Capabilities = new List<ContractsV2.ResourceCapabilities>() };
            var capas = serverCapabilities as ServerCapabilities;
            if (capas != null)
            {
                if (capas.Capabilities != null)
                {
                    capas.Capabilities.ForEach(c => retVal.Capabilities.Add((ContractsV2.ResourceCapabilities)ConvertTo(c)));
                }
            }
            return retVal;
        }

        private static object ConvertToResourceCapabilities(object resourceCapabilities)
        {
            var retVal = new ContractsV2.ResourceCapabilities();
            var capas = resourceCapabilities as ResourceCapabilities;
            if (capas != null)
            {
                // Nine positional arguments; the access rights and resource type enums are sent as
                // Int32 values.
                retVal = new ContractsV2.ResourceCapabilities(capas.FreeSpace, capas.UsedSpace, capas.Capacity, capas.NumberOfResources, capas.MaxNumberOfResources, capas.MultipleGetAllowed, capas.CompressionAllowed, (Int32)capas.AccessRights, (Int32)capas.Type);
            }
            return retVal;
        }
        /// <summary>
        /// Unlike most converters in this direction, this one returns null for input of another
        /// type. The fifth constructor argument is always null. NotificationButtons must be
        /// non-null, because ConvertAll is called on it.
        /// </summary>
        private static object ConvertToExtendedNotificationData(object extendedNotificationData)
        {
            ContractsV2.ExtendedNotificationData data = null;

            var extendedData = extendedNotificationData as ExtendedNotificationData;
            if (extendedData != null)
            {
                // A NotificationType of Unknown is sent as 2, and every other type as its own
                // numeric value. Severity is sent as its integer value, and the notification Guid
                // as a string.
                data = new ContractsV2.ExtendedNotificationData(extendedData.Title, extendedData.Message, SERIALIZER.Serialize(DateTime.SpecifyKind(extendedData.Date, DateTimeKind.Local)), extendedData.CameraID, null, extendedData.NotificationId.ToString(), (int)extendedData.NotificationSeverity, extendedData.NotificationType == NotificationType.Unknown ? 2 : (int)extendedData.NotificationType, extendedData.Destination)
                {
                    NotificationButtons = extendedData.NotificationButtons.ConvertAll(button => (int)button)
                };
            }

            return data;
        }

        /// <summary>
        /// Always returns a list. Each entry is mapped with ConvertToExtendedNotificationData
        /// directly, so an element that converts to null stays as a null entry.
        /// </summary>
        private static object ConvertToExtendedNotificationDatas(object extendedNotificationDatas)
        {
            var iceNotificationDatas = new List<ContractsV2.ExtendedNotificationData>();
            var extendedDatas = extendedNotificationDatas as List<ExtendedNotificationData>;
            if (extendedDatas != null)
            {
                extendedDatas.ForEach(extendedNotification => iceNotificationDatas.Add((ContractsV2.ExtendedNotificationData)ConvertToExtendedNotificationData(extendedNotification)));
            }
            return iceNotificationDatas;
        }

        /// <summary>
        /// Returns a default result when the input has another type. Otherwise it builds a new
        /// result with an empty object list and a fresh container, fills the scheduled objects, and
        /// then overwrites RequestResult with ConvertToResult. That container is null when the
        /// server result is null.
        /// </summary>
        private static object ConvertToScheduledObjectsResult(object scheduledObjectsResult)
        {
            var retVal = new ContractsV2.ScheduledObjectsResult();
            var scheduleResult = scheduledObjectsResult as ScheduledObjectsResult;

            if (scheduleResult != null)
            {
                var response = new ContractsV2.ScheduledObjectsResult(new ContractsV2.ScheduledObjectsResponse(new List<ContractsV2.ScheduledObject>()), new ContractsV2.ResultContainer());
                if (scheduleResult.Instances != null)
                {
                    response.Response.ScheduledInstances = scheduleResult.Instances.ConvertAll<ContractsV2.ScheduledObject>(
                                                        instance =>
                                                        {
                                                            // Each scheduled object starts with an empty
                                                            // instance list, which is replaced when the server
                                                            // object has instances. Example: an object with
                                                            // three occurrences yields one ICE ScheduledObject
                                                            // holding three ContractsV2.Instance values, each
                                                            // with its Guid as text and both dates marked Local
                                                            // and serialized.
                                                            var obj = new ContractsV2.ScheduledObject(instance.ID, (int)instance.ObjectType,
                                            new List<ContractsV2.Instance>());
                                                            if (instance.Instances != null)
                                                            {
                                                                obj.Instances = instance.Instances.ConvertAll<ContractsV2.Instance>(inst => new ContractsV2.Instance(
                                                                                                                inst.PatternId.ToString(),
                                                                                                                SERIALIZER.Serialize(DateTime.SpecifyKind(inst.OriginalDate, DateTimeKind.Local)),
                                                                                                                SERIALIZER.Serialize(DateTime.SpecifyKind(inst.ScheduledDate, DateTimeKind.Local)),
                                                                                                                (int)inst.InstanceState));
                                                            }
                                                            return obj;
                                                        });
                }
                response.RequestResult = (ContractsV2.ResultContainer)ConvertToResult(scheduleResult.Result);
                retVal = response;
            }
            return retVal;
        }

        /// <summary>
        /// Copies the controller's address, port name and version, and sends its status enum as
        /// Int32.
        /// </summary>
        private static object ConvertToControllerStatusData(object controllerStatusData)
        {
            var retVal = new ContractsV2.ControllerStatusData();
            var statusData = controllerStatusData as ControllerStatusData;
            if (statusData != null)
            {
                retVal.PhysicalAddr = statusData.PhysicalAddress;
                retVal.PortName = statusData.PortName;
                retVal.Status = (Int32)statusData.Status;
                retVal.Version = statusData.Version;
            }
            return retVal;
        }

        /// <summary>
        /// Copies server identity and version fields one by one. LastStartTime is marked Local and
        /// serialized, and the platform identifier enum is sent as Int32.
        /// </summary>
        private static object ConvertToServerInfoData(object serverInfoData)
        {
            var retVal = new ContractsV2.ServerInfoData();
            var infoData = serverInfoData as ServerInfoData;
            if (infoData != null)
            {
                retVal.CurrencySymbol = infoData.CurrencySymbol;
                retVal.DataBaseVersion = infoData.DataBaseVersion;
                retVal.LastStartTime = SERIALIZER.Serialize(DateTime.SpecifyKind(infoData.LastStartTime, DateTimeKind.Local));
                retVal.MaxMeasures = infoData.MaxMeasures;
                retVal.OSVersion = infoData.OSVersion;
                retVal.PlatformIdentifier = (Int32)infoData.PlatformIdentifier;
                retVal.ServerName = infoData.ServerName;
                retVal.ServerUrn = infoData.ServerUrn;
                retVal.Version = infoData.Version;
                retVal.BaseUrl = infoData.BaseUrl;
            }
            return retVal;
        }

        /// <summary>
        /// All five solar times, and the date itself, are marked Local and serialized separately
        /// with the shared serializer.
        /// </summary>
        private static object ConvertToEphemerideInfoData(object ephemerideInfoData)
        {
            var retVal = new ContractsV2.EphemerideInfoData();
            var ephInfoData = ephemerideInfoData as EphemerideInfoData;
            if (ephInfoData != null)
            {
                retVal.Date = SERIALIZER.Serialize(DateTime.SpecifyKind(ephInfoData.Date, DateTimeKind.Local));
                retVal.MidnightTime = SERIALIZER.Serialize(DateTime.SpecifyKind(ephInfoData.MidnightTime, DateTimeKind.Local));
                retVal.NoonTime = SERIALIZER.Serialize(DateTime.SpecifyKind(ephInfoData.NoonTime, DateTimeKind.Local));
                retVal.SunriseTime = SERIALIZER.Serialize(DateTime.SpecifyKind(ephInfoData.SunriseTime, DateTimeKind.Local));
                retVal.SunsetTime = SERIALIZER.Serialize(DateTime.SpecifyKind(ephInfoData.SunsetTime, DateTimeKind.Local));
            }
            return retVal;
        }

        /// <summary>
        /// Mirror of ConvertFromInstance. The pattern Guid is sent as text, both dates are marked
        /// Local and serialized, and the state enum is sent as an integer.
        /// </summary>
        private static object ConvertToInstance(object instance)
        {
            var retVal = new ContractsV2.Instance();
            var inst = instance as Server.Devices.AbstractDevices.ADataContract.Instance;
            if (inst != null)
            {
                retVal = new ContractsV2.Instance(inst.PatternId.ToString(), SERIALIZER.Serialize(DateTime.SpecifyKind(inst.OriginalDate, DateTimeKind.Local)), SERIALIZER.Serialize(DateTime.SpecifyKind(inst.ScheduledDate, DateTimeKind.Local)), (int)inst.InstanceState);
            }
            return retVal;
        }

        /// <summary>
        /// Generic list converter for the server-to-ICE direction, working like ConvertFromIceList.
        /// It returns null for a null, non-list or empty input. The first element's type must be
        /// registered, and the result list's element type comes from the first converted object.
        /// Example: a server Result with two ResultData entries produces a
        /// List&lt;ContractsV2.ResultContent&gt; of two.
        /// </summary>
        private static object ConvertToIceList(object iceListToConvert)
        {
            IList retVal = null;
            var objList = iceListToConvert as IList;
            if (objList != null && objList.Count > 0)
            {
                Func<object, object> convertTo;
                // Only the first element is checked here. Each element, including later ones, is
                // converted through ConvertTo, which throws UnknownTypeException for any later
                // element whose exact type has no entry.
                IceToObjectConverts.TryGetValue(objList[0].GetType(), out convertTo);
                if (convertTo != null)
                {
                    foreach (var obj in objList)
                    {
                        var objTo = ConvertTo(obj);
                        if (retVal == null)
                        {
                            var objType = objTo.GetType();
                            var genericTypeList = typeof(List<>);
                            var objGenericTypeList = genericTypeList.MakeGenericType(new[] { objType });
                            retVal = (IList)Activator.CreateInstance(objGenericTypeList);
                        }
                        retVal.Add(objTo);
                    }
                }
                else
                {
                    throw new UnknownTypeException(String.Format("Unknown type: cannot convert object of type '{0}'.", objList[0].GetType()));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Entry point for the server-to-ICE direction, working like ConvertFrom: null gives null,
        /// plain lists use ConvertToIceList, and other objects are dispatched by exact type. The
        /// three excluded list types are mixed-subtype lists. Example: a List&lt;AResourceInfo&gt;
        /// starting with a CameraArchiveInfo would fail the generic path, because that concrete
        /// type has no table entry, so the list converter handles each subtype instead.
        /// </summary>
        internal static object ConvertTo(object serverObject)
        {
            object retVal = null;
            if (serverObject != null)
            {
                if (LOGGER.IsInfoEnabled)
                {
                    LOGGER.Info("Convert To input type " + serverObject.GetType());
                }
                var currentType = serverObject.GetType();
                if (serverObject is IList && !(serverObject is IList<IDeviceProperties>) && !(serverObject is IList<AResourceInfo>) && !(serverObject is IList<ExtendedNotificationData>))
                {
                    retVal = ConvertToIceList(serverObject);
                }
                else
                {
                    Func<object, object> convertTo;
                    IceToObjectConverts.TryGetValue(currentType, out convertTo);
                    if (convertTo != null)
                    {
                        retVal = convertTo(serverObject);
                    }
                    else
                    {
                        // Unregistered exact types end here. Interface or base-type keys match
                        // only an object whose runtime type is exactly that key.
                        throw new UnknownTypeException(String.Format("Unknown type: cannot convert object of type '{0}'.", currentType));
                    }
                }
                if (LOGGER.IsInfoEnabled)
                {
                    if (retVal != null)
                    {
                        LOGGER.Info("Convert To output type " + retVal.GetType());
                    }
                }
            }
            return retVal;
        }

        #endregion To ICE Object Convert

        #endregion ICE Object Converter

        #region ICE Objects Methods

        #region Marshalling
        /// <summary>
            /// Converts an ICE object into a serialized structure using ice_write method of the object.
            /// </summary>
            /// <param name="communicator">ICE communicator</param>
            /// <param name="objectToMarshall">ICE object to convert</param>
            /// <returns>The serialized ICE object</returns>
        internal static byte[] MarshallIceObjects(Communicator communicator, object objectToMarshall)
        {
            // Returns null when either argument is null, when the write method cannot be found, or
            // when lookup is ambiguous because the type has several public methods of that name.
            // Exceptions thrown by the invoked method itself are not caught here and reach the
            // caller wrapped in TargetInvocationException.
            byte[] retVal = null;
            if (objectToMarshall != null && communicator != null)
            {
                System.Reflection.MethodInfo method = null;
                try
                {
                    method = objectToMarshall.GetType().GetMethod(ICE_MARSHALL_METHOD);
                }
                catch (System.Reflection.AmbiguousMatchException ame)
                {
                    LOGGER.Error("Error while getting the method used to marshal ice structure", ame);
                }
                catch (ArgumentNullException ane)
                {
                    LOGGER.Error("Error while getting the method used to marshal ice structure", ane);
                }
                if (method != null)
                {
                    // The stream comes from the given communicator. The object writes itself into
                    // it, then writePendingObjects flushes any class instances queued during that
                    // write. This has to happen before finished() returns the encoded bytes, or
                    // those instances would be missing from the result.
                    var outStream = Util.createOutputStream(communicator);
                    method.Invoke(objectToMarshall, new object[] { outStream });
                    outStream.writePendingObjects();
                    retVal = outStream.finished();
                }
            }
            return retVal;
        }
        #endregion Marshalling

        #endregion ICE Object Methods
    }
}
