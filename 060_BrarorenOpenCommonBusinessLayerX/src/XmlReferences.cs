/*
 * Groups a reference period mode with a fixed-date reference and a sliding-day reference and
 * stores them as one References element. ToXml always writes both child elements, whatever the
 * mode. FromXml updates only the parts present and passes each child element to the existing
 * nested object.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Xml.Linq;


    /// <summary>
    /// None is 0 and the other members follow as 1 to 6; ToXml stores these numbers, so member
    /// order is part of the stored format.
    /// </summary>
    public enum ReferencePeriodMode
    {
        None = 0,
        Fixed,
        Sliding,
        CurrentPeriod,
        Disabled,
        Manual,
        NoReference
    }

    public class XmlReferences : ISerializableElement
    {
        public ReferencePeriodMode Mode { get; set; }
        public XmlFixedReference Fixed { get; set; }
        public XmlSlidingReference Sliding { get; set; }

        public XmlReferences()
        {
            this.Sliding = new XmlSlidingReference();
            this.Fixed = new XmlFixedReference();
            // By default Fixed holds yesterday's date, and Sliding holds 7 with the Custom type
            // and no day alignment.
            this.Mode = ReferencePeriodMode.None;
        }

        public XmlReferences(XmlReferences references)
        {
            this.Sliding = new XmlSlidingReference(references.Sliding);
            this.Fixed = new XmlFixedReference(references.Fixed);
            this.Mode = references.Mode;
        }

        #region ISerializableElement Members

        public XElement ToXml()
        {
            return new XElement(
                XmlConstants.ReferencesElement,
                new XAttribute(XmlConstants.ModeAttribute, (int)this.Mode),
                this.Fixed.ToXml(),
                this.Sliding.ToXml());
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

            if (element.Name.LocalName != XmlConstants.ReferencesElement)
            {
                return;
            }

            var modeAttribute = element.Attribute(XmlConstants.ModeAttribute);
            if (modeAttribute != null)
            {
                // Accepts the numeric value that ToXml writes or a case-sensitive member name;
                // text that matches neither throws.
                this.Mode = (ReferencePeriodMode)Enum.Parse(typeof(ReferencePeriodMode), modeAttribute.Value, false);
            }
            
            // A missing Fixed or Sliding child leaves that nested object at its current values.
            var fixedXml = element.Element(XmlConstants.FixedReferenceElement);
            if (fixedXml != null)
            {
                this.Fixed.FromXml(fixedXml);
            }

            var slidingXml = element.Element(XmlConstants.SlidingReferenceElement);
            if (slidingXml != null)
            {
                this.Sliding.FromXml(slidingXml);
            }
        }

        #endregion
    }
}
