/*
 * Supplies the temperature-specific text for a min/max period interval by overriding the base
 * class's three formatting hooks with TemperatureHelper calls.
 */
#region Usings

using Braroren.Domovea.Business.History.Enums;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;

#endregion

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals
{
    /// <summary>
    /// ViewModel class for a temperature period interval
    /// </summary>
    public class TemperaturePeriodIntervalDataViewModel : MinMaxPeriodIntervalDataViewModel
    {
        #region Fields

        private TemperatureUnits m_Unit;

        #endregion

        #region Properties

        public TemperatureUnits Unit
        {
            get { return m_Unit; }
            set
            {
                if (m_Unit == value)
                    return;

                m_Unit = value;
                // No other property is notified when the unit changes.
                RaisePropertyChanged(() => Unit);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Of the three hooks only this one uses Unit; GetValueString and GetDefaultValueString
        /// format without it.
        /// </summary>
        protected override string GetUnitString()
        {
            return TemperatureHelper.GetUnitString(Unit);
        }

        protected override string GetDefaultValueString()
        {
            return TemperatureHelper.GetDefaultValueString();
        }

        protected override string GetValueString(double value)
        {
            return TemperatureHelper.GetFormatedValue(value);
        }

        #endregion
    }
}
