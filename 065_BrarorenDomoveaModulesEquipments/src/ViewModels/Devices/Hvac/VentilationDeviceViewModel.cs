using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Hvac
{
    #region Namespace
    /// <summary>
    ///   The Ventilation device type view model
    /// </summary>
    public class VentilationDeviceViewModel : DeviceViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="VentilationDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <exception cref="System.InvalidOperationException">Bad device type for a HvacDeviceViewModel</exception>
        public VentilationDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.VentilationDevice)
        {
            // The base constructor has already run when this check is reached, so a wrong device
            // type is rejected only after the base class has been built from it.
            if (deviceInfos.DeviceType != DeviceType.Ventilation)
            {
                // Only DeviceType.Ventilation is accepted. Any other type stops construction here,
                // so Initialize never sees it.
                throw new InvalidOperationException("Bad device type for a HvacDeviceViewModel");
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the ventilation indicator.
        /// </summary>
        /// <value>The ventilation indicator.</value>
        public VentilationIndicatorViewModel VentilationIndicator { get; protected set; }

        /// <summary>
        /// Gets the ventilation action.
        /// </summary>
        /// <value>The ventilation action.</value>
        public VentilationActionViewModel VentilationAction { get; protected set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Initialize can be called more than once. Without this guard, a second call would add
            // a second indicator and action to the lists.
            if (IsInitialized)
            {
                return;
            }

            // Both the indicator and the action are kept in properties as well as in the lists, so
            // views can bind to them directly. They are appended, so they follow any items already
            // in the lists.
            VentilationIndicator = new VentilationIndicatorViewModel(Urn, Infos.DeviceType, false);
            Indicators.Add(VentilationIndicator);

            VentilationAction = new VentilationActionViewModel(Urn);
            Actions.Add(VentilationAction);

            // The base call comes last, after this class's indicator and action are in place, so
            // base initialization sees the complete lists.
            base.Initialize();
        }
        #endregion Methods
    }
    #endregion Namespace end
}
