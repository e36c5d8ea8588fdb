namespace Braroren.Domovea.Communication.History
{
    using System;
    using System.Linq;
    using Braroren.Domovea.Business.History.Enums;
    using Braroren.Domovea.Business.History.Model.History;
    using Braroren.Domovea.Business.History.Model.Temperature;
    using Braroren.Domovea.Business.History.Model.WithTariff;
    using Braroren.Domovea.Communication.Common;
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Infrastructure.Interfaces;

    /// <summary>
    /// Provides methods to build history entities based on history of measures as well as historical cache wrapper (<see cref="IHistoryCacheService"/> object).
    /// </summary>
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        #region Methods
        #region Methods (private)
        /// <summary>
        /// Completes all sub history items of given instance of <see cref="HistoryPeriodItemWithTariffBase{TItem}"/>.
        /// </summary>
        /// <typeparam name="TItem">Concret <see cref="HistoryItemBase"/> object relative to the period item.</typeparam>
        /// <param name="itemSource">Instance (<see cref="HistoryPeriodItemWithTariffBase{TItem}"/> to complete.</param>
        private void CompleteWithSubEnergyHistoryPeriodItems<TItem>(HistoryPeriodItemWithTariffBase<TItem> itemSource)
            where TItem : HistoryItemBase
        {
            // This check comes before every branch, because each one reads
            // itemSource.HistoryPeriod and itemSource.Measure.
            ThrowHelper.TryIfNullThrowArgumentNullException(itemSource, "itemSource");

            #region sub - year
            if (HistoryPeriod.Year == itemSource.HistoryPeriod)
            {
                var yearItem = itemSource as HistoryYearItemWithTariff;
                if (null == yearItem)
                {
                    // A source whose concrete type does not match its HistoryPeriod is left as it
                    // is and raises no error. Only one region can apply, since all compare the
                    // same HistoryPeriod value.
                    return;
                }

                // All months of the year 
                var dates = yearItem.GetAllBeginDates();

                // Convert to month history item
                var monthItems = dates
                    .Select(date =>
                        GetHistoryPeriodItem<double, HistoryDayItemWithTariff>(
                            yearItem.Measure,
                            date,
                            HistoryPeriod.Month) as HistoryMonthItemWithTariff
                    );

                // Filter not empty data
                monthItems = monthItems.Where(item => !item.IsEmpty);

                // The Select and Where are deferred, so the cache lookups for each month only run
                // when SetValues enumerates the sequence. They run again on every further
                // enumeration. Empty months are dropped first, so a year with data in 3 months
                // passes 3 items, not 12.
                yearItem.SetValues(monthItems);
            }
            #endregion

            #region sub - month
            if (HistoryPeriod.Month == itemSource.HistoryPeriod)
            {
                var monthItem = itemSource as HistoryMonthItemWithTariff;
                if (null == monthItem)
                {
                    return;
                }

                // All days of the month
                var dates = monthItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as HistoryDayItemWithTariff
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                // Days without data are skipped, so a 31-day month with readings on 10 days passes
                // 10 day items to SetValues.
                monthItem.SetValues(dayItems);
            }
            #endregion

            #region sub - calendar week
            if (HistoryPeriod.CalendarWeek == itemSource.HistoryPeriod)
            {
                // In this case, initial source is a day of the concern calendar week

                var weekItem = itemSource as HistoryWeekItemWithTariff;
                if (null == weekItem)
                {
                    return;
                }

                // All days of the calendar week
                var dates = weekItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as HistoryDayItemWithTariff
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                // The days of the week are fetched at Day granularity. A week with data on only 5
                // of its 7 days yields 5 items.
                weekItem.SetValues(dayItems);
            }
            #endregion

            #region sub - last X days
            if (HistoryPeriod.XLastDays == itemSource.HistoryPeriod)
            {
                // In this case, initial source is a day of the concern X last days

                var xlastDaysItem = itemSource as HistoryLastXDaysItemWithTariff;
                if (null == xlastDaysItem)
                {
                    return;
                }

                // All days of the X last days
                var dates = xlastDaysItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as HistoryDayItemWithTariff
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                xlastDaysItem.SetValues(dayItems);
            }
            #endregion

            #region sub - custom (based on X days, 7 last days, X last months)
            // A Custom period is completed only when it is backed by a
            // HistoryLastXDaysItemWithTariff. It is filled one day at a time, as XLastDays is, so
            // a span of several months still yields one child per day with data.
            if (HistoryPeriod.Custom == itemSource.HistoryPeriod)
            {
                // In this case, initial source is a day of the concern X last days

                var customItem = itemSource as HistoryLastXDaysItemWithTariff;
                if (null == customItem)
                {
                    return;
                }

                // All days of the X last days
                var dates = customItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as HistoryDayItemWithTariff
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                customItem.SetValues(dayItems);
            }
            #endregion

            #region sub - day
            // The day is not rebuilt from child items. The same Day period is fetched from the
            // cache for the day's BeginDate and merged into the existing item.
            if (HistoryPeriod.Day == itemSource.HistoryPeriod)
            {
                var dayItem = itemSource as HistoryDayItemWithTariff;
                if (null == dayItem)
                {
                    return;
                }

                // In this case, sub item is hour full source.
                var dayHourItems = m_HistoryCacheService
                            .GetHistoryPeriodItem<double, HistoryHourItemWithTariff>(
                                itemSource.Measure,
                                dayItem.BeginDate,
                                HistoryPeriod.Day) as HistoryDayItemWithTariff;

                // When the cache holds no hours for this day, the item keeps its default hour
                // values instead of being merged with an empty result.
                if (dayHourItems.IsEmpty)
                {
                    return;
                }
                // Merge with default hour values
                dayItem.Merge(dayHourItems);
            }
            #endregion
        }

        /// <summary>
        /// Completes all sub history items of given instance of <see cref="HistoryPeriodItemBase{double,TItem}"/>.
        /// </summary>
        /// <typeparam name="TItem">Concret <see cref="HistoryItemBase"/> object relative to the period item.</typeparam>
        /// <param name="itemSource">Instance (<see cref="HistoryPeriodItemBase{TItem}"/> to complete.</param>
        private void CompleteWithSubTemperatureHistoryPeriodItems<TItem>(HistoryPeriodItemBase<double, TItem> itemSource)
            where TItem : HistoryItemBase
        {
            // This method has no Day branch, so a temperature day item returns without being
            // completed. Only Year, Month, CalendarWeek, XLastDays and Custom sources are filled.
            ThrowHelper.TryIfNullThrowArgumentNullException(itemSource, "itemSource");

            #region sub - year
            if (HistoryPeriod.Year == itemSource.HistoryPeriod)
            {
                var yearItem = itemSource as TemperatureHistoryYearItem;
                if (null == yearItem)
                {
                    return;
                }

                // All months of the year 
                var dates = yearItem.GetAllBeginDates();

                // Convert to month history item
                var monthItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, TemperatureHistoryDayItem>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Month) as TemperatureHistoryMonthItem
                    );

                // Filter not empty data
                monthItems = monthItems.Where(item => !item.IsEmpty);

                // Each month is requested with TemperatureHistoryDayItem as its item type, which
                // matches the day items the Month branch below passes to SetValues.
                yearItem.SetValues(monthItems);
            }
            #endregion

            #region sub - month
            if (HistoryPeriod.Month == itemSource.HistoryPeriod)
            {
                var monthItem = itemSource as TemperatureHistoryMonthItem;
                if (null == monthItem)
                {
                    return;
                }

                // All days of the month
                var dates = monthItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, TemperatureValueData>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as TemperatureHistoryDayItem
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                // The lookups here are deferred like the energy ones, so they run when SetValues
                // enumerates the sequence.
                monthItem.SetValues(dayItems);
            }
            #endregion

            #region sub - calendar week
            if (HistoryPeriod.CalendarWeek == itemSource.HistoryPeriod)
            {
                // In this case, initial source is a day of the concern calendar week

                var weekItem = itemSource as TemperatureHistoryWeekItem;
                if (null == weekItem)
                {
                    return;
                }

                // All days of the calendar week
                var dates = weekItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, TemperatureValueData>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as TemperatureHistoryDayItem
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                weekItem.SetValues(dayItems);
            }
            #endregion

            #region sub - last X days
            if (HistoryPeriod.XLastDays == itemSource.HistoryPeriod)
            {
                // In this case, initial source is a day of the concern X last days

                var xlastDaysItem = itemSource as TemperatureHistoryLastXDaysItem;
                if (null == xlastDaysItem)
                {
                    return;
                }

                // All days of the X last days
                var dates = xlastDaysItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, TemperatureValueData>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as TemperatureHistoryDayItem
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                xlastDaysItem.SetValues(dayItems);
            }
            #endregion

            #region sub - custom (based on X days, 7 last days, X last months)
            // As in the energy version, Custom is completed only for a
            // TemperatureHistoryLastXDaysItem, one day at a time. Any other type returns
            // untouched.
            if (HistoryPeriod.Custom == itemSource.HistoryPeriod)
            {
                // In this case, initial source is a day of the concern X last days

                var customItem = itemSource as TemperatureHistoryLastXDaysItem;
                if (null == customItem)
                {
                    return;
                }

                // All days of the X last days
                var dates = customItem.GetAllBeginDates();

                // Convert to day history item
                var dayItems = dates
                    .Select(date =>
                        m_HistoryCacheService
                            .GetHistoryPeriodItem<double, TemperatureValueData>(
                                itemSource.Measure,
                                date,
                                HistoryPeriod.Day) as TemperatureHistoryDayItem
                    );

                // Filter not empty data
                dayItems = dayItems.Where(item => !item.IsEmpty);

                customItem.SetValues(dayItems);
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
