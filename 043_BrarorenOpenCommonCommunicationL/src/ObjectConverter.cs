/*
 * Converts between the socket contract types and the server-side device types, in both directions.
 * Inbound, a property request and an untyped device action become server objects; outbound, server
 * property results and send-actions results become contract responses carrying an
 * ErrorDataContract. Polymorphic inputs are sorted by runtime type checks into specialised
 * converters, with a base-type fallback last. Nested lists go through List.ConvertAll with the
 * private per-item converters. The class holds no state, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using CameraPresetDataContractMod = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.CameraPresetDataContract;
using SecurityStatusDataContract = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.SecurityStatusDataContract;
using ElectricalDeviceTariffDataContractMod = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.ElectricalDeviceTariffDataContract;
using EnergyHistoryDataContractMod = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.EnergyHistoryDataContract;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
	#region SocketDeviceHost.ObjectConverter

	/// <summary>
	/// Provides methods to convert contract objects to common objects.
	/// </summary>
	internal static class ObjectConverter
	{
		/// <summary>
		/// Moves the requested ids and the metadata flag across. The argument must not be null,
		/// because its members are read without a check.
		/// </summary>
		internal static GetDevicesPropertiesDataContract ConvertFromDevicePropertiesRequest(DevicePropertiesRequestDataContract devicePropertiesRequest)
		{
			return new GetDevicesPropertiesDataContract
				       {
					       DeviceIds = devicePropertiesRequest.DeviceIds,
					       IncludeMetadata = devicePropertiesRequest.IncludeMetadata
				       };
		}
		/// <summary>
		/// A null result yields a response whose DeviceProperties and Error stay as the contract
		/// constructor leaves them. Otherwise every property item is converted. Any non-zero server
		/// ErrorCode collapses to ServerBusinessError with an empty message, so the specific server
		/// code is not passed on. For example, ErrorCode 0 gives a parameterless error contract,
		/// and ErrorCode 5 gives ServerBusinessError.
		/// </summary>
		internal static DevicePropertiesResponseDataContract ConvertToDevicePropertiesResponse(DevicesPropertiesResult devPropResult)
		{
			DevicePropertiesResponseDataContract devicePropResponseData = new DevicePropertiesResponseDataContract();
			if (devPropResult != null)
			{
				// Expects DevicePropertiesResponse and its Properties list to be non-null whenever
				// the result itself is non-null.
				devicePropResponseData.DeviceProperties = devPropResult.DevicePropertiesResponse.Properties.ConvertAll(ConvertToDeviceProperties);
				if (devPropResult.RequestResult.ErrorCode == 0)
					devicePropResponseData.Error = new Common.CommunicationLayer.Contract.ErrorContract.ErrorDataContract();
				else
					devicePropResponseData.Error = new Common.CommunicationLayer.Contract.ErrorContract.ErrorDataContract(Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.ServerBusinessError,string.Empty);
			}
			return devicePropResponseData;
		}

		/// <summary>
		/// Overload for a bare list. It has no failure path: a non-null list always gets the
		/// parameterless error contract, and a null list leaves both members at their defaults.
		/// </summary>
		internal static DevicePropertiesResponseDataContract ConvertToDevicePropertiesResponse(List<IDeviceProperties> devicePropertiesList)
		{
			DevicePropertiesResponseDataContract devicePropResponseData = new DevicePropertiesResponseDataContract();
			if (devicePropertiesList != null)
			{
				devicePropResponseData.DeviceProperties = devicePropertiesList.ConvertAll(ConvertToDeviceProperties);
				devicePropResponseData.Error = new Common.CommunicationLayer.Contract.ErrorContract.ErrorDataContract();
			}
			return devicePropResponseData;
		}
		/// <summary>
		/// Dispatches on runtime type. The two derived checks must stay ahead of the general
		/// fallback, or electrical and camera items would lose their extra lists. A null item maps
		/// to null, so the output list keeps the same length and position as the input. The
		/// fallback expects every other IDeviceProperties to be a DeviceProperties; anything else
		/// leaves the cast null, and the following member access throws.
		/// </summary>
		private static DevicePropertiesDataContract ConvertToDeviceProperties(IDeviceProperties deviceProperties)
		{
			DevicePropertiesDataContract devicePropertiesData = null;
			if (deviceProperties != null)
			{
				if (deviceProperties is ElectricalEnergyProperties)
				{
					var electricalDeviceProperties = (ElectricalEnergyProperties)deviceProperties;
					ElectricalEnergyPropertiesDataContract electricalEnergyPropertiesData = new ElectricalEnergyPropertiesDataContract()
					                                                                        	{
					                                                                        		DeviceId = electricalDeviceProperties.Id,
					                                                                        		DeviceType = (int) electricalDeviceProperties.Type,
					                                                                        		Properties = electricalDeviceProperties.Properties,
					                                                                        		Metadata = electricalDeviceProperties.Metadata
					                                                                        	};
					// A null server list leaves the contract's list unset rather than empty, so
					// receivers must tolerate both.
					if (electricalDeviceProperties.EnergyHistories != null)
					{
						electricalEnergyPropertiesData.EnergyHistories = electricalDeviceProperties.EnergyHistories.ConvertAll(ConvertToEnergyHistory);
					}
					if (electricalDeviceProperties.TariffEnergyList != null)
					{
						electricalEnergyPropertiesData.TariffEnergyList = electricalDeviceProperties.TariffEnergyList.ConvertAll(ConvertToElectricalDeviceTariff);
					}
					devicePropertiesData = electricalEnergyPropertiesData;
				}
				else if (deviceProperties is PTZCameraProperties)
				{
					var cameraDeviceProperties = (PTZCameraProperties)deviceProperties;
					PTZCameraPropertiesDataContract cameraPropertiesData = new PTZCameraPropertiesDataContract()
					{
						DeviceId = cameraDeviceProperties.Id,
						DeviceType = (int)cameraDeviceProperties.Type,
						Properties = cameraDeviceProperties.Properties,
						Metadata = cameraDeviceProperties.Metadata
					};
					// As with energy histories, a null preset list leaves Presets unset.
					if (cameraDeviceProperties.CameraPresets != null)
					{
						cameraPropertiesData.Presets = cameraDeviceProperties.CameraPresets.ConvertAll(ConvertToPreset);
					}
					devicePropertiesData = cameraPropertiesData;
				}
				else
				{
					// Only the common members are copied here; any extra data on a subclass not
					// checked above is dropped.
					DeviceProperties devicePrperties = deviceProperties as DeviceProperties;
					devicePropertiesData = new DevicePropertiesDataContract();
					devicePropertiesData.DeviceId = devicePrperties.Id;
					devicePropertiesData.DeviceType = (int)devicePrperties.Type;
					devicePropertiesData.Properties = devicePrperties.Properties;
					devicePropertiesData.Metadata = devicePrperties.Metadata;
				}
			}
			return devicePropertiesData;
		}
		/// <summary>
		/// No null check, so every entry in EnergyHistories must be non-null for ConvertAll to
		/// succeed.
		/// </summary>
		private static EnergyHistoryDataContractMod ConvertToEnergyHistory(EnergyHistoryData historyData)
		{
			return new EnergyHistoryDataContractMod()
			       	{
			       		Cost = historyData.Cost,
			       		Date = historyData.Date,
			       		Energy = historyData.Energy
			       	};
		}
		/// <summary>
		/// Carries both identifiers together with IsDomoveaTariff, so the receiver can tell which
		/// id applies. Entries must be non-null.
		/// </summary>
		private static ElectricalDeviceTariffDataContractMod ConvertToElectricalDeviceTariff(ElectricalDeviceTariff tariffData)
		{
			return new ElectricalDeviceTariffDataContractMod()
			       	{
			       		DomoveaTariffId = tariffData.DomoveaTariffId,
			       		IsDomoveaTariff = tariffData.IsDomoveaTariff,
			       		Energy = tariffData.Energy,
			       		TariffId = tariffData.TariffId
			       	};
		}
		/// <summary>
		/// The preset's FriendlyName is sent as PresetName. Entries must be non-null.
		/// </summary>
		private static CameraPresetDataContractMod ConvertToPreset(CameraPresetProperties presetData)
		{
			return new CameraPresetDataContractMod()
			{
				ID = presetData.Id,
				Order = presetData.Order,
				PresetName = presetData.FriendlyName
			};
		}
		#region DeviceActions
		/// <summary>
		/// Accepts any object and picks the server action by runtime type. Alarm-group actions also
		/// carry Code and GroupStates, metadata actions carry Metadata but no Code, and everything
		/// else becomes a plain DeviceAction. Null input returns null.
		/// </summary>
		internal static Server.Devices.AbstractDevices.ADataContract.DeviceAction ConvertFromDeviceAction(Object socketdeviceAction)
		{
			Server.Devices.AbstractDevices.ADataContract.DeviceAction deviceAction= null;
			if (socketdeviceAction != null)
			{
				if (socketdeviceAction is Contract.DevicesContract.SetAlarmGroupTargetDeviceAction)
				{
					Contract.DevicesContract.SetAlarmGroupTargetDeviceAction setAlarmGroupTargetAction = socketdeviceAction as Contract.DevicesContract.SetAlarmGroupTargetDeviceAction;
					Server.Devices.AbstractDevices.ADataContract.SetAlarmGroupTargetDeviceAction commonAction = new Server.Devices.AbstractDevices.ADataContract.SetAlarmGroupTargetDeviceAction(setAlarmGroupTargetAction.DeviceId, setAlarmGroupTargetAction.MethodName, setAlarmGroupTargetAction.Code, setAlarmGroupTargetAction.Parameters, setAlarmGroupTargetAction.GroupStates);
					deviceAction = commonAction;
				}
				else if (socketdeviceAction is Contract.DevicesContract.SetMetadatasDeviceAction)
				{
					Contract.DevicesContract.SetMetadatasDeviceAction setMetadataAction = socketdeviceAction as Contract.DevicesContract.SetMetadatasDeviceAction;
					Server.Devices.AbstractDevices.ADataContract.SetMetadatasDeviceAction commonAction = new Server.Devices.AbstractDevices.ADataContract.SetMetadatasDeviceAction(setMetadataAction.DeviceId, setMetadataAction.MethodName, setMetadataAction.Parameters, setMetadataAction.Metadata);
					deviceAction = commonAction;
				}
				else
				{
					// The fallback expects a Contract DeviceAction. Any other type makes the cast
					// null, and the constructor call below throws.
					Contract.DevicesContract.DeviceAction deviceActionContract = socketdeviceAction as Contract.DevicesContract.DeviceAction;
					Server.Devices.AbstractDevices.ADataContract.DeviceAction commonAction = new Server.Devices.AbstractDevices.ADataContract.DeviceAction(deviceActionContract.DeviceId, deviceActionContract.MethodName, deviceActionContract.Parameters);
					deviceAction = commonAction;
				}
			}
			return deviceAction;
		}

		
		#endregion
		#region Actions Result
		/// <summary>
		/// Builds the socket result from two separate server lists: ActionResponse.Results become
		/// method results, and ActionResult.ResultSet becomes result data. A null input returns an
		/// empty result with default members. Both inner lists must be non-null when the input is
		/// non-null.
		/// </summary>
		internal static Contract.DevicesContract.SendActionsResult ConvertSendActionsResult(Server.Devices.AbstractDevices.ADataContract.SendActionsResult toConvert)
		{
			var result = new Contract.DevicesContract.SendActionsResult();
			if (toConvert != null)
			{
				result.ActionResults = toConvert.ActionResponse.Results.ConvertAll<Contract.DevicesContract.MethodResult>(delegate(Server.Devices.AbstractDevices.ADataContract.MethodResult methodResult)
				                                                                                 	{
				                                                                                 		return ConvertMethodResult(methodResult);
				                                                                                 	});
				result.ResultSet = toConvert.ActionResult.ResultSet.ConvertAll<Contract.DevicesContract.ResultData>(delegate(Server.Devices.AbstractDevices.ADataContract.ResultData resultData)
				                                                                           	{
				                                                                           		return ConvertResultData(resultData);
				                                                                           	});
				// Any ResultData entry marks the whole send as a business error, whatever the
				// method results say. For example, a ResultSet of 2 entries gives
				// ServerBusinessError, while an empty one gives NoError.
				if (result.ResultSet != null && result.ResultSet.Count > 0)
				{
					result.Error = new Contract.ErrorContract.ErrorDataContract(Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.ServerBusinessError);
				}
				else
					result.Error = new Contract.ErrorContract.ErrorDataContract(Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.NoError);
			}
			return result;
		}
		/// <summary>
		/// Compares exact types with GetType, so subclasses of the two result types do not match.
		/// Unrecognised results, including a plain MethodResult, map to null, which means
		/// ActionResults can hold null entries.
		/// </summary>
		private static Contract.DevicesContract.MethodResult ConvertMethodResult(Server.Devices.AbstractDevices.ADataContract.MethodResult toConvert)
		{
			Contract.DevicesContract.MethodResult result = null;
			if (toConvert != null)
			{
				Type methodResultType = toConvert.GetType();
				if (methodResultType == typeof(ChangeCodeMethodResult))
				{
					result = ConvertChangeCodeMethodResult((ChangeCodeMethodResult)toConvert);

				}else if(methodResultType == typeof(CheckCodeMethodResult))
				{
					result = ConvertCheckCodeMethodResult((CheckCodeMethodResult)toConvert);
				}
			}
			return result;
		}

		private static ChangeCodeMethodResultDataContract ConvertChangeCodeMethodResult(ChangeCodeMethodResult changeCodeResult)
		{
			return new ChangeCodeMethodResultDataContract(changeCodeResult.Result);
		}
		private static CheckCodeMethodResultDataContract ConvertCheckCodeMethodResult(CheckCodeMethodResult checkCodeResult)
		{
			// Flattens the server SecurityStatus into a new contract object built from IsBlocked
			// and NumberOfAttempts. SecurityStatus must be non-null.
			return new CheckCodeMethodResultDataContract(checkCodeResult.IsValid,new SecurityStatusDataContract(checkCodeResult.SecurityStatus.IsBlocked,checkCodeResult.SecurityStatus.NumberOfAttempts));
		}

		/// <summary>
		/// Copies the four members positionally into the contract constructor; their order must
		/// match that constructor's parameter order. Null input maps to null.
		/// </summary>
		private static Contract.DevicesContract.ResultData ConvertResultData(Server.Devices.AbstractDevices.ADataContract.ResultData toConvert)
		{
			Contract.DevicesContract.ResultData result = null;
			if (toConvert != null)
			{
				result = new Contract.DevicesContract.ResultData(toConvert.Source, toConvert.SourceType, toConvert.InnerSource, toConvert.ErrorCode);
			}
			return result;
		}
		#endregion
	}

	#endregion
}
