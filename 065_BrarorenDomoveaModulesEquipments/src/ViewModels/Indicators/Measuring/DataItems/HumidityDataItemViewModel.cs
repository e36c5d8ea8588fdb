/*
 * Humidity point with minimum, maximum and average values. Its only addition is a ToString that
 * appends a percent unit to the base description.
 */
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class HumidityDataItemViewModel : ExtremaDataItemViewModel
    {
        #region Constructors
        public HumidityDataItemViewModel(IClockService clockService) : base(clockService)
        {
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return string.Format("{0} - Unit=%", base.ToString());
        }
        #endregion
    }
}
