/*
 * Fixes the point types to a DateTime on the X axis and a Double measurement on the Y axis.
 */
using System;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class MeasureDataItemViewModel : DataItemViewModel<DateTime, Double>
    {
        #region Construtors
        public MeasureDataItemViewModel()
        {
        }
        #endregion
    }
}
