/*
 * Holds a double-typed measure that can also carry a min and max as XML attributes. Both values
 * reach the shared EntryAttributes dictionary either through the four-argument constructor or
 * through ReadAttributes from parsed attributes, each tagged Replace. GetExtremas later reads that
 * dictionary back as a name-to-value map.
 */
namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    
    #endregion
        
    internal class HourlyWithMinMaxMeasure : Measure
    {
        #region Constants
        internal const string MIN_VALUE_ATTRIBUTE = "min";
        internal const string MAX_VALUE_ATTRIBUTE = "max";
        #endregion
        
        #region Constructors
        /// <summary>
        /// Constructor for HourlyWithMinMaxMeasure
        /// </summary>
        /// <param name="date">The date of the measure.</param>
        /// <param name="value">The value of the measure.</param>
        public HourlyWithMinMaxMeasure(DateTime date, object value)
            : base(date, value)
        {
            EntryType = typeof(Double);
        }

        /// <summary>
        /// Constructor for HourlyWithMinMaxMeasure
        /// </summary>
        /// <param name="date">The date of the measure.</param>
        /// <param name="value">The value of the measure.</param>
        /// <param name="min">The minimum value of the measure.</param>
        /// <param name="max">The maximum value of the measure.</param>
        public HourlyWithMinMaxMeasure(DateTime date, object value, object min, object max)
            : base(date, value)
        {
            EntryType = typeof(Double);
            // The XAttribute constructor throws on a null min or max, so both must be supplied.
            EntryAttributes = new Dictionary<XAttribute, SpecificAttributeOperation> 
            {   
                { new XAttribute(MIN_VALUE_ATTRIBUTE, min), SpecificAttributeOperation.Replace }, 
                { new XAttribute(MAX_VALUE_ATTRIBUTE, max), SpecificAttributeOperation.Replace }
            };
        }
        #endregion

        public override void ReadAttributes(List<XAttribute> attributes)
        {
            if (attributes == null || attributes.Count == 0)
                return;

            // SingleOrDefault throws if two attributes share a name; matching uses the bare names
            // with no XML namespace.
            XAttribute minAttribute = attributes.SingleOrDefault(attribute => attribute.Name == MIN_VALUE_ATTRIBUTE);
            XAttribute maxAttribute = attributes.SingleOrDefault(attribute => attribute.Name == MAX_VALUE_ATTRIBUTE);
            // If only one of the pair is present, the existing EntryAttributes stay as they are,
            // so min and max are only ever replaced together.
            if (minAttribute != null && maxAttribute != null)
            {
                // Copies are stored, so the measure holds no attribute object that still belongs
                // to another element.
                EntryAttributes = new Dictionary<XAttribute, SpecificAttributeOperation>
                {
                    { new XAttribute(minAttribute), SpecificAttributeOperation.Replace }, 
                    { new XAttribute(maxAttribute), SpecificAttributeOperation.Replace }
                };
            }
        }

        internal Dictionary<string, object> GetExtremas()
        {
            // Values come back as strings, not doubles: min="1.5" and max="4" yield {"min": "1.5",
            // "max": "4"}. Any count other than two yields null.
            if(EntryAttributes != null && EntryAttributes.Count == 2)
                return EntryAttributes.ToDictionary(entryAttribute => entryAttribute.Key.Name.LocalName, entryAttribute => (object)entryAttribute.Key.Value);

            return null;
        }
    }
}
