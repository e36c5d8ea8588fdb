/*
 * Specializes the security device view model for the global alarm control type; the base
 * constructor accepts several alarm types, and this one narrows them to GlobalAlarmControl.
 * Initialize creates one control action (given the Urn and device name) and one indicator and adds
 * them to Actions and Indicators. It then calls SecurityDeviceViewModel.Initialize, whose type
 * switch has no GlobalAlarmControl case and adds nothing more.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Security;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Security
{
  public class GlobalAlarmSecurityDeviceViewModel : SecurityDeviceViewModel
  {
    #region Members
    private GlobalAlarmControlActionViewModel m_AlarmAction;
    private GlobalAlarmControlIndicatorViewModel m_AlarmIndicator;
    #endregion

    #region Constructor
    public GlobalAlarmSecurityDeviceViewModel(
        IProfileWrapperService profileWrapperService,
        IDeviceWrapperService deviceWrapperService,
        ISizeService sizeService,
        ICachedResourceService cachedResourceService,
        DeviceItem deviceInfos
        ) : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos)
    {
      // The base check also allows AlarmControl, AlarmSensor and AlarmZone, so those types pass it
      // and are rejected here.
      if (deviceInfos.DeviceType != DeviceType.GlobalAlarmControl)
      {
        throw new InvalidOperationException($"Bad device type for a {nameof(GlobalAlarmSecurityDeviceViewModel)}");
      }
    }
    #endregion
    #region Properties
    public GlobalAlarmControlActionViewModel Action
    {
      get { return m_AlarmAction; }
    }
    public GlobalAlarmControlIndicatorViewModel Indicator
    {
      get { return m_AlarmIndicator; }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public override void Initialize()
    {
      // Returns early once initialized, so the action and indicator are not added a second time.
      if (IsInitialized)
      {
        return;
      }

      m_AlarmAction = new GlobalAlarmControlActionViewModel(Urn, Name);
      m_AlarmIndicator = new GlobalAlarmControlIndicatorViewModel(Urn);
      // Added through the properties, which return the fields just assigned.
      Actions.Add(Action);
      Indicators.Add(Indicator);
      base.Initialize();
    }
    #endregion
  }
}
