using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using  Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using  Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Shutter;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using System;
using  Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Shutter
{
    #region Namespace
    /// <summary>
    ///   The Weather confort device type view model
    /// </summary>
    public class WeatherComfortDeviceViewModel : DeviceViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WeatherComfortDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <exception cref="System.InvalidOperationException">Bad DeviceType for this device type</exception>
        public WeatherComfortDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.Device)
        {
            if (deviceInfos.DeviceType != DeviceType.WeatherComfort)
            {
                throw new InvalidOperationException("Bad DeviceType for this device type");
            }
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }

            Indicators.Add(new WeatherComfortIndicatorViewModel(Urn));
            Actions.Add(new WeatherComfortActionViewModel(Urn));

            base.Initialize();
        }
        #endregion Methods
    }
    #endregion Namespace
}
