using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALHistory;
using Xunit;

namespace HomeAutomation.Tests.Data.Sql
{
    public class DalHistoryTests
    {
        [Fact]
        public void ModificationsAfterAMarkAreReturnedOncePerItem()
        {
            // The pause keeps the modifications apart in time from the mark, so they count as
            // coming after it.
            var history = new DALHistory();
            TimeSpan mark = history.GetCurrentTimeSpan();
            Thread.Sleep(5);
            history.AddObjectModification(ObjectType.Device, "urn:lamp");
            history.AddObjectModification(ObjectType.Device, "urn:lamp");
            history.AddObjectModification(ObjectType.Group, "3");
            // Changes without a type share one record, holding the last id.
            history.AddObjectModification(ObjectType.None, "a");
            history.AddObjectModification(ObjectType.None, "b");

            var changes = history.GetLastObjectModifications(mark);
            // Repeated modifications of one item come back as a single entry, so urn:lamp appears
            // once.
            Assert.Equal(new[] { "urn:lamp", "3", "b" }, changes.Select(c => c.Id));

            // Only the group id asked for is matched, so the device and untyped changes are left
            // out.
            var byIds = history.GetLastObjectModificationsByIds(mark, new Dictionary<ObjectType, List<string>> { { ObjectType.Group, new List<string> { "3" } } });
            Assert.Equal(ObjectType.Group, Assert.Single(byIds).ObjType);

            Thread.Sleep(5);
            // A mark taken after every modification leaves nothing to return.
            Assert.Empty(history.GetLastObjectModifications(history.GetCurrentTimeSpan()));
        }
    }
}
