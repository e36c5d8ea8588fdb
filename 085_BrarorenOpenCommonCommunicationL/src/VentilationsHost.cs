using System;

using System.Collections.Generic;


using System.ServiceModel;

using log4net;

using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
	[DeviceBasicType(typeof(IVentilation))]
	public class VentilationsHost : ASocketVirtualDeviceHost, 
		IAggregateSwitchPowerServiceContract, 
		IAggregateBoostServiceContract,
		IAggregateTimerServiceContract,
		IAggregateVentilationServiceContract,
		IAggregateMetadataServiceContract
	{
		#region IAggregateBoostServiceContract Implementation

		/// <summary>
		/// Keys are device URNs and values are boost speeds; each device gets its own error entry,
		/// with an empty ErrorDataContract meaning success.
		/// </summary>
		public Dictionary<string, ErrorDataContract> SetBoostSpeed(Dictionary<string, int> listOfVentilationSpeedPerDevice)
		{
			// The whole batch runs under the m_deviceList lock, so no other batch setter can
			// interleave its commands between devices of this one.
			lock (m_deviceList)
			{
				Dictionary<string, ErrorDataContract> listOfError = new Dictionary<string, ErrorDataContract>();

				foreach(string deviceURN in listOfVentilationSpeedPerDevice.Keys)
				{
					ErrorDataContract error = new ErrorDataContract();

					try
					{
						// An unknown URN makes the indexer throw KeyNotFoundException inside this
						// try, so it is reported as that device's error and the loop goes on.
						lock (m_deviceList[deviceURN])
						{
							((IBoostService)m_deviceList[deviceURN]).SetVentilationSpeed(listOfVentilationSpeedPerDevice[deviceURN]);
						};
						error = new ErrorDataContract(); // no error
					}
					catch(Exception ex)
					{
						// A device that does not implement IBoostService fails the cast here and
						// is reported the same way as a failing call.
						error = ErrorDataContract.ErrorContractFactory(ex);
					}

					// Add in the response list
					try
					{
						// Dictionary.Add throws ArgumentException when the URN is already present;
						// the catch below turns that into an overwrite so the last outcome wins.
						listOfError.Add(deviceURN, error);
					}
					catch(ArgumentException) // the urn is already in the result list
					{
						// may happen in case of virtualdevices
						// Identical commands like measurements just overwrite the previous value.
						listOfError[deviceURN] = error;
					}
				}

				return listOfError;
			}
		}

		#endregion

		#region IAggregateVentilationServiceContract Implementation

		/// <summary>
		/// Maximum speed is read as the "MaximumSpeed" metadata entry of each device and must parse
		/// as an Int32, for example "100" gives 100.
		/// </summary>
		public Dictionary<string, IntegerDataContract> GetVentilationMaxSpeed(List<string> deviceUrnList)
		{
			// Build parameter list
			Dictionary<string, string> parmeters = new Dictionary<string, string>();
			// List.ForEach with Dictionary.Add throws ArgumentException on a repeated URN, so a
			// duplicate in deviceUrnList fails the whole call before any device is read.
			deviceUrnList.ForEach(urn => parmeters.Add(urn, "MaximumSpeed"));

			// Request Metadata:MaximumSpeed
			Dictionary<string, MetadataContract> metadataValues = GetMetadata(parmeters); // value are supposed to be integers

			// transform result for the middlelayer
			Dictionary<string, IntegerDataContract> result = new Dictionary<string, IntegerDataContract>();
			
			// Guards the case where GetMetadata returns null; with no devices asked for, the
			// caller gets an empty dictionary.
			if (metadataValues == null) { return result; }

			foreach (KeyValuePair<string, MetadataContract> metadataForDevice in metadataValues)
			{
				try
				{
					// A device whose metadata lookup failed has Metadata left unset, so the parse
					// throws and the device is left out of the result rather than reported with an
					// error.
					result.Add(metadataForDevice.Key, new IntegerDataContract() { integer = Int32.Parse(metadataForDevice.Value.Metadata) });
				}
				catch(Exception)
				{
					// skip
				}
			}
				
			return result;
		}

		/// <summary>
		/// Every listed device gets the same desiredSpeed; a URN listed twice is commanded twice
		/// and keeps the second result.
		/// </summary>
		public Dictionary<string, ErrorDataContract> SetVentilationSpeed(List<string> deviceUrnList, int desiredSpeed)
		{
			lock (m_deviceList)
			{
				Dictionary<string, ErrorDataContract> listOfError = new Dictionary<string, ErrorDataContract>();

				foreach (string deviceURN in deviceUrnList)
				{
					ErrorDataContract error = new ErrorDataContract();

					try
					{
						lock (m_deviceList[deviceURN])
						{
							((IVentilationService)m_deviceList[deviceURN]).SetVentilationSpeed( desiredSpeed);
						};
					}
					catch(Exception ex)
					{
						error = ErrorDataContract.ErrorContractFactory(ex);
					}

					// Add in the response list
					try
					{
						listOfError.Add(deviceURN, error);
					}
					catch(ArgumentException) // the urn is already in the result list
					{
						// may happen in case of virtualdevices
						// Identical commands like measurements just overwrite the previous value.
						listOfError[deviceURN] = error;
					}
				}

				return listOfError;
			}
		}

		#endregion

		#region IAggregateMetadataServiceContract Implementation

		public Dictionary<string, MetadataContract> GetMetadata(Dictionary<string, string> listOfmetadataIdPerDevice)
		{
			Dictionary<string, MetadataContract> listOfData = new Dictionary<string, MetadataContract>();

			foreach (KeyValuePair<string, string> pair in listOfmetadataIdPerDevice)
			{
				MetadataContract metadata = new MetadataContract() ;

				try
				{
                    // Unlike the setters, the readers do not take the lock on m_deviceList itself;
                    // only each device is locked while it is read.
                    lock (m_deviceList[pair.Key])
                    {
                        metadata.Metadata = ((IMetaDataService)m_deviceList[pair.Key]).GetMetadata(pair.Value);
                    };
					metadata.Error = new ErrorDataContract(); // no error
				}
				catch(Exception ex)
				{
					metadata.Error = ErrorDataContract.ErrorContractFactory(ex);
				}

				// Add in the response list
				try
				{
					listOfData.Add(pair.Key, metadata);
				}
				catch(ArgumentException) // the urn is already in the data list
				{
					// may happen in case of virtualdevices
					// Identical commands like measurements just overwrite the previous value.
					listOfData[pair.Key] = metadata;
				}
			}

			return listOfData;
		}
		
		/// <summary>
		/// Each device returns all its metadata at once; on failure Metadatas stays unset and only
		/// Error is filled.
		/// </summary>
		public Dictionary<string, MetadatasContract> GetMetadatas(List<string> deviceUrnList)
		{
			Dictionary<string, MetadatasContract> listOfData = new Dictionary<string, MetadatasContract>();

		    MetadatasContract data;
		    foreach (string deviceUrn in deviceUrnList)
		    {
		        data = new MetadatasContract();
		        try
		        {
		            lock (m_deviceList[deviceUrn])
		            {
		                data.Metadatas = ((IMetaDataService) m_deviceList[deviceUrn]).GetMetadatas();
		            };
                    data.Error = new ErrorDataContract(); // no error
		        }
		        catch (Exception ex)
		        {
		            data.Error = ErrorDataContract.ErrorContractFactory(ex);
		        }

		        // Add in the response list
		        try
		        {
		            listOfData.Add(deviceUrn, data);
		        }
		        catch (ArgumentException) // the urn is already in the data list
		        {
		            // may happen in case of virtualdevices
		            // Identical commands like measurements just overwrite the previous value.
		            listOfData[deviceUrn] = data;
		        }
		    }

		    return listOfData;
		}

	    /// <summary>
	    /// Each value holds one metadata name and its new value for the device named by the key.
	    /// </summary>
	    public Dictionary<string, ErrorDataContract> SetMetadata(Dictionary<string, KeyValuePair<string, string>> listOfmetadataPerDevice)
		{
			lock (m_deviceList)
			{
				Dictionary<string, ErrorDataContract> listOfError = new Dictionary<string, ErrorDataContract>();

				foreach (KeyValuePair<string, KeyValuePair<string, string>> pair in listOfmetadataPerDevice)
				{
					ErrorDataContract error = new ErrorDataContract();

					try
					{
						lock (m_deviceList[pair.Key])
						{
							((IMetaDataService)m_deviceList[pair.Key]).SetMetadata(pair.Value.Key, pair.Value.Value);
						}
					}
					catch(Exception ex)
					{
						error = ErrorDataContract.ErrorContractFactory(ex);
					}

					// Add in the response list
					try
					{
						listOfError.Add(pair.Key, error);
					}
					catch(ArgumentException) // the urn is already in the data list
					{
						// may happen in case of virtualdevices
						// Identical commands like measurements just overwrite the previous value.
						listOfError[pair.Key] = error;
					}
				}

				return listOfError;
			}
		}

		/// <summary>
		/// Each device gets its whole dictionary of metadata in one call, so a failure is reported
		/// once for that device.
		/// </summary>
		public Dictionary<string, ErrorDataContract> SetMetadatas(Dictionary<string, Dictionary<string, string>> listOfmetadatasPerDevice)
		{
			lock (m_deviceList)
			{
				Dictionary<string, ErrorDataContract> listOfError = new Dictionary<string, ErrorDataContract>();

				foreach (KeyValuePair<string, Dictionary<string, string>> pair in listOfmetadatasPerDevice)
				{
					ErrorDataContract error = new ErrorDataContract();

					try
					{
						lock(m_deviceList[pair.Key])
						{
							((IMetaDataService)m_deviceList[pair.Key]).SetMetadatas(pair.Value);
						}
					}
					catch(Exception ex)
					{
						error = ErrorDataContract.ErrorContractFactory(ex);
					}

					// Add in the response list
					try
					{
						listOfError.Add(pair.Key, error);
					}
					catch(ArgumentException) // the urn is already in the data list
					{
						// may happen in case of virtualdevices
						// Identical commands like measurements just overwrite the previous value.
						listOfError[pair.Key] = error;
					}
				}

				return listOfError;
			}
		}

		#endregion
	}
}
