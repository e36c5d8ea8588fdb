/*
 * Speed measurement point that also carries a SpeedUnits value. The unit is exposed with change
 * notification and appended to the description that ToString returns.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class SpeedDataItemViewModel : ExtremaDataItemViewModel
    {
        #region Attributes
        private SpeedUnits m_Unit;
        #endregion

        #region Constructors
        public SpeedDataItemViewModel(IClockService clockService) : base(clockService)
        {
        }
        #endregion

        #region Properties
        public SpeedUnits Unit
        {
            get { return m_Unit; }
            set
            {
                // Equal values return early, so assigning the same unit again raises no
                // notification.
                if (m_Unit == value) { return; }
                m_Unit = value;
                RaisePropertyChanged(() => Unit);
            }
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return string.Format("{0} - Unit={1}", base.ToString(), Unit);
        }
        #endregion
    }
}
