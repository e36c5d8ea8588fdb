#region UML Reference
//@cond DO_NOT_DOCUMENT
// Name : Braroren.Open.Common.CommunicationLayer.Socket.SocketDeviceHost.HomeServerHost
// Package : Open.Common.CommunicationLayer.Socket.SocketDeviceHost
// Classifier : HomeServerHost
// Hash : 1747648159
//@endcond
#endregion
#region using declaration
using System.Net.Sockets;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
#endregion

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
	#region class HomeServerHost
	#region UML Reference
	//@cond DO_NOT_DOCUMENT
	// UUID : 4573e282-af6a-4034-8f14-af664739f282
	// Package : Open.Common.CommunicationLayer.Socket.SocketDeviceHost
	// Hash : 845289061
	// HostClass
	//@endcond
	#endregion
	public partial class HomeServerHost : ASocketHost, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContractV7, 
        Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContractV6,
		Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContractV5, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContractV4, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContractV3, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContractV2, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IMonitoringServiceContract, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IConfigurationServiceContractV6,
		Open.Common.CommunicationLayer.Contract.DevicesContract.IConfigurationServiceContractV5, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IConfigurationServiceContractV4, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IConfigurationServiceContractV3, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IConfigurationServiceContractV2, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IConfigurationServiceContract,

		Open.Common.CommunicationLayer.Contract.DevicesContract.ISchedulingServiceContractV2,	
		Open.Common.CommunicationLayer.Contract.DevicesContract.ISchedulingServiceContract,	
		
		Open.Common.CommunicationLayer.Contract.DevicesContract.IHistoryServiceContractV2, 
	    Open.Common.CommunicationLayer.Contract.DevicesContract.IExtendedHistoryServiceContract,
		Open.Common.CommunicationLayer.Contract.DevicesContract.IHistoryServiceContract, 
		
        Open.Common.CommunicationLayer.Contract.DevicesContract.IMeasuringServiceContractV2,
        Open.Common.CommunicationLayer.Contract.DevicesContract.IMeasuringServiceContract,
		
		Open.Common.CommunicationLayer.Contract.DevicesContract.IEventedDeviceServiceContract,
		Open.Common.CommunicationLayer.Contract.DevicesContract.IDeviceServiceContractV3, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IDeviceServiceContractV2, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.IDeviceServiceContract, 
		Open.Common.CommunicationLayer.Contract.DevicesContract.ISecurityDeviceServiceContract
	{
		#region operation
		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.IConfigurationServiceContractV2Uimp
		#region CodeValidationDataContract IsCodeValid(string password, int profileID)
		/// <summary>
		/// UUID: 9a621bf7-24ec-d5b0-8b99-5e97b529b209
		/// </summary>
		public CodeValidationDataContract IsCodeValid(string password, int profileID)
		{
			//begin ModelerRef: 9a621bf7-24ec-d5b0-8b99-5e97b529b209
			CodeValidationDataContract returnDataContract = new CodeValidationDataContract();
				// The reply starts out carrying a NotDefine "OK" error, so any path that does not
				// throw reports success. Only the catch below replaces it, and IsValid keeps its
				// default value when the device call fails.
				returnDataContract.Error = new ErrorDataContract(ErrorCode.NotDefine, "OK");
			// Every failure, including one raised while taking the lock or while casting m_device,
			// ends in the catch below. The caller therefore always gets a contract back rather
			// than an exception.
			try
			{
				// Locking on m_device serializes this call with every other method in this class
				// that touches the device. Each device query in this file runs under the same
				// monitor, so two clients never drive the device at once.
				lock (m_device)
				{
					// The device is reached through its IConfigurationService view. The boolean it
					// returns becomes the whole useful payload of the reply.
					returnDataContract.IsValid = (m_device as IConfigurationService).IsCodeValid(password, 
						profileID);
				}
			}
			catch(Exception e)
			{
				// ErrorContractFactory turns the exception into the error contract sent back to
				// the client, overwriting the "OK" placeholder set above.
				returnDataContract.Error = ErrorDataContract.ErrorContractFactory(e);
			}
			return returnDataContract;
		}
		#endregion
		#endregion

		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.ISchedulingServiceContractV2Uimp.GetNextScheduledSequence
		#region SequenceInstancesDataContract GetNextScheduledSequence(int Count)
		/// <summary>
		/// UUID: 525cc127-c675-649c-f2d0-1828b2d96c3c
		/// </summary>
		/// <remarks>接口实现（4eb5b6f4-4e29-3164-09fe-f168b5b12c13）</remarks> 
		public SequenceInstancesDataContract GetNextScheduledSequence (int Count)
		{
			//begin ModelerRef: 525cc127-c675-649c-f2d0-1828b2d96c3c
			SequenceInstancesDataContract dataReturn = new SequenceInstancesDataContract();
			// The reply is built in three steps: query the device, copy each business object into
			// a data contract, then mark success. A throw at any step jumps to the catch, and the
			// half-built reply is still returned.
			try
			{				
				// The lock is held for both the device query and the whole copy loop, so the list
				// is converted while no other caller can touch the device.
				lock (m_device)
				{
					// Count is passed to the device unchanged. Its range and its meaning for zero
					// or negative values are left to the ISchedulingService implementation.
					List<SequenceInstanceBO> lScheduledSequenceList = (m_device as ISchedulingService).GetNextScheduledSequence(Count);
					// Items is only created after the device call returns. If that call throws,
					// the reply goes back with Items still null, so clients must check Error
					// before reading Items.
					dataReturn.Items = new List<SequenceInstanceDataContract>();
					// Each SequenceInstanceBO becomes exactly one SequenceInstanceDataContract, in
					// the order the device returned them. A result of three instances therefore
					// yields three Items in the same order.
					foreach (SequenceInstanceBO sequence in lScheduledSequenceList)
					{
						SequenceInstanceDataContract item = new SequenceInstanceDataContract();
						item.SequenceId = sequence.SequenceId;
						// A null ScheduledTaskInstance is not copied, and the item goes out with
						// only its SequenceId set. The nested contract is created only when there
						// is something to fill it with.
						if (sequence.ScheduledTaskInstance != null)
						{
							// This is a field-by-field copy into a new contract object, so the
							// reply keeps no reference to the device's own ScheduledTaskInstance.
							item.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
							item.ScheduledTaskInstance.PatternId = sequence.ScheduledTaskInstance.PatternId;
							item.ScheduledTaskInstance.ScheduledDateTime = sequence.ScheduledTaskInstance.ScheduledDateTime;
							
							// TriggerException is optional on a scheduled instance. For example,
							// an instance with PatternId and ScheduledDateTime but no exception
							// produces a contract whose TriggerException stays null.
							if (sequence.ScheduledTaskInstance.TriggerException != null)
							{
								// All five trigger exception fields are carried across: exception
								// date, exception type, id, trigger id and user date.
								item.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
								item.ScheduledTaskInstance.TriggerException.ExceptionDateTime = sequence.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
								item.ScheduledTaskInstance.TriggerException.ExceptionType = sequence.ScheduledTaskInstance.TriggerException.ExceptionType;
								item.ScheduledTaskInstance.TriggerException.Id = sequence.ScheduledTaskInstance.TriggerException.Id;
								item.ScheduledTaskInstance.TriggerException.TriggerId = sequence.ScheduledTaskInstance.TriggerException.TriggerId;
								item.ScheduledTaskInstance.TriggerException.UserDateTime = sequence.ScheduledTaskInstance.TriggerException.UserDateTime;
							}

						}

						// The item is added only after its nested parts are filled. If a copy
						// throws midway, the items already added stay in the reply alongside the
						// error.
						dataReturn.Items.Add(item);
					}
				}
				// Success is marked with the parameterless ErrorDataContract, not the NotDefine
				// "OK" form used in IsCodeValid. This happens after the lock is released and only
				// when the whole loop completed.
				dataReturn.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				// On failure Items may be null, empty or partly filled, depending on where the
				// exception was raised. Error is the field that tells which case applies.
				dataReturn.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return dataReturn;
		} //end method ModelerRef: 525cc127-c675-649c-f2d0-1828b2d96c3c
		#endregion
		#endregion

		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.ISchedulingServiceContractV2Uimp.GetNextScheduledHouseStatus
		#region HouseStatusInstancesDataContract GetNextScheduledHouseStatus(int count)
		/// <summary>
		/// UUID: f9cbf4d2-8352-a1b4-f84e-e466829dcc45
		/// </summary>
		/// <remarks>接口实现（e745b021-b6bf-9c71-483f-65fa785edfee）</remarks> 
		public HouseStatusInstancesDataContract GetNextScheduledHouseStatus (int count)
		{
			//begin ModelerRef: f9cbf4d2-8352-a1b4-f84e-e466829dcc45
			HouseStatusInstancesDataContract dataReturn = new HouseStatusInstancesDataContract();
			// This initial list is replaced by the device result inside the lock. It is never read
			// before then.
			List<ScheduledHouseStatusInstanceBO> lScheduledHouseStatusInstanceList = new List<ScheduledHouseStatusInstanceBO>();
			// The same query, copy and mark-success pattern as GetNextScheduledSequence is applied
			// here to house status instances.
			try
			{
				// Unlike GetNextScheduledSequence, Items is created before the device call. A
				// failure here therefore returns a non-null, possibly empty, Items list.
				dataReturn.Items = new List<ScheduledHouseStatusInstanceDataContract>();
				// The lock spans the device call and the conversion loop, so the house status list
				// cannot change on the device while it is copied.
				lock (m_device)
				{
					 // The device decides what count means and how many instances come back.
					 lScheduledHouseStatusInstanceList = (m_device as ISchedulingService).GetNextScheduledHouseStatus(count);
					// Each ScheduledHouseStatusInstanceBO maps to one
					// ScheduledHouseStatusInstanceDataContract, keeping the device's order.
					foreach (ScheduledHouseStatusInstanceBO houseStatus in lScheduledHouseStatusInstanceList)
					{
						ScheduledHouseStatusInstanceDataContract item = new ScheduledHouseStatusInstanceDataContract();
						// The house status value is copied as is, before the optional schedule
						// details.
						item.HouseStatus = houseStatus.HouseStatus;
						
						// A house status without a ScheduledTaskInstance is sent with that part
						// left null rather than an empty object.
						if (houseStatus.ScheduledTaskInstance != null)
						{
							item.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
							item.ScheduledTaskInstance.PatternId = houseStatus.ScheduledTaskInstance.PatternId;
							item.ScheduledTaskInstance.ScheduledDateTime = houseStatus.ScheduledTaskInstance.ScheduledDateTime;
							
							// The trigger exception is copied only when present. Its five fields
							// follow the same mapping as in the sequence methods.
							if (houseStatus.ScheduledTaskInstance.TriggerException != null)
							{
								item.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
								item.ScheduledTaskInstance.TriggerException.ExceptionDateTime = houseStatus.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
								item.ScheduledTaskInstance.TriggerException.ExceptionType = houseStatus.ScheduledTaskInstance.TriggerException.ExceptionType;
								item.ScheduledTaskInstance.TriggerException.Id = houseStatus.ScheduledTaskInstance.TriggerException.Id;
								item.ScheduledTaskInstance.TriggerException.TriggerId = houseStatus.ScheduledTaskInstance.TriggerException.TriggerId;
								item.ScheduledTaskInstance.TriggerException.UserDateTime = houseStatus.ScheduledTaskInstance.TriggerException.UserDateTime;
							}
						}

						// The item is appended only once its nested schedule data is complete.
						dataReturn.Items.Add(item);
					}
				}
				// Success is recorded only after the loop finished and the lock was released.
				dataReturn.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				// Any exception from the cast, the device or the copy is reported through the
				// factory, and the partly built reply is still returned.
				dataReturn.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return dataReturn;
		} //end method ModelerRef: f9cbf4d2-8352-a1b4-f84e-e466829dcc45
		#endregion
		#endregion

		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.ISchedulingServiceContractV2Uimp.GetNextSequenceLaunchDate
		#region SequenceInstanceDataContract GetNextSequenceLaunchDate(int sequenceID)
		/// <summary>
		/// UUID: 184d9a69-df50-dd54-1192-cc98297b8d51
		/// </summary>
		/// <remarks>接口实现（f42204c9-ec4a-d385-f9bd-c1f41fb7645f）</remarks> 
		public SequenceInstanceDataContract GetNextSequenceLaunchDate (int sequenceID)
		{
			//begin ModelerRef: 184d9a69-df50-dd54-1192-cc98297b8d51
			SequenceInstanceDataContract dataReturn = new SequenceInstanceDataContract();
			// A single SequenceInstanceBO is fetched and copied into the reply itself instead of
			// into a list.
			try
			{
				// The device call, the copy and the success marker all happen while the lock is
				// held.
				lock (m_device)
				{
					// If the device returns null for this sequenceID, reading SequenceId throws.
					// The catch then reports it as an error with SequenceId left at its default.
					SequenceInstanceBO sequence = (m_device as ISchedulingService).GetNextSequenceLaunchDate(sequenceID);
					dataReturn.SequenceId = sequence.SequenceId;
					// The schedule part is optional, and a sequence with no scheduled instance
					// goes back with only SequenceId set.
					if (sequence.ScheduledTaskInstance != null)
					{
						// Here a fresh nested contract is created on the reply, and the same
						// fields are copied as in GetNextScheduledSequence.
						dataReturn.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
						dataReturn.ScheduledTaskInstance.PatternId = sequence.ScheduledTaskInstance.PatternId;
						dataReturn.ScheduledTaskInstance.ScheduledDateTime = sequence.ScheduledTaskInstance.ScheduledDateTime;
						
						// The trigger exception is copied only when the scheduled instance carries
						// one, otherwise it stays null.
						if (sequence.ScheduledTaskInstance.TriggerException != null)
						{
							dataReturn.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
							dataReturn.ScheduledTaskInstance.TriggerException.ExceptionDateTime = sequence.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
							dataReturn.ScheduledTaskInstance.TriggerException.ExceptionType = sequence.ScheduledTaskInstance.TriggerException.ExceptionType;
							dataReturn.ScheduledTaskInstance.TriggerException.Id = sequence.ScheduledTaskInstance.TriggerException.Id;
							dataReturn.ScheduledTaskInstance.TriggerException.TriggerId = sequence.ScheduledTaskInstance.TriggerException.TriggerId;
							dataReturn.ScheduledTaskInstance.TriggerException.UserDateTime = sequence.ScheduledTaskInstance.TriggerException.UserDateTime;
						}
					}
					// Here the success error is set inside the lock, so it is only reached after
					// every copy above succeeded.
					dataReturn.Error = new ErrorDataContract();
				}
			}
			catch (Exception ex)
			{
				// A failure at any point leaves whichever fields were already copied and replaces
				// Error with the factory's contract.
				dataReturn.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return dataReturn;
		} //end method ModelerRef: 184d9a69-df50-dd54-1192-cc98297b8d51
		#endregion
		#endregion

		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.ISchedulingServiceContractV2Uimp.GetEphemerides
		#region EphemerideDataContract GetEphemerides(DateTime Date)
		/// <summary>
		/// UUID: f953d1da-f4f2-27b4-30ff-d9ddf2891584
		/// </summary>
		/// <remarks>接口实现（e23a1495-553d-56f9-1a4c-cfb5327c6271）</remarks> 
		public EphemerideDataContract GetEphemerides (System.DateTime Date)
		{
			//begin ModelerRef: f953d1da-f4f2-27b4-30ff-d9ddf2891584
			EphemerideDataContract dataReturn = new EphemerideDataContract();
			// Only the device call needs the lock. The returned EphemerideData is held in a local
			// and copied after the lock is released.
			try
			{
				// Declared outside the lock so that it stays in scope for the copy that follows
				// it.
				EphemerideData ephemerides;
				// The lock is kept to just the device query, which shortens the time other device
				// calls wait.
				lock (m_device)
				{
					// Date is forwarded unchanged, and the device computes the times for that day.
					ephemerides = (m_device as ISchedulingService).GetEphemerides(Date);
				}
				// Five fields are copied: the date, midnight, noon, sunrise and sunset times. A
				// null result from the device throws here and is reported through the catch.
				dataReturn.Date = ephemerides.Date;
				dataReturn.MidnightTime = ephemerides.MidnightTime;
				dataReturn.NoonTime = ephemerides.NoonTime;
				dataReturn.SunriseTime = ephemerides.SunriseTime;
				dataReturn.SunsetTime = ephemerides.SunsetTime;
				// Success is marked only after all five fields were copied.
				dataReturn.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				// On failure the time fields keep whatever was copied before the exception, and
				// Error carries the cause.
				dataReturn.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return dataReturn;
		} //end method ModelerRef: f953d1da-f4f2-27b4-30ff-d9ddf2891584
		#endregion
		#endregion

		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.ISchedulingServiceContractV2.EnableSequence
		#region ErrorDataContract EnableSequence(int sequenceID, bool enable)
		/// <summary>
		/// UUID: dc854be1-7713-8d80-e928-1999361fb827
		/// </summary>
		/// <remarks>接口实现（98bf28e3-d17c-66ad-3ca9-31807fd89c41）</remarks> 
		public ErrorDataContract EnableSequence (int sequenceID, System.Boolean enable)
		{
			//begin ModelerRef: dc854be1-7713-8d80-e928-1999361fb827
			ErrorDataContract returnDataContract = new ErrorDataContract(ErrorCode.NotDefine, "OK");
			// The method returns nothing but the error contract, which starts as NotDefine "OK"
			// and only changes if the call below throws.
			try
			{
				// The enable or disable request is sent under the device lock, so it cannot
				// interleave with a scheduling query.
				lock (m_device)
				{
					(m_device as ISchedulingService).EnableSequence(sequenceID, enable);
				}
			}
			catch(Exception e)
			{
				// The factory's contract replaces the "OK" placeholder and becomes the whole
				// return value.
				returnDataContract = ErrorDataContract.ErrorContractFactory(e);
			}
			// A caller tells success from failure only by the contents of this error contract.
			return returnDataContract;
		} //end method ModelerRef: dc854be1-7713-8d80-e928-1999361fb827
		#endregion
		#endregion

		#region Package Open.Common.CommunicationLayer.Contract.DevicesContract.IHomeServer.ISchedulingServiceContractV2.GetSequenceEnableState
		#region SequenceEnableDataContract GetSequenceEnableState(int sequenceId)
		/// <summary>
		/// UUID: 3f195f28-ee20-fc64-e538-e08a47fb491c
		/// </summary>
		/// <remarks>接口实现（c4123aa9-16fe-1f7f-e61f-f2a8fc268e06）</remarks> 
		public SequenceEnableDataContract GetSequenceEnableState (int sequenceId)
		{
			//begin ModelerRef: 3f195f28-ee20-fc64-e538-e08a47fb491c
			SequenceEnableDataContract returnDataContract = new SequenceEnableDataContract();
			// IsEnable and Error are both set inside the lock, and Error is set only after the
			// device answered.
			try
			{
				// Reading the enable state is serialized with every other device access in this
				// class.
				lock (m_device)
				{
					// If this call throws, IsEnable keeps its default false. A false value is only
					// meaningful when Error shows success.
					returnDataContract.IsEnable = (m_device as ISchedulingService).GetSequenceEnableState(sequenceId);
					// This method uses the NotDefine "OK" form as its success marker.
					returnDataContract.Error = new ErrorDataContract(ErrorCode.NotDefine, "OK");
				}
			}
			catch (Exception ex)
			{
				// The exception is converted into the error field, and IsEnable is left untouched.
				returnDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return returnDataContract;
		} //end method ModelerRef: 3f195f28-ee20-fc64-e538-e08a47fb491c
		#endregion
		#endregion

		#region Package Open.HomeServer.Device.Contract.HomeServer.IMonitoringServiceContractUimp
		#region void SubscribeSchedulingEvent()
		/// <summary>
		/// UUID: e3dff1c1-e999-daec-1cde-b1c1f60749a7
		/// </summary>
		public void SubscribeSchedulingEvent()
		{
			// Registration is handed to SubscribeClientToEvent with the SchedulingEvent kind.
			// There is no lock or try here, so any exception from that call reaches the caller
			// directly.
			SubscribeClientToEvent(Braroren.Open.Common.Enumerations.EventKind.SchedulingEvent);
		}
		#endregion
		#endregion

		#region Package Open.HomeServer.Device.Contract.HomeServer.IMonitoringServiceContractUimp
		#region void UnsubscribeSchedulingEvent()
		/// <summary>
		/// UUID: c0293babcc642fb807c49fffb5e0065c
		/// </summary>
		/// <remarks>接口实现（簿記代碼符號：c0293babcc642fb807c49fffb5e0065c）</remarks>
		public void UnsubscribeSchedulingEvent()
		{
			// This mirrors SubscribeSchedulingEvent, passing the same SchedulingEvent kind to
			// UnsubscribeClientToEvent.
			UnsubscribeClientToEvent(Braroren.Open.Common.Enumerations.EventKind.SchedulingEvent);
		} 		
		#endregion
		#endregion

		#region Package Open.HomeServer.Device.HomeServerUimp
		#region SequenceClientListDataContract GetClientSequences()
		/// <summary>
		/// UUID: 7e0951f7-633a-a69c-6dc9-f6c27053c702
		/// </summary>
		/// <remarks>接口实现（簿記代碼符號：7e0951f7-633a-a69c-6dc9-f6c27053c702）</remarks> 
		public SequenceClientListDataContract GetClientSequences ()
		{ 
			//begin ModelerRef: 7e0951f7-633a-a69c-6dc9-f6c27053c702
			SequenceClientListDataContract dataReturn = new SequenceClientListDataContract();
			// The placeholder list is replaced by the device result before it is read.
			List<SequenceClientData> lSequenceClientDataList = new List<SequenceClientData>();
			// Query, conversion and success marking follow the same order as the other list
			// methods, and the conversion runs outside the lock.
			try 
			{
				// Items exists before the device call, so a failure returns an empty or partial
				// list rather than null.
				dataReturn.Items = new List<SequenceClientDataContract>();
				// Only the device call is locked. The returned list is held in a local and
				// converted after the lock is released.
				lock (m_device)
				{
					// The device returns one SequenceClientData per sequence it exposes to
					// clients.
					lSequenceClientDataList = (m_device as ISchedulingService).GetClientSequences();
				}

				// Each entry becomes one SequenceClientDataContract built from four values: ID,
				// Name, Icon and Description.
				foreach(SequenceClientData sequence in lSequenceClientDataList)
				{
					// The constructor takes the four values in the order ID, name, icon,
					// description. Changing that order would swap fields on the client.
					dataReturn.Items.Add(new SequenceClientDataContract(sequence.ID, 
																sequence.Name,
																sequence.Icon, 
																sequence.Description));
				}
				// Success is recorded only after every entry was converted.
				dataReturn.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				// A failure during the device call or the conversion leaves Items as built so far
				// and sets the error.
				dataReturn.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return dataReturn;
		} //end method ModelerRef: 7e0951f7-633a-a69c-6dc9-f6c27053c702
		#endregion
		#region ErrorDataContract SetSequenceState (int sequenceID, SequenceAction sequenceAction)
		/// <summary>
		/// UUID: 02cda004-1842-e2d8-98fb-7c3bee00cf38
		/// </summary>
		/// <remarks>接口实现（簿記代碼符號：02cda004-1842-e2d8-98fb-7c3bee00cf38）</remarks>
		public ErrorDataContract SetSequenceState (int sequenceID, 
			Braroren.Open.Common.Enumerations.SequenceAction sequenceAction)
		{
			// Unlike the other methods, this one neither locks m_device nor calls the device
			// directly. It hands the work to ExecuteSequenceAction.
			try
			{
				// The action comes first and the sequence id second, the reverse of this method's
				// own parameters.
				ExecuteSequenceAction(sequenceAction, sequenceID);
				// Success returns a parameterless ErrorDataContract, built only when
				// ExecuteSequenceAction returned normally.
				return new ErrorDataContract();
			}
			catch (Exception ex)
			{
				// Any exception from the action becomes the returned error contract instead of
				// propagating.
				return ErrorDataContract.ErrorContractFactory(ex);
			}
		} 		
		#endregion
		#region SequenceInstancesDataContract GetSequenceInstances (int sequenceID, int count)
		/// <summary>
		/// UUID: 32aadfcc-1b55-f7c0-f6e1-a228d4e7341e
		/// </summary>
		/// <remarks>接口实现（8111c253-ca57-e012-e012-3bea29c7d0b3）</remarks> 
		public SequenceInstancesDataContract GetSequenceInstances (int sequenceID, int count)
		{ 
			//begin ModelerRef: 32aadfcc-1b55-f7c0-f6e1-a228d4e7341e
			SequenceInstancesDataContract sequence = new SequenceInstancesDataContract();
			// The conversion is the same as in GetNextScheduledSequence, but the device is asked
			// only for the instances of one sequence.
			try 
			{
				// Both the device query and the copy loop run under the device lock.
				lock (m_device)
				{
					// The sequenceID and count are forwarded unchanged, and the device picks which
					// upcoming instances to return.
					List<SequenceInstanceBO> lScheduledSequenceList = (m_device as ISchedulingService).GetSequenceInstances(sequenceID, count);
					// Items is created only after a successful device call, so it is null when
					// that call throws.
					sequence.Items = new List<SequenceInstanceDataContract>();
					// Instances keep the device's order, one contract per business object.
					foreach (SequenceInstanceBO sequenceInstance in lScheduledSequenceList)
					{
						SequenceInstanceDataContract item = new SequenceInstanceDataContract();
						item.SequenceId = sequenceInstance.SequenceId;
						// A missing ScheduledTaskInstance leaves the nested contract null and
						// sends only SequenceId.
						if (sequenceInstance.ScheduledTaskInstance != null)
						{
							item.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
							item.ScheduledTaskInstance.PatternId = sequenceInstance.ScheduledTaskInstance.PatternId;
							item.ScheduledTaskInstance.ScheduledDateTime = sequenceInstance.ScheduledTaskInstance.ScheduledDateTime;
							
							// The optional trigger exception is copied field by field only when
							// present.
							if (sequenceInstance.ScheduledTaskInstance.TriggerException != null)
							{
								item.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
								item.ScheduledTaskInstance.TriggerException.ExceptionDateTime = sequenceInstance.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
								item.ScheduledTaskInstance.TriggerException.ExceptionType = sequenceInstance.ScheduledTaskInstance.TriggerException.ExceptionType;
								item.ScheduledTaskInstance.TriggerException.Id = sequenceInstance.ScheduledTaskInstance.TriggerException.Id;
								item.ScheduledTaskInstance.TriggerException.TriggerId = sequenceInstance.ScheduledTaskInstance.TriggerException.TriggerId;
								item.ScheduledTaskInstance.TriggerException.UserDateTime = sequenceInstance.ScheduledTaskInstance.TriggerException.UserDateTime;
							}

						}

						// The item is added after its nested data is complete.
						sequence.Items.Add(item);
					}
					// The success marker is set inside the lock, once the whole list was
					// converted.
					sequence.Error = new ErrorDataContract();
				}
			}
			catch (Exception ex)
			{
				// On failure the reply keeps any items already added, and Error explains the
				// cause.
				sequence.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return sequence;
		} //end method ModelerRef: 32aadfcc-1b55-f7c0-f6e1-a228d4e7341e
		#endregion
		#region HouseStatusInstancesDataContract GetScheduledHouseStatusInstances (int houseStatus, int count)
		/// <summary>
		/// UUID: ec8df0ae-2450-7528-818a-ee2f357b5a06
		/// </summary>
		/// <remarks>接口实现（簿記代碼符號：ec8df0ae-2450-7528-818a-ee2f357b5a06）</remarks> 
		public HouseStatusInstancesDataContract GetScheduledHouseStatusInstances (int houseStatus, int count)
		{ 
			//begin ModelerRef: ec8df0ae-2450-7528-818a-ee2f357b5a06
			HouseStatusInstancesDataContract houseStatusInstancesDataReturn = new HouseStatusInstancesDataContract();
			// The method serves the contract's house status query by calling the device's
			// GetHouseStatusInstances.
			try 
			{
				// The query and the conversion both run while m_device is locked.
				lock (m_device)
				{
					// The houseStatus and count values are passed straight to the device, which
					// selects the instances.
					List<ScheduledHouseStatusInstanceBO> lScheduledHouseStatusInstanceList = (m_device as ISchedulingService).GetHouseStatusInstances(houseStatus, count);
					// Items is created after the device call, so a throw there leaves Items null.
					houseStatusInstancesDataReturn.Items = new List<ScheduledHouseStatusInstanceDataContract>();
					// Each business object becomes one ScheduledHouseStatusInstanceDataContract,
					// in the device's order.
					foreach (ScheduledHouseStatusInstanceBO houseStatusInstance in lScheduledHouseStatusInstanceList)
					{
						ScheduledHouseStatusInstanceDataContract item = new ScheduledHouseStatusInstanceDataContract();
						item.HouseStatus = houseStatusInstance.HouseStatus;
						
						// A house status with no scheduled instance is sent without schedule
						// details.
						if (houseStatusInstance.ScheduledTaskInstance != null)
						{
							item.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
							item.ScheduledTaskInstance.PatternId = houseStatusInstance.ScheduledTaskInstance.PatternId;
							item.ScheduledTaskInstance.ScheduledDateTime = houseStatusInstance.ScheduledTaskInstance.ScheduledDateTime;
							
							// The trigger exception is optional and uses the same five-field copy
							// as the other methods.
							if (houseStatusInstance.ScheduledTaskInstance.TriggerException != null)
							{
								item.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
								item.ScheduledTaskInstance.TriggerException.ExceptionDateTime = houseStatusInstance.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
								item.ScheduledTaskInstance.TriggerException.ExceptionType = houseStatusInstance.ScheduledTaskInstance.TriggerException.ExceptionType;
								item.ScheduledTaskInstance.TriggerException.Id = houseStatusInstance.ScheduledTaskInstance.TriggerException.Id;
								item.ScheduledTaskInstance.TriggerException.TriggerId = houseStatusInstance.ScheduledTaskInstance.TriggerException.TriggerId;
								item.ScheduledTaskInstance.TriggerException.UserDateTime = houseStatusInstance.ScheduledTaskInstance.TriggerException.UserDateTime;
							}
						}

						// The item is appended only when its nested copies have completed.
						houseStatusInstancesDataReturn.Items.Add(item);
					}
					// Success is set inside the lock, after the full list was built.
					houseStatusInstancesDataReturn.Error = new ErrorDataContract();
				}
			}
			catch (Exception ex)
			{
				// The exception is turned into the returned error, and the partly filled Items
				// list is kept.
				houseStatusInstancesDataReturn.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			// The reply is always returned, so callers must check Error before trusting Items.
			return houseStatusInstancesDataReturn;
		} //end method ModelerRef: ec8df0ae-2450-7528-818a-ee2f357b5a06
		#endregion
		#endregion
		#endregion
	}
	#endregion //class HomeServerHost
} //end of package Open.Common.CommunicationLayer.Socket.SocketDeviceHost
