using System;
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
using  Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Shutter
{
    #region Namespace
    /// <summary>
    ///   The Weather Confort 53x device type view model
    /// </summary>
    public class WeatherComfort531DeviceViewModel : DeviceViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WeatherComfort531DeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <exception cref="System.InvalidOperationException">Bad DeviceType for this device type</exception>
        public WeatherComfort531DeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.Device)
        {
            if (deviceInfos.DeviceType != DeviceType.WeatherComfort531)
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

            Indicators.Add(new WeatherComfort531IndicatorViewModel(Urn));
            Actions.Add(new WeatherComfort531ActionViewModel(Urn));

            base.Initialize();
        }
        #endregion Methods
    }
    #endregion Namespace
}
