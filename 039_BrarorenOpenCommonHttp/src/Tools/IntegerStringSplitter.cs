/*
 * Parses integer id strings split on a separator into lists, and joins lists back into
 * comma-separated text, with comma as the default separator.
 */
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.Http.Tools
{
    internal static class IntegerStringSplitter
    {
        private static char[] m_CommaSeparator = new char[1] { ',' };
        public static List<int> ConvertIdsWithoutDuplicates(string idsString)
        {
            return ConvertIdsWithoutDuplicates(idsString, m_CommaSeparator);
        }

        /// <summary>
        /// Each segment goes through int.Parse, so an empty segment left by a trailing comma, or
        /// any non-number, throws FormatException; Distinct then keeps first occurrences in order,
        /// so "3,1,3" gives [3, 1].
        /// </summary>
        public static List<int> ConvertIdsWithoutDuplicates(string idsString, char[] separator)
        {
            List<int> ids = new List<int>();
            idsString.Split(separator).ToList().ForEach(delegate(string i) { ids.Add(int.Parse(i)); });
            return ids.Distinct().ToList();
        }

        public static List<int> ConvertIds(string idsString)
        {
            return ConvertIds(idsString, m_CommaSeparator);
        }

        public static List<int> ConvertIds(string idsString, char[] separator)
        {
            List<int> ids = new List<int>();
            idsString.Split(separator).ToList().ForEach(delegate(string i) { ids.Add(int.Parse(i)); });
            return ids;
        }

        /// <summary>
        /// Reverses ConvertIds for a comma-separated list: [3, 1] gives "3,1".
        /// </summary>
        public static string ConvertIds(List<int> ids)
        {
            return string.Join(",", ids.ConvertAll<string>(x => x.ToString()).ToArray());
        }
    }
}
