#region Usings

using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;

#endregion

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    /// <summary>
    /// ViewModel class for an item in a temperature series
    /// </summary>
    public class TemperatureDataItemViewModel : ExtremaDataItemViewModel
    {
        #region Fields

        /// <summary>
        /// Stores the unit the values of this item are expressed in.
        /// </summary>
        private TemperatureUnits m_Unit;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="TemperatureDataItemViewModel"/> class.
        /// </summary>
        /// <param name="clockService"></param>
        public TemperatureDataItemViewModel(IClockService clockService)
            : base(clockService)
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Only Unit raises a change here. Values set on the base item do not change when the unit
        /// changes.
        /// </summary>
        public TemperatureUnits Unit
        {
            get { return m_Unit; }
            set
            {
                if (m_Unit == value)
                    return;

                m_Unit = value;
                RaisePropertyChanged(() => Unit);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Adds the unit to the base description, for example to tell apart items with the same
            // values in logs.
            return string.Format("{0} - Unit={1}", base.ToString(), Unit);
        }

        #endregion
    }
}
