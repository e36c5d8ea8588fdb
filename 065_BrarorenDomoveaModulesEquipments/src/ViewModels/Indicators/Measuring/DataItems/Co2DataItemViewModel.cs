/*
 * Carbon dioxide point with minimum, maximum and average values. Its only addition is a ToString
 * that appends the localized Co2Unit resource to the base description of values and extremes.
 */
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class Co2DataItemViewModel : ExtremaDataItemViewModel
    {
        #region Constructors
        public Co2DataItemViewModel(IClockService clockService) : base(clockService)
        {
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return string.Format("{0} - Unit={1}", base.ToString(), DevicesResources.Co2Unit);
        }
        #endregion
    }
}
