namespace Braroren.Domovea.Business.Inputs
{
    /// <summary>
    /// Date selection choices
    /// </summary>
    public enum DateSelectionMode
    {
        /// <summary>
        /// Any date
        /// </summary>
        All,
        /// <summary>
        /// Selection of a date in past
        /// </summary>
        PastOnly,
        /// <summary>
        /// Selection of a date in futur
        /// </summary>
        FutureOnly,
        /// <summary>
        /// Selection after a minimum boundary
        /// </summary>
        AfterMinDate,
        /// <summary>
        /// Selection before a maximum boundary
        /// </summary>
        BeforeMaxDate,
        /// <summary>
        /// Selection between two boundaries: a minimum and a maximum
        /// </summary>
        InBetween,
        None,
        Past,
        Future,
        AllowPast,
        AllowFuture,
        NoPast,
        NoFuture,
        PastAndFutureNoCurrentMonth,
        MinLimit,
        MaxLimit,
        MinMaxLimit,
        AnyFutureDate,
        BetweenDates,
        Date,
        DateOnly,
        Day,
        Month
    }
}
