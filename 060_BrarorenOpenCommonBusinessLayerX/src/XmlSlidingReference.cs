/*
 * Holds a sliding reference as a day count, a period type and an alignment flag, and stores all
 * three as attributes of a Sliding element. FromXml overwrites each property only when its
 * attribute is present.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Xml.Linq;
    using System.Globalization;


    /// <summary>
    /// Unlike the other enums here, this one is stored by member name rather than number, so
    /// renaming a member changes the format while changing its numeric value does not.
    /// </summary>
    public enum SlidingDaysType
    {
        Day = 1,
        Week = 7,
        Month = 28,
        Year = 364,
        Custom = 1000
    }

    public class XmlSlidingReference : ISerializableElement
    {
        public int Slide { get; set; }
        public SlidingDaysType SlidingDaysType { get; set; }
        public bool AlignDays { get; set; }
        
        public XmlSlidingReference()
        {
            Slide = 7;
            this.SlidingDaysType = SlidingDaysType.Custom;
            this.AlignDays = false;
        }

        public XmlSlidingReference(XmlSlidingReference reference)
        {
            Slide = reference.Slide;
            this.SlidingDaysType = reference.SlidingDaysType;
            this.AlignDays = reference.AlignDays;
        }

        #region ISerializableElement Members

        /// <summary>
        /// XAttribute writes the bool as lowercase "true" or "false" and the enum as its member
        /// name, such as "Custom".
        /// </summary>
        public XElement ToXml()
        {
            return new XElement(
                XmlConstants.SlidingReferenceElement,
                new XAttribute(XmlConstants.SlidingDaysAttribute, this.Slide),
                new XAttribute(XmlConstants.AlignDaysAttribute, this.AlignDays),
                new XAttribute(XmlConstants.SlidingDaysTypeAttribute, this.SlidingDaysType));
        }

        /// <summary>
        /// Reads the values from the XML.
        /// </summary>
        /// <param name="element">The element.</param>
        public void FromXml(XElement element)
        {
            if (element == null)
            {
                return;
            }

            if (element.Name.LocalName != XmlConstants.SlidingReferenceElement)
            {
                return;
            }

            var slidingDaysXml = element.Attribute(XmlConstants.SlidingDaysAttribute);
            if (slidingDaysXml != null)
            {
                // A non-integer value makes int.Parse throw out of FromXml.
                this.Slide = int.Parse(slidingDaysXml.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }

            var alignDaysXml = element.Attribute(XmlConstants.AlignDaysAttribute);
            if (alignDaysXml != null)
            {
                // bool.Parse ignores case, so both the written "true" and "True" are accepted.
                this.AlignDays = bool.Parse(alignDaysXml.Value);
            }

            var slidingDaysTypeXml = element.Attribute(XmlConstants.SlidingDaysTypeAttribute);
            if (slidingDaysTypeXml != null)
            {
                // The name match is case-sensitive, so "custom" throws; a numeric string such as
                // "7" is also accepted and gives Week.
                this.SlidingDaysType = (SlidingDaysType)Enum.Parse(typeof(SlidingDaysType), slidingDaysTypeXml.Value, false);
            }
        }

        #endregion
    }
}
