/*
 * Loads subscription tariffs from the data layer and applies them to electrical devices, forwards
 * tariff-list changes as engine messages, and serves requests for device properties, device
 * actions, groups, devices and cameras. Tariff updates walk m_ElectricalDevices under its SyncRoot
 * lock and reload the tariff list for each matching device. InitializeTariff picks a tariff for
 * each subscription and feeds it into that update. Property and action requests look up each
 * device through the engine's string indexer, record each failure in a Result and set its error
 * code to -1 when any request fails. The read methods copy collections under locks or query the
 * data layer, then convert business objects into engine types.
 */
namespace Braroren.Open.Server.Engine.DeviceEngine
{
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using log4net;
using CameraBO = Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO;
using Device = Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device;
using ElementType = Braroren.Open.Common.Enumerations.ElementType;

#endregion

public partial class DeviceEngine : ASubscriber, IDeviceEngine
{
	private void UpdateElectricalDevices(int subscriptionId, TariffBO newTariff)
	{
		// Locking the list's SyncRoot excludes any other code that locks the same object while
		// ForEach enumerates. Without it, a concurrent add or remove would make the enumeration
		// throw. The lock is held across the data-layer calls below.
		lock ((m_ElectricalDevices as System.Collections.ICollection).SyncRoot)
		{
		    m_ElectricalDevices.ForEach(delegate(IElectricalDevice electricalDevice)
		    {
			    // Devices bound to other subscriptions are left untouched. A subscription with no
			    // devices makes this a no-op.
			    if (electricalDevice.SubscriptionId == subscriptionId)
			    {
				    // The tariff list is fetched again for every matching device, inside the lock.
				    List<TariffBO> listTariffs =
					    DALAccessor.Instance.DataLayer.GetTariffsBySubscriptionId(subscriptionId, false);
				    electricalDevice.TariffsBO = listTariffs;
				    // A null tariff is passed on as ID -1 with cost 0, meaning the subscription
				    // has no current tariff.
				    if (newTariff != null)
					    electricalDevice.UpdateTariff(newTariff.ID, newTariff.Cost);
				    else
					    electricalDevice.UpdateTariff(-1, 0);
			    }
		    });
		}
	}
	
	//production mode
	private void UpdateElectricalDevices(int subscriptionId, TariffBO newTariff, SubscriptionBOV2 newSubscription)
	{
		lock ((m_ElectricalDevices as System.Collections.ICollection).SyncRoot)
		{
			m_ElectricalDevices.ForEach(delegate(IElectricalDevice electricalDevice)
			{
			    // Matching works as in the two-argument overload. This overload also copies the
			    // subscription's IsProduction flag onto the device first.
			    if (electricalDevice.SubscriptionId == subscriptionId)
			    {
				    // The interfaces are checked in order, so a device implementing both gets the
				    // flag through the energy-indication cast. A device implementing neither keeps
				    // its current flag.
				    if(electricalDevice is IElectricalEnergyIndicationService)
				    {
					    (electricalDevice as IElectricalEnergyIndicationService).IsProduction = newSubscription.IsProduction;
				    }
				    else if(electricalDevice is IVolumeCountIndicationService)
				    {
					    (electricalDevice as IVolumeCountIndicationService).IsProduction = newSubscription.IsProduction;
				    }
				    
				    // From here on, the steps match the two-argument overload: reload the tariffs,
				    // then apply the new tariff or -1 and 0.
				    List<TariffBO> listTariffs =
					    DALAccessor.Instance.DataLayer.GetTariffsBySubscriptionId(subscriptionId, false);
				    electricalDevice.TariffsBO = listTariffs;
				    if (newTariff != null)
					    electricalDevice.UpdateTariff(newTariff.ID, newTariff.Cost);
				    else
					    electricalDevice.UpdateTariff(-1, 0);
			    }
			});
		}
	}
	
	/// <summary>
	/// Chooses one tariff per subscription. A positive CurrentTariffId is looked up directly;
	/// otherwise the first tariff in the subscription's list is used; otherwise null. Example:
	/// CurrentTariffId 0 with tariffs [A, B] gives A, and its devices get A's ID and cost.
	/// </summary>
	private void InitializeTariff()
	{
		List<SubscriptionBOV2> allSubscriptions = DALAccessor.Instance.DataLayer.GetSubscriptions(false);
		// If the data layer returns no list, no device is updated.
		if(allSubscriptions != null)
		{
			List<TariffBO> currentTariffs;
			TariffBO subscriptionTariff;

			foreach (SubscriptionBOV2 subscription in allSubscriptions)
			{

				// The subscription's tariff list is fetched even when CurrentTariffId is set, but
				// only the else-if branch reads it.
				currentTariffs = DALAccessor.Instance.DataLayer.GetTariffsBySubscriptionId(subscription.ID, false);
				// Each branch below overwrites this empty TariffBO, so it is never the tariff that
				// gets applied.
				subscriptionTariff = new TariffBO();
				if (subscription.CurrentTariffId > 0)
				{
					subscriptionTariff =
						DALAccessor.Instance.DataLayer.GetTariff(subscription.CurrentTariffId, false);
				}
				else if ( currentTariffs.Count > 0 )
				{
					subscriptionTariff = currentTariffs[0];
				}
				else
				{
					subscriptionTariff = null;
				}

				// The two-argument overload is used, so the devices' IsProduction flags are not
				// changed at start-up.
				UpdateElectricalDevices( subscription.ID,
					subscriptionTariff);
			}
		}
	}

	/// <summary>
	/// A message is sent only when sender, propertyName and tariffList are all present; anything
	/// else is dropped without logging. The message carries the sender's Urn.
	/// </summary>
	private void OnTariffsListChanged(IBasicDevice sender, string propertyName, List<ElectricalDeviceTariff> tariffList)
	{
		if (sender != null)
		{
			if (!string.IsNullOrEmpty(propertyName))
			{
				if (tariffList != null)
				{
					var deviceMessage = new ElectricalDeviceTariffListMessage(sender.Urn, propertyName, tariffList);
					//send to engine parent
					FireMessage(deviceMessage);
				}
			}
		}
	}

	/// <summary>
	/// Gathers the properties of every device of every controller, then of every device group.
	/// ErrorCode stays 0 and ResultSet stays empty; a null from GetProperties is added as it is.
	/// </summary>
	public DevicesPropertiesResult GetAllDevicesProperties()
	{
		DevicesPropertiesResult result = new DevicesPropertiesResult(new DevicesPropertiesResponse(new List<IDeviceProperties>()), new Result(0, new List<ResultData>()));

		// Only the controller walk runs under the lock; the device groups are read after the lock
		// is released.
		lock ((m_ControllerList as System.Collections.ICollection).SyncRoot)
		{
			foreach (var deviceController in m_ControllerList.Values)
			{
				foreach (IBasicDevice device in deviceController.Devices)
				{
					IDeviceProperties properties = device.GetProperties();
					result.DevicePropertiesResponse.Properties.Add(properties);
				}
			}
		}

		foreach (var group in m_GroupedDeviceManager.DeviceGroups)
		{
			IDeviceProperties properties = group.GetProperties();
			result.DevicePropertiesResponse.Properties.Add(properties);
		}
		return result;
	}
    /// <summary>
    /// Handles each requested ID separately, so the properties that were found are still returned
    /// when others fail. Example: IDs "a" and "b" with "b" unknown give a's properties, one
    /// ResultData for b with code -49, and ErrorCode -1.
    /// </summary>
    public DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesDataContract propertiesDataContract)
    {
        DevicesPropertiesResult result = new DevicesPropertiesResult(new DevicesPropertiesResponse(new List<IDeviceProperties>()), new Result(0, new List<ResultData>()));

		propertiesDataContract.DeviceIds.ForEach(delegate(string deviceId)
        {
            IBasicDevice device = this[deviceId];

            if (device != null)
            {
                IDeviceProperties properties = device.GetProperties();

                if (properties != null)
                {
                    result.DevicePropertiesResponse.Properties.Add(properties);
                }
                else
                {
                    // An unknown or failing device is logged at Info level only; the caller learns
                    // of it through the ResultSet.
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Unknown error (returned null) while trying to fetch the properties of the device with ID: " + deviceId);
                    }
					// Code -1 marks a device that exists but returned null properties, unlike -49
					// for an unknown ID.
					ResultData resultData = new ResultData(deviceId, ElementType.None, string.Empty, -1);
                    result.RequestResult.ResultSet.Add(resultData);
                    result.RequestResult.ErrorCode = -1;
                }
            }
            else
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("Trying to fetch the properties of the non-existing device with ID: " + deviceId);
                }
				ResultData resultData = new ResultData(deviceId, ElementType.None, string.Empty, -49);
                result.RequestResult.ResultSet.Add(resultData);
                result.RequestResult.ErrorCode = -1;
            }
        });

        return result;
    }

    /// <summary>
    /// Runs each action against the device named by its DeviceId. On failure, the device's
    /// ResultData is tagged with that ID and collected, and ErrorCode becomes -1. On success, a
    /// non-null ActionResult is added to the response.
    /// </summary>
    public SendActionsResult SendActions(List<DeviceAction> deviceActions)
    { 
        // ErrorCode starts at 0 and only ever changes to -1, so any single failure marks the whole
        // batch.
        SendActionsResult result = new SendActionsResult(new SendActionsResponse(), new Result(0, new List<ResultData>()));
        result.ActionResult.ErrorCode = 0;

	    deviceActions.ForEach(delegate(DeviceAction devAction)
        {
            IBasicDevice device = this[devAction.DeviceId];

            if (device != null)
            {
                DeviceSendActionResult sendActionResult = device.SendAction(devAction);
                if (sendActionResult.ResultData.ErrorCode != 0)
                {
                    sendActionResult.ResultData.Source = devAction.DeviceId;
                    result.ActionResult.ResultSet.Add(sendActionResult.ResultData);
                    result.ActionResult.ErrorCode = -1;
					// This return only leaves the anonymous delegate for this action; the
					// remaining actions in the list are still sent.
					return;
                }
                else
                {
                    if (sendActionResult.ActionResult != null)
                    {
                        result.ActionResponse.Results.Add(sendActionResult.ActionResult);
                    }
                }
            }
            else
            {
                // This literal ID is not a real device; the action fans out to every device whose
                // BasicType is Blind or one of the four HvacEco types.
                if (devAction.DeviceId == "GroupedHVACDevice")
                {
                    List<Device> groupedHvacDevices = GetDevices().Where( dev => (dev.BasicType == BasicType.Blind
                                                                                || dev.BasicType == BasicType.HvacEcoVent
                                                                                || dev.BasicType == BasicType.HvacEcoAir
                                                                                || dev.BasicType == BasicType.HvacEcoHeat
                                                                                || dev.BasicType == BasicType.HvacEcoCool) ).ToList();
	                groupedHvacDevices.ForEach(
		                delegate(Device  dev)
                    {
						// The caller's DeviceAction is modified in place. After the fan-out, its
						// DeviceId holds the Urn of the last device that was matched.
						devAction.DeviceId = dev.Urn;
                        device = this[devAction.DeviceId];
                        // A matched device that the indexer cannot resolve is skipped without any
                        // result entry.
                        if (device != null)
                        {
                            DeviceSendActionResult sendActionResult = device.SendAction(devAction);
                            // Failures here are recorded but do not stop the fan-out to the
                            // remaining devices.
                            if (sendActionResult.ResultData.ErrorCode != 0)
                            {
                                sendActionResult.ResultData.Source = devAction.DeviceId;
                                result.ActionResult.ResultSet.Add(sendActionResult.ResultData);
                                result.ActionResult.ErrorCode = -1;
                            }
                            else
                            {
                                if (sendActionResult.ActionResult != null)
                                {
                                    result.ActionResponse.Results.Add(sendActionResult.ActionResult);
                                }
                            }
                        }
                    });
                }
                else
                {
                    // An unknown ID that is not the grouped HVAC name gets code -49, with the
                    // method name kept in the ResultData.
                    ResultData resultData = new ResultData(devAction.DeviceId, ElementType.None, devAction.MethodName, -49);
                    result.ActionResult.ResultSet.Add(resultData);
                    result.ActionResult.ErrorCode = -1;

                }
            }
        }); 
        
        return result;
    }

    #region IDeviceEngine Members

    /// <summary>
    /// Occurs when [DeviceEngineProperitesChanged] event has fired.
    /// </summary>
    public event Action<List<IDeviceProperties>> DeviceEnginePropertiesChanged
    {
        // A synchronized accessor on an instance method locks the engine instance, so concurrent
        // subscribe and unsubscribe calls are serialized.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            m_PropertiesChanged += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            m_PropertiesChanged -= value;
        }
    }

    /// <summary>
    /// Get the security status of the system (perimeter and detections)
    /// </summary>
    public SecurityStatusDataContract GetSecurityStatus()
    {
        // This is delegated unchanged to the security device manager.
        return m_SecurityDeviceManager.GetSecurityStatus();
    } 
    
    /// <summary>
    /// Notifies that [Security Status Changed] event has been changed.
    /// </summary>
    public event Action<SecurityStatusDataContract> SecurityStatusChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            m_SecurityStatusChanged += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            m_SecurityStatusChanged -= value;
        }
    }

    #endregion

    #region IFacadeDevice Members

    /// <summary>
    /// Get all groups
    /// </summary>
    public List<Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Group> GetGroups()
    {
        // Groups that m_GroupedDeviceManager does not know come back as null entries, as
        // ConvertGroup decides.
        return ConvertGroups(DALAccessor.Instance.DataLayer.GetGroups());
    }

    /// <summary>
    /// Get groups filtered by an ID list
    /// </summary>
    public List<Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Group> GetGroups(List<int> ids)
    {
        List<GroupBO> groups = new List<GroupBO>();

        // IDs with no matching group are skipped. Repeated IDs produce repeated groups.
        ids.ForEach(delegate(int id)
        {
            GroupBO group = DALAccessor.Instance.DataLayer.GetGroupByID(id);
            if(group != null)
                groups.Add(group);
        });

        return ConvertGroups(groups);
    }

    public List<IBasicDevice> GetIBasicDevices()
    {
        List<IBasicDevice> results = new List<IBasicDevice>();

        lock ((m_ControllerList as System.Collections.ICollection).SyncRoot)
        {
            // The controllers are copied into a new list before being walked, and the returned
            // list is built fresh on each call.
            List<ADeviceController> controllers = new List<ADeviceController>(m_ControllerList.Values);
            controllers.ForEach(delegate(ADeviceController controller)
            {
                results.AddRange(controller.Devices);
            });
        }

        return results;
    }
    
    /// <summary>
    /// Get all devices
    /// </summary>
    public List<Device> GetDevices()
    {
        List<Device> allDevices;
	    // Copying under m_LockDevices gives the caller a snapshot that later changes to Devices do
	    // not affect. Every filtering overload below works on this snapshot.
	    lock (m_LockDevices)
	    {
		    allDevices = new List<Device>(this.Devices);
	    }
	    return allDevices;
    }

	/// <summary>
    /// Get devices filtered by an ID list
	/// </summary>
    public List<Device> GetDevices(List<int> ids)
    {
        // ids.Contains is a linear scan, so the cost grows with the device count times the ID
        // count.
        return GetDevices().Where(d => ids.Contains(d.Id)).ToList();
    }
    /// <summary>
    /// Get devices filtered by an URN list
    /// </summary>
    public List<Device> GetDevices(List<string> urns)
    {
        return GetDevices().Where(d => urns.Contains(d.Urn)).ToList();
    }
    /// <summary>
    /// Get all the device of one group. 
    /// </summary>
    /// <param name="id">group id</param>
    public List<Device> GetDevicesByGroup(int id)
    {
        // A device listed in several groups is returned for each of those groups.
        return GetDevices().Where(t => t.GroupsIds.Contains(id)).ToList();
    }

    public List<Camera> GetCameras()
    {
        return ConvertCameras(DALAccessor.Instance.DataLayer.GetCameras());
    }

    public List<Camera> GetCameras(List<int> ids)
    {
        List<CameraBOV4> cameras = new List<CameraBOV4>();

        ids.ForEach(delegate(int id)
        {
            CameraBOV4 c = DALAccessor.Instance.DataLayer.GetCameraByID(id);
            // IDs with no camera are skipped; for a found ID, the camera is read from the data
            // layer again and that second result is added.
            if (c != null)
                cameras.Add(DALAccessor.Instance.DataLayer.GetCameraByID(id));
        });

        return ConvertCameras(cameras);
    }

    public List<Camera> GetCamerasByGroup(int id)
    {
        // Every camera is loaded from the data layer, and those whose ListParentID contains the
        // group ID are kept.
        return ConvertCameras(DALAccessor.Instance.DataLayer.GetCameras().Where(t => t.ListParentID.Contains(id)).ToList());
    }

    #endregion

    #region Private Methods

    #region Convert methods

    private List<Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Group> ConvertGroups(List<GroupBO> items)
    {
        // A null input gives null, not an empty list.
        if (items == null) return null;
        return items.ConvertAll<Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Group>(ConvertGroup);
    }

    private Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Group ConvertGroup(GroupBO item)
    {
        // The group is looked up by the ID's string form. Without a live group in the manager, the
        // result is null, and that null stays in the list ConvertGroups returns.
        Group dato = m_GroupedDeviceManager[item.ID.ToString()] as Group;
        if (dato == null)
            return null;

        return new Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Group
        {
            Id = item.ID,
            Description = item.Description,
            Name = item.Name,
            Background = item.Background,
            ContainsLights = dato != null ? dato.ContainsLights : false,
            ContainsShutters = dato != null ? dato.ContainsShutters : false,
            Icon = item.Icon,
            ParentId = item.ParentID
        };
    }

    private List<Device> ConvertDevices(List<DeviceBO> items)
    {
        if (items == null) return null;
        return items.ConvertAll<Device>(ConvertDevice);
    }

    /// <summary>
    /// BaseType is parsed case-insensitively, so "blind" becomes BasicType.Blind. A name with no
    /// matching member makes Enum.Parse throw ArgumentException. GroupsIds receives the business
    /// object's list reference, not a copy.
    /// </summary>
    private Device ConvertDevice(DeviceBO item)
    {
        return new Device
        {
            Id = item.ID,
            Description = item.Description,
            Name = item.Name,
            Icon = item.Icon,
            Urn = item.Urn,
            BasicType = (BasicType)Enum.Parse(typeof(BasicType), item.BaseType, true),
            Metadata = item.ConfigurationElement != null ? ConvertMetadata(item.ConfigurationElement) : null,
            GroupsIds = item.ListParentID
        };
    }
    /// <summary>
    /// Each child of the configuration element becomes one Metadata entry named after the node,
    /// with the node's own children as its values. Example: a child &lt;Speed&gt; holding &lt;v
    /// id="min"&gt;1&lt;/v&gt; gives Metadata Speed with the key "min" and the value "1".
    /// </summary>
    private List<Metadata> ConvertMetadata(XmlElement configuration)
    {
        List<Metadata> results = new List<Metadata>();

        if (configuration != null)
        {
            foreach (XmlNode node in configuration.ChildNodes)
            {
                results.Add(new Metadata
                {
                    Name = node.Name,
                    Values = ConvertMetadataValues(node.ChildNodes)
                });
            }
        }

        return results;
    }

    /// <summary>
    /// Each node must be an element with an "id" attribute. For a text node, or an element without
    /// that attribute, the lookup gives null and reading InnerText throws NullReferenceException.
    /// </summary>
    private List<KeyValue> ConvertMetadataValues(XmlNodeList nodes)
    {
        List<KeyValue> values = new List<KeyValue>();
        foreach (XmlNode node in nodes)
        {
            values.Add(new KeyValue
            {
                Key = node.Attributes["id"].InnerText,
                Value = node.InnerText
            });
        }
        return values;
    }

    /// <summary>
    /// As with groups and devices, a null input list yields null.
    /// </summary>
    private List<Camera> ConvertCameras(List<CameraBOV4> items)
    {
        if (items == null) return null;
        return items.ConvertAll<Camera>(ConvertCamera);
    }

    #endregion

    #endregion

}
}
