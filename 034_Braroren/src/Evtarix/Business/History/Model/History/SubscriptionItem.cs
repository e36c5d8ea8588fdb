/*
 * Models a subscription that owns a list of tariffs and a dated history of tariff switches, and
 * answers which tariff applies at a moment or across a day. Switches arrive as raw
 * date-to-tariff-id pairs. Each assignment of RawTariffChanges, and each call to AddTariffChanges,
 * resolves those ids against the current Tariffs into TariffChanges, whose setter also refreshes a
 * sorted snapshot. Because ids are resolved at that moment, SetTariffs must run before raw changes
 * are supplied, or the ids map to EmptyTariff. When no switch covers a date, lookups fall back to
 * CurrentTariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Evtarix.Localization;

// ReSharper disable once CheckNamespace
namespace Braroren.Evtarix.Business.History.Model.History
{
    public class SubscriptionItem
    {
        private IList<TariffItem> m_Tariffs;
        private IDictionary<DateTime, TariffItem> m_TariffChanges;
        private IDictionary<DateTime, int> m_RawTariffChanges;
        /// <summary>
        /// Sorted copy of TariffChanges, rebuilt only when that property is assigned; the
        /// three-argument GetTariff uses it for index-based lookups.
        /// </summary>
        private SortedList<DateTime, TariffItem> m_SortedTariffChanges;

        public SubscriptionItem(int id, string name, SubscriptionType subscriptionType, int currentTariffId, string deviceTariffUrn)
            : this(id, name, subscriptionType, currentTariffId, deviceTariffUrn, false, false)
        {
        }

        public SubscriptionItem(int id, string name, SubscriptionType subscriptionType, int currentTariffId, string deviceTariffUrn, bool isProduction, bool isDefault)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            Id = id;
            Name = name;
            SubscriptionType = subscriptionType;
            // Tariffs is assigned before CurrentTariffId, so CurrentTariff starts as EmptyTariff
            // and is resolved from the id only once SetTariffs or UpdateCurrentTariff runs.
            Tariffs = new List<TariffItem>();
            TariffChanges = new SortedDictionary<DateTime, TariffItem>();
            RawTariffChanges = new  SortedDictionary<DateTime, int>();
            CurrentTariffId = currentTariffId;
            DeviceTariffUrn = deviceTariffUrn;
            IsProduction = isProduction;
            IsDefault = isDefault;
        }
        #region Properties

        public bool IsDefault { get; set; }

        public bool IsProduction { get; set; }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public SubscriptionType SubscriptionType { get; set; }

        public TariffItem CurrentTariff { get; private set; }

        public int CurrentTariffId { get; private set; }

        public string DeviceTariffUrn { get; set; }

        public IList<TariffItem> Tariffs
        {
            get
            {
                return m_Tariffs;
            }
            private set
            {
                // Null is replaced by an empty list, and each assignment re-resolves CurrentTariff
                // from CurrentTariffId.
                m_Tariffs = value ?? new List<TariffItem>();
                UpdateCurrentTariffFromId();
            }
        }

        public IDictionary<DateTime, TariffItem> TariffChanges 
        { 
            get
            {
                return m_TariffChanges;
            }
            set
            {
                // Null becomes an empty sorted dictionary. The snapshot is taken here, so entries
                // added to the returned dictionary afterwards are not seen by it.
                m_TariffChanges = value ?? new SortedDictionary<DateTime, TariffItem>();
                m_SortedTariffChanges = new SortedList<DateTime, TariffItem>(m_TariffChanges);
            }
        }

        public IDictionary<DateTime, int> RawTariffChanges 
        {
            get
            {
                return m_RawTariffChanges;
            }
            set
            {
                m_RawTariffChanges = value ?? new SortedDictionary<DateTime, int>();
                UpdateTariffChanges();
            }    
        }
        #endregion Properties

        public override string ToString()
        {
            return Id + " " + Name;
        }

        private void UpdateTariffChanges()
        {
            // Each id is looked up with GetTariff(int), so ids missing from Tariffs become
            // EmptyTariff. The result goes through the TariffChanges setter, which rebuilds the
            // sorted snapshot.
            TariffChanges = m_RawTariffChanges.ToDictionary(change => change.Key, change => GetTariff(change.Value));
        }

        private void UpdateCurrentTariffFromId()
        {
            if (Tariffs == null)
            {
                return;
            }
            CurrentTariff = Tariffs.SingleOrDefault(tariff => tariff.Id == CurrentTariffId) ?? TariffItem.EmptyTariff;
        }

        /// <summary>
        /// Returns EmptyTariff for an unknown id, and SingleOrDefault throws
        /// InvalidOperationException when the id occurs more than once.
        /// </summary>
        public TariffItem GetTariff(int id)
        {
            return Tariffs.SingleOrDefault(tariff => tariff.Id == id) ?? TariffItem.EmptyTariff;
        }

        public TariffItem GetTariff(DateTime date)
        {
            if (TariffChanges.Count == 0)
            {
                return CurrentTariff;
            }
            if (TariffChanges.ContainsKey(date)) 
            {
                return TariffChanges[date];
            }
            // Takes the latest change on or before the date, falling back to the current tariff when
            // none comes before it.
            KeyValuePair<DateTime, TariffItem> kvp = TariffChanges.LastOrDefault(change => change.Key <= date);
            // A default pair means no change lies at or before the date, for example a date
            // earlier than the first switch.
            if (!kvp.Equals(default(KeyValuePair<DateTime, TariffItem>)))
            {
                return kvp.Value;
            }
            return CurrentTariff;
        }

        /// <summary>
        /// Cursor-style lookup for callers walking dates forward: lastTariffChangeDate is the
        /// tariffChangeDate from the previous call. If the new date still lies between that change
        /// and the next one, the answer comes from the snapshot without a scan. Example: with
        /// switches on 1 Jan and 1 Mar, last 1 Jan and date 10 Feb, the index is 0 and the next key
        /// 1 Mar is later, so the 1 Jan tariff is returned with tariffChangeDate 1 Jan.
        /// </summary>
        public TariffItem GetTariff(DateTime date, DateTime lastTariffChangeDate, out DateTime tariffChangeDate)
        {
            if (TariffChanges.Count == 0)
            {
                tariffChangeDate = DateTime.MinValue;
                return CurrentTariff;
            }
            if (TariffChanges.ContainsKey(date))
            {
                tariffChangeDate = date;
                return TariffChanges[date];
            }
            if (m_SortedTariffChanges == null)
            {
                m_SortedTariffChanges = new SortedList<DateTime, TariffItem>(TariffChanges);
            }
            int lastTariffKeyIndex = m_SortedTariffChanges.IndexOfKey(lastTariffChangeDate);
            // The shortcut applies only when the previous change date is a known key and is
            // strictly earlier than the requested date.
            if (lastTariffKeyIndex != -1 && lastTariffChangeDate < date)
            {
                // The previous change is the last one recorded, so it stays in force for any later
                // date.
                if (m_SortedTariffChanges.Count == lastTariffKeyIndex + 1)
                {
                    tariffChangeDate = lastTariffChangeDate;
                    return m_SortedTariffChanges[tariffChangeDate];
                }
                DateTime nextTariffChangeDate = m_SortedTariffChanges.Keys[lastTariffKeyIndex + 1];
                if (date < nextTariffChangeDate)
                {
                    tariffChangeDate = lastTariffChangeDate;
                    return m_SortedTariffChanges[tariffChangeDate];
                }
            }
            // Fallback scan for the latest switch on or before the date. tariffChangeDate is
            // DateTime.MinValue when none exists, and CurrentTariff is returned.
            KeyValuePair<DateTime, TariffItem> pair = TariffChanges.LastOrDefault(change => change.Key <= date);
            if (pair.Equals(default(KeyValuePair<DateTime, TariffItem>)))
            {
                tariffChangeDate = DateTime.MinValue;
                return CurrentTariff;
            }
            tariffChangeDate = pair.Key;
            return pair.Value;
        }
        
        public void SetTariffs(IEnumerable<TariffItem> tariffs)
        {
            if (tariffs == null)
            {
                throw new ArgumentNullException("tariffs");
            }
            // Only tariffs whose SubscriptionId equals this Id are kept. Assignment goes through
            // the Tariffs setter and re-resolves CurrentTariff, but TariffChanges is not
            // re-resolved.
            Tariffs = tariffs.Where(tariff => tariff.SubscriptionId == Id).ToList();
        }

        public void SetCurrentTariff(TariffItem tariff)
        {
            if (tariff == null)
            {
                throw new ArgumentNullException("tariff");
            }
            // Setting both the id and the object lets later UpdateCurrentTariffFromId calls keep
            // this tariff as long as it is in Tariffs.
            CurrentTariffId = tariff.Id;
            CurrentTariff = tariff;
        }

        // ReSharper disable once UnusedMember.Global
        public void UpdateCurrentTariff()
        {
            // Resolution order is the tariff matching CurrentTariffId, then the tariff of the last
            // recorded switch, then the first tariff in Tariffs; that last step throws
            // InvalidOperationException if Tariffs is empty.
            UpdateCurrentTariffFromId();
            if (TariffChanges.Count > 0 && CurrentTariff == TariffItem.EmptyTariff)
            {
                SetCurrentTariff(TariffChanges.Last().Value);
            }
            if (CurrentTariff == TariffItem.EmptyTariff)
            {
                SetCurrentTariff(Tariffs.First());
            }
        }

        public void AddTariffChanges(IDictionary<DateTime, int> changes)
        {
            // Incoming entries overwrite raw changes that have the same timestamp and are added
            // otherwise. The whole raw set is then re-resolved, which rebuilds TariffChanges and
            // its snapshot.
            changes.ToList().ForEach(change =>
                                         {
                                             if (m_RawTariffChanges.ContainsKey(change.Key))
                                             {
                                                 m_RawTariffChanges[change.Key] = change.Value;
                                             }
                                             else
                                             {
                                                 m_RawTariffChanges.Add(change);
                                             }
                                         });
            UpdateTariffChanges();
        }

        /// <summary>
        /// Returns the tariff in force at the start of the day, keyed by day.Date, plus each switch
        /// later that day, keyed by its exact time. Example: switches on 1 Apr (T1) and 5 May 14:00
        /// (T2), with day 5 May 00:00, give {5 May 00:00: T1, 5 May 14:00: T2}.
        /// </summary>
        public Dictionary<DateTime, TariffItem> GetDayTariffChanges(DateTime day)
        {
            if (TariffChanges.Count == 0)
            {
                // ReSharper disable RedundantNameQualifier
                return new Dictionary<DateTime, TariffItem>()
                           {
                               {day.Date, CurrentTariff}
                           };
                // ReSharper restore RedundantNameQualifier
            }
            // Keeps switches dated on or before the day and drops every later one.
            List<KeyValuePair<DateTime, TariffItem>> relevantChanges = TariffChanges.Where(change => change.Key.Date <= day.Date).ToList();
            // No switch reaches the day, so GetTariff falls back to CurrentTariff for the single
            // start-of-day entry.
            if (relevantChanges.Count == 0)
            {
                // ReSharper disable RedundantNameQualifier
                return new Dictionary<DateTime, TariffItem>()
                           {
                               {day.Date, GetTariff(day.Date)}
                           };
                // ReSharper restore RedundantNameQualifier
            }
            TariffItem activeTariff = TariffItem.EmptyTariff;
            var tariffChanges = new Dictionary<DateTime, TariffItem>();
            foreach (KeyValuePair<DateTime, TariffItem> change in relevantChanges)
            {
                // A change strictly before the day's start sets the starting tariff; a change at
                // exactly midnight sets it as well.
                if (change.Key < day || change.Key == day.Date)
                {
                    activeTariff = change.Value;
                }
                else
                {
                    // Switches after the given moment but within the same day become intra-day
                    // entries.
                    tariffChanges.Add(change.Key, change.Value);
                }
            }
            // ReSharper disable RedundantNameQualifier
            var firstChange = new Dictionary<DateTime, TariffItem>
                                  {
                                      {day.Date, activeTariff}
                                  };
            // ReSharper restore RedundantNameQualifier
            return firstChange.Concat(tariffChanges).ToDictionary(change => change.Key, change => change.Value);
        }   
    }
}
