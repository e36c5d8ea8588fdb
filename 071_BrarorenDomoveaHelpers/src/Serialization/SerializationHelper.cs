using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Domovea.Helpers.Serialization
{
    /// <summary>
    /// Writes a sequence as one string of separated items, and reads it back
    /// </summary>
    public static class SerializationHelper
    {
        #region Public Methods and Operators

        /// <summary>
        /// Serializes the items, each through the serializer, joined by the separator.
        /// </summary>
        public static string Serialize<T>(IEnumerable<T> items, Func<T, string> serializer, string separator)
        {
            return string.Join(separator, items.Select(serializer));
        }

        /// <summary>
        /// Splits the content on the separator and deserializes each non empty item.
        /// </summary>
        public static List<T> Deserialize<T>(string content, Func<string, T> deserializer, string separator)
        {
            return content.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).Select(deserializer).ToList();
        }

        #endregion
    }
}
