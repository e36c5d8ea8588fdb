using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Models;
using System;
using System.Globalization;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Represents a View Model for a water flow indicator
    /// </summary>
    public class WaterFlowIndicatorViewModel : BaseFlowIndicatorViewModel
    {
        #region Fields
        /// <summary>
        /// Set once by the constructor; afterwards it changes only through the property setter.
        /// </summary>
        private Boolean m_IsProduction;
        #endregion

        #region Properties

        /// <summary>
        /// Indicate if the water meter is productor
        /// </summary>
        public Boolean IsProduction
        {
            get
            {
                return m_IsProduction;
            }

            set
            {
                // Returning when the value is unchanged avoids raising PropertyChanged with
                // nothing new.
                if (m_IsProduction == value)
                {
                    return;
                }

                m_IsProduction = value;
                RaisePropertyChanged(() => IsProduction);
            }
        }

        /// <summary>
        /// Human-readable representation of the flow value
        /// </summary>
        public override string FlowString
        {
            get { return (string)new DisplayLitersSecondConverter().Convert(Flow, typeof(string), null, CultureInfo.CurrentUICulture); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// This indicator is tagged with IndicatorType.Water, and isProduction is passed through
        /// unchanged.
        /// </summary>
        public WaterFlowIndicatorViewModel(String urn, bool isProduction) : this(urn, IndicatorType.Water, isProduction)
        { }

        /// <summary>
        /// The water flow reads history through the Water measure type.
        /// </summary>
        private WaterFlowIndicatorViewModel(String urn, IndicatorType type, bool isProduction) : base(urn, MeasureType.Water, type)
        {
            m_IsProduction = isProduction;
        }
        #endregion

    }
}
