namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    using System.Collections.Generic;

    /// <summary>
    /// List helpers of the equipment sorters.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Exchanges the items at the two positions of the list.
        /// </summary>
        public static void Swap<T>(this IList<T> list, int firstIndex, int secondIndex)
        {
            T item = list[firstIndex];
            list[firstIndex] = list[secondIndex];
            list[secondIndex] = item;
        }
    }
}
