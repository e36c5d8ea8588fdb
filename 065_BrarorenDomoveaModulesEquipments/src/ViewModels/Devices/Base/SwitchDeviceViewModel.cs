using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using ContainerType = Braroren.Domovea.Modules.Equipments.Models.ContainerType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base
{
    #region Namespace
    /// <summary>
    /// The device On Off view model
    /// </summary>
    public class SwitchDeviceViewModel : DeviceViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <param name="containerType">Type of the container.</param>
        protected SwitchDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos, ContainerType containerType = ContainerType.Device)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, containerType)
        {

        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the power action.
        /// </summary>
        /// <value>The power action.</value>
        public OnOffActionViewModel PowerAction { get; protected set; }

        /// <summary>
        /// Gets the power indicator.
        /// </summary>
        /// <value>The power indicator.</value>
        public OnOffIndicatorViewModel PowerIndicator { get; protected set; }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // A subclass may have run its own Initialize before reaching this point. The guard
            // stops the power items from being inserted a second time.
            if (IsInitialized)
            {
                return;
            }

            // PowerIndicator is only created when it is still null. This lets a subclass set a
            // more specific indicator before calling this method, and that indicator is then kept.
            if (PowerIndicator == null)
            {
                PowerIndicator = new ExtendedOnOffIndicatorViewModel(Urn, Infos.DeviceType, false);
            }

            // The power indicator is inserted at index 0 and not appended. Because this runs after
            // subclass inserts, it ends up first, ahead of any timer indicator.
            Indicators.Insert(0, PowerIndicator);

            // As with the indicator, PowerAction is only created when a subclass has not already
            // set a specialised action.
            if (PowerAction == null)
            {
                PowerAction = new OnOffActionViewModel(Urn, Infos.DeviceType);
            }

            // Inserting at index 0 makes the power action the first action, ahead of anything a
            // subclass inserted before calling this method.
            Actions.Insert(0, PowerAction);

            // The base call comes after both power items are placed, so base initialization sees
            // the final order of the lists.
            base.Initialize();
        }
        #endregion Methods
    }
    #endregion Namespace end
}
