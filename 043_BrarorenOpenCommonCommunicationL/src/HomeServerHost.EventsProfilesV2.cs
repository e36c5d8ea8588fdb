/*
 * Turns server-side notifications into data contracts and broadcasts them with FireEvent, which
 * takes a callback interface type, an event name and an argument array. The notifications covered
 * are scheduled triggers being added, field bus state changes, finished triggers, service closing
 * and camera archives being cleared. The file also answers extended-history, V2 profile and camera
 * door-phone requests by casting m_device to the needed service interface and copying the result
 * into a response contract. Every request method catches exceptions and returns them as an
 * ErrorDataContract from ErrorContractFactory instead of throwing. The profile and camera queries
 * that reach the device hold a lock on m_device during the call, but the history queries do not.
 */
using System;
using System.Collections.Generic;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;


namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
	#region
	public partial class HomeServerHost :
		ASocketHost,
		IMonitoringServiceContractV7,
		IMonitoringServiceContractV6,
		IMonitoringServiceContractV5,
		IMonitoringServiceContractV4,
		IMonitoringServiceContractV3,
		IMonitoringServiceContractV2,
		IMonitoringServiceContract,
		IConfigurationServiceContractV6,
		IConfigurationServiceContractV5,
		IConfigurationServiceContractV4,
		IConfigurationServiceContractV3,
		IConfigurationServiceContractV2,
		IConfigurationServiceContract,
		ISchedulingServiceContractV2,
		ISchedulingServiceContract,
		IHistoryServiceContractV2,
		IExtendedHistoryServiceContract,
		IHistoryServiceContract,
		IMeasuringServiceContractV2,
		IMeasuringServiceContract,
		IEventedDeviceServiceContract,
		IDeviceServiceContractV3,
		IDeviceServiceContractV2,
		IDeviceServiceContract,
		ISecurityDeviceServiceContract
	{
		#region event Handler from eventinherited from  ASocketHost

		/// <summary>
		/// Copies a scheduled trigger and its exceptions into a ScheduledTriggerDataContract and
		/// broadcasts it as HouseStatusTriggerAddedEvent with the house status id. A null trigger
		/// raises no event.
		/// </summary>
		private void OnHouseStatusTriggerAdded(int houseStatusId, ScheduledTriggerBO scheduledTriggerBO)
		{
			if (scheduledTriggerBO != null)
			{
				ScheduledTriggerDataContract scdc = new ScheduledTriggerDataContract();
				// The list starts empty, so a trigger whose TriggerExceptions is null still sends
				// an empty list rather than null.
				List<TriggerExceptionDataContract> triggerexceptions = new List<TriggerExceptionDataContract>();
				if (scheduledTriggerBO.TriggerExceptions != null)
				{
					TriggerExceptionDataContract triggerdc;
					foreach (TriggerExceptionBO trigger in scheduledTriggerBO.TriggerExceptions)
					{
						triggerdc = new TriggerExceptionDataContract();
						triggerdc.Id = trigger.Id;
						triggerdc.TriggerId = trigger.TriggerId;
						triggerdc.ExceptionDateTime = trigger.ExceptionDateTime;
						triggerdc.UserDateTime = trigger.UserDateTime;
						triggerdc.ExceptionType = trigger.ExceptionType;
						triggerexceptions.Add(triggerdc);
					}
				}
				scdc.Id = scheduledTriggerBO.Id;
				scdc.BeginDate = scheduledTriggerBO.BeginDate;
				scdc.EndDate = scheduledTriggerBO.EndDate;
				scdc.EphemerideMode = scheduledTriggerBO.EphemerideMode;
				scdc.Recursivity = scheduledTriggerBO.Recursivity;
				scdc.Step = scheduledTriggerBO.Step;
				scdc.RankDay = scheduledTriggerBO.RankDay;
				scdc.Interval = scheduledTriggerBO.Interval;
				scdc.NumberOfExecutions = scheduledTriggerBO.NumberOfExecutions;
				scdc.Activated = scheduledTriggerBO.Activated;
				scdc.DatePart = scheduledTriggerBO.DatePart;
				scdc.DaysOfWeek = scheduledTriggerBO.DaysOfWeek;
				scdc.HourOffset = scheduledTriggerBO.HourOffset;
				scdc.MinuteOffset = scheduledTriggerBO.MinuteOffset;
				scdc.Target = scheduledTriggerBO.Target;
				scdc.TriggerExceptions = triggerexceptions;
				// Create tells clients that the trigger is new rather than changed or removed.
				scdc.Modification = ChangeActionEvent.Create;
				scdc.Error = new ErrorDataContract(ErrorCode.OK, "OK");
				if (logger.IsDebugEnabled)
					logger.Debug("OnHouseStatusTriggerAdded " + System.Threading.Thread.CurrentThread.GetHashCode());
				// The argument array holds the house status id first and the contract second.
				FireEvent(typeof(ISchedulingCallbackContract), "HouseStatusTriggerAddedEvent", new object[] { houseStatusId, scdc });
			}
		}
		/// <summary>
		/// Uses the same mapping as OnHouseStatusTriggerAdded, but sends the sequence id with
		/// SequenceTriggerAddedEvent instead.
		/// </summary>
		private void OnSequenceTriggerAdded(int sequenceId, ScheduledTriggerBO scheduledTriggerBO)
		{
			if (scheduledTriggerBO != null)
			{
				ScheduledTriggerDataContract scdc = new ScheduledTriggerDataContract();
				List<TriggerExceptionDataContract> triggerexceptions = new List<TriggerExceptionDataContract>();
				if (scheduledTriggerBO.TriggerExceptions != null)
				{
					TriggerExceptionDataContract triggerdc;
					foreach (TriggerExceptionBO trigger in scheduledTriggerBO.TriggerExceptions)
					{
						triggerdc = new TriggerExceptionDataContract();
						triggerdc.Id = trigger.Id;
						triggerdc.TriggerId = trigger.TriggerId;
						triggerdc.ExceptionDateTime = trigger.ExceptionDateTime;
						triggerdc.UserDateTime = trigger.UserDateTime;
						triggerdc.ExceptionType = trigger.ExceptionType;
						triggerexceptions.Add(triggerdc);
					}
				}
				scdc.Id = scheduledTriggerBO.Id;
				scdc.BeginDate = scheduledTriggerBO.BeginDate;
				scdc.EndDate = scheduledTriggerBO.EndDate;
				scdc.EphemerideMode = scheduledTriggerBO.EphemerideMode;
				scdc.Recursivity = scheduledTriggerBO.Recursivity;
				scdc.Step = scheduledTriggerBO.Step;
				scdc.RankDay = scheduledTriggerBO.RankDay;
				scdc.Interval = scheduledTriggerBO.Interval;
				scdc.NumberOfExecutions = scheduledTriggerBO.NumberOfExecutions;
				scdc.Activated = scheduledTriggerBO.Activated;
				scdc.DatePart = scheduledTriggerBO.DatePart;
				scdc.DaysOfWeek = scheduledTriggerBO.DaysOfWeek;
				scdc.HourOffset = scheduledTriggerBO.HourOffset;
				scdc.MinuteOffset = scheduledTriggerBO.MinuteOffset;
				scdc.Target = scheduledTriggerBO.Target;
				scdc.TriggerExceptions = triggerexceptions;
				scdc.Modification = ChangeActionEvent.Create;
				scdc.Error = new ErrorDataContract(ErrorCode.OK, "OK");
				if (logger.IsDebugEnabled)
					logger.Debug("OnSequenceTriggerAdded " + System.Threading.Thread.CurrentThread.GetHashCode());
				FireEvent(typeof(ISchedulingCallbackContract), "SequenceTriggerAddedEvent", new object[] { sequenceId, scdc });
			}
		}
		/// <summary>
		/// Broadcasts the field bus description and status with an OK error. A null state raises no
		/// event.
		/// </summary>
		private void OnFieldBusConnectionStateChange(FieldBusConnectionData fieldBusConnectionState)
		{
			if (fieldBusConnectionState != null)
			{
				FieldBusConnectionStateDataContract fbcs = new FieldBusConnectionStateDataContract();
				fbcs.Description = fieldBusConnectionState.Description;
				fbcs.Status = fieldBusConnectionState.Status;
				fbcs.Error = new ErrorDataContract(ErrorCode.OK, "OK");
				FireEvent(typeof(IMonitoringCallbackContract), "FieldBusConnectionStateChangeEvent", new object[] { fbcs });
			}
		}
		/// <summary>
		/// The body is empty, so no event follows this notification.
		/// </summary>
		private void OnFireSequenceStartTime(int sequenceID, DateTime nextStartTime)
		{
		}
		/// <summary>
		/// Only the pattern id is known here. It is wrapped in a SequenceInstanceDataContract with
		/// SequenceId set to -1 and sent as SequenceStartTimeChangeEvent, the same event that
		/// FireSequenceStartTimeChangeEvent raises. Guid.Empty raises nothing.
		/// </summary>
		private void OnTriggerDoneEvent(Guid patternId)
		{
			if (patternId != Guid.Empty)
			{
				SequenceInstanceDataContract sequenceInstance = new SequenceInstanceDataContract();
				sequenceInstance.SequenceId = -1;
				sequenceInstance.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
				sequenceInstance.ScheduledTaskInstance.PatternId = patternId;
				FireEvent(typeof(ISchedulingCallbackContract), "SequenceStartTimeChangeEvent", new object[] { sequenceInstance });
			}
		}
		/// <summary>
		/// Delegates to the public method so both paths raise the same event.
		/// </summary>
		private void OnServiceClosing()
		{
			FireServiceClosingEvent();
		}
		#endregion
		public void FireServiceClosingEvent()
		{
			// The empty array matches an event that carries no arguments.
			FireEvent(typeof(IMonitoringCallbackContract), "ServiceClosingEvent", new object[0]);
		}
		/// <summary>
		/// When debug logging is on, param is cast to SequenceStateDataContract for the log line,
		/// so any other type throws here. With logging off, param is forwarded as it is.
		/// </summary>
		public void FireSequenceStatusChangeEvent(object param)
		{
			if (logger.IsDebugEnabled)
				logger.Debug("FireSequenceStatusChangeEvent " + ((SequenceStateDataContract)param).SequenceID + " " + ((SequenceStateDataContract)param).Status + " " + System.Threading.Thread.CurrentThread.GetHashCode());
			FireEvent(typeof(ISchedulingCallbackContract), "SequenceStatusChangeEvent", new object[] { param });
		}
		/// <summary>
		/// param is forwarded without inspection, so its type rests with the caller.
		/// </summary>
		public void FireSequenceStartTimeChangeEvent(object param)
		{
			FireEvent(typeof(ISchedulingCallbackContract), "SequenceStartTimeChangeEvent", new object[] { param });
		}
		/// <summary>
		/// The urn string is forwarded unchanged as the single event argument.
		/// </summary>
		private void OnAllCameraArchivesClearedByUrn(string param)
		{
			FireEvent(typeof(IHistoryCallbackContract), "AllCameraArchivesByUrnClearedEvent", new object[] { param });
		}
		private void OnAllCameraArchivesCleared()
		{
			// Carries no arguments because every archive was cleared.
			FireEvent(typeof(IHistoryCallbackContract), "AllCameraArchivesClearedEvent", new object[0]);
		}
		#region IExtendedHistoryServiceContract Member

		/// <summary>
		/// Returns the current time span since the last change of an archive object
		/// </summary>
		public CurrentTimeSpanDataContract GetCurrentObjectModificationTimeSpan()
		{
			CurrentTimeSpanDataContract response = new CurrentTimeSpanDataContract();
			try
			{
				// No lock on m_device is taken here, unlike the profile methods below. On success
				// a default ErrorDataContract is attached, and on failure the factory builds the
				// error from the exception.
				response.CurrentTimeSpan = ((IExtendedHistoryService)m_device).GetCurrentObjectModificationTimeSpan();
				response.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				response.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return response;
		}

		/// <summary>
		/// Returns the list of all changed objects since the specified time span
		/// </summary>
		public ObjectModificationsDataContract GetLastObjectModifications(TimeSpan lastModificationMark)
		{
			ObjectModificationsDataContract objectModifications = new ObjectModificationsDataContract();
			try
			{
				// The current mark is read before the list, so a change that lands between the two
				// reads falls after the returned mark and the next poll lists it.
				objectModifications.CurrentTimeSpan = ((IExtendedHistoryService)m_device).GetCurrentObjectModificationTimeSpan();

				List<ObjectModificationData> objectModificationDataList = ((IExtendedHistoryService)m_device).GetLastObjectModifications(lastModificationMark);

				// If the device returns null, ObjectModificationDataList stays unset. An empty
				// list from the device gives an empty contract list.
				if (objectModificationDataList != null)
				{
					objectModifications.ObjectModificationDataList = new List<ObjectModificationDataContract>();

					// Each entry keeps only its ID, copied to ObjID, and its ObjType. For example,
					// two modified objects produce two contract entries in the same order.
					objectModificationDataList.ForEach(objModification =>
					{
						ObjectModificationDataContract objModificationContract = new ObjectModificationDataContract();
						objModificationContract.ObjID = objModification.ID;
						objModificationContract.ObjType = objModification.ObjType;
						objectModifications.ObjectModificationDataList.Add(objModificationContract);
					});
				}

				objectModifications.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				objectModifications.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return objectModifications;
		}

		/// <summary>
		/// Returns the list of changed archive objects by specified type and ID since the specified time span
		/// </summary>
		public ObjectModificationsDataContract GetLastObjectModificationsByIds(TimeSpan lastModificationMark, Dictionary<ObjectType, List<string>> typeIds)
		{
			ObjectModificationsDataContract objectModifications = new ObjectModificationsDataContract();
			try
			{
				// Read before the list, as in GetLastObjectModifications.
				objectModifications.CurrentTimeSpan = ((IExtendedHistoryService)m_device).GetCurrentObjectModificationTimeSpan();

				// typeIds is passed through unchanged, so the device decides how types and ids
				// filter the result.
				List<ObjectModificationData> objectModificationDataList = ((IExtendedHistoryService)m_device).GetLastObjectModificationsByIds(lastModificationMark, typeIds);

				if (objectModificationDataList != null)
				{
					objectModifications.ObjectModificationDataList = new List<ObjectModificationDataContract>();

					objectModificationDataList.ForEach(objModification =>
					{
						ObjectModificationDataContract objModificationContract = new ObjectModificationDataContract();
						objModificationContract.ObjID = objModification.ID;
						objModificationContract.ObjType = objModification.ObjType;
						objectModifications.ObjectModificationDataList.Add(objModificationContract);
					});
				}

				objectModifications.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				// Calls the same factory as the other methods, written with its fully qualified
				// name.
				objectModifications.Error = Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorDataContract.ErrorContractFactory(ex);
			}
			return objectModifications;
		}

		#endregion

        #region IConfigurationServiceContract 

        #region ExtendedProfiles

        /// <summary>
        /// Both the device call and the error assignment run inside the lock, so the stream and its
        /// OK code are set together.
        /// </summary>
        public ProfileSortingOrderStreamDataContract GetProfileSortingOrder(int profileID)
		{
			// An exception leaves Stream at its default and sets only Error.
			ProfileSortingOrderStreamDataContract response = new ProfileSortingOrderStreamDataContract();
			try
			{
				lock (m_device)
				{
					response.Stream = ((IMonitoringService)m_device).GetProfileSortingOrder(profileID);
					response.Error = new ErrorDataContract(ErrorCode.OK);
				}
			}
			catch (Exception ex)
			{
				response.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return response;
		}


		/// <summary>
		/// Items is given an empty list before the device call, so a failure still returns a list.
		/// The device call is locked, but the conversion to V2 contracts runs outside the lock on
		/// the returned list.
		/// </summary>
		public ProfileListDataContractV2 GetAllProfilesV2()
		{
			ProfileListDataContractV2 response = new ProfileListDataContractV2();
			List<ProfileData> profiles = new List<ProfileData>();
			try
			{
				response.Items = new List<ProfileDataContractV2>();
				lock (m_device)
				{
					profiles = ((IMonitoringService)m_device).GetAllProfiles();
				}
				// A null list from GetAllProfiles makes ConvertAll throw, and the catch turns that
				// into an error response.
				response.Items = profiles.ConvertAll<ProfileDataContractV2>(delegate(ProfileData p)
				{
					return new ProfileDataContractV2(p.Profile);
				});
				response.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				response.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return response;
		}

		/// <summary>
		///  Return the default profile
		/// </summary>
		public ProfileDataContractV2 GetDefaultProfileV2()
		{
			ProfileDataContractV2 response = new ProfileDataContractV2();
			// Only the Profile member of this holder is used, as a carrier for the default
			// profile.
			ProfileData profileData = new ProfileData();
			try
			{
				lock (m_device)
				{
					profileData.Profile = ((IMonitoringService)m_device).GetDefaultProfile();
				}
				// The response is replaced by a new instance, so the error must be set after this
				// line to reach the caller.
				response = new ProfileDataContractV2(profileData.Profile);
				response.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				response.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return response;
		}

		/// <summary>
		/// Reads through IProfileConfigurationService rather than IMonitoringService.
		/// </summary>
		public ProfileDataContractV2 GetProfileByIDV2(int id)
		{
			ProfileDataContractV2 response = new ProfileDataContractV2();
			ProfileData profileData = new ProfileData();
			try
			{
				lock (m_device)
				{
					profileData = ((IProfileConfigurationService)m_device).GetProfileByID(id);
				}
				// A null result or a null Profile gives an empty contract with ProfileGetFailed
				// instead of an exception. For example, an unknown id that returns null ends up
				// here.
				if (profileData != null && profileData.Profile != null)
				{
					response = new ProfileDataContractV2(profileData.Profile);
					response.Error = new ErrorDataContract();
				}
				else
				{
					response.Error = new ErrorDataContract(ErrorCode.ProfileGetFailed);
				}
			}
			catch (Exception ex)
			{
				response.Error = ErrorDataContract.ErrorContractFactory(ex);
			}
			return response;
		}

		public ErrorDataContract SetProfileV2(ProfileDataContractV2 profile)
		{
			ErrorDataContract response = new ErrorDataContract();
			try
			{
				return new ErrorDataContract();
			}
			catch (Exception ex)
			{
				response = ErrorDataContract.ErrorContractFactory(ex);
			}
			return response;
		}

		/// <summary>
		/// Gets devices matching filterType and filterValue, and keeps only CameraBOV3 instances as
		/// door-phone entries. For example, a filter matching two lights and one CameraBOV3 yields
		/// a single item.
		/// </summary>
		public CameraDoorPhoneListDataContract GetCameraDoorPhoneData(ItemFilterType filterType, string filterValue)
		{
			CameraDoorPhoneListDataContract response = new CameraDoorPhoneListDataContract();
			List<AObjectBO> gender = new List<AObjectBO>();

			try
			{
				// Items starts empty, so a device failure returns an empty list together with the
				// error.
				response.Items =  new List<CameraDoorPhoneDataContract>();
				lock (m_device)
				{
					// The device call is locked, but the loop below works on the returned list
					// outside the lock.
					gender = ((IMonitoringService)m_device).GetDevices(filterType, filterValue);
				}

				gender.ForEach(dev =>
				{
					// Devices that are not CameraBOV3, including other camera types, are skipped
					// silently.
					if (dev as CameraBOV3 != null)
					{
						CameraBOV3 camera = dev as CameraBOV3;
						response.Items.Add(new CameraDoorPhoneDataContract(
										   camera.Urn,
										   camera.BellUrn,
										   camera.PulseButtonUrn,
										   camera.LightUrn,
										   camera.IsDoorPhone,
										   camera.DisplayPulseButton,
										   camera.DisplayLightButtons,
										   camera.SendNotification,
										   camera.JumpDelay,
										   camera.NotificationInterval
										   ));
					}
				});

				response.Error = new ErrorDataContract();
			}
			catch (Exception ex)
			{
				response.Error = ErrorDataContract.ErrorContractFactory(ex);
			}

			return response;
		}

		#endregion

		#endregion

	}
	#endregion

}
