namespace Braroren.Domovea.Controls
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Keeps items in ascending CompareTo order, provided every insertion goes through InsertItem.
    /// </summary>
    public class SortedObservableCollection<T> : ObservableCollection<T> where T : IComparable
    {
        /// <summary>
        /// The requested index is ignored, and a linear scan picks the position at O(n)
        /// comparisons. Example: inserting 3 into [1,3,5] lands at index 2, after the existing 3.
        /// </summary>
        protected override void InsertItem (int index, T item)
        {
            for (int i = 0; i < Count; i++)
            {
                var listItem = this [i];
                // Math.Sign folds any CompareTo result to -1, 0 or 1, so these cases cover every
                // return value.
                switch (Math.Sign (listItem.CompareTo (item)))
                {
                    case -1: // listItem comes before what we are inserting, get next item and check if it comes before
                        // we continue the loop
                        break;
                    case 0: // what we are inserting is the same as the current item, continue so it goes after all equal items
                        // this preserves insertion order among equal items
                        break;
                    case 1: // what we are inserting comes before the curret item and comes after the previous item, so insert it here
                        base.InsertItem (i, item);
                        return;
                }
            }

            // we checked all items and found none bigger than the one that we are inserting, so just add it at the end
            base.InsertItem (Count, item);
        }
    }
}
