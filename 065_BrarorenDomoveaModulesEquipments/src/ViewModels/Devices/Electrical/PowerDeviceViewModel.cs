/*
 * Builds the view model for a power-type electrical device. The constructor throws
 * InvalidOperationException for any other device type, and Initialize creates one power indicator
 * for the device's Urn, adds it to Indicators and then calls the base initialization.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
  public class PowerDeviceViewModel : ElectricalDeviceViewModel
  {
    #region Members
    private PowerIndicatorViewModel m_PowerIndicator;
    #endregion

    #region Construction
    public PowerDeviceViewModel(
      IHistoryWrapperService historyWrapperService,
      IProfileWrapperService profileWrapperService,
      IDeviceWrapperService deviceWrapperService,
      ISizeService sizeService,
      ICachedResourceService cachedResourceService,
      IClockService clockService,
      IServerWrapperService serverWrapperService,
      DeviceItem deviceInfos)
      : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos)
    {
      // Checked after the base constructor runs, so the base receives the DeviceItem before its
      // type is validated here.
      if (deviceInfos.DeviceType != DeviceType.Power)
      {
        throw new InvalidOperationException("Bad DeviceType for this device type");
      }
    }
    #endregion

    #region Properties
    public PowerIndicatorViewModel PowerIndicator
    {
      get { return m_PowerIndicator; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public override void Initialize()
    {
      // A repeat call after initialization returns early, keeping a single power indicator in the
      // collection.
      if (IsInitialized)
      {
        return;
      }

      m_PowerIndicator = new PowerIndicatorViewModel(Urn, false);
      // The indicator is also kept in a field, so PowerIndicator exposes the same instance that
      // sits in Indicators.
      Indicators.Add(m_PowerIndicator);
      base.Initialize();
    }
    #endregion
  }
}
