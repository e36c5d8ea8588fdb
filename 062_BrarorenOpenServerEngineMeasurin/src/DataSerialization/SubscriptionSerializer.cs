/*
 * Keeps a subscription's tariff-change history as an XML tree in memory and converts it to ASCII
 * bytes and back. CreateTariffHistory builds the tree from scratch, AddDataToXml appends to the
 * last stored day, RemoveDataNewerThan cuts entries after a moment, and CleanData drops the
 * earliest day elements. All of them work on the shared m_Subscription element. Each change is
 * stored as a "seconds|value;" entry inside a D element whose d attribute holds the date as
 * dd/MM/yyyy, so changes must arrive sorted by date for each date to get a single element.
 * AddDataToXml, RemoveDataNewerThan and CleanData need m_Subscription set first, either by
 * CreateTariffHistory or by the byte constructor.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.IO;

namespace Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization
{
    internal class SubscriptionSerializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.MeasuringEngine");

        /// <summary>
        /// How many leading day elements CleanData removes per call.
        /// </summary>
        private static int NUMBER_OF_DAYS_TO_REMOVE = 10;

        /// <summary>
        /// Root S element with an id attribute and a single TC child holding one D element per
        /// date; null until built or loaded.
        /// </summary>
        private XElement m_Subscription;

        private static String ROOT_NODE = "S";
        private static String TARIFF_CHANGES_NODE = "TC";
        private static String DAY_NODE = "D";

        private static String ID_ATTRIBUTE = "id";
        private static String DATE_ATTRIBUTE = "d";

        internal SubscriptionSerializer()
            : base()
        {

        }

        /// <summary>
        /// Parses the bytes as ASCII XML, the same encoding GetSubscriptionData writes, so its
        /// output can be passed back here; bytes that are not valid XML make XElement.Load throw,
        /// and nothing here catches it.
        /// </summary>
        internal SubscriptionSerializer(Byte[] subscriptionData)
            : base()
        {
            String xml = Encoding.ASCII.GetString(subscriptionData);

            TextReader reader = new StringReader(xml);

            m_Subscription = XElement.Load(reader);
        }


        /// <summary>
        /// Replaces any existing tree with one built from the changes. It does nothing when the id
        /// is not positive or the list is null or empty. Any exception is logged and swallowed,
        /// which can leave m_Subscription holding a partly built tree.
        /// </summary>
        internal void CreateTariffHistory(int subcriptionId, List<SubscriptionTariffChange> subscriptionTariffChanges)
        {
            if ((subcriptionId > 0) &&
                (subscriptionTariffChanges != null) &&
                (subscriptionTariffChanges.Count > 0))
            {
                try
                {
                    m_Subscription = new XElement(ROOT_NODE);

                    XAttribute subscriptionIdAttribute = new XAttribute(ID_ATTRIBUTE, subcriptionId);

                    m_Subscription.Add(subscriptionIdAttribute);

                    XElement tariffChanges = new XElement(TARIFF_CHANGES_NODE);

                    m_Subscription.Add(tariffChanges);

                    DateTime currentDay = DateTime.MinValue;

                    StringBuilder sBuilder = new StringBuilder();

                    // Changes are grouped by calendar date while the list is walked: entries pile
                    // up in sBuilder until a change on another date arrives, then the buffer is
                    // written as a D element for the date it belongs to (currentDay) before
                    // currentDay moves on.
                    subscriptionTariffChanges.ForEach((tariffChange) =>
                    {
                        // Only day, month and year are compared, so changes at different times on
                        // the same date share one element.
                        if ((tariffChange.Date.Day != currentDay.Day) ||
                           (tariffChange.Date.Month != currentDay.Month) ||
                           (tariffChange.Date.Year != currentDay.Year))
                        {
                            if (sBuilder.Length > 0)
                            {
                                XElement day = new XElement(DAY_NODE, sBuilder.ToString());

                                XAttribute dayAttribute = new XAttribute(DATE_ATTRIBUTE, currentDay.ToString("dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo));

                                day.Add(dayAttribute);
                                tariffChanges.Add(day);

                                sBuilder = new StringBuilder();
                            }

                            currentDay = tariffChange.Date;
                        }

                        // Each entry is the SerializerTools value, a pipe, the change value and a
                        // semicolon; a helper result of 3600 and a value of 2 give "3600|2;".
                        sBuilder.Append(SerializerTools.GetNumberOfSecondsForTheDay(tariffChange.Date));
                        sBuilder.Append("|");
                        sBuilder.Append(tariffChange.Value);
                        sBuilder.Append(";");
                    });

                    // The loop never flushes the buffer of the last date, so it is written here.
                    if (sBuilder.Length > 0)
                    {
                        XElement day = new XElement(DAY_NODE, sBuilder.ToString());

                        XAttribute dayAttribute = new XAttribute(DATE_ATTRIBUTE, currentDay.ToString("dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo));

                        day.Add(dayAttribute);
                        tariffChanges.Add(day);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("SubscriptionSerializer.CreateMeasure", ex);
                }
            }
        }

        /// <summary>
        /// Appends changes to an existing tree. A missing tree raises a NullReferenceException,
        /// which is caught and logged like any other error.
        /// </summary>
        internal void AddDataToXml(List<SubscriptionTariffChange> subscriptionTariffChanges)
        {
            if ((subscriptionTariffChanges != null) &&
               (subscriptionTariffChanges.Count > 0))
            {
                try
                {
                    // Takes the root's last child as the TC element, which holds for trees built
                    // by CreateTariffHistory because TC is the root's only child node.
                    XElement tariffChanges = (XElement)m_Subscription.LastNode;

                    XElement day = tariffChanges.LastNode as XElement;

                    // With no stored day, MinValue never matches a real change date, so the first
                    // change always opens a new day element.
                    DateTime currentDay = DateTime.MinValue;

                    StringBuilder sBuilder = new StringBuilder();

                    // When a day exists, its date and text are loaded so that changes on the same
                    // date extend its entries instead of opening a second element.
                    if (day != null)
                    {
                        String dateString = day.Attribute(DATE_ATTRIBUTE).Value;

                        currentDay = DateTime.ParseExact(dateString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                        sBuilder = new StringBuilder(day.Value);
                    }

                    subscriptionTariffChanges.ForEach((measure) =>
                        {
                            if ((measure.Date.Day != currentDay.Day) ||
                               (measure.Date.Month != currentDay.Month) ||
                               (measure.Date.Year != currentDay.Year))
                            {
                                // On a date change, the open element receives the buffered text
                                // and a new D for the new date is added. It starts with a copy of
                                // the old buffer, but that text is replaced later, either at the
                                // next date change or after the loop.
                                if (day != null)
                                {
                                    day.Value = sBuilder.ToString();
                                }

                                day = new XElement(DAY_NODE, sBuilder.ToString());

                                XAttribute dayAttribute = new XAttribute(DATE_ATTRIBUTE, measure.Date.ToString("dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo));

                                day.Add(dayAttribute);
                                tariffChanges.Add(day);

                                sBuilder = new StringBuilder();

                                currentDay = measure.Date;
                            }

                            sBuilder.Append(SerializerTools.GetNumberOfSecondsForTheDay(measure.Date));
                            sBuilder.Append("|");
                            sBuilder.Append(measure.Value);
                            sBuilder.Append(";");
                        });

                    // Writes the buffer of the last open date. Here day is non-null, because a
                    // non-empty buffer comes either from a stored day or from a date change that
                    // created one.
                    if (sBuilder.Length > 0)
                    {
                        day.Value = sBuilder.ToString();
                    }

                }
                catch (Exception ex)
                {
                    logger.Error("SubscriptionSerializer.AddDataToXml", ex);
                }
            }
        }

        /// <summary>
        /// Returns null when no tree has been built or loaded; Encoding.ASCII turns any non-ASCII
        /// character into '?'.
        /// </summary>
        public Byte[] GetSubscriptionData()
        {
            byte[] xmlData = null;

            if (m_Subscription != null)
            {
                TextWriter writer = new StringWriter();

                m_Subscription.Save(writer);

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

            // With no TC child, nothing changes and false is returned.
            if (m_Subscription.Element(TARIFF_CHANGES_NODE) != null)
            {
                List<XElement> dayToRemove = new List<XElement>();

                // Days are only collected here and removed after the loop, because removing them
                // while Elements() is being enumerated would disturb the enumeration.
                foreach (XElement day in m_Subscription.Element(TARIFF_CHANGES_NODE).Elements())
                {
                    String dateStringAttribute = day.Attribute(DATE_ATTRIBUTE).Value;

                    DateTime dayDate = DateTime.ParseExact(dateStringAttribute, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // Parsed dates sit at midnight, so this branch matches only dates after
                    // dateTime's date, and a D on the same date falls to the next branch.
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

                        // Entries whose seconds are below dateTime's own value are kept. The loop
                        // stops at the first entry at or past it and drops that entry and all
                        // later ones, which relies on the entries being in ascending order.
                        // Example: "100|1;200|2;300|3;" with a cutoff of 250 becomes
                        // "100|1;200|2;" and the method returns true.
                        int numberOfSeconds = SerializerTools.GetNumberOfSecondsForTheDay(dateTime);

                        StringBuilder sBuilder = new StringBuilder();

                        for (int i = 0; i < sequences.Length; i++)
                        {
                            String[] timeAndValue = sequences[i].Split('|');

                            // int.Parse throws on a malformed entry, and this method has no catch.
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
        /// Removes up to NUMBER_OF_DAYS_TO_REMOVE first children of the root's last node, which are
        /// the earliest-added days. It stops early when fewer remain, and it throws when no tree is
        /// set.
        /// </summary>
        internal void CleanData()
        {
            XElement timingMeasures = (XElement)m_Subscription.LastNode;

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
