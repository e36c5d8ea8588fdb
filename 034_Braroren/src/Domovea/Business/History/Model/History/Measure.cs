using System;
using Braroren.Evtarix.Business.History.Model.History;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;

namespace Braroren.Domovea.Business.History.Model.History
{
    /// <summary>
    /// Class that represents a Measure item
    /// </summary>
    public class Measure
    {
        /// <summary>
        /// Written only through the CurrentSubscription setter, which enforces the
        /// forced-subscription rule.
        /// </summary>
        private SubscriptionItem m_CurrentSubscription;

        /// <summary>
        /// Initializes a new instance of the Measure class.
        /// </summary>
        /// <param name="id">The Id of the measure</param>
        /// <param name="type">The type of the measure</param>
        /// <param name="deviceUrn">The URN of the device linked to this measure</param>
        /// <param name="isEnabled">A value that indicates if the measure is enabled</param>
        /// <param name="isSubscriptionForced">A value that indicates if the subscription is forced</param>
        /// <param name="currentSubscriptionid">The id of the current subscription</param>
        /// <param name="referenceModes">The XML that represents the reference modes</param>
        /// <param name="usageId">Usage type Id</param>
        /// <param name="gatheringId">Gathering type Id</param>
        /// <param name="isMeasureDeleted">Measure hasbeen deleted</param>
        public Measure(int id, MeasureType type, string deviceUrn, bool isEnabled, bool isSubscriptionForced, int currentSubscriptionid, byte[] referenceModes, int usageId, int gatheringId, bool isMeasureDeleted)
        {
            this.Id = id;
            this.Type = type;
            this.DeviceUrn = deviceUrn;
            this.IsEnabled = isEnabled;
            this.IsSubscriptionForced = isSubscriptionForced;
            this.CurrentSubscriptionId = currentSubscriptionid;
            this.UsageId = usageId;
            this.GatheringId = gatheringId;
            this.IsMeasureDeleted = isMeasureDeleted;
            
            // A null or empty configuration blob yields a default configuration carrying only this
            // measure's id.
            if (referenceModes != null && referenceModes.Length > 0)
            {
                this.MeasureConfiguration = XmlMeasureConfiguration.Deserialize(referenceModes);
            }
            else
            {
                this.MeasureConfiguration = new XmlMeasureConfiguration { Id = id };
            }
        }

        /// <summary>
        /// Gets the Id of the measure
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the type of the measure
        /// </summary>
        public MeasureType Type { get; private set; }

        /// <summary>
        /// Gets the URN of the device linked to this measure
        /// </summary>
        public string DeviceUrn { get; private set; }

        /// <summary>
        /// Gets or sets a value that indicates if the measure is enabled
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the Id of the current SubscriptionItem
        /// </summary>
        public int CurrentSubscriptionId { get; set; }

        /// <summary>
        /// Gets or sets the current SubscriptionItem object
        /// </summary>
        public SubscriptionItem CurrentSubscription
        {
            get { return this.m_CurrentSubscription; }

            private set
            {
                // When the subscription is forced it may never be cleared; otherwise null is
                // allowed.
                if (this.IsSubscriptionForced && value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.m_CurrentSubscription = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if the subscription is forced
        /// </summary>
        private bool IsSubscriptionForced { get; set; }

        /// <summary>
        /// Gets or sets the XML measure configuration
        /// </summary>
        public XmlMeasureConfiguration MeasureConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the Usage Type Id
        /// </summary>
        public int UsageId { get; set; }
        /// <summary>
        /// Gets or sets the Gathering Type Id
        /// </summary>
        public int GatheringId { get; set; }
        /// <summary>
        /// Gets or sets the Measure has been deleted
        /// </summary>
        public bool IsMeasureDeleted { get; set; }

        /// <summary>
        /// Dump this item as a string
        /// </summary>
        /// <returns>The dump</returns>
        public override string ToString()
        {
            return this.Id + " " + this.DeviceUrn + " " + this.Type;
        }

        /// <summary>
        /// Update the current subscription
        /// </summary>
        /// <param name="subscriptions">The linked subscriptions</param>
        public void SetCurrentSusbcription(IEnumerable<SubscriptionItem> subscriptions)
        {
            if (subscriptions == null)
            {
                throw new ArgumentNullException("subscriptions");
            }

            // SingleOrDefault throws if two subscriptions share the id; no match gives null, which
            // the setter rejects for a forced subscription.
            this.CurrentSubscription = subscriptions.SingleOrDefault(subscription => subscription.Id == this.CurrentSubscriptionId);
        }

        /// <summary>
        /// Set the measure current subscription directly
        /// </summary>
        /// <param name="subscription">The current subscription</param>
        public void SetCurrentSusbcription(SubscriptionItem subscription)
        {
            if (subscription == null)
            {
                throw new ArgumentNullException("subscription");
            }

            this.CurrentSubscription = subscription;
        }

        /// <summary>
        /// Update the current reference modes
        /// </summary>
        /// <param name="referenceModes">The new data modes</param>
        public void UpdateReferenceModes(byte[] referenceModes)
        {
            // Unlike the constructor, there is no fallback for a null or empty array here.
            this.MeasureConfiguration = XmlMeasureConfiguration.Deserialize(referenceModes);
        }

        /// <summary>
        /// Gets the reference date
        /// </summary>
        /// <param name="current">The current date</param>
        /// <param name="period">The period asked</param>
        /// <returns>The reference date</returns>
        public DateTime GetReferenceDate(DateTime current, HistoryPeriod period)
        {
            // Begin date of the period containing the current date, used as the anchor for every
            // reference mode.
            var domoveaDate = HistoryPeriodHelper.GetBeginDate(current, period);
            var referenceDate = DateTime.MinValue;

            // Without configuration MinValue is returned, so callers must treat it as "no
            // reference".
            if (this.MeasureConfiguration == null)
            {
                return referenceDate;
            }

            switch (this.MeasureConfiguration.References.Mode)
            {
                case ReferencePeriodMode.Fixed:
                    {
                        if (period == HistoryPeriod.Last30Days)
                        {
                            // For Last30Days the reference is kept at least 30 days back: a fixed
                            // date within the last 30 days is replaced by today minus 30.
                            if (this.MeasureConfiguration.References.Fixed.Date >= current.Date.AddDays(-30.0))
                            {
                                referenceDate = current.Date.AddDays(-30.0);
                            }
                            else
                            {
                                referenceDate = this.MeasureConfiguration.References.Fixed.Date;
                            }
                        }
                        else if (this.MeasureConfiguration.References.Fixed.Date >= current.Date)
                        {
                            // A fixed date that is today or later is unusable, so the day before
                            // the current period begins is used instead.
                            referenceDate = domoveaDate.AddDays(-1.0);
                        }
                        else
                        {
                            referenceDate = this.MeasureConfiguration.References.Fixed.Date;
                        }
                    }
                    break;
                case ReferencePeriodMode.Sliding:
                    {
                        // Sliding goes back Slide days from the period start, e.g. start 10 March
                        // with Slide 7 gives 3 March.
                        referenceDate = domoveaDate.AddDays(-this.MeasureConfiguration.References.Sliding.Slide);

                        if (period == HistoryPeriod.Last30Days)
                        {
                            // A sliding reference inside the last 30 days is pushed a further 30
                            // days back so the two windows do not overlap.
                            if (referenceDate >= current.Date.AddDays(-30.0))
                            {
                                referenceDate = referenceDate.AddDays(-30.0);
                            }
                        }
                    }
                    break;
                case ReferencePeriodMode.CurrentPeriod:
                    // Returns directly, so the period alignment below is skipped.
                    return domoveaDate;
            }

            switch (period)
            {
                case HistoryPeriod.Last30Days:
                    // Aligns the reference to a 30-day window boundary relative to the current
                    // period's begin date.
                    referenceDate = CalendarHelper.GetLastXDaysPeriodBeginDate(domoveaDate, referenceDate, 30);
                    break;
                case HistoryPeriod.Month:
                case HistoryPeriod.Year:
                case HistoryPeriod.Week:
                    referenceDate = HistoryPeriodHelper.GetBeginDate(referenceDate, period);
                    break;
                case HistoryPeriod.Last7Days:
                    // Moves the reference to the same weekday as the current window's first day,
                    // so the two 7-day windows line up.
                    referenceDate = CalendarHelper.DateForDayOfWeek(referenceDate, domoveaDate.DayOfWeek);
                    break;
            }
            
            return referenceDate;
        }

        /// <summary>
        /// Compute the reference date for the requesting period
        /// </summary>
        /// <param name="today">The today date of the current domovea</param>
        /// <param name="current">The current date of the current domovea</param>
        /// <param name="period">The period type of the current period</param>
        /// <param name="isToday">A value that indicates if the period is front of the today value</param>
        /// <returns>The reference date</returns>
        public DateTime GetReferenceDateLegacy(DateTime today, DateTime current, HistoryPeriod period, bool isToday)
        {
            // isToday selects the current date; otherwise the reference is computed from today.
            var current1 = isToday ? current.Date : today.Date;
            var referenceDate = today.Date;

            if (this.MeasureConfiguration == null)
            {
                // Without configuration the reference is today, unlike GetReferenceDate which
                // returns MinValue.
                return referenceDate;
            }

            switch (this.MeasureConfiguration.References.Mode)
            {
                case ReferencePeriodMode.Fixed:
                    if (this.MeasureConfiguration.References.Fixed.Date >= current1)
                    {
                        referenceDate = current1.AddDays(-1.0);
                    }
                    else
                    {
                        referenceDate = this.MeasureConfiguration.References.Fixed.Date;
                    }
                    break;
                case ReferencePeriodMode.Sliding:
                    {
                        referenceDate = current1.AddDays(-this.MeasureConfiguration.References.Sliding.Slide);

                        if (period == HistoryPeriod.Day && this.MeasureConfiguration.References.Sliding.AlignDays)
                        {
                            // Shifts the reference to the same weekday as the current day, e.g.
                            // current Monday and reference Wednesday gives an offset of 2, moving
                            // back to Monday.
                            int dayOfWeekOffset = ((int)referenceDate.DayOfWeek - (int)current1.DayOfWeek + 7) % 7;

                            referenceDate = referenceDate.AddDays(-dayOfWeekOffset);
                        }
                    }
                    break;
                case ReferencePeriodMode.CurrentPeriod:
                default:
                    break;
            }

            switch (period)
            {
                case HistoryPeriod.Week:
                    var timeDifference = current1.Subtract(referenceDate);

                    // A reference less than a week back would overlap the current week, so it is
                    // forced to exactly one week earlier.
                    if (timeDifference < TimeSpan.FromDays(7.0))
                    {
                        referenceDate = current1.AddDays(-7);
                    }

                    referenceDate = CalendarHelper.StartOfWeek(referenceDate);
                    break;
                case HistoryPeriod.Month:
                    var referenceBound = current1.AddMonths(-1);

                    // A reference later than one month back is clamped to that bound and keeps its
                    // day of month; only older references snap to the first of their month.
                    if (referenceDate > referenceBound)
                    {
                        referenceDate = referenceBound;
                    }
                    else
                    {
                        referenceDate = new DateTime(referenceDate.Year, referenceDate.Month, 1);
                    }
                    break;
                case HistoryPeriod.Year:
                    var referenceBound2 = current1.AddYears(-1);

                    // As for months: a reference within the last year is clamped to one year back,
                    // older ones snap to 1 January.
                    if (referenceDate > referenceBound2)
                    {
                        referenceDate = referenceBound2;
                    }
                    else
                    {
                        referenceDate = new DateTime(referenceDate.Year, 1, 1);
                    }
                    break;
            }

            return referenceDate;
        }
    }
}
