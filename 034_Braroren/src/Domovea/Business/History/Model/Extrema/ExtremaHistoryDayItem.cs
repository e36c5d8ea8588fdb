/*
 * Holds one day of an extreme-value measure: hourly ExtremaValueData entries plus the day's Min,
 * Max and Value, where NaN means no data. Min and Max are recomputed from the hours whenever a
 * list is supplied through the list constructor, SetValues or Deserialize. Value is cached by the
 * base class and otherwise derived from the two extremes. The day is written either as a full XML
 * document with its hours (Serialize/Deserialize) or as a compact day element (AsXml/FromXml), and
 * merges hour by hour with another item for the same day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.Extrema
{
  public class ExtremaHistoryDayItem : HistoryPeriodItemBase<Double, ExtremaValueData>
  {
    #region Constants

    private const string BeginDateFormat = "yyyy-MM-dd";
    private const string DateDayFormat = "dd";
    private const string OptionalDateMonthFormat = "MM";
    private const string OptionalDateYearFormat = "yyyy";

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty day. Setting Value to NaN fills the base cache, so ComputeValue does not
    /// run until SetValues or Merge clears it.
    /// </summary>
    public ExtremaHistoryDayItem(Measure measure, DateTime beginDate)
      : base(measure, beginDate, HistoryPeriod.Day)
    {
      Min = Double.NaN;
      Max = Double.NaN;
      Value = Double.NaN;
      Values = new List<ExtremaValueData>();
    }

    /// <summary>
    /// The base keeps the given list itself as Values; ComputeExtremas then derives Min and Max
    /// from those hourly entries.
    /// </summary>
    public ExtremaHistoryDayItem(Measure measure, DateTime beginDate, Double min, Double max, IList<ExtremaValueData> values)
     : base(measure, beginDate, HistoryPeriod.Day, values)
    {
      Min = min;
      Max = max;
      ComputeExtremas();
    }

    public ExtremaHistoryDayItem(Measure measure, DateTime beginDate, IList<ExtremaValueData> values)
      : this(measure, beginDate, Double.NaN, Double.NaN, values)
    {
    }

    #endregion

    #region Properties

    public Double Min { get; private set; }

    public Double Max { get; private set; }

    /// <summary>
    /// Complete means one entry for each hour, 24 in all; any other count makes CompleteValues pad
    /// the day with FindItem placeholders.
    /// </summary>
    public override Boolean IsDataComplete
    {
      get
      {
        if (Values == null)
        {
          return false;
        }

        return Values.Count == 24;
      }
    }

    #endregion

    #region Methods
    
    ///<summary>
    /// compute extremas
    ///</summary>
    private void ComputeExtremas()
    {
      // NaN entries are filtered out and the count is checked first because LINQ Max and Min throw
      // on an empty sequence. Example: hourly maxima 3, NaN, 5 give Max 5; if every hour is NaN,
      // Max stays NaN.
      var maxElements = Values.Where(value => !Double.IsNaN(value.Maximum)).ToList();
      Max = maxElements.Count > 0 ? maxElements.Max(i => i.Maximum) : Double.NaN;
      var minElements = Values.Where(value => !Double.IsNaN(value.Minimum)).ToList();
      Min = minElements.Count > 0 ? minElements.Min(i => i.Minimum) : Double.NaN;
    }

    /// <summary>
    /// The base replaces the list and clears the cached Value; recomputing the extremes afterwards
    /// means the next Value read uses the new Min and Max.
    /// </summary>
    public override void SetValues(IEnumerable<ExtremaValueData> items)
    {
      base.SetValues(items);
      ComputeExtremas();
    }

    ///<summary>
    ///compute the average value between the extremas
    ///</summary>
    protected override Double ComputeValue()
    {
      // If either extreme is missing, the day's value is unknown; otherwise the measure's
      // calculator combines Min and Max.
      if (Double.IsNaN(Min) || Double.IsNaN(Max))
      {
        return Double.NaN;
      }
      return Calculator.GetAverage(Min, Max);
    }

    protected override ExtremaValueData FindItem(DateTime date)
    {
      // SingleOrDefault throws if two hours share a BeginDate. A missing hour yields a placeholder
      // with NaN extremes.
      var item = Values.SingleOrDefault(i => i.BeginDate == date);

      return item ?? new ExtremaValueData(date, Double.NaN, Double.NaN);
    }

    #endregion

    #region Serialization stuff

    /// <summary>
    /// Compact form without hourly data. XElement skips null content, so m and y are written only
    /// when withMonthAndYear is true; for example, day 7 gives d="07".
    /// </summary>
    public XElement AsXml(Boolean withMonthAndYear = false)
    {
      return new XElement("day",
        new XAttribute("d", BeginDate.ToString(DateDayFormat, CultureInfo.InvariantCulture)),
        withMonthAndYear
        ? new XAttribute("m", BeginDate.ToString(OptionalDateMonthFormat, CultureInfo.InvariantCulture))
        : null,
        withMonthAndYear
        ? new XAttribute("y", BeginDate.ToString(OptionalDateYearFormat, CultureInfo.InvariantCulture))
        : null,
        new XAttribute("min", Calculator.Serialize(Min)),
        new XAttribute("max", Calculator.Serialize(Max)),
        new XAttribute("value", Calculator.Serialize(Value))
        );
    }

    public void FromXml(XElement element)
    {
      element.TryIfNullThrowArgumentNullException("element");

      if (element.Name.LocalName != "day")
      {
        throw new ArgumentException("The XML element has not the good name 'day'", "element");
      }
      var day = element.Attribute("d");

      if (day == null)
      {
        throw new ArgumentException("The XML element has not the attribute 'd'", "element");
      }
      var intDay = Int32.Parse(day.Value, CultureInfo.InvariantCulture);

      var month = element.Attribute("m");
      var year = element.Attribute("y");

      // Month and year must come together. If both are absent, the current BeginDate's month and
      // year are kept, so a bare d moves the item within its month.
      if ((month != null && year == null) || (month == null && year != null))
      {
        throw new ArgumentException("The XML element has not the attribute 'm' or 'y'", "element");
      }

      var intMonth = BeginDate.Month;
      if (month != null)
      {
        intMonth = Int32.Parse(month.Value, CultureInfo.InvariantCulture);
      }
      var intYear = BeginDate.Year;
      if (year != null)
      {
        intYear = Int32.Parse(year.Value, CultureInfo.InvariantCulture);
      }

      // new DateTime throws ArgumentOutOfRangeException for an impossible day, such as d=31 in a
      // 30-day month. EndDate is recomputed to follow the new BeginDate.
      BeginDate = new DateTime(intYear, intMonth, intDay);
      EndDate = HistoryPeriodHelper.GetEndDate(BeginDate, HistoryPeriod);

      var min = element.Attribute("min");
      if (min == null)
      {
        throw new ArgumentException("The XML element has not the attribute 'min'", "element");
      }
      Min = Calculator.Deserialize(min.Value);

      var max = element.Attribute("max");
      if (max == null)
      {
        throw new ArgumentException("The XML element has not the attribute 'max'", "element");
      }
      Max = Calculator.Deserialize(max.Value);

      var value = element.Attribute("value");
      if (value == null)
      {
        throw new ArgumentException("The XML element has not the attribute 'value'", "element");
      }
      // Value is assigned directly here, so FromXml leaves the hours untouched and does not derive
      // Value from the extremes.
      Value = Calculator.Deserialize(value.Value);
    }

    public override string Serialize()
    {
      // The root element is the measure type in lower case, which matches the lookup in
      // Deserialize. Hours are sorted by BeginDate, and each hour writes its own element.
      var doc = new XDocument(
      new XDeclaration("1.0", "utf-8", null),
      new XElement(Measure.Type.ToString().ToLower(),
        new XAttribute("measure", Measure.Id),
        new XAttribute("period", HistoryPeriod),
        new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
        new XAttribute("min", Calculator.Serialize(Min)),
        new XAttribute("max", Calculator.Serialize(Max)),
        new XAttribute("value", Calculator.Serialize(Value)),
        Values.OrderBy(hour => hour.BeginDate).Select(hour => hour.AsXml())));

      return doc.ToString(SaveOptions.None);
    }

    public override void Deserialize(string data)
    {
      data.TryIfNullOrEmptyThrowArgumentNullException("data");
      var doc = XDocument.Parse(data);
      if (doc.Root == null)
      {
        throw new ArgumentException("The data does not contains a root XML element", "data");
      }
      // The root-name, measure-id and period checks below throw ArgumentException before anything
      // on the item is changed; Enum.Parse is case-sensitive.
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

      if (Measure.Id != measureId || HistoryPeriod != hp)
      {
        throw new ArgumentException("The XML does not contains the data for the item", "data");
      }

      var dayAttribute = measureElement.Attribute("date");
      if (dayAttribute == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }
      BeginDate = DateTime.ParseExact(dayAttribute.Value, BeginDateFormat, CultureInfo.InvariantCulture);

      var value = measureElement.Attribute("value");
      if (value == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }
      Value = Calculator.Deserialize(value.Value);

      var min = measureElement.Attribute("min");
      if (min == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }
      Min = Calculator.Deserialize(min.Value);

      var max = measureElement.Attribute("max");
      if (max == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }
      Max = Calculator.Deserialize(max.Value);

      // BeginDate must already be set because each ExtremaValueData is seeded with it. The Select
      // is lazy and runs when SetValues copies it into a new list.
      var hours = measureElement.Descendants("hour");
      if (hours == null)
      {
        throw new ArgumentException("The XML is malformed", "data");
      }
      var values = hours.Select(hourElement =>
      {
        var dayItem = new ExtremaValueData(BeginDate);
        dayItem.FromXml(hourElement);
        return dayItem;
      });
      // SetValues recomputes Min and Max from the hours and clears the cached Value, so the
      // extremes end up taken from the hours and Value is recomputed from them when next read.
      SetValues(values);
    }

    public override Boolean CanMerged(HistoryItemBase item)
    {
      item.TryIfNullThrowArgumentNullException("item");
      var speed = item as ExtremaHistoryDayItem;
      if (speed == null)
      {
        return false;
      }
      // Another item type returns false rather than throwing; a match needs the same start date
      // and the same Measure.
      return speed.BeginDate == BeginDate && speed.Measure == Measure;
    }

    public override void Merge(HistoryItemBase item)
    {
      item.TryIfNullThrowArgumentNullException("item");
      var speedItem = item as ExtremaHistoryDayItem;
      if (speedItem == null)
      {
        throw new ArgumentException("The item is not an instance of SpeedHistoryDayItem class.", "item");
      }
      // The base Merge checks period and begin date, merges each hour into the one it CanMerged
      // with or adds it, and then clears the cached Value.
      Merge(speedItem);
    }

    #endregion
  }
}
