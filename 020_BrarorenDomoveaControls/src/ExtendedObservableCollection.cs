/*
 * An ObservableCollection that adds, inserts or removes a batch of items with one Reset
 * notification instead of one per item. It does this by muting OnCollectionChanged through a flag
 * while the batch runs. Only CollectionChanged is muted: the base class still raises its Count and
 * indexer PropertyChanged for each item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Braroren.Domovea.Controls
{
    public class ExtendedObservableCollection<T> : ObservableCollection<T>
    {
        private bool _suppressNotifications = false;

        /// <summary>
        /// A null collection does nothing and raises no notification.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            if (collection != null)
            {
                _suppressNotifications = true;

                foreach (T item in collection)
                {
                    Add(item);
                }

                _suppressNotifications = false;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void InsertRange(IEnumerable<T> collection)
        {
            _suppressNotifications = true;

            List<T> items = collection.ToList();
            // Inserting from the last item at index 0 keeps the batch's order at the front: [a, b]
            // into [x] gives [b, x] and then [a, b, x].
            for (int i = items.Count - 1; i >= 0; --i)
            {
                Insert(0, items[i]);
            }

            _suppressNotifications = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(IEnumerable<T> collection)
        {
            _suppressNotifications = true;

            // Copying first lets the argument be this collection itself. Each Remove drops the
            // first equal item and skips items that are not present.
            List<T> items = collection.ToList();
            foreach (T item in items)
            {
                Remove(item);
            }

            _suppressNotifications = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void Swap(int index1, int index2)
        {
            T item = this[index1];
            this[index1] = this[index2];
            this[index2] = item;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suppressNotifications)
            {
                base.OnCollectionChanged(e);
            }
        }
    }
}
