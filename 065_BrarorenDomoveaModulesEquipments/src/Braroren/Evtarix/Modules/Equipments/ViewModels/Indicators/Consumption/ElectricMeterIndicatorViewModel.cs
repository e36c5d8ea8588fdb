/*
 * Reuses the sub-meter view model unchanged but reports IndicatorType.ElectricMeter, so it gets
 * the plain energy and power sub-indicators.
 */
using Braroren.Domovea.Modules.Equipments.Models;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption
{
    public class ElectricMeterIndicatorViewModel : SubElectricMeterIndicatorViewModel
    {
        public ElectricMeterIndicatorViewModel(string urn) : base(urn, IndicatorType.ElectricMeter)
        {
        }
    }
}
