/*
 * Identifies one named piece of history item data by type, data name and id. The parameterless
 * constructor leaves all three at their defaults.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetHistoryItemDataRequest
    {
		public HistoryItemType Type { get; set; }
		public String DataName { get; set; }
		public int Id { get; set; }

        public GetHistoryItemDataRequest()
        {
        }

        public GetHistoryItemDataRequest(HistoryItemType type, String dataName, int id)
        {
            Type = type;
            Id = id;
            DataName = dataName;
        }
    }
}
