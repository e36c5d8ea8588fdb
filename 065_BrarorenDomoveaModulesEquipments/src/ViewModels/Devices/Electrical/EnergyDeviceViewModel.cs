/*
 * Builds the view model for an energy-type electrical device. The constructor rejects any other
 * device type, and Initialize adds one energy indicator for the device's Urn to the shared
 * Indicators collection before handing over to the base initialization.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
  public class EnergyDeviceViewModel : ElectricalDeviceViewModel
  {
    #region Members
    private EnergyIndicatorViewModel m_EnergyIndicator;
    #endregion

    #region Construction
    public EnergyDeviceViewModel(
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
      // Checked after the base constructor has run; a mismatched DeviceItem throws
      // InvalidOperationException instead of producing a wrongly typed view model.
      if (deviceInfos.DeviceType != DeviceType.Energy)
      {
        throw new InvalidOperationException("Bad DeviceType for this device type");
      }
    }
    #endregion

    #region Properties
    public EnergyIndicatorViewModel EnergyIndicator
    {
      get { return m_EnergyIndicator; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public override void Initialize()
    {
      // Once initialized, a repeat call returns at once, so the indicator is not added twice.
      if (IsInitialized)
      {
        return;
      }

      m_EnergyIndicator = new EnergyIndicatorViewModel(Urn);
      // Added before base.Initialize, so the indicator is already in the collection when base
      // initialization runs.
      Indicators.Add(m_EnergyIndicator);
      base.Initialize();
    }
    #endregion
  }
}
