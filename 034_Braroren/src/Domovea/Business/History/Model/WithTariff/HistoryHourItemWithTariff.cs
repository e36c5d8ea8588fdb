using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Serialization;

namespace Braroren.Domovea.Business.History.Model.WithTariff
{
	/// <summary>
	/// Hour history value container.
	/// </summary>
	public class HistoryHourItemWithTariff : HistoryPeriodItemWithTariffBase<HistoryValueWithTariffData>
	{
		/// <summary>
		/// The value date format.
		/// </summary>
		private const string ValueDateFormat = "HH";

		/// <summary>
		/// The format used to parse the hour of the value.
		/// </summary>
		private const string ParseValueDateFormat = "hh";

		/// <summary>
		/// The string that separates the different values of the item.
		/// </summary>
		private const string DataSeparator = ";";

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryHourItemWithTariff"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		public HistoryHourItemWithTariff(Model.History.Measure measure, DateTime beginDate)
			: this(measure, beginDate, measure.CurrentSubscription)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryHourItemWithTariff"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="subscription">The subscription.</param>
		public HistoryHourItemWithTariff(Model.History.Measure measure, DateTime beginDate, SubscriptionItem subscription)
			: base(measure, beginDate, HistoryPeriod.Hour, subscription)
		{
			Values = new List<HistoryValueWithTariffData>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryHourItemWithTariff"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="data">The data.</param>
		public HistoryHourItemWithTariff(Model.History.Measure measure, DateTime beginDate, SubscriptionItem subscription, Dictionary<DateTime, double> data)
			: base(measure, beginDate, HistoryPeriod.Hour, subscription)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(data, "data");
			ThrowHelper.TryIfNullThrowArgumentNullException(subscription, "subscription");

			DateTime lastTariffChange = DateTime.MinValue;
			// Both ends are inclusive, so a reading exactly at EndDate falls in this hour as well
			// as possibly the next one.
			Values = data.Where(pair => pair.Key >= BeginDate && pair.Key <= EndDate)
				.OrderBy(pair => pair.Key)
				.Select(pair =>
				        {
				        	var valueData = new HistoryValueWithTariffData(pair.Key, pair.Value, Calculator);
				        	// The tariff change date carries from one reading to the next, so the
				        	// readings must be taken in time order; Dictionary order is not
				        	// guaranteed to be sorted.
				        	lastTariffChange = valueData.SetTariff(subscription, lastTariffChange);
				        	return valueData;
				        }).ToList();
		}

		#region IHistoryItem members

		/// <summary>
		/// Gets a value indicating whether this instance contains all the required data for the current period.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is data complete; otherwise, <c>false</c>.
		/// </value>
		public override bool IsDataComplete
		{
			// An hour always reports complete, whatever readings it holds.
			get { return true; }
		}

		#endregion IHistoryItem members

		#region Completed values for the day

		/// <summary>
		/// Gets the completed values for the day.
		/// </summary>
		/// <value>The completed values.</value>
		public override IEnumerable<HistoryValueWithTariffData> CompleteValues
		{
			get { return Values; }
		}

		#endregion Completed values for the day

		/// <summary>
		/// Computes the value for the history item.
		/// </summary>
		/// <returns>The computed value.</returns>
		protected override double ComputeValue()
		{
			return Calculator.GetValue(Values.Select(item => item.Value));
		}

		/// <summary>
		/// Finds the item at the specified date in the Values collection property. If no item is found, a new item is created but not added to the collection.
		/// </summary>
		/// <param name="date">The date.</param>
		/// <returns>The item at the specified date or a new item.</returns>
		protected override HistoryValueWithTariffData FindItem(DateTime date)
		{
			// Throws if two readings share a timestamp, so readings must stay unique per DateTime.
			HistoryValueWithTariffData item = Values.SingleOrDefault(i => i.DateTime == date);

			return item ?? new HistoryValueWithTariffData(date, Calculator);
		}

		#region Manage tariffs

		/// <summary>
		/// Fills the costs by tariffs according to the values.
		/// </summary>
		protected override void FillCostsByTariffs()
		{
			// If there is no value, exits !
			if (Values == null)
			{
				return;
			}

	
			// Totals are reset before adding, so calling this twice never doubles the costs.
			CostByTariffs.ToList().ForEach(item =>
			                               {
			                               	item.Cost = 0;
			                               	item.Value = 0;
			                               });

			Values.ToList().ForEach(data =>
			                        {
			                        	double value = data.Value;
			                        	double costPerWatt = data.TariffCost;
			                        	int tariffId = data.Tariff.Id;

			                        	// Readings whose tariff has no entry in CostByTariffs are
			                        	// dropped from the per-tariff totals.
			                        	if (!CostByTariffs.Contains(tariffId))
			                        	{
			                        		return;
			                        	}

			                        	CostByTariffs[tariffId].Cost += Calculator.GetCost(costPerWatt, value);
			                        	CostByTariffs[tariffId].Value = Calculator.Add(CostByTariffs[tariffId].Value, value);
			                        });
		}

		#endregion Manage tariffs

		#region Serialization

		/// <summary>
		/// Returns an XML element that represents the current instance.
		/// </summary>
		/// <returns>
		/// An XML element that represents the current instance.
		/// </returns>
		public XElement AsXml()
		{
			var document = new XElement("hour",
				new XAttribute("h", BeginDate.ToString(ValueDateFormat, CultureInfo.InvariantCulture)),
			    new XAttribute("value", Calculator.Serialize(Value)),
			    new XAttribute("cost", Cost.ToString(CostFormat, CultureInfo.InvariantCulture)),
			    new XAttribute("data", SerializationHelper.Serialize(Values.AsEnumerable(), value => value.Serialize(), DataSeparator)),
			    DataByTariffAsXml());

			return document;
		}

		/// <summary>
		/// From the XML DOM element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="isTariffDataInvalid"></param>
		public void FromXml(XElement element, bool isTariffDataInvalid)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Name.LocalName != "hour")
			{
				throw new ArgumentException("The XML element has not the good name 'hour'", "element");
			}

			XAttribute date = element.Attribute("h");
			if (date == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'h'", "element");
			}
			// "hh" parses the hour text as a TimeSpan, so "13" becomes 13 hours; it reads what
			// AsXml writes with "HH". The value is added to BeginDate, so the item must start at
			// midnight and this must run only once.
			TimeSpan hour = TimeSpan.ParseExact(date.Value, ParseValueDateFormat, CultureInfo.InvariantCulture);
			BeginDate = BeginDate.Add(hour);
			EndDate = HistoryPeriodHelper.GetEndDate(BeginDate, HistoryPeriod);

			XAttribute data = element.Attribute("data");
			if (data == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'data'", "element");
			}
			// An empty data attribute leaves Values as it was, for example the empty list set by
			// the constructor.
			if (!string.IsNullOrEmpty(data.Value))
			{
				DateTime lastTariffChangeDate = DateTime.MinValue;
				var values = SerializationHelper.Deserialize(data.Value,
				                            item =>
				                            {
				                            	var value = new HistoryValueWithTariffData(BeginDate, Calculator);
				                            	value.Deserialize(item);
				                            	// Same running tariff change date as the
				                            	// constructor, so the serialized readings must stay
				                            	// in time order.
				                            	lastTariffChangeDate = value.SetTariff(Subscription, lastTariffChangeDate);
				                            	return value;
				                            },
				                            DataSeparator);
				SetValues(values);
			}

			if (isTariffDataInvalid)
			{
				FillCostsByTariffs();
			}
			else
			{
				var dataElements = element.Descendants();
				DataByTariffFromXml(dataElements);
			}
		}

		/// <summary>
		/// Serializes the current instance to a <see cref="string"/>.
		/// </summary>
		/// <returns>
		/// The serialization of the current instance as the <see cref="string"/> data.
		/// </returns>
		public override string Serialize()
		{
			// Hours are only saved inside their day, through AsXml.
			throw new InvalidOperationException("Must use the AsXml() method for serialization.");
		}

		/// <summary>
		/// Deserializes the specified data and initializes the current instance.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public override void Deserialize(string data)
		{
			throw new InvalidOperationException("Must use the FromXml(XElement) method for deserialization.");
		}

		#endregion Serialization

		#region Merge

		/// <summary>
		/// Determines whether the item can be merged with another item.
		/// </summary>
		/// <param name="item">The source item to test the merge.</param>
		/// <returns><value>true</value> if this instance can be merged with the specified item; otherwise, <value>false</value>.</returns>
		public override bool CanMerged(Model.History.HistoryItemBase item)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

			HistoryHourItemWithTariff historyItem = item as HistoryHourItemWithTariff;
			if (historyItem == null)
			{
				return false;
			}

			return historyItem.BeginDate == BeginDate && historyItem.EndDate == EndDate;
		}

		/// <summary>
		/// Merges the owner item with the specified const item.
		/// </summary>
		/// <param name="item">The data source.</param>
		/// <exception cref="T:System.ArgumentException">The item is not an instance of HistoryHourItemWithTariff class.</exception>
		public override void Merge(Model.History.HistoryItemBase item)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

			HistoryHourItemWithTariff historyItem = item as HistoryHourItemWithTariff;
			if (historyItem == null)
			{
				throw new ArgumentException("The item is not an instance of HistoryHourItemWithTariff class.", "item");
			}

			Merge(historyItem);
		}

		#endregion Merge
	}
}
