/*
 * Aggregates several ExtremaHistoryDayItem days into one item covering the last NumberOfDays days.
 * Min and Max are taken across the days whenever the day list is replaced. Value is computed
 * lazily by the measure's calculator from the days' values. Deserialize reads one day document at
 * a time and appends it, so the collection is built up day by day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;

namespace Braroren.Domovea.Business.History.Model.Extrema
{
  ///<summary>
  ///a collection of extrema day
  ///</summary>
  public class ExtremaHistoryLastXDaysItem : HistoryPeriodItemBase<Double, ExtremaHistoryDayItem>
  {
    private const String BeginDateFormat = "yyyy-MM-dd";

    #region Properties
    public Int32 NumberOfDays { get; set; }
    #endregion

    #region Constructors

    /// <summary>
    /// Starts with no days; Min and Max hold the calculator default until days are set.
    /// </summary>
    public ExtremaHistoryLastXDaysItem(Measure measure, DateTime beginDate, HistoryPeriod period, Int32 numberOfDays)
     : base(measure, beginDate, period)
    {
      Values = new List<ExtremaHistoryDayItem>();
      Min = Calculator.DefaultValue;
      Max = Calculator.DefaultValue;
      NumberOfDays = numberOfDays;
    }

    /// <summary>
    /// The day list is supplied, so extremes are computed straight away. NumberOfDays comes from
    /// the period: 30 for Last30Days, otherwise 7.
    /// </summary>
    public ExtremaHistoryLastXDaysItem(Measure measure, DateTime beginDate, HistoryPeriod period, IList<ExtremaHistoryDayItem> values)
      : base(measure, beginDate, period, values)
    {
      NumberOfDays = period == HistoryPeriod.Last30Days ? 30 : 7;
      ComputeExtremas();
    }

    #endregion

    #region Properties

    public Double Min { get; private set; }

    public Double Max { get; private set; }

    public override Boolean IsDataComplete
    {
      get
      {
        if (Values == null)
        {
          return false;
        }

        // Complete when the number of days equals NumberOfDays, for example 7 for a seven-day
        // item; a duplicated day counts toward that total.
        return Values.Count() == NumberOfDays;
      }
    }

    #endregion


    #region Methods

    ///<summary>
    /// compute extremas
    ///</summary>
    private void ComputeExtremas()
    {
      // An empty list falls back to the calculator default instead of letting LINQ throw. For
      // doubles, Min returns NaN if any day's Min is NaN, while Max ignores NaN unless every day
      // is NaN: day maxima 4, NaN, 6 give 6.
      Min = Values == null || Values.Count == 0 ? Calculator.DefaultValue : Values.Min(day => day.Min);
      Max = Values == null || Values.Count == 0 ? Calculator.DefaultValue : Values.Max(day => day.Max);
    }

    public override void SetValues(IEnumerable<ExtremaHistoryDayItem> items)
    {
      base.SetValues(items);
      ComputeExtremas();
    }

    ///<summary>
    ///compute the average value between the extremas
    ///</summary>
    protected override Double ComputeValue()
    {
      // Each day's Value is itself computed from that day's extremes; the calculator combines them
      // into one value.
      return Calculator.GetValue(Values.Select(day => day.Value));
    }


    protected override ExtremaHistoryDayItem FindItem(DateTime date)
    {
      var item = Values.SingleOrDefault(i => i.BeginDate == date);

      // A missing day is padded with an empty day whose extremes are NaN; SingleOrDefault throws
      // if two days share a BeginDate.
      return item ?? new ExtremaHistoryDayItem(Measure, date);
    }

    public override String Serialize()
    {
      return String.Empty;
    }

    public override void Deserialize(String data)
    {
      if (String.IsNullOrEmpty(data))
      {
        throw new ArgumentNullException("data");
      }

      var doc = XDocument.Parse(data);
      if (doc.Root == null)
      {
        throw new ArgumentException("The data does not contains a root XML element", "data");
      }
      var measureElement = doc.Element(Measure.Type.ToString().ToLower());
      if (measureElement == null)
      {
        throw new ArgumentException("The XML is not valid for the measure type", "data");
      }

      var measureAttribute = measureElement.Attribute("measure");
      var periodAttribute = measureElement.Attribute("period");
      if (measureAttribute == null || periodAttribute == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }

      var measureId = Int32.Parse(measureAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
      var hp = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAttribute.Value, false);

      // The input is a single-day document, so its period must be Day rather than this item's own
      // period.
      if (Measure.Id != measureId || HistoryPeriod.Day != hp)
      {
        throw new ArgumentException("The XML does not contains the data for the item", "data");
      }

      var dayAttribute = measureElement.Attribute("date");
      if (dayAttribute == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }

      var beginDate = DateTime.ParseExact(dayAttribute.Value, BeginDateFormat, CultureInfo.InvariantCulture);
      // The root element is turned back into text so the day item runs its own full Deserialize
      // and validation on it.
      var dayItem = new ExtremaHistoryDayItem(Measure, beginDate);
      dayItem.Deserialize(measureElement.ToString());
      // The day is appended to a copy of the list, so an existing day with the same date is kept
      // alongside it; SetValues then recomputes Min and Max.
      var values = Values.ToList();
      values.Add(dayItem);
      SetValues(values);
    }

    public override Boolean CanMerged(HistoryItemBase item)
    {
      if (item == null)
      {
        throw new ArgumentNullException("item");
      }
      // Only an ExtremaHistoryWeekItem with the same BeginDate and Measure is accepted for
      // merging.
      var extremaHistoryWeek = item as ExtremaHistoryWeekItem;
      if (extremaHistoryWeek == null)
      {
        return false;
      }
      return extremaHistoryWeek.BeginDate == BeginDate && extremaHistoryWeek.Measure == Measure;
    }

    public override void Merge(HistoryItemBase item)
    {
      if (item == null)
      {
        throw new ArgumentNullException("item");
      }
      var extremaLastXDaysItem = item as ExtremaHistoryWeekItem;
      if (extremaLastXDaysItem == null)
      {
        throw new ArgumentException("The item is not an instance of ExtremaHistoryLastXDaysItem class.", "item");
      }
      Merge(extremaLastXDaysItem);
    }

    #endregion
  }
}
