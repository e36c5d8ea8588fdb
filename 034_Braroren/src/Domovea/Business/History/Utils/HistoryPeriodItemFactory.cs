/*
 * Builds history period items (hour, day, week, month, year and rolling 7- or 30-day spans) for a
 * measure, either empty or filled from day-level source items. Both public entry points pick a
 * family by measure type: tariff items for energy, water and gas, temperature items for
 * temperature, and extrema items for humidity, luminosity, CO2 and wind speed. They then hand off
 * to a private helper per family that switches on the period. Filled items are made by keeping the
 * day items that lie wholly inside the new item's own begin and end dates and passing them to
 * SetValues, while years first group days into month items. The three static month-key functions
 * are the only shared state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Business.History.Model.Extrema;

namespace Braroren.Domovea.Business.History.Utils
{
    /// <summary>
    /// Holds no per-call state, so its methods can be called in any order. Every result is
    /// converted with as, so a mismatch between the requested generic arguments and the concrete
    /// item class yields null rather than an exception.
    /// </summary>
    public static class HistoryPeriodItemFactory
    {
        /// <summary>
        /// Month key for tariff days: the first of the BeginDate's month at midnight. For example,
        /// a day beginning on the 17th of month 3 at 14:00 maps to the 1st of month 3 of the same
        /// year at 00:00. Time of day and DateTimeKind are dropped, so every day of one calendar
        /// month shares a single key.
        /// </summary>
        private static Func<HistoryDayItemWithTariff, DateTime> _groupByFunctionEnergy = (dayItem) =>
                new DateTime(dayItem.BeginDate.Year, dayItem.BeginDate.Month, 1);

        /// <summary>
        /// Same month key as the tariff one, typed for temperature day items; only the yearly
        /// temperature grouping uses it.
        /// </summary>
        private static Func<TemperatureHistoryDayItem, DateTime> _groupByFunctionTemperature = (dayItem) =>
                new DateTime(dayItem.BeginDate.Year, dayItem.BeginDate.Month, 1);

        /// <summary>
        /// Same month key again, typed for extrema day items; only the yearly extrema grouping uses
        /// it.
        /// </summary>
        private static Func<ExtremaHistoryDayItem, DateTime> _groupByFunctionExtrema = (dayItem) =>
                new DateTime(dayItem.BeginDate.Year, dayItem.BeginDate.Month, 1);

        /// <summary>
        /// Creates an item with no values for the given period. measure.Type picks the family and
        /// period picks the concrete class; T and TItem must fit that class, because the helpers
        /// convert with as and return null otherwise.
        /// </summary>
        public static HistoryPeriodItemBase<T, TItem> CreateEmptyItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase
        {
            // Guards measure before measure.Type is read in the switch below.
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            // Measure types without a case here fall to default and raise ArgumentException. A new
            // MeasureType therefore needs a case both here and in CreateItemFromValues.
            switch (measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Water:
                case MeasureType.Gas:
                    return CreateEnergyEmptyItem<T, TItem>(measure, beginDate, period);

                case MeasureType.Temperature:
                    return CreateTemperatureEmptyItem<T, TItem>(measure, beginDate, period);

                case MeasureType.Humidity:
                case MeasureType.Luminosity:
                case MeasureType.CO2:
                case MeasureType.WindSpeed:
                    return CreateExtremaEmptyItem<T, TItem>(measure, beginDate, period);

                default:
                    throw new ArgumentException("Unable to create an empty history period item for the type of the measure", "measure");
            }
        }

        /// <summary>
        /// Creates an item for the period filled from day-level items. TItemSource must be exactly
        /// the family's day-item type: HistoryDayItemWithTariff, TemperatureHistoryDayItem or
        /// ExtremaHistoryDayItem. The helpers return HistoryPeriodItemBase&lt;double, TItem&gt;, so
        /// the result here is null whenever the created object is not also a
        /// HistoryPeriodItemBase&lt;T, TItem&gt;.
        /// </summary>
        public static HistoryPeriodItemBase<T, TItem> CreateItemFromValues<T, TItem, TItemSource>(Measure measure, DateTime beginDate, HistoryPeriod period, IEnumerable<TItemSource> itemsSource)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            // A null source is rejected even for the Day period. There an empty source would
            // simply give a fresh empty day item.
            ThrowHelper.TryIfNullThrowArgumentNullException(itemsSource, "itemsSource");

            switch (measure.Type)
            {
                case MeasureType.Energy:
                case MeasureType.Water:
                case MeasureType.Gas:
                    return CreateEnergyItemFromValues<TItem, TItemSource>(measure, beginDate, period, itemsSource) as HistoryPeriodItemBase<T, TItem>;

                case MeasureType.Temperature:
                    return CreateTemperatureItemFromValues<TItem, TItemSource>(measure, beginDate, period, itemsSource) as HistoryPeriodItemBase<T, TItem>;

                case MeasureType.Humidity:
                case MeasureType.Luminosity:
                case MeasureType.CO2:
                case MeasureType.WindSpeed:
                    return CreateExtremaItemFromValues<TItem, TItemSource>(measure, beginDate, period, itemsSource) as HistoryPeriodItemBase<T, TItem>;

                default:
                    throw new ArgumentException("Unable to create an history period item for the type of the measure", "measure");
            }
        }

        /// <summary>
        /// Empty tariff item. Only this family supports Hour. Week and rolling spans receive their
        /// HistoryPeriod value, while the hour, day, month and year classes take only measure and
        /// beginDate.
        /// </summary>
        private static HistoryPeriodItemBase<T, TItem> CreateEnergyEmptyItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            switch (period)
            {
                case HistoryPeriod.Hour:
                    return new HistoryHourItemWithTariff(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Day:
                    return new HistoryDayItemWithTariff(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Week:
                    return new HistoryWeekItemWithTariff(measure, beginDate, HistoryPeriod.Week) as HistoryPeriodItemBase<T, TItem>;

                // Both rolling spans share HistoryLastXDaysItemWithTariff, and the period argument
                // alone tells 7 days from 30. The temperature and extrema classes also receive the
                // day count.
                case HistoryPeriod.Last7Days:
                    return new HistoryLastXDaysItemWithTariff(measure, beginDate, HistoryPeriod.Last7Days) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Last30Days:
                    return new HistoryLastXDaysItemWithTariff(measure, beginDate, HistoryPeriod.Last30Days) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Month:
                    return new HistoryMonthItemWithTariff(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Year:
                    return new HistoryYearItemWithTariff(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                default:
                    throw new NotSupportedException("The history period value is not supported for the type of the measure");
            }
        }

        /// <summary>
        /// Temperature items have no Hour case, so Hour reaches default and throws
        /// NotSupportedException.
        /// </summary>
        private static HistoryPeriodItemBase<T, TItem> CreateTemperatureEmptyItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            switch (period)
            {

                case HistoryPeriod.Day:
                    return new TemperatureHistoryDayItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Week:
                    return new TemperatureHistoryWeekItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Month:
                    return new TemperatureHistoryMonthItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Year:
                    return new TemperatureHistoryYearItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Last7Days:
                    // The day count travels with the period as a separate argument: 7 here and 30
                    // for Last30Days below.
                    return new TemperatureHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last7Days, 7) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Last30Days:
                    return new TemperatureHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last30Days, 30) as HistoryPeriodItemBase<T, TItem>;

                default:
                    throw new NotSupportedException("The history period value is not supported for the type of the measure");
            }
        }

        /// <summary>
        /// Extrema empty items accept the same six periods as temperature ones; Hour throws
        /// NotSupportedException.
        /// </summary>
        private static HistoryPeriodItemBase<T, TItem> CreateExtremaEmptyItem<T, TItem>(Measure measure, DateTime beginDate, HistoryPeriod period)
            where T : struct
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");

            switch (period)
            {

                case HistoryPeriod.Day:
                    return new ExtremaHistoryDayItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Week:
                    return new ExtremaHistoryWeekItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Month:
                    return new ExtremaHistoryMonthItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Year:
                    return new ExtremaHistoryYearItem(measure, beginDate) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Last7Days:
                    return new ExtremaHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last7Days, 7) as HistoryPeriodItemBase<T, TItem>;

                case HistoryPeriod.Last30Days:
                    return new ExtremaHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last30Days, 30) as HistoryPeriodItemBase<T, TItem>;

                default:
                    throw new NotSupportedException("The history period value is not supported for the type of the measure");
            }
        }

        /// <summary>
        /// Aggregates tariff day items into the requested period. For Day, when a matching source
        /// item exists, that same object is returned rather than a copy, so the caller shares it
        /// with the source collection.
        /// </summary>
        private static HistoryPeriodItemBase<double, TItem> CreateEnergyItemFromValues<TItem, TItemSource>(Measure measure, DateTime beginDate, HistoryPeriod period, IEnumerable<TItemSource> itemsSource)
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(itemsSource, "itemsSource");

            // The comparison is on the exact type, so a subclass of HistoryDayItemWithTariff used
            // as TItemSource is rejected as well.
            if (typeof(TItemSource) != typeof(HistoryDayItemWithTariff))
            {
                throw new NotSupportedException("The type of the item source is not supported.");
            }

            // TItemSource was just proved to be HistoryDayItemWithTariff, so this conversion
            // succeeds for any non-null source. Any IEnumerable works here, unlike the temperature
            // and extrema paths, which demand a List.
            var dayItemsSource = itemsSource.AsEnumerable() as IEnumerable<HistoryDayItemWithTariff>;
            if (dayItemsSource == null)
            {
                throw new ArgumentException("Unable to convert the items source to a enumeration of HistoryDayItemWithTariff<T>", "itemsSource");
            }

            switch (period)
            {
                case HistoryPeriod.Day:
                    // SingleOrDefault throws InvalidOperationException when two source days share
                    // this exact BeginDate. The match compares the full DateTime, so a beginDate
                    // carrying a time of day matches nothing and yields a new empty day.
                    HistoryDayItemWithTariff dayItem = dayItemsSource.SingleOrDefault(day => day.BeginDate == beginDate) ?? new HistoryDayItemWithTariff(measure, beginDate);
                    return dayItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Week:
                    HistoryWeekItemWithTariff weekItem = new HistoryWeekItemWithTariff(measure, beginDate, HistoryPeriod.Week);
                    // Keeps only days lying wholly inside the week's BeginDate and EndDate, which
                    // its constructor sets, so the item must exist before filtering. A day
                    // starting before or ending after those bounds is left out. The Where is
                    // deferred and is evaluated when SetValues enumerates it.
                    weekItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= weekItem.BeginDate && item.EndDate <= weekItem.EndDate));
                    return weekItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Last7Days:
                    HistoryLastXDaysItemWithTariff lastWeekItem = new HistoryLastXDaysItemWithTariff(measure, beginDate, HistoryPeriod.Last7Days);
                    // Same window rule as the week, with bounds taken from the rolling item built
                    // just above.
                    lastWeekItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= lastWeekItem.BeginDate && item.EndDate <= lastWeekItem.EndDate));
                    return lastWeekItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Month:
                    HistoryMonthItemWithTariff monthItem = new HistoryMonthItemWithTariff(measure, beginDate);
                    // Days are bounded by the month item's own dates, so days from other months in
                    // the source are ignored.
                    monthItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= monthItem.BeginDate && item.EndDate <= monthItem.EndDate));
                    return monthItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Last30Days:
                    HistoryLastXDaysItemWithTariff last30DaysItem = new HistoryLastXDaysItemWithTariff(measure, beginDate, HistoryPeriod.Last30Days);
                    last30DaysItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= last30DaysItem.BeginDate && item.EndDate <= last30DaysItem.EndDate));
                    return last30DaysItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Year:
                    // Years are built from intermediate month items rather than directly from
                    // days.
                    HistoryYearItemWithTariff yearItem = CreateYearEnergyItemFromValues(measure, beginDate, dayItemsSource);
                    return yearItem as HistoryPeriodItemBase<double, TItem>;

                default:
                    throw new NotSupportedException("The history period value is not supported");
            }
        }

        /// <summary>
        /// Filters days to the year's bounds, groups them by calendar month and makes one month
        /// item per group. A month without any day gets no month item, so a year with a single
        /// recorded day holds exactly one month. GroupBy emits groups in the order each month first
        /// appears in the source, not sorted by date.
        /// </summary>
        private static HistoryYearItemWithTariff CreateYearEnergyItemFromValues(Measure measure, DateTime beginDate, IEnumerable<HistoryDayItemWithTariff> dayItemsSource)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(dayItemsSource, "dayItemsSource");

            HistoryYearItemWithTariff yearItemResult = new HistoryYearItemWithTariff(measure, beginDate);

            List<HistoryMonthItemWithTariff> monthItems = new List<HistoryMonthItemWithTariff>();
            // The year item must already exist because its BeginDate and EndDate bound the filter.
            dayItemsSource.Where(day => day.BeginDate >= yearItemResult.BeginDate && day.EndDate <= yearItemResult.EndDate)
                .GroupBy<HistoryDayItemWithTariff, DateTime>(_groupByFunctionEnergy)
                .ToList()
                .ForEach(group =>
                {
                    var items = group.ToList();
                    // Unlike the temperature and extrema month items, this one also receives
                    // measure.CurrentSubscription. The same subscription applies to every month of
                    // the year.
                    HistoryMonthItemWithTariff monthItem = new HistoryMonthItemWithTariff(measure, group.Key, measure.CurrentSubscription, items);

                    monthItems.Add(monthItem);
                });

            // SetValues runs once, after every group has become a month item, with the month list
            // as the year's input.
            yearItemResult.SetValues(monthItems);
            return yearItemResult;
        }

        /// <summary>
        /// Temperature counterpart of the tariff method. At run time the source must be a
        /// List&lt;TemperatureHistoryDayItem&gt;: an array, a LINQ query or another collection of
        /// the right item type fails the conversion below and throws ArgumentException.
        /// </summary>
        private static HistoryPeriodItemBase<double, TItem> CreateTemperatureItemFromValues<TItem, TItemSource>(Measure measure, DateTime beginDate, HistoryPeriod period, IEnumerable<TItemSource> itemsSource)
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(itemsSource, "itemsSource");

            if (typeof(TItemSource) != typeof(TemperatureHistoryDayItem))
            {
                throw new NotSupportedException("The type of the source item is not supported.");
            }

            var dayItemsSource = itemsSource as List<TemperatureHistoryDayItem>;
            if (dayItemsSource == null)
            {
                throw new ArgumentException("Unable to convert the items source to a list of TemperatureHistoryDayItem", "itemsSource");
            }

            switch (period)
            {
                case HistoryPeriod.Day:
                    // As with tariff days, duplicate BeginDate values make SingleOrDefault throw,
                    // and no match yields a new empty day item.
                    TemperatureHistoryDayItem dayItem = dayItemsSource.SingleOrDefault(day => day.BeginDate == beginDate) ?? new TemperatureHistoryDayItem(measure, beginDate);
                    return dayItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Week:
                    TemperatureHistoryWeekItem weekItem = new TemperatureHistoryWeekItem(measure, beginDate);
                    // Only days wholly inside the week's own begin and end dates reach SetValues.
                    weekItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= weekItem.BeginDate && item.EndDate <= weekItem.EndDate));
                    return weekItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Month:
                    TemperatureHistoryMonthItem monthItem = new TemperatureHistoryMonthItem(measure, beginDate);
                    monthItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= monthItem.BeginDate && item.EndDate <= monthItem.EndDate));
                    return monthItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Year:
                    // The whole list is passed on; the year method applies its own bounds before
                    // grouping.
                    TemperatureHistoryYearItem yearItem = CreateYearTemperatureItemFromValues(measure, beginDate, dayItemsSource);
                    return yearItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Last7Days:
                    TemperatureHistoryLastXDaysItem last7DaysItem = new TemperatureHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last7Days, 7);
                    // Rolling spans use the same inside-the-window rule as fixed periods.
                    last7DaysItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= last7DaysItem.BeginDate && item.EndDate <= last7DaysItem.EndDate));
                    return last7DaysItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Last30Days:
                    TemperatureHistoryLastXDaysItem last30DaysItem = new TemperatureHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last30Days, 30);
                    last30DaysItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= last30DaysItem.BeginDate && item.EndDate <= last30DaysItem.EndDate));
                    return last30DaysItem as HistoryPeriodItemBase<double, TItem>;

                default:
                    throw new NotSupportedException("The history period value is not supported");
            }
        }

        /// <summary>
        /// Extrema counterpart, with the same rules: TItemSource must be exactly
        /// ExtremaHistoryDayItem, and the source object must be a List of it, or ArgumentException
        /// is thrown.
        /// </summary>
        private static HistoryPeriodItemBase<double, TItem> CreateExtremaItemFromValues<TItem, TItemSource>(Measure measure, DateTime beginDate, HistoryPeriod period, IEnumerable<TItemSource> itemsSource)
            where TItem : HistoryItemBase
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(itemsSource, "itemsSource");

            if (typeof(TItemSource) != typeof(ExtremaHistoryDayItem))
            {
                throw new NotSupportedException("The type of the source item is not supported.");
            }

            var dayItemsSource = itemsSource as List<ExtremaHistoryDayItem>;
            if (dayItemsSource == null)
            {
                throw new ArgumentException("Unable to convert the items source to a list of ExtremaHistoryDayItem", "itemsSource");
            }

            switch (period)
            {
                case HistoryPeriod.Day:
                    // Duplicate BeginDate values make SingleOrDefault throw; with no match a new
                    // empty extrema day is returned.
                    ExtremaHistoryDayItem dayItem = dayItemsSource.SingleOrDefault(day => day.BeginDate == beginDate) ?? new ExtremaHistoryDayItem(measure, beginDate);
                    return dayItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Week:
                    ExtremaHistoryWeekItem weekItem = new ExtremaHistoryWeekItem(measure, beginDate);
                    weekItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= weekItem.BeginDate && item.EndDate <= weekItem.EndDate));
                    return weekItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Last7Days:
                    ExtremaHistoryLastXDaysItem last7DaysItem = new ExtremaHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last7Days, 7);
                    // Days must start no earlier and end no later than the rolling item's bounds.
                    last7DaysItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= last7DaysItem.BeginDate && item.EndDate <= last7DaysItem.EndDate));
                    return last7DaysItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Last30Days:
                    ExtremaHistoryLastXDaysItem last30DaysItem = new ExtremaHistoryLastXDaysItem(measure, beginDate, HistoryPeriod.Last30Days, 30);
                    last30DaysItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= last30DaysItem.BeginDate && item.EndDate <= last30DaysItem.EndDate));
                    return last30DaysItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Month:
                    ExtremaHistoryMonthItem monthItem = new ExtremaHistoryMonthItem(measure, beginDate);
                    // Only days within the month item's own bounds are aggregated.
                    monthItem.SetValues(dayItemsSource.Where(item => item.BeginDate >= monthItem.BeginDate && item.EndDate <= monthItem.EndDate));
                    return monthItem as HistoryPeriodItemBase<double, TItem>;

                case HistoryPeriod.Year:
                    // Years go through month grouping in CreateYearExtremaItemFromValues.
                    ExtremaHistoryYearItem yearItem = CreateYearExtremaItemFromValues(measure, beginDate, dayItemsSource);
                    return yearItem as HistoryPeriodItemBase<double, TItem>;

                default:
                    throw new NotSupportedException("The history period value is not supported");
            }
        }

        /// <summary>
        /// Same filter-and-group approach as the tariff year. Month items take only measure, month
        /// key and days, with no subscription.
        /// </summary>
        private static TemperatureHistoryYearItem CreateYearTemperatureItemFromValues(Measure measure, DateTime beginDate, IEnumerable<TemperatureHistoryDayItem> dayItemsSource)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(dayItemsSource, "dayItemsSource");

            TemperatureHistoryYearItem yearItemResult = new TemperatureHistoryYearItem(measure, beginDate);
            List<TemperatureHistoryMonthItem> monthItems = new List<TemperatureHistoryMonthItem>();
            dayItemsSource.Where(day => day.BeginDate >= yearItemResult.BeginDate && day.EndDate <= yearItemResult.EndDate)
                .GroupBy<TemperatureHistoryDayItem, DateTime>(_groupByFunctionTemperature)
                .ToList()
                .ForEach(group =>
                {
                    var items = group.ToList();
                    // group.Key, produced by _groupByFunctionTemperature, is the first of the
                    // month at midnight and becomes the month item's begin date.
                    TemperatureHistoryMonthItem monthItem = new TemperatureHistoryMonthItem(measure, group.Key, items);

                    monthItems.Add(monthItem);
                });

            // The year aggregates the month items, not the raw days.
            yearItemResult.SetValues(monthItems);
            return yearItemResult;
        }

        /// <summary>
        /// Extrema year built the same way as the temperature year: filter to the year's bounds,
        /// group by month, then one month item per group that has data.
        /// </summary>
        private static ExtremaHistoryYearItem CreateYearExtremaItemFromValues(Measure measure, DateTime beginDate, IEnumerable<ExtremaHistoryDayItem> dayItemsSource)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            ThrowHelper.TryIfNullThrowArgumentNullException(dayItemsSource, "dayItemsSource");

            ExtremaHistoryYearItem yearItemResult = new ExtremaHistoryYearItem(measure, beginDate);
            List<ExtremaHistoryMonthItem> monthItems = new List<ExtremaHistoryMonthItem>();
            dayItemsSource.Where(day => day.BeginDate >= yearItemResult.BeginDate && day.EndDate <= yearItemResult.EndDate)
                .GroupBy<ExtremaHistoryDayItem, DateTime>(_groupByFunctionExtrema)
                .ToList()
                .ForEach(group =>
                {
                    var items = group.ToList();
                    // group.Key from _groupByFunctionExtrema gives each month item its begin date;
                    // items holds that month's days.
                    ExtremaHistoryMonthItem monthItem = new ExtremaHistoryMonthItem(measure, group.Key, items);

                    monthItems.Add(monthItem);
                });

            // SetValues receives only months that had at least one day inside the year.
            yearItemResult.SetValues(monthItems);
            return yearItemResult;
        }

    }
}
