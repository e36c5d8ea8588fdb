/*
 * Holds one reference date and stores it as the Date attribute of a Fixed element. The date is
 * written in a fixed invariant-culture year/month/day pattern and read back with a more lenient
 * fallback.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Xml.Linq;
    using System.Globalization;

    public class XmlFixedReference : ISerializableElement
    {
        /// <summary>
        /// Only the date part is written, so any time of day in Date is lost on a round trip.
        /// </summary>
        private const string DateFormat = "yyyy/MM/dd";
        public DateTime Date { get; set; }

        public XmlFixedReference()
        {
            // Defaults to midnight of the day before the local current date.
            this.Date = DateTime.Today.AddDays(-1);
        }

        public XmlFixedReference(XmlFixedReference reference)
        {
            this.Date = reference.Date;
        }

        /// <summary>
        /// Tries the exact written pattern first; if that throws, DateTime.Parse retries using the
        /// current culture's rules, and a failure there propagates to the caller.
        /// </summary>
        private static DateTime DeserializeDate(string dateText)
        {
            try
            {
                return DateTime.ParseExact(dateText, DateFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return DateTime.Parse(dateText);
            }
        }

        #region ISerializableElement Members

        public XElement ToXml()
        {
            return new XElement(
                XmlConstants.FixedReferenceElement,
                new XAttribute(XmlConstants.DateAtrribute, this.Date.ToString(DateFormat, CultureInfo.InvariantCulture)));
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

            if (element.Name.LocalName != XmlConstants.FixedReferenceElement)
            {
                return;
            }

            // A missing Date attribute keeps the existing value, including the constructor
            // default.
            var dateAttribute = element.Attribute(XmlConstants.DateAtrribute);
            if (dateAttribute == null)
            {
                return;
            }

            this.Date = DeserializeDate(dateAttribute.Value);
        }

        #endregion
    }
}
