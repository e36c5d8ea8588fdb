using System;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// A dated value kept in memory until it is flushed to the history.
    /// </summary>
    internal abstract class AEntry
    {
        protected AEntry(DateTime date, object value, bool flushed)
        {
            Date = date;
            Value = value;
            Flushed = flushed;
        }

        internal DateTime Date { get; set; }

        internal object Value { get; set; }

        /// <summary>
        /// True once the entry is written to the database.
        /// </summary>
        internal bool Flushed { get; set; }
    }
}
