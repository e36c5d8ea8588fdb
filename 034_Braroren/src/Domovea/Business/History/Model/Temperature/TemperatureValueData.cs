using System;
using System.Globalization;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Business.History.Utils.Temperature;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.Temperature
{
    /// <summary>
    /// The <see cref="TemperatureValueData"/> represents a temperature history item that contains the temperature value for an hour.
    /// </summary>
    public class TemperatureValueData : HistoryItemBase
    {
        #region Fields

        /// <summary>
        /// Writing uses the 24-hour form, so 14:00 is written as "14".
        /// </summary>
        private const string ValueDateFormat = "HH";
        /// <summary>
        /// For TimeSpan, "hh" means hours from 0 to 23, so "14" parses to fourteen hours; values of
        /// 24 or more fail to parse.
        /// </summary>
        private const string ParseValueDateFormat = "hh";

        /// <summary>
        /// Each instance builds its own calculator, so the default value and the number text format
        /// come from that calculator.
        /// </summary>
        private readonly IHistoryCalculator<double> m_Calculator = new TemperatureHistoryCalculator();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureValueData"/> class.
        /// </summary>
        /// <param name="beginDate">The beginning <see cref="DateTime"/> of the period.</param>
        public TemperatureValueData(DateTime beginDate)
        {
            BeginDate = beginDate;
            // Without a given value the hour holds the calculator default, the same default the
            // period items use for empty data.
            Value = m_Calculator.DefaultValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureValueData"/> class.
        /// </summary>
        /// <param name="beginDate">The beginning <see cref="DateTime"/> of the period.</param>
        /// <param name="value">The temperature value.</param>
        public TemperatureValueData(DateTime beginDate, double value)
        {
            BeginDate = beginDate;
            Value = value;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the temperature value.
        /// </summary>
        public double Value { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the XML element from the instance.
        /// </summary>
        /// <returns>Returns the created XML element.</returns>
        public XElement AsXml()
        {
            // Only the hour of BeginDate is written; the date part is expected from the enclosing
            // day element.
            return new XElement("hour",
                                new XAttribute("h", BeginDate.ToString(ValueDateFormat, CultureInfo.InvariantCulture)),
                                new XAttribute("value", m_Calculator.Serialize(Value)));
        }

        /// <summary>
        /// Fills the instance from the XML element.
        /// </summary>
        /// <param name="element">The XML element.</param>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="element"/> is null.</exception>
        /// <exception cref="System.ArgumentException">The XML element has not the good name or does not contain the attribute 'value' or 'h'.</exception>
        public void FromXml(XElement element)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(element, "element");
            if (element.Name.LocalName != "hour")
            {
                throw new ArgumentException("The XML element has not the good name 'hour'", "element");
            }

            var hour = element.Attribute("h");
            if (hour == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'h'", "element");
            }

            // The parsed hour is added to the current BeginDate, so the instance must be created
            // with the day's midnight date first. Calling FromXml twice would add the hour twice.
            TimeSpan time = TimeSpan.ParseExact(hour.Value, ParseValueDateFormat, CultureInfo.InvariantCulture);
            BeginDate = BeginDate.Add(time);

            var value = element.Attribute("value");
            if (value == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'value'", "element");
            }
            Value = m_Calculator.Deserialize(value.Value);
        }

        /// <summary>
        /// Serialize the instance.
        /// </summary>
        /// <returns>Returns the string that represents the serialized instance.</returns>
        /// <exception cref="System.InvalidOperationException">Use FromXml of AsXml method of this class for serialization.</exception>
        public override string Serialize()
        {
            // Hour items are only written as elements inside a day, never as a standalone
            // document.
            throw new InvalidOperationException("Must use the AsXml() method for serialization.");
        }

        /// <summary>
        /// Deserialize the string in parameter in the <see cref="TemperatureValueData"/>.
        /// </summary>
        /// <param name="datas">The string representing a serialized <see cref="TemperatureValueData"/>.</param>
        /// <exception cref="System.InvalidOperationException">Use FromXml of AsXml method of this class for serialization.</exception>
        public override void Deserialize(string datas)
        {
            throw new InvalidOperationException("Must use the FromXml(XElement) method for serialization.");
        }

        /// <summary>
        /// Determines whether the specified <see cref="HistoryItemBase"/> can be merged with the instance.
        ///  Both items must be value items with the same beginning date.
        /// </summary>
        /// <param name="item">The <see cref="HistoryItemBase"/> to compare with the instance.</param>
        /// <returns>Returns <c>true</c> if both item can be merged; otherwise returns <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="item"/> is null.</exception>
        public override bool CanMerged(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var valueItem = item as TemperatureValueData;
            if (valueItem == null)
            {
                return false;
            }

            // Only the full begin date is compared; there is no measure check at this level.
            return valueItem.BeginDate == BeginDate;
        }

        /// <summary>
        /// Merges the specified item with the instance.
        /// </summary>
        /// <param name="item">The <see cref="HistoryItemBase"/> to merge with the instance.</param>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="item"/> is null.</exception>
        /// <exception cref="System.ArgumentException">The parameter <paramref name="item"/> is not an instance of a <see cref="TemperatureValueData"/> instance.</exception>
        public override void Merge(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var dayItem = item as TemperatureValueData;
            if (dayItem == null)
            {
                throw new ArgumentException("The item is not an instance of TemperatureValueData class.", "item");
            }

            // Merging replaces the value with the other item's value; the result is not averaged.
            Value = dayItem.Value;
        }

        #endregion
    }
}
