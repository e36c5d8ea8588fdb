using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.WithTariff
{
    /// <summary>
    /// Manage a collection of {HistoryTariffDataItem}.
    /// </summary>
    public class HistoryTariffDataItemCollection : KeyedCollection<int, HistoryTariffDataItem>
    {
        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <returns>The key for the specified element.</returns>
        /// <param name="item">The element from which to extract the key.</param>
        protected override int GetKeyForItem(HistoryTariffDataItem item)
        {
            // The tariff id is the key, so the collection holds at most one entry per tariff and
            // adding a second throws.
            return item.TariffId;
        }

        /// <summary>
        /// Retrieve the items corresponding to tariffs.
        /// </summary>
        /// <param name="tariffs">The tariffs to filter with.</param>
        /// <returns>The collection filtered.</returns>
        public IEnumerable<HistoryTariffDataItem> GetItemsByTariffs(IEnumerable<int> tariffs)
        {
            // A null filter throws at once instead of failing later during enumeration.
            ThrowHelper.TryIfNullThrowArgumentNullException(tariffs, "tariffs");

            // The filter is evaluated lazily, so changes made to the collection before enumeration
            // are included.
            return Items.Where(item => tariffs.Contains(item.TariffId));
        }
    }
}
