using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using  Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Timers;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using  Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Timers;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base
{
    #region Namespace
    /// <summary>
    /// The device On Off view model
    /// </summary>
    public class TimerSwitchDeviceViewModel : SwitchDeviceViewModel
    {
        #region Fields
        /// <summary>
        /// These fields are private and have no properties, so the timer items are reachable only
        /// through the Indicators and Actions lists.
        /// </summary>
        private TimerIndicatorViewModel m_TimerIndicator;
        private TimerActionViewModel m_TimerAction;

        #endregion Fields
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TimerSwitchDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <param name="containerType">Type of the container.</param>
        protected TimerSwitchDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos, ContainerType containerType = ContainerType.Device)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, containerType)
        {

        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The guard stops the timer items from being inserted twice when Initialize is called
            // again.
            if (IsInitialized)
            {
                return;
            }

            // The timer items are created here, before the base call.
            // SwitchDeviceViewModel.Initialize then inserts the power items at index 0, which
            // pushes the timer items to second place.
            m_TimerIndicator = new TimerIndicatorViewModel(Urn);
            m_TimerAction = new TimerActionViewModel(Urn);

            // Resulting order in both lists: power item first, timer item second, then any items
            // that were already there.
            Indicators.Insert(0, m_TimerIndicator);
            Actions.Insert(0, m_TimerAction);
            base.Initialize();
        }
        #endregion Methods
    }
    #endregion Namespace end
}
