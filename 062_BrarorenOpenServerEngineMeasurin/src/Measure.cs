using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// A measure of a device property; EntryAttributes are written on the measure's day in the history.
    /// </summary>
    internal class Measure : AEntry
    {
        public Measure(DateTime date, object value)
            : base(date, value, false)
        {
            EntryType = value != null ? value.GetType() : typeof(Double);
        }

        /// <summary>
        /// Type of the values, written in the history for the readers.
        /// </summary>
        internal Type EntryType { get; set; }

        internal Dictionary<XAttribute, SpecificAttributeOperation> EntryAttributes { get; set; }

        public virtual void ReadAttributes(List<XAttribute> attributes)
        {
        }
    }

    /// <summary>
    /// Consumption between two counter readings.
    /// </summary>
    internal class CumulationMeasure : Measure
    {
        public CumulationMeasure(DateTime date, double value)
            : base(date, value)
        {
        }

        /// <summary>
        /// A measure holding only day attributes (e.g. the tariffs' energies), no value.
        /// </summary>
        public CumulationMeasure(DateTime date, Dictionary<XAttribute, SpecificAttributeOperation> attributes)
            : base(date, null)
        {
            EntryAttributes = attributes;
        }
    }
}
