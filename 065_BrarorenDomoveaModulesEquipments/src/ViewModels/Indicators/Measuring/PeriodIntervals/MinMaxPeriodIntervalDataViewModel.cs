/*
 * Formats the minimum, maximum, current and average readings of one measured series over a period
 * for display, with one subclass per measurement kind (CO2, humidity, speed, luminosity). Numeric
 * setters store the value and raise a change notification only when it actually changes. The
 * *String properties are built on every read by GetCompleteFormatedValueString, which joins
 * GetValueString and GetUnitString. Each subclass replaces both hooks with its own helper and unit
 * text, and hides the average in day mode. IsDayMode is shared state: its setter also announces
 * IsPeriodValueAvailable and IsAverageVisible, because both are derived from it.
 */
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Microsoft.Practices.Prism.ViewModel;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals
{
    /// <summary>
    /// Base view model for one series' period figures. Without overrides it adds no unit, and it
    /// shows an empty placeholder while Average is NaN.
    /// </summary>
    public class MinMaxPeriodIntervalDataViewModel : NotificationObject
    {
        private bool m_IsDefaultSeries;
        private bool m_IsReferenceSeries;
        private bool m_IsDayMode;
        private int m_SeriesIndex;
        private double m_Minimum;
        private double m_Maximum;

        private double m_Value;
        private double m_Average;
        /// <summary>
        /// Raw flag as callers set it; the public getter masks it with IsDayMode.
        /// </summary>
        private bool m_IsPeriodValueAvailable;

        #region Properties

        public bool IsDefaultSeries
        {
            get
            {
                return m_IsDefaultSeries;
            }
            set
            {
                // An equal value returns before notifying, so bindings get an event only on a real
                // change.
                if (m_IsDefaultSeries == value)
                {
                    return;
                }
                m_IsDefaultSeries = value;
                RaisePropertyChanged(() => IsDefaultSeries);
            }
        }

        public bool IsReferenceSeries
        {
            get
            {
                return m_IsReferenceSeries;
            }
            set
            {
                if (m_IsReferenceSeries == value)
                {
                    return;
                }
                m_IsReferenceSeries = value;
                RaisePropertyChanged(() => IsReferenceSeries);
            }
        }

        public bool IsPeriodValueAvailable
        {
            get
            {
                // Reads false outside day mode even when the flag was set true. For example, flag
                // true and IsDayMode false gives false.
                return m_IsPeriodValueAvailable && IsDayMode;
            }
            set
            {
                if (m_IsPeriodValueAvailable == value)
                {
                    return;
                }
                m_IsPeriodValueAvailable = value;
                RaisePropertyChanged(() => IsPeriodValueAvailable);
            }
        }
        
        public bool IsDayMode
        {
            get
            {
                return m_IsDayMode;
            }
            set
            {
                if (m_IsDayMode == value)
                {
                    return;
                }
                m_IsDayMode = value;
                RaisePropertyChanged(() => IsDayMode);
                // Both derived properties depend on IsDayMode, so they are announced again here;
                // every subclass computes IsAverageVisible as !IsDayMode.
                RaisePropertyChanged(() => IsPeriodValueAvailable);
                RaisePropertyChanged(() => IsAverageVisible);
            }
        }

        public int SeriesIndex
        {
            get
            {
                return m_SeriesIndex;
            }
            set
            {
                if (m_SeriesIndex == value)
                {
                    return;
                }
                m_SeriesIndex = value;
                RaisePropertyChanged(() => SeriesIndex);
            }
        }
        
        public double Minimum
        {
            get
            {
                return m_Minimum;
            }
            set
            {
                // For doubles, NaN never equals NaN, so assigning NaN while the field is already
                // NaN still passes this guard and raises the notification.
                if (m_Minimum == value)
                {
                    return;
                }
                m_Minimum = value;
                RaisePropertyChanged(() => Minimum);
            }
        }

        public double Maximum
        {
            get
            {
                return m_Maximum;
            }
            set
            {
                if (m_Maximum == value)
                {
                    return;
                }
                m_Maximum = value;
                RaisePropertyChanged(() => Maximum);
            }
        }
        
        /// <summary>
        /// Built from Maximum on every read rather than stored; no setter in this class raises a
        /// notification under this name.
        /// </summary>
        public string MaximumString
        {
            get { return GetCompleteFormatedValueString(Maximum); }
        }

        public string MinimumString
        {
            get { return GetCompleteFormatedValueString(Minimum); }
        }

        public double Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                if (m_Value == value)
                {
                    return;
                }
                m_Value = value;
                RaisePropertyChanged(() => Value);
            }
        }

        public string ValueString
        {
            get { return GetCompleteFormatedValueString(Value); }
        }

        public double Average
        {
            get
            {
                return m_Average;
            }
            set
            {
                if (m_Average == value)
                {
                    return;
                }
                m_Average = value;
                RaisePropertyChanged(() => Average);
            }
        }

        public string AverageString
        {
            get { return GetCompleteFormatedValueString(Average); }
        }

        /// <summary>
        /// Always true in the base; each subclass in this file overrides it as !IsDayMode.
        /// </summary>
        public virtual bool IsAverageVisible
        {
            get
            {
                return true;
            }
        }

        #endregion

        protected virtual string GetUnitString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Tests Average, not the value passed in. While Average is NaN, every string this base
        /// method builds becomes GetDefaultValueString, including those for Minimum, Maximum and
        /// Value.
        /// </summary>
        protected virtual string GetValueString(double value)
        {
            if (double.IsNaN(Average))
            {
                return GetDefaultValueString();
            }

            var format = "{0:N0}";
            // Whole numbers get no decimals, others get one. For example, 21.0 gives "21" and
            // 21.46 gives "21.5". N rounds, and the group and decimal separators follow the
            // current culture.
            if ((int)value != value)
            {
                format = "{0:N1}";
            }

            return string.Format(format, value);
        }

        protected virtual string GetCompleteFormatedValueString(double value)
        {
            // The unit text is appended directly, so an override that wants a space must include
            // it. The CO2, speed and lux units do this; humidity's "%" does not.
            return string.Format("{0}{1}", GetValueString(value), GetUnitString());
        }

        protected virtual string GetDefaultValueString()
        {
            return string.Empty;
        }
    }

    public class Co2PeriodIntervalDataViewModel : MinMaxPeriodIntervalDataViewModel
    {
        
        public override bool IsAverageVisible
        {
            get
            {
                return !IsDayMode;
            }
        }

        protected override string GetUnitString()
        {
            return string.Format(" {0}", DevicesResources.Co2Unit);
        }

        protected override string GetDefaultValueString()
        {
            return DevicesResources.DefaultPpm;
        }

        protected override string GetValueString(double value)
        {
            // Replaces the base formatting entirely, so neither the NaN check on Average nor the
            // N0/N1 rule applies to CO2 values; Co2Helper alone decides the text.
            return Co2Helper.GetFormatedValue(value);
        }

    }

    public class HumidityPeriodIntervalDataViewModel : MinMaxPeriodIntervalDataViewModel
    {
        
        public override bool IsAverageVisible
        {
            get
            {
                return !IsDayMode;
            }
        }

        protected override string GetUnitString()
        {
            return "%";
        }

        protected override string GetDefaultValueString()
        {
            return DevicesResources.DefaultHumidity;
        }

        protected override string GetValueString(double value)
        {
            // As with CO2, the humidity text comes only from HumidityHelper; the base rules are
            // bypassed.
            return HumidityHelper.GetFormatedValue(value);
        }
        
    }

    public class SpeedPeriodIntervalDataViewModel : MinMaxPeriodIntervalDataViewModel
    {
        /// <summary>
        /// Selects the speed unit used in the suffix; changing it announces only Unit.
        /// </summary>
        private Open.Common.CommunicationLayer.Clients.Enumerations.SpeedUnits m_Unit;
        
        public override bool IsAverageVisible
        {
            get
            {
                return !IsDayMode;
            }
        }

        public Open.Common.CommunicationLayer.Clients.Enumerations.SpeedUnits Unit
        {
            get
            {
                return m_Unit;
            }
            set
            {
                if (m_Unit == value)
                {
                    return;
                }
                m_Unit = value;
                RaisePropertyChanged(() => Unit);
            }
        }

        protected override string GetUnitString()
        {
            // Resolves the unit label on each read, so a new Unit shows up the next time any
            // *String property is read.
            return string.Format(" {0}", SpeedHelper.GetUnitString(Unit));
        }

        protected override string GetDefaultValueString()
        {
            return DevicesResources.DefaultSpeed;
        }

        protected override string GetValueString(double value)
        {
            return SpeedHelper.GetFormatedValue(value);
        }

    }

    public class LuminosityPeriodIntervalDataViewModel : MinMaxPeriodIntervalDataViewModel
    {
        
        public override bool IsAverageVisible
        {
            get
            {
                return !IsDayMode;
            }
        }

        protected override string GetUnitString()
        {
            return string.Format(" {0}", DevicesResources.Lux);
        }

        protected override string GetDefaultValueString()
        {
            return DevicesResources.DefaultLuxValue;
        }

        protected override string GetValueString(double value)
        {
            // Luminosity text comes only from LuxHelper, bypassing the base rules.
            return LuxHelper.GetFormatedValue(value);
        }

    }
}
