/*
 * Adds stop, step-up and step-down commands to the on/off action it inherits. Each command sends
 * one named device action ("Stop", "StepUp" or "StepDown") for this view model's Urn through
 * DeviceService, and keeps no state beyond the lazily built commands. The public constructor fills
 * in ActionType.RelativeVariableOnOff and DeviceType.IhmDali as defaults. The protected overloads
 * let derived classes pass their own action or device type to the OnOffActionViewModel base.
 */
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Modules.Equipments.Models;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff
{
    public class RelativeVariableOnOffActionViewModel : OnOffActionViewModel
    {
        public RelativeVariableOnOffActionViewModel(string urn) : this(urn, ActionType.RelativeVariableOnOff)
        {}

        /// <summary>
        /// Protected so a subclass can reuse the stepping commands with another ActionType while
        /// keeping IhmDali as the device type.
        /// </summary>
        protected RelativeVariableOnOffActionViewModel(string urn, ActionType type) : this(urn, type, DeviceType.IhmDali)
        {}

        protected RelativeVariableOnOffActionViewModel(string urn, ActionType type, DeviceType deviceType) : base(urn,type, deviceType)
        {
        }

        #region Command

        /// <summary>
        /// Created on the first read of StopCommand and reused afterwards, so every binding gets
        /// the same instance; CanStop always returns true, so the command is never disabled.
        /// </summary>
        private DelegateCommand m_StopCommand;
        public DelegateCommand StopCommand
        {
            get { return m_StopCommand ?? (m_StopCommand = new DelegateCommand(Stop, CanStop)); }
        }

        private DelegateCommand m_IncreaseCommand;
        public DelegateCommand IncreaseCommand
        {
            get { return m_IncreaseCommand ?? (m_IncreaseCommand = new DelegateCommand(Increase, CanIncrease)); }
        }

        private DelegateCommand m_DecreaseCommand;
        public DelegateCommand DecreaseCommand
        {
            get { return m_DecreaseCommand ?? (m_DecreaseCommand = new DelegateCommand(Decrease, CanDecrease)); }
        }


        #endregion

        #region ViewModelBase implementation

        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion

        #region Command

        private bool CanStop()
        {
            return true;
        }

        private void Stop()
        {
            DeviceService.SendDeviceActionAsync(Urn, "Stop");
        }

        private bool CanDecrease()
        {
            return true;
        }

        private void Decrease()
        {
            DeviceService.SendDeviceActionAsync(Urn, "StepDown");
        }

        private bool CanIncrease()
        {
            return true;
        }

        private void Increase()
        {
            DeviceService.SendDeviceActionAsync(Urn, "StepUp");
        }
        #endregion
    }
}
