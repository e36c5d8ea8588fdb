/*
 * Exposes KNX device configuration and house monitoring operations on the home server device.
 * Stored devices are read and written through DALAccessor.Instance.DataLayer, and live KNX
 * hardware is reached through m_Core["DeviceEngine"], indexed either by FieldBusType.KNX for the
 * bus controller or by a device Urn. Configuration methods log to loggerKnx and rethrow, so
 * callers see every failure. Monitoring methods log to loggerMonitoring and return a fallback
 * instead: 0, an empty list or a partly filled list. Public events only forward subscriptions to
 * private delegates, which the Fire methods invoke when anyone is subscribed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;

using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;

using log4net;

using ProfileItem = Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileItem;
using Braroren.Framework.NetUtils.Ephemeride;

namespace Braroren.Open.Server.Engine.HomeServer
{
	public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
	{
		#region Private Methods

		/// <summary>
		/// Returns 0 and sets portName from the KNX controller's PortName only when the engine has
		/// a KNX controller and that controller has a KNXController; otherwise returns -1 with an
		/// empty portName. The direct cast means a controller of another type registered for KNX
		/// would throw InvalidCastException.
		/// </summary>
		private int GetKnxPortName(out string portName)
		{
			var result = -1;
			portName = string.Empty;

			if (((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX] != null)
			{
				if (((KnxDeviceController)((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX]).KNXController != null)
				{
					portName = ((KnxDeviceController)((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX]).KNXController.PortName;
					result = 0;
				}
			}
			return result;
		}

		#endregion Private Methods

		#region IKnxDevicesConfigurationService Members

		/// <summary>
		/// Never returns a device of another field bus: such a device is swapped for a new, empty
		/// DeviceBO.
		/// </summary>
		public DeviceBO KnxGetDeviceById(int deviceID)
		{
			var deviceBo = new DeviceBO();

			try
			{
				// Overwrites the initial empty DeviceBO, so a null result from the data layer is
				// returned as null, because the bus check below only replaces non-null devices.
				deviceBo = DALAccessor.Instance.DataLayer.GetDeviceByID(deviceID);
				if ((deviceBo != null) && (deviceBo.FieldBus != FieldBusType.KNX))
				{
					deviceBo = new DeviceBO();
				}
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesConfigurationService.KnxGetDeviceById()", exp);
				throw exp;
			}
			return deviceBo;
		}

		/// <summary>
		/// Returns the data layer's GetDevices result as it stands; no field bus filter is applied
		/// here.
		/// </summary>
		public List<DeviceBO> KnxGetDevices()
		{
			var KnxDevices = new List<DeviceBO>();

			try
			{
				KnxDevices = DALAccessor.Instance.DataLayer.GetDevices();
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesConfigurationService.KnxGetDevices()", exp);
				throw exp;
			}
			return KnxDevices;
		}

		public XmlDevicesData KnxGetXmlDevices()
		{
			var deviceList = new XmlDevicesData();
			try
			{
				var tmpXMLDocument = XmlDeviceSerializer.GetDeviceConfigurationXml();
				deviceList.XmlElement = tmpXMLDocument.DocumentElement;
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesConfigurationService.KnxGetXmlDevices()", exp);
				throw exp;
			}
			return deviceList;
		}

		/// <summary>
		/// A device ID that exists but is not on the KNX bus is ignored without error. If the
		/// lookup returns null, reading FieldBus throws NullReferenceException, which is logged and
		/// rethrown.
		/// </summary>
		public void KnxRemove(int deviceID)
		{
			try
			{
				var deviceBo = DALAccessor.Instance.DataLayer.GetDeviceByID(deviceID);
				if (deviceBo.FieldBus == FieldBusType.KNX)
				{
					DALAccessor.Instance.DataLayer.RemoveDevice(deviceID);
				}
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.KnxRemove()", exp);
				throw exp;
			}
		}

		/// <summary>
		/// The URNs go straight to RemoveDevices with no KNX check, and the returned count is
		/// whatever the data layer reports as deleted.
		/// </summary>
		public int KnxMultiRemove(List<string> devicesUrn)
		{
			var iDeleted = 0;
			try
			{
				iDeleted = DALAccessor.Instance.DataLayer.RemoveDevices(devicesUrn);
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesConfigurationService.KnxMultiRemove()", exp);
				throw exp;
			}
			return iDeleted;
		}

		public string KnxSearchPort()
		{
			var portName = string.Empty;
			try
			{
				portName = KnxModuleSeeker.SearchComPorts();
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.KnxSearchPort()", exp);
				throw exp;
			}
			return portName;
		}

		/// <summary>
		/// Only devices marked KNX are saved; any other device is dropped silently and the caller
		/// gets no signal.
		/// </summary>
		public void KnxSetDevice(DeviceBO deviceBO)
		{
			try
			{
				if (deviceBO.FieldBus == FieldBusType.KNX)
				{
					DALAccessor.Instance.DataLayer.SetDevice(deviceBO);
				}
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.KnxSetDevice()", exp);
				throw exp;
			}
		}

		/// <summary>
		/// Uses two lookups: the stored record gives the bus and Urn, and the engine then finds the
		/// live device by that Urn. Nothing happens if the device is not KNX or the engine holds no
		/// live device for the Urn.
		/// </summary>
		public void KnxTestDevice(int deviceID)
		{
			try
			{
				var deviceBo = DALAccessor.Instance.DataLayer.GetDeviceByID(deviceID);
				if (deviceBo.FieldBus == FieldBusType.KNX)
				{
					var device = ((IDeviceEngine)m_Core["DeviceEngine"])[deviceBo.Urn];
					if (device != null)
					{
						device.TestDevice();
					}
				}
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.KnxTestDevice()", exp);
				throw exp;
			}
		}

		/// <summary>
		/// Calls ResetController on whatever controller the engine holds for KNX; if none is
		/// registered, the resulting exception is logged and rethrown.
		/// </summary>
		public void ResetKnxController()
		{
			try
			{
				((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX].ResetController();
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.ResetKnxController()", exp);
				throw exp;
			}
		}

		/// <summary>
		/// Same path as ResetKnxController but calls RestartController on the KNX controller.
		/// </summary>
		public void RestartKnxController()
		{
			try
			{
				((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX].RestartController();
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.ResetKnxController()", exp);
				throw exp;
			}
		}

		/// <summary>
		/// The initial false is returned only when Reset itself reports false, because any
		/// exception is rethrown rather than swallowed.
		/// </summary>
		public bool ResetKnxModule()
		{
			var success = false;
			try
			{
				//send to knx controller
				success = ((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX].Reset();
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.ResetKnxModule()", exp);
				throw exp;
			}
			return success;
		}

		/// <summary>
		/// As with ResetKnxModule, Unknown comes back only if the controller reports it; failures
		/// are rethrown.
		/// </summary>
		public ResetStatus GetResetStatus()
		{
			var resetStatus = ResetStatus.Unknown;
			try
			{
				resetStatus = ((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX].GetResetStatus();
			}
			catch (Exception exp)
			{
				loggerKnx.Error("IKnxDevicesServiceContract.GetResetStatus()", exp);
				throw exp;
			}
			return resetStatus;
		}

		#endregion IKnxDevicesConfigurationService Members

		#region IMonitoringService Members

		/// <summary>
		/// Each event accessor adds or removes handlers on a private delegate field, which the Fire
		/// methods below check for null before invoking.
		/// </summary>
		public event HouseStatusChangeEventHandler HouseStatusChange
		{
			add { m_HouseStatusChange += value; }
			remove { m_HouseStatusChange -= value; }
		}

		public event ServerContentChangeEventHandler ServerContentChange
		{
			add { m_ServerContentChange += value; }
			remove { m_ServerContentChange -= value; }
		}

		public event ServerNotificationEventHandler ServerNotification
		{
			add { m_ServerNotification += value; }
			remove { m_ServerNotification -= value; }
		}

		public event ServerExtendedNotificationEventHandler ServerExtendedNotification
		{
			add { m_ServerExtendedNotification += value; }
			remove { m_ServerExtendedNotification -= value; }
		}

		public event FieldBusConnectionStateChangeEventHandler FieldBusConnectionStateChange
		{
			add { m_FieldBusConnectionStateChange += value; }
			remove { m_FieldBusConnectionStateChange -= value; }
		}

		/// <summary>
		/// Client callback
		/// </summary>
		public event ServiceClosingEventHandler ServiceClosing
		{
			add { m_ServiceClosing += value; }
			remove { m_ServiceClosing -= value; }
		}

		public event ExtendedNotificationResponseEventHandler ExtendedNotificationResponse
		{
			add { m_ExtendedNotificationResponse += value; }
			remove { m_ExtendedNotificationResponse -= value; }
		}

		/// <summary>
		/// The public name ServerExtendedNotificationDone maps onto the ExtendedNotificationDone
		/// delegate that FireClientExtendedNotificationDone invokes.
		/// </summary>
		public event ExtendedNotificationDoneEventHandler ServerExtendedNotificationDone
		{
			add { ExtendedNotificationDone += value; }
			remove { ExtendedNotificationDone -= value; }
		}

		/// <summary>
		/// ProfileItemChanged subscribers are stored in ProfileItemChange.
		/// </summary>
		public event Action<ChangeActionEvent, ProfileItem> ProfileItemChanged
		{
			add { ProfileItemChange += value; }
			remove { ProfileItemChange -= value; }
		}

		/// <summary>
		/// The notification is built only when at least one handler is attached. Handlers run
		/// synchronously on the caller's thread, so an exception from a handler reaches the caller.
		/// </summary>
		public void FireClientNotification(DateTime date, string title, string message, string cameraID, TimeSpan timeOut, Severity severity)
		{
			if (m_ServerNotification != null)
			{
				var notification = new NotificationData();
				notification.Date = date;
				notification.Title = title;
				notification.Message = message;
				notification.CameraID = cameraID;
				notification.TimeOut = timeOut;
				notification.NotificationSeverity = severity;
				m_ServerNotification(notification);
			}
		}

		/// <summary>
		/// Fired by the NotificationEngine to notify all the clients that a new notification arrived.
		/// </summary>
		/// <param name="date"></param>
		/// <param name="title"></param>
		/// <param name="message"></param>
		/// <param name="cameraID"></param>
		/// <param name="buttons"></param>
		/// <param name="notificationId"></param>
		/// <param name="severity"></param>
		public void FireClientExtendedNotification(DateTime date, string title, string message, string cameraID, Guid notificationId, List<NotificationButton> buttons, Severity severity, NotificationType notificationType, string destination)
		{
			// Skips all work when no client has subscribed; otherwise packs the arguments,
			// including the button list and notificationId, into one ExtendedNotificationData for
			// every subscriber.
			if (m_ServerExtendedNotification != null)
			{
				var notification = new ExtendedNotificationData();
				notification.Date = date;
				notification.Title = title;
				notification.Message = message;
				notification.CameraID = cameraID;
				notification.NotificationButtons = buttons;
				notification.NotificationId = notificationId;
				notification.NotificationSeverity = severity;
				notification.NotificationType = notificationType;
				notification.Destination = destination;
				m_ServerExtendedNotification(notification);
			}
		}

		/// <summary>
		/// Fired by the NotificationEngine to notify all the clients that a new notification is done.
		/// </summary>
		/// <param name="notificationId"></param>
		public void FireClientExtendedNotificationDone(Guid notificationId)
		{
			// The null check keeps a call with no subscribers from throwing.
			if (ExtendedNotificationDone != null)
			{
				ExtendedNotificationDone(notificationId);
			}
		}

		/// <summary>
		/// Get House Status
		/// </summary>
		/// <returns></returns>
		public int GetHouseStatus()
		{
			// The IsDebugEnabled guard skips the Debug call entirely when debug logging is off.
			if (loggerMonitoring.IsDebugEnabled)
			{
				loggerMonitoring.Debug("IMonitoring GetHouseStatus");
			}

			try
			{
				// Any failure, including a null status object, is logged and yields 0. Callers
				// cannot tell a failure from a stored status whose numeric value is 0.
				var houseStatusBO = DALAccessor.Instance.DataLayer.GetCurrentHouseStatus();
				return (int)houseStatusBO.HouseStatus;
			}
			catch (Exception exp)
			{
				loggerMonitoring.Error("HomeServerMonitoring GetHouseStatus", exp);
				return 0;
			}
		}

		/// <summary>
		/// Get House Status
		/// </summary>
		/// <returns></returns>
		public HouseStatusState HouseStatus
		{
			// Goes through GetHouseStatus, so a data layer failure reads as the state whose value
			// is 0.
			get
			{
				return (HouseStatusState)GetHouseStatus();
			}
			set
			{
				// Writes through SetHouseStatus, which swallows DALException, so a failed
				// assignment raises nothing.
				SetHouseStatus((int)value);
			}
		}

		/// <summary>
		/// Set House Status
		/// </summary>
		/// <param name="houseStatus"></param>
		public void SetHouseStatus(int houseStatus)
		{
			if (loggerMonitoring.IsDebugEnabled)
			{
				loggerMonitoring.Debug("IMonitoring SetHouseStatus");
			}

			try
			{
				// The integer is passed on unchecked. Only DALException is caught here; any other
				// exception propagates to the caller.
				DALAccessor.Instance.DataLayer.SetCurrentHouseStatus(houseStatus);
			}
			catch (DALException exp)
			{
				loggerMonitoring.Error("HomeServerMonitoring SetHouseStatus", exp);
			}
		}

		/// <summary>
		/// Get all the device containers
		/// </summary>
		/// <param name="containerFilterType"></param>
		/// <param name="filterValue"></param>
		/// <returns></returns>
		public List<ContainerData> GetContainerItems(ContainerType containerFilterType, string filterValue)
		{
			if (loggerMonitoring.IsDebugEnabled)
			{
				loggerMonitoring.Debug("IMonitoring GetContainerItems");
			}

			var uiContainers = new List<ContainerData>();

			var containers = new List<GroupBO>();

			try
			{
				GroupBO group;
				// With All, every group is returned. With Room, filterValue must parse as a group
				// ID: "12" yields group 12 if it exists, and "EMPTY" or "" yields an empty list.
				// Any other filter type also returns an empty list.
				switch (containerFilterType)
				{
					case ContainerType.All:
						containers.AddRange(DALAccessor.Instance.DataLayer.GetGroups().ToArray());
						break;

					case ContainerType.Room:
						if (filterValue != "EMPTY" && filterValue != "")
						{
							// A non-numeric filterValue makes int.Parse throw FormatException,
							// which is caught below and produces an empty list.
							group = DALAccessor.Instance.DataLayer.GetGroupByID(int.Parse(filterValue));
							if (group != null)
							{
								containers.Add(group);
							}
						}
						break;
				}
				foreach (var container in containers)
				{
					var uiContainer = new ContainerData();
					uiContainer.ID = container.ID.ToString();
					uiContainer.Name = container.Name;
					uiContainer.IconID = container.Icon;
					uiContainer.BackgroundID = container.Background;
					// Every container is reported as a Room, whichever filter selected it.
					uiContainer.ContainerType = ContainerType.Room;
					uiContainers.Add(uiContainer);
				}
			}
			catch (Exception exp)
			{
				loggerMonitoring.Error("HomeServerMonitoring GetContainerItems", exp);
			}

			return uiContainers;
		}

		/// <summary>
		/// Get Devices depending on the filtertype
		/// </summary>
		/// <param name="deviceFilterType"></param>
		/// <param name="filterValue"></param>
		/// <returns></returns>
		public List<AObjectBO> GetDevices(ItemFilterType deviceFilterType, string filterValue)
		{
			if (loggerMonitoring.IsDebugEnabled)
			{
				loggerMonitoring.Debug("IMonitoring GetDevices");
			}

			var uiItemBoList = new List<AObjectBO>();

			var oldDeviceBoList = new List<DeviceBO>();

			var oldCameraBoList = new List<CameraBOV4>();
			try
			{
				AObjectBO itemBo;
				// All and Room gather into the two staging lists, which are appended after the
				// switch, light devices first and then cameras. Urn and DeviceType add straight to
				// the result. Other filter types return an empty list.
				switch (deviceFilterType)
				{
					case ItemFilterType.All:
						oldDeviceBoList.AddRange(DALAccessor.Instance.DataLayer.GetLightDevices());
						oldCameraBoList.AddRange(DALAccessor.Instance.DataLayer.GetCameras());
						break;

					case ItemFilterType.Urn:
						// The Urn is checked against both light devices and cameras, so one call
						// can return up to two items if both tables match.
						itemBo = DALAccessor.Instance.DataLayer.GetLightDeviceByUrn(filterValue);
						if (itemBo != null)
						{
							uiItemBoList.Add(itemBo);
						}
						itemBo = DALAccessor.Instance.DataLayer.GetCameraByUrn(filterValue);
						if (itemBo != null)
						{
							uiItemBoList.Add(itemBo);
						}
						break;

					case ItemFilterType.Room:
						// A non-numeric room ID throws FormatException before anything is added,
						// giving an empty list.
						oldDeviceBoList.AddRange(DALAccessor.Instance.DataLayer.GetGroupDevices(int.Parse(filterValue)));

						oldCameraBoList.AddRange(DALAccessor.Instance.DataLayer.GetGroupCameras(int.Parse(filterValue)));
						break;

					case ItemFilterType.DeviceType:
						// For "PTZCamera", a camera is kept only if its model ID is in
						// CameraModels, that model's template ID is in CameraTemplates, and the
						// template's CameraType is PTZ. Cameras missing from either dictionary are
						// skipped without a log entry. "AllCameras" keeps every camera unchecked.
						if (filterValue == "IPCamera" || filterValue == "PTZCamera" || filterValue == "AllCameras")
						{
							var ItemBos = DALAccessor.Instance.DataLayer.GetCameras();
							if (filterValue != "AllCameras")
							{
								foreach (var cameraBo in ItemBos)
								{
									if (XmlDeviceSerializer.CameraModels.ContainsKey(cameraBo.CameraModelID))
									{
										var cameraTemplateId = XmlDeviceSerializer.CameraModels[cameraBo.CameraModelID].CameraTemplateID;
										if (XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraTemplateId))
										{
											var cameraModelType = XmlDeviceSerializer.CameraTemplates[cameraTemplateId].CameraType;
											if (cameraModelType == CameraModelType.Static && filterValue == "IPCamera")
											{
												uiItemBoList.Add(cameraBo);
											}
											else if (cameraModelType == CameraModelType.PTZ && filterValue == "PTZCamera")
											{
												uiItemBoList.Add(cameraBo);
											}
										}
									}
								}
							}
							else
							{
								uiItemBoList.AddRange(ItemBos.ToArray());
							}
						}
						else
						{
							// Any other filterValue is matched against each device's BaseType by
							// exact, case-sensitive string equality.
							var deviceBos = DALAccessor.Instance.DataLayer.GetDevices();
							foreach (var deviceBo in deviceBos)
							{
								if (deviceBo.BaseType == filterValue)
								{
									uiItemBoList.Add(deviceBo);
								}
							}
						}
						break;
				}
				// In the Urn and DeviceType cases both staging lists are still empty, so these
				// appends add nothing.
				uiItemBoList.AddRange(oldDeviceBoList.ToArray());
				uiItemBoList.AddRange(oldCameraBoList.ToArray());
			}
			catch (Exception exp)
			{
				// Items added before the failure stay in the list: if the camera lookup by Urn
				// throws, an already-found light device is still returned.
				loggerMonitoring.Error("HomeServerMonitoring GetDevices", exp);
			}

			return uiItemBoList;
		}

		/// <summary>
		/// Get all the favorites
		/// </summary>
		/// <returns></returns>
		public List<FavoriteBO> GetFavorites()
		{
			if (loggerMonitoring.IsDebugEnabled)
			{
				loggerMonitoring.Debug("IMonitoring GetFavorites");
			}

			var uiContainers = new List<FavoriteBO>();

			try
			{
				// On failure, the empty list created above is returned in place of the data
				// layer's result.
				uiContainers = DALAccessor.Instance.DataLayer.GetAllFavorites();
			}
			catch (Exception exp)
			{
				loggerMonitoring.Error("HomeServerMonitoring GetFavorites", exp);
			}
			return uiContainers;
		}

		#endregion IMonitoringService Members
	}
}
