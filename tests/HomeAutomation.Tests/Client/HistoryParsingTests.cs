/*
 * Tests that feed history and tariff strings in the server's format to the client's parse helpers,
 * then check the day and period items built from them. EnergyMeasure builds a metered measure
 * whose tariff costs were written by TariffParseHelper.Generate and read back by Parse, so the
 * energy tests exercise that round trip as well as the pricing. Other tests check tariff-time
 * precision, dropped days, extrema over seven days, the year reference date and a tariff change at
 * midnight. Each test builds its own objects and shares nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Communication.History.Helpers;
using Braroren.Evtarix.Business.History.Model.History;
using Xunit;

namespace HomeAutomation.Tests.Client
{
    /// <summary>
    /// History data as the server sends it, parsed by 012's helpers and aggregated by 034's calculators.
    /// </summary>
    public class HistoryParsingTests
    {
        private static Measure EnergyMeasure(double morningCost, double afternoonCost)
        {
            var tariff = new TariffItem(7, "Base", 1, morningCost, 0);
            // The cost is morningCost from midnight on the 5th and afternoonCost from noon.
            string tariffXml = TariffParseHelper.Generate(7, new SortedList<DateTime, double>
            {
                { new DateTime(2020, 3, 5), morningCost },
                { new DateTime(2020, 3, 5, 12, 0, 0), afternoonCost }
            });
            string tariffId;
            // The tariff's cost changes come from parsing the generated XML, not from the list
            // given above.
            tariff.CostChanges = new SortedList<DateTime, double>(TariffParseHelper.Parse(tariffXml, out tariffId));
            Assert.Equal("7", tariffId);

            var subscription = new SubscriptionItem(1, "Home", SubscriptionType.ElectricalConsomation, 7, "urn:meter");
            subscription.Tariffs.Add(tariff);
            subscription.SetCurrentTariff(tariff);
            var measure = new Measure(3, MeasureType.Energy, "urn:meter", true, false, 1, null, 0, 0, false);
            // The measure is given a subscription whose current tariff is set, which supplies the
            // tariff for pricing.
            measure.SetCurrentSusbcription(subscription);
            return measure;
        }

        [Fact]
        public void EnergyDayIsSummedAndPricedByTheTariffInForce()
        {
            Measure measure = EnergyMeasure(0.10, 0.20);
            // Wh samples: 500 at 01:00, 500 at 02:00, 1000 at 13:00; a malformed sample is skipped.
            const string xml = "<H id=\"42\" dT=\"System.Double\"><Mo d=\"03/2020\"><D d=\"5\">3600|500;7200|500;bad;46800|1000</D></Mo></H>";

            string historyItemId;
            // The out id is taken from the H element's id attribute.
            IList<HistoryDayItemWithTariff> days = EnergyMeasureParseHelper.Parse(measure, xml, out historyItemId);

            Assert.Equal("42", historyItemId);
            HistoryDayItemWithTariff day = Assert.Single(days);
            Assert.Equal(new DateTime(2020, 3, 5), day.BeginDate);
            // The sample "bad" has no "seconds|value" shape, so three values remain.
            Assert.Equal(3, day.Values.Count());
            Assert.Equal(2000, day.Value, 6);
            // The samples are at 3600 s (01:00), 7200 s (02:00) and 46800 s (13:00). Priced per
            // kWh by the cost in force at each sample, the day costs 0.5 × 0.10 + 0.5 × 0.10 + 1 ×
            // 0.20 = 0.30.
            Assert.Equal(0.5 * 0.10 + 0.5 * 0.10 + 1 * 0.20, day.Cost, 6);
        }

        [Fact]
        public void ACostChangeAtAClockTimeWithMillisecondsIsReadBack()
        {
            string tariffId;
            SortedDictionary<DateTime, double> read = TariffParseHelper.Parse(TariffParseHelper.Generate(7, new SortedList<DateTime, double>
            {
                { new DateTime(2020, 3, 5, 12, 0, 0, 500), 0.20 }
            }), out tariffId);

            // A change generated at 12:00:00.500 is read back keyed at 12:00:00 with its value
            // kept, so the lookup must use the whole second.
            Assert.Equal(0.20, Assert.Single(read, change => change.Key == new DateTime(2020, 3, 5, 12, 0, 0)).Value, 6);
        }

        [Fact]
        public void DaysThatAreNotDoublesOrNotInTheMonthAreDropped()
        {
            Measure measure = EnergyMeasure(0.10, 0.10);
            string historyItemId;

            // An Int32 history gives no days. With no id attribute, the out id is the empty
            // string.
            Assert.Empty(EnergyMeasureParseHelper.Parse(measure, "<H dT=\"System.Int32\"><Mo d=\"03/2020\"><D d=\"5\">3600|500</D></Mo></H>", out historyItemId));
            Assert.Equal(string.Empty, historyItemId);
            // February has no 30th, so that day is dropped.
            Assert.Empty(EnergyMeasureParseHelper.Parse(measure, "<H dT=\"System.Double\"><Mo d=\"02/2021\"><D d=\"30\">3600|500</D></Mo></H>", out historyItemId));
        }
        [Fact]
        public void SevenParsedExtremaDaysMakeACompleteLast7DaysItem()
        {
            var measure = new Measure(4, MeasureType.Humidity, "urn:humidity", true, false, 1, null, 0, 0, false);
            // Each day holds one sample of the form [min/max], for the 2nd through the 8th.
            const string xml = "<H id=\"43\" dT=\"System.Double\"><Mo d=\"03/2020\">"
                + "<D d=\"2\">3600|[40/50]</D><D d=\"3\">3600|[41/52]</D><D d=\"4\">3600|[39/51]</D><D d=\"5\">3600|[42/55]</D>"
                + "<D d=\"6\">3600|[38/49]</D><D d=\"7\">3600|[40/50]</D><D d=\"8\">3600|[43/53]</D></Mo></H>";

            string historyItemId;
            IList<ExtremaHistoryDayItem> days = ExtremaMeasureParseHelper.Parse(measure, xml, out historyItemId);
            // The seven days from the 2nd through the 8th are all present, so the item is
            // complete. Its Min is the lowest daily minimum (38, on the 6th) and its Max is the
            // highest daily maximum (55, on the 5th).
            var last7Days = new ExtremaHistoryLastXDaysItem(measure, new DateTime(2020, 3, 2), HistoryPeriod.Last7Days, days);

            Assert.True(last7Days.IsDataComplete);
            Assert.Equal(new[] { 38.0, 55.0 }, new[] { last7Days.Min, last7Days.Max });
        }

        [Fact]
        public void TheYearReferenceStartsOnTheFirstOfJanuaryOfThePreviousYear()
        {
            // A mid-year reference time gives the first of January of the year before, whatever
            // the day and hour.
            Assert.Equal(new DateTime(2019, 1, 1), HistoryPeriodHelper.GetBeginReferenceDate(new DateTime(2020, 6, 15, 10, 0, 0), HistoryPeriod.Year));
        }

        [Fact]
        public void TariffChangedAtMidnightStartsThatDay()
        {
            var day = new TariffItem(1, "Day", 1, 0.20, 0);
            var night = new TariffItem(2, "Night", 1, 0.10, 0);
            var subscription = new SubscriptionItem(1, "Home", SubscriptionType.ElectricalConsomation, 1, "urn:meter");
            subscription.Tariffs.Add(day);
            subscription.Tariffs.Add(night);
            // Tariff 1 applies from the 1st and tariff 2 from the 5th.
            subscription.AddTariffChanges(new Dictionary<DateTime, int> { { new DateTime(2020, 3, 1), 1 }, { new DateTime(2020, 3, 5), 2 } });

            // The day's list holds only the change made that day, so tariff 1's earlier change
            // does not appear.
            KeyValuePair<DateTime, TariffItem> change = Assert.Single(subscription.GetDayTariffChanges(new DateTime(2020, 3, 5)));
            Assert.Equal(new DateTime(2020, 3, 5), change.Key);
            Assert.Same(night, change.Value);
        }
    }
}
