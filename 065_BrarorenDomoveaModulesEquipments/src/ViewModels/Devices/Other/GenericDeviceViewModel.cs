using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Generic;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using  Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Generic;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using  Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Other
{
    #region GenericDeviceViewModel
    /// <summary>
    ///   The Generic device type view model
    /// </summary>
    public class GenericDeviceViewModel : DeviceViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        public GenericDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.Device)
        {

        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // This class has no device type check in its constructor, so any device type can use
            // it. The guard prevents duplicate items if Initialize is called more than once.
            if (IsInitialized)
            {
                return;
            }

            // Exactly one generic indicator and one generic action are appended. They are not kept
            // in properties.
            Indicators.Add(new GenericIndicatorViewModel(Urn));
            Actions.Add(new GenericActionViewModel(Urn));

            // The base call comes after the generic items are added.
            base.Initialize();
        }
        #endregion Methods
    }
    #endregion GenericDeviceViewModel
}
