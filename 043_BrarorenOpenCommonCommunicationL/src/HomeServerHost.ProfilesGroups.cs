/*
 * Answers client requests from the monitoring contracts by forwarding each one to m_device, cast
 * to the service interface it needs (monitoring, profile, container, scheduling or resource
 * configuration), and copying the results into data contracts. Most methods follow the same shape:
 * create an empty result, call the device inside lock(m_device) so that callers locking on the
 * same object take turns, map the returned data, then set Error to a new ErrorDataContract on
 * success or to ErrorDataContract.ErrorContractFactory(ex) on any exception. Failures therefore
 * reach the client inside the returned contract rather than as thrown exceptions. Event
 * subscription calls are handed to the base host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Http;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
  public partial class HomeServerHost : ASocketHost,
    IMonitoringServiceContractV7, IMonitoringServiceContractV6, IMonitoringServiceContractV5, IMonitoringServiceContractV4,
    IMonitoringServiceContractV3, IMonitoringServiceContractV2, IMonitoringServiceContract,
    IConfigurationServiceContractV6, IConfigurationServiceContractV5, IConfigurationServiceContractV4,
    IConfigurationServiceContractV3, IConfigurationServiceContractV2, IConfigurationServiceContract,
    ISchedulingServiceContractV2, ISchedulingServiceContract,
    IHistoryServiceContractV2, IExtendedHistoryServiceContract, IHistoryServiceContract,
    IMeasuringServiceContractV2, IMeasuringServiceContract,
    IEventedDeviceServiceContract,
    IDeviceServiceContractV3, IDeviceServiceContractV2, IDeviceServiceContract,
    ISecurityDeviceServiceContract
  {
    #region IMonitoringServiceContract Members

    /// <summary>
    /// Asks the monitoring service for a snapshot and passes Guid.Empty as its second argument. A
    /// plain new ErrorDataContract means success, and any exception from the device is returned as
    /// an error contract instead of being thrown.
    /// </summary>
    public ErrorDataContract TakeCameraSnapshot(string cameraID)
    {
      ErrorDataContract wResult;

      try
      {
        // Locking on m_device means only one caller that locks this object can use the device at a
        // time, so this call cannot overlap with the other locked device calls in this class.
        lock (this.m_device)
        {
          ((IMonitoringService)this.m_device).TakeCameraSnapshot(cameraID, Guid.Empty);
        }
        wResult = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Both halves of the asynchronous snapshot pair throw NotSupportedException on the host, which
    /// serves snapshot bytes through GetCameraSnapshotChunk.
    /// </summary>
    public IAsyncResult BeginGetCameraSnapshot(string cameraID, AsyncCallback callback, object state)
    {
      throw new NotSupportedException("Only used on client side");
    }

    public Stream EndGetCameraSnapshot(IAsyncResult r)
    {
      throw new NotSupportedException("Only used on client side");
    }

    /// <summary>
    /// offset and length are not read: the whole snapshot comes back in one chunk with IsLast set
    /// to true. This device call runs outside lock(m_device) and has no catch, so an exception from
    /// GetCameraSnapshot leaves the method instead of being placed in an Error field.
    /// </summary>
    public ImageChunkDataContract GetCameraSnapshotChunk(string cameraID, int offset, int length)
    {
      var wResult = new ImageChunkDataContract { IsLast = true }; // We take the snapshot in one chunk
      wResult.ChunkBytes = ((IMonitoringService)this.m_device).GetCameraSnapshot(cameraID);
      return wResult;
    }

    /// <summary>
    /// Copies Description and Status from the device's FieldBusConnectionData. If the device
    /// returns null, reading Description throws, and the catch turns that exception into the Error.
    /// </summary>
    public FieldBusConnectionStateDataContract GetFieldBusConnectionState()
    {
      var wResult = new FieldBusConnectionStateDataContract();

      try
      {
        FieldBusConnectionData wFieldBusConnectionData;
        lock (this.m_device)
        {
          wFieldBusConnectionData = ((IMonitoringService)this.m_device).GetFieldBusConnectionState();
        }

        wResult.Description = wFieldBusConnectionData.Description;
        wResult.Status = wFieldBusConnectionData.Status;

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Reads the server's local clock through DateTime.Now, not UTC. No device call or lock is
    /// involved, and the try/catch keeps the same result shape as the other methods.
    /// </summary>
    public DateTimeDataContract GetCurrentServerDateTime()
    {
      var wResult = new DateTimeDataContract();

      try
      {
        wResult.DateTimeValue = DateTime.Now;
        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Registers the calling client with the base host for MonitoringEvent notifications.
    /// UnsubscribeMonitoringEvent below reverses this with the same EventKind.
    /// </summary>
    public void SubscribeMonitoringEvent()
    {
      base.SubscribeClientToEvent(EventKind.MonitoringEvent);
    }

    public void UnsubscribeMonitoringEvent()
    {
      base.UnsubscribeClientToEvent(EventKind.MonitoringEvent);
    }

    public ProfileListDataContract GetAllProfiles()
    {
      var wResult = new ProfileListDataContract();
      var wProfiles = new List<ProfileData>();

      try
      {
        // Items is set to an empty list before the device call. If that call throws, the client
        // receives an empty list together with the error rather than a null Items.
        wResult.Items = new List<ProfileDataContract>();
        lock (this.m_device)
        {
          wProfiles = ((IMonitoringService)this.m_device).GetAllProfiles();
        }

        // ConvertAll keeps the order the device returned and builds each contract from the inner
        // Profile object only.
        wResult.Items = wProfiles.ConvertAll(
          delegate(ProfileData p)
          {
            return new ProfileDataContract(p.Profile);
          }
        );

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Returns the device's id-to-name dictionary as it is. The empty dictionary set first is only
    /// left in place when GetProfilesList throws, and a null return from the device replaces it
    /// with null.
    /// </summary>
    public ProfilesListNameDataContract GetProfilesList()
    {
      var wResult = new ProfilesListNameDataContract();

      try
      {
        wResult.Profiles = new Dictionary<int, string>();
        lock (this.m_device)
        {
          wResult.Profiles = ((IMonitoringService)this.m_device).GetProfilesList();
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// The ProfileData instance only holds the profile fetched from the device. On an exception,
    /// the method returns the parameterless contract created at the top with only Error filled in.
    /// </summary>
    public ProfileDataContract GetDefaultProfile()
    {
      var wResult = new ProfileDataContract();
      var wDefaultProfile = new ProfileData();

      try
      {
        lock (this.m_device)
        {
          wDefaultProfile.Profile = ((IMonitoringService)this.m_device).GetDefaultProfile();
        }

        wResult = new ProfileDataContract(wDefaultProfile.Profile);
        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Unlike the other lookups, this one uses the profile configuration interface and checks the
    /// result. A null ProfileData or a null Profile is reported as
    /// CONTRACT_PROFILE_PROFILE_NOT_EXIST instead of going through the exception path.
    /// </summary>
    public ProfileDataContract GetProfileByID(int id)
    {
      var wResult = new ProfileDataContract();
      var wProfile = new ProfileData();

      try
      {
        lock (this.m_device)
        {
          wProfile = ((IProfileConfigurationService)this.m_device).GetProfileByID(id);
        }
        if ((wProfile != null) && (wProfile.Profile != null))
        {
          wResult = new ProfileDataContract(wProfile.Profile);
          wResult.Error = new ErrorDataContract();
        }
        else
        {
          wResult.Error = new ErrorDataContract(ErrorCode.CONTRACT_PROFILE_PROFILE_NOT_EXIST);
        }
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    public ProfilePrioritiesDataContract GetProfilePriorities(int profileID)
    {
      return new ProfilePrioritiesDataContract();
    }

    /// <summary>
    /// Builds one ShortcutDataContract per shortcut, copying ID, Name, IconID, ParentID,
    /// Description and GroupShortcutID in that constructor order.
    /// </summary>
    public ShortcutListDataContract GetAllShortcuts()
    {
      var wResult = new ShortcutListDataContract();
      var wShortcuts = new List<ShortcutData>();

      try
      {
        wResult.Items = new List<ShortcutDataContract>();
        lock (this.m_device)
        {
          wShortcuts = ((IMonitoringService)this.m_device).GetAllShortcuts();
        }

        foreach (var bShortcutData in wShortcuts)
        {
          wResult.Items.Add(new ShortcutDataContract(bShortcutData.ID, bShortcutData.Name, bShortcutData.IconID, bShortcutData.ParentID, bShortcutData.Description, bShortcutData.GroupShortcutID));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Each GroupData wraps a Group whose six fields are copied. If one entry's Group is null, the
    /// loop stops with an exception, so Items keeps the contracts added before it and Error
    /// describes the failure.
    /// </summary>
    public GroupListDataContract GetAllGroups()
    {
      var wResult = new GroupListDataContract();
      var wGroups = new List<GroupData>();

      try
      {
        wResult.Items = new List<GroupDataContract>();
        lock (this.m_device)
        {
          wGroups = ((IMonitoringService)this.m_device).GetAllGroups();
        }

        foreach (var bGroupData in wGroups)
        {
          wResult.Items.Add(new GroupDataContract(
            bGroupData.Group.ID,
            bGroupData.Group.Name,
            bGroupData.Group.Icon,
            bGroupData.Group.Background,
            bGroupData.Group.ParentID,
            bGroupData.Group.Description));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// No null check is made here. If the device returns null or a GroupData without a Group,
    /// reading wGroup.Group throws, and the client gets the parameterless contract with that
    /// exception as its Error.
    /// </summary>
    public GroupDataContract GetGroupByID(int id)
    {
      var wResult = new GroupDataContract();
      var wGroup = new GroupData();
      try
      {
        lock (this.m_device)
        {
          wGroup = ((IContainerConfigurationService)this.m_device).GetGroupByID(id);
        }

        wResult = new GroupDataContract(wGroup.Group.ID,
            wGroup.Group.Name,
            wGroup.Group.Icon,
            wGroup.Group.Background,
            wGroup.Group.ParentID,
            wGroup.Group.Description);

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }


      return wResult;
    }

    /// <summary>
    /// Maps every group in the GroupsData container the device returns for parentID, using the same
    /// six fields as GetAllGroups.
    /// </summary>
    public GroupListDataContract GetGroupsByParentID(int parentID)
    {
      var wResult = new GroupListDataContract();
      var wGroups = new GroupsData();
      try
      {
        wResult.Items = new List<GroupDataContract>();
        lock (this.m_device)
        {
          wGroups = ((IContainerConfigurationService)this.m_device).GetGroupsByParentID(parentID);
        }

        foreach (var bGroup in wGroups.Groups)
        {
          wResult.Items.Add(new GroupDataContract(
            bGroup.ID,
            bGroup.Name,
            bGroup.Icon,
            bGroup.Background,
            bGroup.ParentID,
            bGroup.Description));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Copies Urn, Name, Icon, BaseType, ListParentID, Description and PublicationScope for each
    /// device in the container returned for groupID.
    /// </summary>
    public DeviceListDataContract GetGroupDevices(int groupID)
    {
      var wResult = new DeviceListDataContract();
      var wDevices = new DevicesData();
      try
      {
        wResult.Items = new List<DeviceDataContract>();
        lock (this.m_device)
        {
          wDevices = ((IContainerConfigurationService)this.m_device).GetGroupDevices(groupID);
        }

        foreach (var bDevice in wDevices.ListOfDevices)
        {
          wResult.Items.Add(new DeviceDataContract(
            bDevice.Urn,
            bDevice.Name,
            bDevice.Icon,
            bDevice.BaseType,
            bDevice.ListParentID,
            bDevice.Description,
            bDevice.PublicationScope));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Each sequence's status and mode come from the scheduling service rather than from the
    /// container data. That makes one more device round trip per sequence after the group listing.
    /// </summary>
    public SequenceListDataContract GetGroupSequences(int groupID)
    {
      var wResult = new SequenceListDataContract();
      var wSequences = new SequencesData();
      try
      {
        wResult.Items = new List<SequenceDataContract>();
        lock (this.m_device)
        {
          wSequences = ((IContainerConfigurationService)this.m_device).GetGroupSequences(groupID);
        }

        foreach (var bSequence in wSequences.Sequences)
        {
          SequenceStateData wSequenceStateData;
          SequenceMode wSequenceMode;
          // State and mode are read under one lock so both describe the sequence at the same
          // moment. The lock is released between sequences: a group with 3 sequences makes 1
          // listing call plus 3×2 scheduling calls, which is 7 device calls over 4 lock
          // acquisitions.
          lock (this.m_device)
          {
            wSequenceStateData = ((ISchedulingService)this.m_device).GetSequenceState(bSequence.ID);
            wSequenceMode = ((ISchedulingService)this.m_device).GetSequenceMode(bSequence.ID);
          }
          wResult.Items.Add(new SequenceDataContract(
            bSequence.ID,
            bSequence.Name,
            bSequence.Icon,
            bSequence.Description,
            bSequence.ListParentID,
            bSequence.PublicationScope,
            wSequenceStateData.Status,
            wSequenceMode));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Every value except the eleventh constructor argument is copied from the camera data,
    /// including Login, Password and Authenticate. The eleventh argument is always string.Empty
    /// here.
    /// </summary>
    public CameraListDataContract GetGroupCameras(int groupID)
    {
      var wResult = new CameraListDataContract();
      var wCameras = new CamerasData();
      try
      {
        wResult.Items = new List<CameraDataContract>();
        lock (this.m_device)
        {
          wCameras = ((IContainerConfigurationService)this.m_device).GetGroupCameras(groupID);
        }

        foreach (var bCamera in wCameras.ListOfCameras)
        {
          wResult.Items.Add(new CameraDataContract(
            bCamera.ID,
            bCamera.Name,
            bCamera.Icon,
            bCamera.Urn,
            bCamera.CameraModelID,
            bCamera.AddressIP,
            bCamera.Port,
            bCamera.Login,
            bCamera.Password,
            bCamera.Authenticate,
            string.Empty,
            bCamera.ListParentID));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Uses the same six-field mapping as GetAllShortcuts, but takes the shortcuts from the
    /// ShortcutsData container that the container service returns for a single group.
    /// </summary>
    public ShortcutListDataContract GetGroupShortcuts(int groupID)
    {
      var wResult = new ShortcutListDataContract();
      var wShortcuts = new ShortcutsData();
      try
      {
        wResult.Items = new List<ShortcutDataContract>();
        lock (this.m_device)
        {
          wShortcuts = ((IContainerConfigurationService)this.m_device).GetGroupShortcuts(groupID);
        }

        foreach (var bShortcutData in wShortcuts.Shortcuts)
        {
          wResult.Items.Add(new ShortcutDataContract(bShortcutData.ID, bShortcutData.Name, bShortcutData.IconID, bShortcutData.ParentID, bShortcutData.Description, bShortcutData.GroupShortcutID));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    /// <summary>
    /// Reads resources through the resource configuration interface and copies only ID, Type and
    /// Name into each contract.
    /// </summary>
    public ResourceListDataContract GetResources()
    {
      var wResult = new ResourceListDataContract();
      var wResources = new ResourcesData();

      try
      {
        wResult.Items = new List<ResourceDataContract>();
        lock (this.m_device)
        {
          wResources = ((IResourceConfigurationService)this.m_device).GetResources();
        }

        foreach (var bResource in wResources.Resources)
        {
          wResult.Items.Add(new ResourceDataContract(
            bResource.ID,
            bResource.Type,
            bResource.Name));
        }

        wResult.Error = new ErrorDataContract();
      }
      catch (Exception ex)
      {
        wResult.Error = ErrorDataContract.ErrorContractFactory(ex);
      }

      return wResult;
    }

    #endregion

  }
}
