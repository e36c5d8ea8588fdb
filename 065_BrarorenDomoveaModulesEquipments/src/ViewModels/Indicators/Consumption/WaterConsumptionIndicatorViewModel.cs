using System;
using System.Globalization;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Represents a View Model for a water consumption indicator
    /// </summary>
    public class WaterConsumptionIndicatorViewModel : BaseConsumptionIndicatorViewModel
    {
        #region Properties

        /// <summary>
        /// Human-readable representation of the consumption value
        /// </summary>
        public override string ConsumptionString
        {
            // Water consumption is shown in liters, while gas is shown in cubic meters.
            get { return (string)new DisplayLitersConverter().Convert(Consumption, typeof(string), null, CultureInfo.CurrentUICulture); }
        }

        /// <summary>
        /// Human-readable representation of the consumption since midnight value
        /// </summary>
        public override string ConsumptionSinceMidnightString
        {
            // Formatted with the same liter converter as the total, so both values share one unit.
            get { return (string)new DisplayLitersConverter().Convert(ConsumptionSinceMidnight, typeof(string), null, CultureInfo.CurrentUICulture); }
        }
        #endregion

        #region Constructor
        public WaterConsumptionIndicatorViewModel(String urn) : this(urn, IndicatorType.Water)
        { }

        protected WaterConsumptionIndicatorViewModel(String urn, IndicatorType type) : base(urn, type)
        { }
        #endregion
    }
}
