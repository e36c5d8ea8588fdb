/*
 * Gas flow view model that uses the shared flow base for a meter addressed by a URN, with its
 * measure type fixed to Gas_Index and its indicator type to Gas, and shows the inherited Flow
 * value as cubic metres per hour.
 */
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Models;
using System;
using System.Globalization;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Represents a View Model for a gaz flow indicator
    /// </summary>
    public class GasFlowIndicatorViewModel : BaseFlowIndicatorViewModel
    {
        #region Properties

        /// <summary>
        /// Human-readable representation of the flow value
        /// </summary>
        public override string FlowString
        {
            // A new converter is built on every read and formats with the current UI culture, so a
            // culture change shows on the next read.
            get { return (string)new DisplayCubicMetersHourConverter().Convert(Flow, typeof(string), null, CultureInfo.CurrentUICulture); }
        }

        #endregion

        #region Constructor
        public GasFlowIndicatorViewModel(String urn) : this(urn, IndicatorType.Gas)
        { }

        private GasFlowIndicatorViewModel(String urn, IndicatorType type) : base(urn, MeasureType.Gaz_Index, type)
        { }
        #endregion

    }
}
