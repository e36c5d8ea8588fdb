/*
 * Adds minimum, maximum and average values to a time-stamped measure point. It also offers
 * projected extremes that subclasses can override, and a period caption built from XValue. The
 * caption's form depends on ViewMode, and the hour-range form goes through the injected clock
 * service. Min, Max, Average and ViewMode are plain properties that raise no change notifications.
 */
using System;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class ExtremaDataItemViewModel : MeasureDataItemViewModel
    {
        #region Constructors
        public ExtremaDataItemViewModel(IClockService clockService)
        {
            // The clock service is checked before it is stored, because IntervalString calls it in
            // the Day and FilteredDay modes.
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            m_ClockService = clockService;
        }
        #endregion

        #region Fields
        private readonly IClockService m_ClockService;
        #endregion

        #region Properties
        public double Min { get; set; }
        public double Max { get; set; }

        public double ProjectedMin
        {
            get
            {
                return GetProjectedMin();
            }
        }

        public double ProjectedMax
        {
            get
            {
                return GetProjectedMax();
            }
        }

        public double Average { get; set; }

        public PeriodViewMode ViewMode { get; set; }

        /// <summary>
        /// Day and FilteredDay show a range from XValue to one hour later, formatted by the clock
        /// service. Week, Month, Expert and Filtered use the long date pattern "D", and Year uses
        /// the year-month pattern "y". Any other mode returns an empty string.
        /// </summary>
        public String IntervalString
        {
            get
            {
                String retVal = String.Empty;
                switch (ViewMode)
                {
                    case PeriodViewMode.Day:
                    case PeriodViewMode.FilteredDay:
                        retVal = String.Format("{0} - {1}", m_ClockService.GetFormatedShortTimeString(XValue, false), m_ClockService.GetFormatedShortTimeString(XValue.AddHours(1), false));
                        break;
                    case PeriodViewMode.Week:
                    case PeriodViewMode.Month:
                    case PeriodViewMode.Expert:
                    case PeriodViewMode.Filtered:
                        retVal = String.Format("{0:D}", XValue);
                        break;
                    case PeriodViewMode.Year:
                        retVal = String.Format("{0:y}", XValue);
                        break;
                }
                return retVal;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns Min as it is by default; LuminosityDataItemViewModel overrides both of these
        /// methods to map onto a graph scale.
        /// </summary>
        protected virtual double GetProjectedMin()
        {
            return Min;
        }

        protected virtual double GetProjectedMax()
        {
            return Max;
        }

        public override string ToString()
        {
            return String.Format("{0} - Min={1} - Max={2} - Average={3} - PMax={4} - PMin={5}",
                                 base.ToString(),
                                 Min,
                                 Max,
                                 Average,
                                 ProjectedMin,
                                 ProjectedMax);
        }
        #endregion
    }
}
