/*
 * Keyed collection of tariffs indexed by tariff Id, with a ForEach helper that runs an action over
 * the items in their stored order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

// ReSharper disable once CheckNamespace
namespace Braroren.Evtarix.Business.History.Model.History
{
    public class TariffCollection : KeyedCollection<int, TariffItem>
    {
        public TariffCollection()
        {
        }

        /// <summary>
        /// Adding two tariffs with the same Id throws ArgumentException from KeyedCollection, and a
        /// null sequence is rejected up front.
        /// </summary>
        public TariffCollection(IEnumerable<TariffItem> tariffs)
        {
            if (tariffs == null)
            {
                throw new ArgumentNullException("tariffs");
            }
            // A List argument is used as it is rather than copied before its items are added.
            var tariffList = tariffs as List<TariffItem> ?? tariffs.ToList();
            tariffList.ForEach(Add);
        }

        protected override int GetKeyForItem(TariffItem item)
        {
            return item.Id;
        }

        public void ForEach(Action<TariffItem> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            foreach (TariffItem item in Items)
            {
                action(item);
            }
        }
    }

}
