using System;
using System.Globalization;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Represents a View Model for a gaz consumption indicator
    /// </summary>
    public class GasConsumptionIndicatorViewModel : BaseConsumptionIndicatorViewModel
    {
        #region Properties

        /// <summary>
        /// Human-readable representation of the consumption value
        /// </summary>
        public override string ConsumptionString
        {
            // A new converter is built on every read, so the text follows the current UI culture
            // whenever the binding refreshes.
            get { return (string)new DisplayCubicMetersConverter().Convert(Consumption, typeof (string), null, CultureInfo.CurrentUICulture); }
        }

        /// <summary>
        /// Human-readable representation of the consumption since midnight value
        /// </summary>
        public override string ConsumptionSinceMidnightString
        {
            // Formatted with the same cubic-meter converter as the total, so both values share one
            // unit.
            get { return (string)new DisplayCubicMetersConverter().Convert(ConsumptionSinceMidnight, typeof (string), null, CultureInfo.CurrentUICulture); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The public constructor always tags the indicator as Gas; derived classes use the
        /// protected one to choose another type.
        /// </summary>
        public GasConsumptionIndicatorViewModel(String urn) : this(urn, IndicatorType.Gas)
        { }

        protected GasConsumptionIndicatorViewModel(String urn, IndicatorType type) : base(urn, type)
        { }
        #endregion
    }
}
