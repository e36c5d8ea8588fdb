using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Utils;

namespace Braroren.Domovea.Business.History.Model.History
{
  ///<summary>
  ///Abstract class representing an history item
  ///</summary>
  ///<typeparam name="T">type of the history item</typeparam>
  ///<typeparam name="TItem">subitems type</typeparam>
  public abstract class HistoryPeriodItemBase<T, TItem> : HistoryItemBase
    where T : struct
    where TItem : HistoryItemBase
  {
    /// <summary>
    /// Null means the value must be recomputed; Merge and SetValues reset it so the next read of
    /// Value recomputes.
    /// </summary>
    private T? m_internalValue;

    /// <summary>
    /// Filled on first call to GetAllBeginDates and never reset, so changing the dates later leaves
    /// it stale.
    /// </summary>
    private IList<DateTime> m_beginDates;

    /// <summary>
    /// Begin date is snapped to the start of the period and end date derived from it, so callers
    /// may pass any date inside the period.
    /// </summary>
    protected HistoryPeriodItemBase(Measure measure, DateTime beginDate, HistoryPeriod historyPeriod)
    {
      if (measure == null)
      {
        throw new ArgumentNullException("measure");
      }
      // A measure with no matching calculator is rejected here rather than failing later inside a
      // computation.
      Calculator = HistoryCalculatorFactory.Create<T>(measure);
      if (Calculator == null)
      {
        throw new InvalidOperationException("unable to create the calculator for the measure");
      }
      Measure = measure;
      BeginDate = HistoryPeriodHelper.GetBeginDate(beginDate, historyPeriod);
      EndDate = HistoryPeriodHelper.GetEndDate(BeginDate, historyPeriod);
      HistoryPeriod = historyPeriod;
    }

    /// <summary>
    /// The given list is kept as is, not copied, so later Add calls modify the caller's list.
    /// </summary>
    protected HistoryPeriodItemBase(Measure measure, DateTime beginDate, HistoryPeriod historyPeriod, IList<TItem> values)
    {
      if (measure == null)
      {
        throw new ArgumentNullException("measure");
      }
      if (values == null)
      {
        throw new ArgumentNullException("values");
      }
      Calculator = HistoryCalculatorFactory.Create<T>(measure);
      if (Calculator == null)
      {
        throw new InvalidOperationException("unable to create the calculator for the measure");
      }
      Measure = measure;
      BeginDate = HistoryPeriodHelper.GetBeginDate(beginDate, historyPeriod);
      EndDate = HistoryPeriodHelper.GetEndDate(BeginDate, historyPeriod);
      HistoryPeriod = historyPeriod;
      Values = values;
    }



    #region Properties

    public IList<TItem> Values
    {
      get;
      protected set;
    }

    protected IHistoryCalculator<T> Calculator
    {
      get;
      private set;
    }

    ///<summary>
    ///the associated measure
    ///</summary>
    public Measure Measure
    {
      get;
      private set;
    }

    ///<summary>
    /// last date where a measure was published for this history item
    ///</summary>
    public DateTime EndDate
    {
      get;
      protected set;
    }

    ///<summary>
    ///the historique period
    ///</summary>
    public HistoryPeriod HistoryPeriod
    {
      get;
      private set;
    }

    /// <summary>
    /// Lazily computed and cached; assigning through the protected setter bypasses ComputeValue.
    /// </summary>
    public T Value
    {
      get
      {
        if (!m_internalValue.HasValue)
        {
          m_internalValue = ComputeValue();
        }
        return m_internalValue.Value;
      }
      protected set
      {
        m_internalValue = value;
      }
    }

    public Boolean IsEmpty
    {
      get
      {
        return Values == null || Values.Count == 0;
      }
    }

    ///<summary>
    ///Flag indicating whether or not the data is complete
    ///</summary>
    public abstract Boolean IsDataComplete { get; }

    ///<summary>
    ///indicate that we want save values into database during a merge, we don't want to save it in general for hours
    ///but on specific cases, we want to store as if we have an empty day.
    ///</summary>
    public Boolean SaveCacheData
    {
      get;
      set;
    }

    ///<summary>
    ///Sub Items values whenever, the data exists or not
    ///</summary>
    public virtual IEnumerable<TItem> CompleteValues
    {
      get
      {
        //if we don't have data, generate missing data, otherwise return data itself
        if (!IsDataComplete)
        {
          // Gaps are filled by FindItem, which returns a placeholder for each missing sub-period,
          // so the sequence always covers the whole period.
          return GetAllBeginDates().Select(FindItem);
        }
        return Values;
      }
    }

    #endregion

    #region Methods

    ///<summary>
    ///Add a sub item to the internal collection
    ///</summary>
    ///<param name="item">item to add</param>
    protected virtual void Add(TItem item)
    {
      Values.Add(item);
    }

    ///<summary>
    ///Compute the internal value
    ///</summary>
    ///<returns>computed value</returns>
    protected abstract T ComputeValue();


    ///<summary>
    ///Find's an item according to the specified period
    ///</summary>
    ///<param name="date">date of the item</param>
    ///<returns>the corresponding item</returns>
    protected abstract TItem FindItem(DateTime date);

    ///<summary>
    ///List of all dates between the date of the item and the last item
    ///For instance if we have a year, then we have all months, if we have a week, we have 7 days
    ///</summary>
    ///<returns>the list of dates</returns>
    public virtual IEnumerable<DateTime> GetAllBeginDates()
    {
      if (m_beginDates == null)
      {
        m_beginDates = new List<DateTime>();
        var interval = HistoryPeriodHelper.GetItemInterval(HistoryPeriod);
        // EndDate is exclusive. Example: a week starting Monday with a one-day interval yields 7
        // dates.
        for (var currentDate = BeginDate; currentDate < EndDate;)
        {
          m_beginDates.Add(currentDate);

          //for current year, we iterate item by item (which is months) rather than adding some timespans
          //because of complexity of this task according to leap years.
          //and we manipulate month only for current year but each month will become a day on cloud
          currentDate = HistoryPeriod == HistoryPeriod.Year ? currentDate.AddMonths(1) : currentDate.Add(interval);
        }
      }

      return m_beginDates;
    }

    ///<summary>
    /// for instance we get a call by the cloud with the current day
    ///we merge the response with the file (for instance an hour stock file or the cached data)
    ///</summary>
    ///<param name="historyItem">the instance to merge</param>
    public virtual void Merge(HistoryPeriodItemBase<T, TItem> historyItem)
    {
      if (historyItem == null)
        throw (new ArgumentNullException("historyItem"));
      // Only items covering exactly the same period and start can be merged.
      if (historyItem.HistoryPeriod != HistoryPeriod ||
        historyItem.BeginDate != BeginDate)
        throw (new ArgumentException("Unable to merge two instance with different history period and begin date",
          "historyItem"));

      // ToList copies the source first, so the incoming collection is not enumerated while items
      // are added.
      historyItem.Values.ToList().ForEach(valueItem =>
        {
          // SingleOrDefault throws if more than one existing sub-item accepts the incoming one, so
          // Values must hold no duplicates.
          var value = Values.SingleOrDefault(valueItem1 => valueItem1.CanMerged(valueItem));
          if (value != null)
            value.Merge(valueItem);
          else Add(valueItem);
        });
      m_internalValue = null;
    }

    ///<summary>
    /// set the list of values and force recalculation
    ///</summary>
    ///<param name="items">values</param>
    public virtual void SetValues(IEnumerable<TItem> items)
    {
      // Copies the items, so later changes to the source do not affect this item.
      Values = new List<TItem>(items);
      m_internalValue = null;
    }

    public override string ToString()
    {
      return HistoryPeriod + " " + BeginDate + " " + Value + " " + IsDataComplete;
    }
    #endregion
  }
}
