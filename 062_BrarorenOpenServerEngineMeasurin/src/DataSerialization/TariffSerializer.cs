/*
 * Keeps a tariff's cost-change history as an XML tree of T, CC and D elements in m_Tariff and
 * converts it to ASCII bytes and back. CreateTariffCostHistory builds the tree, AddDataToXml
 * extends its last day, RemoveDataNewerThan trims entries after a moment and CleanData drops the
 * earliest days, all on the shared m_Tariff. Entries are "seconds|value;" strings grouped into one
 * D per date, with the date in a dd/MM/yyyy attribute. Changes whose Value is null are skipped,
 * and values are written as doubles in the invariant culture, so 1.5 is stored as "1.5" whatever
 * the server's locale.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.IO;

namespace Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization
{
    internal class TariffSerializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.MeasuringEngine");

        /// <summary>
        /// Number of leading day elements CleanData drops per call.
        /// </summary>
        private static int NUMBER_OF_DAYS_TO_REMOVE = 10;

        /// <summary>
        /// Root T element with an id attribute and a CC child holding per-date D elements; null
        /// until built or loaded.
        /// </summary>
        private XElement m_Tariff;

        private static String ROOT_NODE = "T";
        private static String COST_CHANGES_NODE = "CC";
        private static String DAY_NODE = "D";

        private static String ID_ATTRIBUTE = "id";
        private static String DATE_ATTRIBUTE = "d";

        internal TariffSerializer()
            : base()
        {

        }

        /// <summary>
        /// Reads the bytes as ASCII XML, matching what GetTariffCostHistoryData writes; invalid XML
        /// makes XElement.Load throw, and nothing here catches it.
        /// </summary>
        internal TariffSerializer(Byte[] tariffData)
            : base()
        {
            String xml = Encoding.ASCII.GetString(tariffData);

            TextReader reader = new StringReader(xml);

            m_Tariff = XElement.Load(reader);
        }


        /// <summary>
        /// Rebuilds the tree from scratch, skipped for a non-positive id or a null or empty list,
        /// and logs and swallows any exception. If every change has a null Value, the result is a T
        /// element with an empty CC.
        /// </summary>
        internal void CreateTariffCostHistory(Int32 tariffId, List<TariffChange> tariffs)
        {
            if ((tariffId > 0) &&
                (tariffs != null) &&
                (tariffs.Count > 0))
            {
                try
                {
                    m_Tariff = new XElement(ROOT_NODE);

                    XAttribute tariffIdAttribute = new XAttribute(ID_ATTRIBUTE, tariffId);

                    m_Tariff.Add(tariffIdAttribute);

                    XElement costChanges = new XElement(COST_CHANGES_NODE);

                    m_Tariff.Add(costChanges);

                    DateTime currentDay = DateTime.MinValue;

                    StringBuilder sBuilder = new StringBuilder();

                    tariffs.ForEach((tariff) =>
                    {
                        // Null values are skipped entirely, so they neither add an entry nor move
                        // currentDay to their date.
                        if (tariff.Value != null)
                        {
                            // Grouping by calendar date as entries arrive: when the date changes,
                            // the buffer of the previous date is flushed into a D element stamped
                            // with that earlier date.
                            if ((tariff.Date.Day != currentDay.Day) ||
                               (tariff.Date.Month != currentDay.Month) ||
                               (tariff.Date.Year != currentDay.Year))
                            {
                                if (sBuilder.Length > 0)
                                {
                                    XElement day = new XElement(DAY_NODE, sBuilder.ToString());

                                    XAttribute dayAttribute = new XAttribute(DATE_ATTRIBUTE, currentDay.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                                    day.Add(dayAttribute);
                                    costChanges.Add(day);

                                    sBuilder = new StringBuilder();
                                }

                                currentDay = tariff.Date;
                            }

                            sBuilder.Append(SerializerTools.GetNumberOfSecondsForTheDay(tariff.Date));
                            sBuilder.Append("|");
                            // With invariant formatting, a value of 1.5 at a helper result of 3600
                            // gives "3600|1.5;", with a dot whatever the current culture.
                            sBuilder.Append(((Double)tariff.Value).ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
                            sBuilder.Append(";");

                        }
                    });

                    // Writes the last date, which the loop leaves in the buffer.
                    if (sBuilder.Length > 0)
                    {
                        XElement day = new XElement(DAY_NODE, sBuilder.ToString());

                        XAttribute dayAttribute = new XAttribute(DATE_ATTRIBUTE, currentDay.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                        day.Add(dayAttribute);
                        costChanges.Add(day);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("TariffSerializer.CreateMeasure", ex);
                }
            }
        }

        /// <summary>
        /// Appends changes to the tree. m_Tariff must be set first, and errors, including a missing
        /// tree, are caught and logged.
        /// </summary>
        internal void AddDataToXml(List<TariffChange> tariffs)
        {
            if ((tariffs != null) &&
               (tariffs.Count > 0))
            {
                try
                {
                    // The root's last node is taken as the CC element, which is the root's only
                    // child in trees built here.
                    XElement costChange = (XElement)m_Tariff.LastNode;

                    XElement day = costChange.LastNode as XElement;

                    // This starting value is overwritten before any comparison, because the first
                    // non-null change either finds a stored day or creates one and sets currentDay
                    // from it.
                    DateTime currentDay = DateTime.Now.AddDays(-1);

                    StringBuilder sBuilder = new StringBuilder();

                    // A stored last day supplies its date and existing text, so changes on the
                    // same date continue its entry string.
                    if (day != null)
                    {
                        String dateString = day.Attribute(DATE_ATTRIBUTE).Value;

                        currentDay = DateTime.ParseExact(dateString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                        sBuilder = new StringBuilder(day.Value);
                    }

                    tariffs.ForEach((tariff) =>
                        {
                            if (tariff.Value != null)
                            {
                                // With no stored day, an empty D for the first change's date is
                                // added and currentDay is set to match it, so the comparison below
                                // sees no date change and the entry goes into this element.
                                if (day == null)
                                {
                                    day = new XElement(DAY_NODE);
                                    day.Add(new XAttribute(DATE_ATTRIBUTE, tariff.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)));
                                    costChange.Add(day);
                                    currentDay = tariff.Date;
                                }

                                if ((tariff.Date.Day != currentDay.Day) ||
                                   (tariff.Date.Month != currentDay.Month) ||
                                   (tariff.Date.Year != currentDay.Year))
                                {
                                    // A new day element is added only when the open day holds
                                    // text. When no day is stored yet, a day element is opened
                                    // for the first change before it is written.
                                    if (sBuilder.Length > 0)
                                    {
                                        // The open element receives its text, then a new D for the
                                        // new date is added holding a copy of that text until it
                                        // is overwritten at the next date change or after the
                                        // loop.
                                        day.Value = sBuilder.ToString();

                                        day = new XElement(DAY_NODE, sBuilder.ToString());

                                        XAttribute dayAttribute = new XAttribute(DATE_ATTRIBUTE, tariff.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                                        day.Add(dayAttribute);
                                        costChange.Add(day);

                                        sBuilder = new StringBuilder();
                                    }

                                    // When the buffer was empty, no element was added, so moving
                                    // currentDay alone makes the following entries go into the
                                    // element already open.
                                    currentDay = tariff.Date;
                                }

                                sBuilder.Append(SerializerTools.GetNumberOfSecondsForTheDay(tariff.Date));
                                sBuilder.Append("|");
                                sBuilder.Append(((Double)tariff.Value).ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
                                sBuilder.Append(";");
                            }
                        });

                    // Writes the buffer of the last open date into day, which a stored day or the
                    // loop has set whenever the buffer holds text.
                    if (sBuilder.Length > 0)
                    {
                        day.Value = sBuilder.ToString();
                    }

                }
                catch (Exception ex)
                {
                    logger.Error("TariffSerializer.AddDataToXml", ex);
                }
            }
        }

        /// <summary>
        /// Returns null when nothing has been built or loaded; Encoding.ASCII turns any non-ASCII
        /// character into '?'.
        /// </summary>
        public Byte[] GetTariffCostHistoryData()
        {
            byte[] xmlData = null;

            if (m_Tariff != null)
            {
                TextWriter writer = new StringWriter();

                m_Tariff.Save(writer);

                xmlData = Encoding.ASCII.GetBytes(writer.ToString());
            }

            return xmlData;
        }

        /// <summary>
        /// Returns true if values where returned
        /// </summary>
        internal bool RemoveDataNewerThan(DateTime dateTime)
        {
            bool valuesReturned = false;

            // Without a CC child, the tree is left as it is and false is returned.
            if (m_Tariff.Element(COST_CHANGES_NODE) != null)
            {
                List<XElement> dayToRemove = new List<XElement>();

                // Whole days after the cutoff are gathered and removed after the loop, so the
                // Elements() enumeration is not changed while it runs.
                foreach (XElement day in m_Tariff.Element(COST_CHANGES_NODE).Elements())
                {
                    String dateStringAttribute = day.Attribute(DATE_ATTRIBUTE).Value;

                    DateTime dayDate = DateTime.ParseExact(dateStringAttribute, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // A parsed date has a midnight time, so only dates later than dateTime's date
                    // land here, while a D on the same date is trimmed below.
                    if (dayDate > dateTime)
                    {
                        dayToRemove.Add(day);

                        valuesReturned = true;
                    }
                    else if ((dayDate.Month == dateTime.Month) &&
                             (dayDate.Year == dateTime.Year) &&
                             (dayDate.Day == dateTime.Day))
                    {
                        String daySequence = day.Value;

                        // Removing the tailing ; that would cause a new value
                        daySequence = daySequence.TrimEnd(';');

                        // The sequences are numbers of seconds and values with the '|' as separator
                        String[] sequences = daySequence.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        // Entries are kept while their seconds stay below the cutoff's own value,
                        // and the first entry at or past it ends the loop, dropping it and all
                        // entries after it. This assumes ascending order: "50|1.5;90|2;" with a
                        // cutoff of 60 leaves "50|1.5;".
                        int numberOfSeconds = SerializerTools.GetNumberOfSecondsForTheDay(dateTime);

                        StringBuilder sBuilder = new StringBuilder();

                        for (int i = 0; i < sequences.Length; i++)
                        {
                            String[] timeAndValue = sequences[i].Split('|');

                            // A malformed entry makes int.Parse throw, and the exception leaves
                            // this method uncaught.
                            int numberOfSecs = int.Parse(timeAndValue[0]);

                            if (numberOfSecs < numberOfSeconds)
                            {
                                sBuilder.Append(timeAndValue[0]);
                                sBuilder.Append("|");
                                sBuilder.Append(timeAndValue[1]);
                                sBuilder.Append(";");
                            }
                            else
                            {
                                valuesReturned = true;
                                break;
                            }
                        }

                        day.Value = sBuilder.ToString();
                    }
                }

                dayToRemove.ForEach((dayToRem) =>
                {
                    dayToRem.Remove();
                });
            }

            return valuesReturned;
        }

        /// <summary>
        /// Drops up to NUMBER_OF_DAYS_TO_REMOVE first children of the root's last node, the
        /// earliest-added days. It ends early when none are left, and it throws when m_Tariff is
        /// null.
        /// </summary>
        internal void CleanData()
        {
            XElement timingMeasures = (XElement)m_Tariff.LastNode;

            for (int i = 0; i < NUMBER_OF_DAYS_TO_REMOVE; i++)
            {
                XNode day = timingMeasures.FirstNode;

                if (day == null)
                {
                    break;
                }

                day.Remove();
            }
        }
    }
}
