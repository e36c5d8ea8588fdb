/*
 * Wraps alarm devices as a security container. The constructor accepts AlarmControl, AlarmSensor,
 * AlarmZone and GlobalAlarmControl and throws InvalidOperationException for anything else.
 * Initialize fills Indicators and Actions according to the device type before calling the base
 * initialization.
 */
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Security;
using System;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;


namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Security
{
  public class SecurityDeviceViewModel : DeviceViewModelBase
  {
    #region Construction

    public SecurityDeviceViewModel(
      IProfileWrapperService profileWrapperService,
      IDeviceWrapperService deviceWrapperService,
      ISizeService sizeService,
      ICachedResourceService cachedResourceService,
      DeviceItem deviceInfos)
      : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, Models.ContainerType.SecurityDevice)
    {
      if (deviceInfos.DeviceType != DeviceType.AlarmControl
          && deviceInfos.DeviceType != DeviceType.AlarmSensor
          && deviceInfos.DeviceType != DeviceType.AlarmZone
          && deviceInfos.DeviceType != DeviceType.GlobalAlarmControl)
      {
        throw new InvalidOperationException($"Bad device type for a {nameof(SecurityDeviceViewModel)}");
      }
    }

    #endregion

    #region Methods
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public override void Initialize()
    {
      // A repeat call after initialization returns before the switch, so nothing is added twice.
      if (IsInitialized)
      {
        return;
      }


      // Control and zone devices get an indicator and an action, and a sensor gets only an
      // indicator. GlobalAlarmControl matches no case, so its indicator and action come from
      // GlobalAlarmSecurityDeviceViewModel.
      switch (Infos.DeviceType)
      {
        case DeviceType.AlarmControl:
          Indicators.Add(new AlarmControlIndicatorViewModel(Urn));
          Actions.Add(new AlarmControlActionViewModel(Urn));
          break;
        
        case DeviceType.AlarmSensor:
          Indicators.Add(new AlarmSensorIndicatorViewModel(Urn));
          break;

        case DeviceType.AlarmZone:
          Indicators.Add(new AlarmZoneIndicatorViewModel(Urn));
          // Zone actions also receive the device name along with the Urn.
          Actions.Add(new AlarmZoneActionViewModel(Urn, Name));
          break;
      }

      

      base.Initialize();
    }
    #endregion
  }
}
