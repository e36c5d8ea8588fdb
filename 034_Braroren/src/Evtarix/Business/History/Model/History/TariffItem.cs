/*
 * Describes one tariff of a subscription: its ids, display name, current cost and a dated history
 * of cost changes. AddCostChange keeps that history sorted and drops entries later than the newest
 * addition. GetCost reads the cost in force at a date, and UpdateCurrentCost copies the newest
 * entry into CurrentCost. EmptyTariff is a shared sentinel that SubscriptionItem returns and
 * compares by reference when no tariff matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Evtarix.Localization;

// ReSharper disable once CheckNamespace
namespace Braroren.Evtarix.Business.History.Model.History
{
    public class TariffItem
    {
        private string m_Name;
        private SortedList<DateTime, double> m_CostChanges;
        /// <summary>
        /// Sentinel with ids of -1 and a NaN cost, shared by all callers.
        /// </summary>
        public static readonly TariffItem EmptyTariff = new TariffItem(-1, "---", -1, double.NaN, -1);

        public TariffItem(int id, string name, int subscriptionId, double currentCost, int deviceTariffId)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            Id = id;
            Name = name;
            SubscriptionId = subscriptionId;
            CostChanges = new SortedList<DateTime, double>();
            CurrentCost = currentCost;
            DeviceTariffId = deviceTariffId;
        }
        #region Properties
        public int Id { get; private set; }

        public int DeviceTariffId { get; protected set; }

        public string Name 
        {
            get
            {
                // Built-in placeholder names are shown as the localized DevicesResources.Tariff
                // text followed by " 1". The setter stores the raw value and, unlike the
                // constructor, accepts null or empty.
                if (m_Name == "TARIFFCONSO" ||
                    m_Name == "TARIFFPROD" ||
                    m_Name == "TARIFFWATER" ||
                    m_Name == "TARIFFGAS" ||
                    m_Name == "TARIFFWATERPROD")
                {
                    return DevicesResources.Tariff + " 1";
                }

                return m_Name;
            }

            set
            {
                m_Name = value;
            }
        }

        public int SubscriptionId { get; private set; }

        public double CurrentCost { get; set; }

        public SortedList<DateTime, double> CostChanges
        {
            get
            {
                return m_CostChanges;
            }
            set
            {
                m_CostChanges = value ?? new SortedList<DateTime, double>();
            }
        }
        #endregion Properties


        public override string ToString()
        {
            return Id + " " + Name;
        }

        public void UpdateCurrentCost()
        {
            if (CostChanges.Count == 0)
            {
                return;
            }
            // SortedList keeps its keys ascending, so the last key is the newest change.
            DateTime lastChangeDate = CostChanges.Keys.LastOrDefault();
            CurrentCost = CostChanges.ContainsKey(lastChangeDate) ? CostChanges[lastChangeDate] : EmptyTariff.CurrentCost;
        }

        public double GetCost(DateTime date)
        {
            if (CostChanges.Count == 0)
            {
                return CurrentCost;
            }
            // When no change is on or before the date, LastOrDefault yields DateTime.MinValue,
            // which is not a key, so the earliest cost is used. Example: with changes 1 Jan 0.15
            // and 1 Jul 0.18, 1 Mar gives 0.15, 1 Dec gives 0.18, and a date before 1 Jan gives
            // 0.15.
            DateTime lastChangeDate = CostChanges.Keys.LastOrDefault(dateChange => dateChange <= date);
            if (CostChanges.ContainsKey(lastChangeDate))
            {
                return CostChanges[lastChangeDate];
            }
            return CostChanges.First().Value;
        }

        /// <summary>
        /// Changes dated after the new entry are removed at the end. Example: {Jan 1.0, Jun 2.0}
        /// plus (Mar, 3.0) adds Mar, then drops Jun, leaving {Jan 1.0, Mar 3.0}; plus (Mar, 2.0)
        /// instead moves the equal-valued Jun entry back to Mar.
        /// </summary>
        public void AddCostChange(DateTime date, double cost)
        {
            if (CostChanges.ContainsKey(date))
            {
                CostChanges[date] = cost;
            }
            else if (CostChanges.Count > 0)
            {
                KeyValuePair<DateTime, double> lastChange = CostChanges.Last();
                if (lastChange.Value != cost)
                {
                    CostChanges.Add(date, cost);
                }
                else
                {
                    // A cost equal to the latest one is not stored twice: it only moves that entry
                    // earlier, and an equal cost dated after it is ignored.
                    if (lastChange.Key > date)
                    {    
                        CostChanges.Remove(lastChange.Key);
                        CostChanges.Add(date, cost);   
                    }
                }
            }
            else
            {
                CostChanges.Add(date, cost);
            }
            IEnumerable<DateTime> additionalChangeDates = CostChanges.Keys.Where(changeDate => changeDate > date);
            additionalChangeDates.ToList().ForEach(changeToDeleteDate => CostChanges.Remove(changeToDeleteDate));
        }
    }
}
