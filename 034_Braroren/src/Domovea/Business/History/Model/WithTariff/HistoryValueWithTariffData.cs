using System;
using System.Globalization;

using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.WithTariff
{
    /// <summary>
    /// Provides the data for a history value with his tariff
    /// </summary>
    public class HistoryValueWithTariffData : HistoryItemBase
    {
        /// <summary>
        /// The date format
        /// </summary>
        private const string DateFormat = "mm:ss";

        /// <summary>
        /// The parse date format
        /// </summary>
        private const string ParseDateFormat = "mm\\:ss";

        /// <summary>
        /// The data separator
        /// </summary>
        private const char DataSeparator = '|';

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryValueWithTariffData"/> class.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="calculator">The calculator.</param>
        /// <exception cref="System.ArgumentNullException">If the calculator is null</exception>
        public HistoryValueWithTariffData(DateTime dateTime, IHistoryCalculator<double> calculator)
        {
            // The calculator is required because Serialize and Deserialize delegate the value
            // format to it; every other constructor chains here, so this check covers them all.
            ThrowHelper.TryIfNullThrowArgumentNullException(calculator,"calculator");

            this.Calculator = calculator;
            this.DateTime = dateTime;
            // Until a tariff is set the item is priced by the empty tariff with a cost of zero, so
            // it never carries a null tariff.
            this.Tariff = TariffItem.EmptyTariff;
            this.TariffCost = 0.0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryValueWithTariffData"/> class.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="value">The value.</param>
        /// <param name="calculator">The calculator.</param>
        /// <exception cref="System.ArgumentNullException">If the calculator is null</exception>
        public HistoryValueWithTariffData(DateTime dateTime, double value, IHistoryCalculator<double> calculator)
            : this(dateTime,calculator)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryValueWithTariffData"/> class.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="value">The value.</param>
        /// <param name="subscription">The subscription.</param>
        /// <param name="calculator">The calculator.</param>
        /// <exception cref="System.ArgumentNullException">If the subscription is null</exception>
        public HistoryValueWithTariffData(DateTime dateTime,double value,SubscriptionItem subscription,IHistoryCalculator<double> calculator)
            : this(dateTime,value,calculator)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(subscription, "subscription");

            // The tariff is looked up from the subscription at this item's date, so the date must
            // already be set by the chained constructor.
            this.SetTariff(subscription);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryValueWithTariffData"/> class.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <param name="value">The value.</param>
        /// <param name="tariff">The tariff.</param>
        /// <param name="calculator">The calculator.</param>
        /// <exception cref="System.ArgumentNullException">If the tariff is null</exception>
        public HistoryValueWithTariffData(DateTime dateTime, double value, TariffItem tariff, IHistoryCalculator<double> calculator)
            : this(dateTime,value,calculator)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(tariff,"tariff");

            this.Tariff = tariff;
            // The cost is read from the tariff at this item's own date, so the same tariff can
            // give different costs for different items.
            this.TariffCost = tariff.GetCost(this.DateTime);
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime DateTime { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double Value { get; private set; }

        /// <summary>
        /// Gets the tariff.
        /// </summary>
        /// <value>
        /// The tariff.
        /// </value>
        public TariffItem Tariff { get; private set; }

        /// <summary>
        /// Gets the tariff cost.
        /// </summary>
        /// <value>
        /// The tariff cost.
        /// </value>
        public double TariffCost { get; private set; }

        /// <summary>
        /// Gets or sets the calculator.
        /// </summary>
        /// <value>
        /// The calculator.
        /// </value>
        private IHistoryCalculator<double> Calculator { get; set; }

        /// <summary>
        /// Sets the tariff.
        /// </summary>
        /// <param name="subscription">The subscription.</param>
        /// <exception cref="System.ArgumentNullException">If the subscription is null</exception>
        public void SetTariff(SubscriptionItem subscription)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(subscription, "subscription");

            var tariff = subscription.GetTariff(this.DateTime);

            // A subscription with no tariff for the date is treated as an error rather than
            // falling back to the empty tariff.
            if (tariff == null)
                throw new InvalidOperationException("Unable to find the tariff from the subscription for the date");

            this.Tariff = tariff;
            this.TariffCost = tariff.GetCost(this.DateTime);
        }

        /// <summary>
        /// Sets the tariff.
        /// </summary>
        /// <param name="subscription">The subscription.</param>
        /// <param name="lastTariffChangeDate">the date where the tariff was changing</param>
        /// <returns>If the tariff was changed this method returns the old tariff modification date or if the tariff was not changing cette method returns <see cref="DateTime.MinValue"/> value</returns>
        /// <exception cref="System.ArgumentNullException">If the subscription is null</exception>
        public DateTime SetTariff(SubscriptionItem subscription, DateTime lastTariffChangeDate)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(subscription, "subscription");

            DateTime modificationDate;

            // The lookup also reports through modificationDate the tariff change it used, which is
            // returned so the caller can pass it back for the next item.
            var tariff = subscription.GetTariff(this.DateTime, lastTariffChangeDate, out modificationDate);

            if (tariff == null)
                throw new InvalidOperationException("Unable to find the tariff from the subscription for the date");

            this.Tariff = tariff;
            this.TariffCost = tariff.GetCost(this.DateTime);

            return modificationDate;
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <returns>
        /// Returns the serialized data
        /// </returns>
        public override string Serialize()
        {
            // Only the minutes and seconds of the date are written, for example 14:05 then the
            // separator then the calculator's value; the rest of the date must come from the
            // enclosing period when reading back.
            return string.Format(CultureInfo.InvariantCulture
                , "{0}{2}{1}"
                , this.DateTime.ToString(DateFormat,CultureInfo.InvariantCulture)
                , this.Calculator.Serialize(this.Value)
                , DataSeparator);
        }

        /// <summary>
        /// Deserializes the specified datas.
        /// </summary>
        /// <param name="datas">The datas.</param>
        /// <exception cref="System.ArgumentNullException">If datas is null or empty</exception>
        /// <exception cref="System.FormatException">If the data does not have the good format</exception>
        /// <see cref="Serialize"/>
        public override void Deserialize(string datas)
        {
            // An empty string is rejected the same way as null.
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(datas,"datas");

            var splitDatas = datas.Split(DataSeparator);

            // Extra fields after the second are ignored; only fewer than two fields fail.
            if(splitDatas.Length < 2)
                throw new FormatException("The datas does not have the good format for deserialize it");

            // Determine the date, because the date is not saved in fully format (= only with the minutes and the seconds)
            var time = TimeSpan.ParseExact(splitDatas[0], ParseDateFormat, CultureInfo.InvariantCulture);
            // The parsed time is added to the current DateTime, so the instance must hold the base
            // date with zero minutes and seconds beforehand; calling this twice adds the time
            // twice.
            this.DateTime = this.DateTime.Add(time);

            // Compute the value
            this.Value = this.Calculator.Deserialize(splitDatas[1]);
        }

        /// <summary>
        /// Determines whether this instance can merged the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if this instance can merged the specified item; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">If item is null</exception>
        public override bool CanMerged(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item,"item");

            // An item of another history type is not an error here; it simply cannot be merged.
            var castedItem = item as HistoryValueWithTariffData;

            if (castedItem == null)
                return false;

            // Items match on the exact date and time, down to the seconds kept by the serialized
            // form.
            return castedItem.DateTime == this.DateTime;
        }

        /// <summary>
        /// Merges the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="System.ArgumentNullException">If item is null</exception>
        /// <exception cref="System.ArgumentException">If item is not an instance of <see cref="HistoryValueWithTariffData"/> class</exception>
        public override void Merge(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item,"item");

            var castedItem = item as HistoryValueWithTariffData;

            if(castedItem == null)
                throw new ArgumentException("The item is not an instance of HistoryValueWithTariffData class.","item");

            // Merging replaces the value with the other item's value; the tariff and its cost are
            // left as they were.
            this.Value = castedItem.Value;
        }
    }
}
