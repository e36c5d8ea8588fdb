using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Other;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Other;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Other
{
    #region Namespace
    /// <summary>
    ///   The Battery device type view model
    /// </summary>
    public class BatteryDeviceViewModel : DeviceViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BatteryDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        public BatteryDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.BatteryDevice)
        {

        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The constructor performs no device type check, so Initialize accepts any DeviceItem.
            // This guard only stops the battery items from being added twice.
            if (IsInitialized)
            {
                return;
            }

            // The battery items are not kept in properties. They are reachable only through the
            // Indicators and Actions lists.
            Indicators.Add(new BatteryIndicatorViewModel(Urn));
            Actions.Add(new BatteryActionViewModel(Urn));

            // The base call comes after the battery items are appended, so base initialization
            // sees them.
            base.Initialize();
        }
        #endregion Methods
    }
    #endregion Namespace end
}
